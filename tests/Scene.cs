// Test helpers: a fresh run of the stand-in engine for each test, and the home-scene pieces that
// most jobs lean on (resources, notices, sound), built as the scene holds them.
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class HostTest
{
    protected HostTest()
    {
        Host.Reset();
    }

    /// <summary>managerResource with its three labels, txtthongbao with its notice, and sound.</summary>
    protected static void Home()
    {
        var resources = Host.Make("resources");
        Host.Add<managerResource>(resources, "txtcoin", Label("coin", resources), "txtmetal", Label("metal", resources),
            "txtcore", Label("core", resources));
        var notices = Host.Make("thongbao");
        var notice = Host.Make("notice", notices);
        Host.Add<Text>(notice);
        Host.Add<tutat>(notice);
        notice.SetActive(false);
        Host.Add<txtthongbao>(notices, "selectmap", Host.Make("selectmap"));
        var objectSound = Host.Make("ObjectSound");
        Host.Add<AudioSource>(objectSound);
        Host.Add<sound>(objectSound);
    }

    protected static int P(string key) => PlayerPrefs.GetInt(key);

    /// <summary>The map of MapScene, with more objects added to it.</summary>
    protected static GameObject Map(System.Action more = null)
    {
        Host.Register(1, () => { MapScene.Build(); more?.Invoke(); });
        Host.Load(1);
        return GameObject.Find("mainchar");
    }

    protected static void Land() =>
        GameObject.Find("mainchar").SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.FindWithTag("Ground")));

    /// <summary>A zombie at x as the zombie prefabs hold it, with the script T.</summary>
    protected static T Zombie<T>(float x, params object[] fields) where T : Component, new()
    {
        var z = Host.Make("z", tag: "zombie");
        z.transform.position = new Vector3(x, 0, 0);
        Host.Add<Rigidbody2D>(z);
        Host.Add<BoxCollider2D>(z);
        Host.Add<Animator>(z, "enabled", false);
        Host.Add<SkeletonAnimation>(z);
        Host.Make("mission mark", z).SetActive(false);
        return Host.Add<T>(z, fields);
    }

    protected static Text Label(string name, GameObject parent = null) => Host.Add<Text>(Host.Make(name, parent));

    /// <summary>The notice on screen, or null when none shows.</summary>
    protected static string Notice()
    {
        var notice = GameObject.Find("notice");
        return notice == null ? null : notice.GetComponent<Text>().text;
    }

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
