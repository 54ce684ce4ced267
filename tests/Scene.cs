// Test helpers: a fresh run of the stand-in engine for each test, and the home-scene pieces that
// most jobs lean on (resources, notices, sound), built as the scene holds them.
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

    protected static Text Label(string name, GameObject parent = null) => Host.Add<Text>(Host.Make(name, parent));

    /// <summary>The notice on screen, or null when none shows.</summary>
    protected static string Notice()
    {
        var notice = GameObject.Find("notice");
        return notice == null ? null : notice.GetComponent<Text>().text;
    }

    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
}
