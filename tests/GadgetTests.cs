/*
 * Checks the gadget scripts on a map with land. Throws come from a hand at (x, 1) and zombies are
 * placed by x. Each fact reads positions, Rigidbody2D velocities and body types, and PlayerPrefs
 * counts after Host.Frame or Host.Run. Bombs and prefabs are found again by their "(Clone)" names.
 */
using UnityEngine;
using Xunit;

public class GadgetTests : HostTest
{
    /// <summary>
    /// A zombieSlow with id 1 and a speed of .3 for both the current and the saved value, so a slow
    /// can be seen and then undone.
    /// </summary>
    static zombieSlow S(float x) => Zombie<zombieSlow>(x, "id", 1, "velNormal", .3f, "velnormalSave", .3f);

    static float V(Component c) => c.GetComponent<Rigidbody2D>().velocity.x;

    /// <summary>
    /// The throw point; a thrown bomb must start exactly here.
    /// </summary>
    static GameObject Hand(float x)
    {
        var h = Host.Make("hand");
        h.transform.position = new Vector3(x, 1, 0);
        return h;
    }

    /// <summary>
    /// With a given object the name is unused. Either way the object gets a Rigidbody2D so a throw
    /// can set its velocity.
    /// </summary>
    static GameObject Prefab(string name, GameObject g = null)
    {
        g ??= Host.Make(name);
        Host.Add<Rigidbody2D>(g);
        return Host.Prefab(g);
    }

    // thabom throws the chosen bomb from the hand, facing left or right by the reach that nangcap5 sets; none chosen or none left: nothing.
    [Fact]
    public void ThabomThrowsTheChosenBomb()
    {
        Map();
        Land();
        var g = Host.Add<UseGadGet>(Host.Make("gadget"), "vitritha", Hand(2), "bom", new[] { Prefab("b1"), Prefab("b2") });
        Host.Frame();
        PlayerPrefs.SetInt("bom0", 1);
        PlayerPrefs.SetInt("slbom", 2);
        // With no bomb type chosen, and then type 2 chosen while bom2 is 0, no b2 clone appears
        // and slbom stays 2.
        g.thabom();
        PlayerPrefs.SetInt("chonloaibom", 2);
        g.thabom();
        Assert.Null(GameObject.Find("b2(Clone)"));
        Assert.Equal(2, PlayerPrefs.GetInt("slbom"));
        PlayerPrefs.SetInt("bom2", 2);
        Rigidbody2D Throw()
        {
            g.thabom();
            var b = GameObject.Find("b2(Clone)");
            // Renamed so the next Throw finds only the new clone.
            b.name = "thrown";
            Assert.Equal(new Vector3(2, 1, 0), b.transform.position);
            return b.GetComponent<Rigidbody2D>();
        }
        // Facing left at the start reach gives -0.8. One throw takes both bom2 and slbom from 2 to
        // 1.
        Assert.Equal(-.8f, Throw().velocity.x);
        Assert.Equal(1, PlayerPrefs.GetInt("bom2"));
        Assert.Equal(1, PlayerPrefs.GetInt("slbom"));
        ControllerPlayer.instance.RightDown();
        PlayerPrefs.SetInt("nangcap5", 3);
        // nangcap5 is read when a UseGadGet starts, so a new one is made after setting it. Facing
        // right with upgrade 3 gives 2.5.
        g = Host.Add<UseGadGet>(Host.Make("gadget"), "vitritha", g.vitritha, "bom", g.bom);
        Host.Frame();
        Assert.Equal(2.5f, Throw().velocity.x);
        Assert.Equal(0, PlayerPrefs.GetInt("bom2"));
    }

    // A bomknockup contact catches a zombie; a bomstun trigger stuns one for 5 s; a bomslow contact slows a zombieSlow and a zombiechan for 6 s.
    [Fact]
    public void BombsActOnZombies()
    {
        Map();
        Land();
        var k = S(5);
        var s = S(-8);
        var c = Zombie<zombiechan>(-12, "velNormal", .3f, "velnormalSave", .3f);
        Host.Frame();
        // id 1 is why the catch counts go to slzombie1 and zombiemoigame1.
        k.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(Host.Make("k", tag: "bomknockup")));
        Host.Frame();
        Assert.DoesNotContain(k, Host.All<zombieSlow>());
        Assert.Equal(1, PlayerPrefs.GetInt("slzombie1"));
        Assert.Equal(1, PlayerPrefs.GetInt("zombiemoigame1"));
        Assert.Equal(-1, PlayerPrefs.GetInt("zombie"));

        s.gameObject.SendMessage("OnTriggerEnter2D", Host.Add<PolygonCollider2D>(Host.Make("t", tag: "bomstun")));
        // At 4.9 s the zombie is still stunned and Static; at 5.1 s it is Dynamic again.
        Host.Run(4.9f);
        Assert.True(s.stun);
        Assert.Equal(RigidbodyType2D.Static, s.GetComponent<Rigidbody2D>().bodyType);
        Host.Run(.2f);
        Assert.False(s.stun);
        Assert.Equal(RigidbodyType2D.Dynamic, s.GetComponent<Rigidbody2D>().bodyType);

        var slow = Host.Make("slow", tag: "bomslow");
        Host.Add<PolygonCollider2D>(slow);
        s.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(slow));
        c.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(slow));
        Host.Frame();
        // The slow takes speed .3 to .2 and the skeleton animation to .3. After 6 s both speed and
        // timeScale are back to .3 and 1.
        Assert.Equal(.2f, Mathf.Abs(V(s)));
        Assert.Equal(.2f, Mathf.Abs(V(c)));
        Assert.Equal(.3f, s.ske.timeScale);
        Host.Run(6);
        Assert.Equal(.3f, Mathf.Abs(V(s)));
        Assert.Equal(.3f, Mathf.Abs(V(c)));
        Assert.Equal(1f, s.ske.timeScale);
    }

    // thamoi throws the bait the facing way; a zombieSlow within 5 walks to it, one beyond does not, and wanders again once it is gone.
    [Fact]
    public void ZombiesWalkToTheBait()
    {
        Map();
        Land();
        var bait = Host.Make("bombBait");
        Host.Add<bombBait>(bait);
        var t = Host.Add<thamoi>(Host.Make("moi"), "vitritha", Hand(2), "moi", Prefab(null, bait));
        var near = S(5);
        var far = S(8);
        Host.Frame();
        near.i = far.i = 1;
        t.nhantha();
        var b = GameObject.Find("bombBait(Clone)").GetComponent<Rigidbody2D>();
        // Thrown left at 2. It is stopped so it stays at x = 2: near at 5 is 3 away, inside 5, and
        // walks left at -.3; far at 8 is 6 away and keeps +.3.
        Assert.Equal(-2f, b.velocity.x);
        b.velocity = Vector2.zero;
        Host.Frame();
        Assert.Equal(-.3f, V(near));
        Assert.Equal(.3f, V(far));
        // The bait is gone after 10.1 s, and one frame later near wanders right again.
        Host.Run(10.1f);
        Assert.Null(GameObject.Find("bombBait(Clone)"));
        Host.Frame();
        Assert.Equal(.3f, V(near));
    }

    // From 1.5 s on, the vortex pulls zombieSlow and zombiechan within 3 to itself, not one beyond.
    [Fact]
    public void VortexPullsZombiesWithin3()
    {
        Map();
        Land();
        var v = Host.Make("bomVortex");
        Host.Add<bomVortex>(v);
        var p = new Vector3(10, 0, 0);
        // With the vortex at x = 10, a (8) and c (12) are 2 away and pulled; far (14.5) is 4.5
        // away, beyond 3. At 1.4 s a has not moved to p; at 1.6 s both sit exactly on p.
        Object.Instantiate(Host.Prefab(v), p, Quaternion.identity);
        var a = S(8);
        var c = Zombie<zombiechan>(12);
        var far = S(14.5f);
        Host.Run(1.4f);
        Assert.NotEqual(p, a.transform.position);
        Host.Run(.2f);
        Assert.Equal(p, a.transform.position);
        Assert.Equal(p, c.transform.position);
        Assert.NotEqual(p, far.transform.position);
    }
}
