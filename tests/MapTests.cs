/*
 * Drives the map scene through the shared test host to check player control, camera and helicopter
 * follow, gate spawning, zombie hunting and the pause buttons. Each test builds scene 1 with Map,
 * sometimes adding objects in its callback. It then steps time with Host.Frame or Host.Run and
 * reads velocities, positions, animator values and PlayerPrefs counters. Land and Contact fake
 * physics contacts by sending the collision messages directly, so the order of these calls stands
 * in for where the player is.
 */
using UnityEngine;
using Xunit;

public class MapTests : HostTest
{
    /// <summary>
    /// Sends a collision message to g as if it touched the object carrying tag; msg picks enter or
    /// exit, so the same helper can both land the player and lift it off.
    /// </summary>
    static void Contact(GameObject g, string tag, string msg = "OnCollisionEnter2D") =>
        g.SendMessage(msg, new Collision2D(GameObject.FindWithTag(tag)));

    // Walk, release, no walk or jump in the air, one jump per landing, skill out 0.3 s, tatSkill, choang, setColliderForSkill.
    [Fact]
    public void PlayerMovesJumpsAndAttacks()
    {
        var p = Map();
        Host.Frame();
        var c = ControllerPlayer.instance;
        var rb = p.GetComponent<Rigidbody2D>();
        var skill = p.transform.GetChild(1).gameObject;
        int Status() => c.anim.GetInteger("status");
        // A jump before the first landing leaves y at 0, as the velocity check after the frame
        // shows; facing right is an x scale of -.5.
        c.jumpDown();
        c.RightDown();
        Host.Frame();
        Assert.Equal(new Vector2(1, 0), rb.velocity);
        Assert.Equal(-.5f, p.transform.localScale.x);
        Assert.Equal(2, Status());
        // Landing moves status from 2 to 1 while walking right.
        Land();
        Assert.Equal(1, Status());
        // The first jump after a landing sets y to 5; after zeroing it, a second jump leaves 0, so
        // another jump needs another landing.
        c.jumpDown();
        Assert.Equal(5, rb.velocity.y);
        rb.velocity = Vector2.zero;
        c.jumpDown();
        Assert.Equal(0, rb.velocity.y);
        c.RightUp();
        // Leaving the ground and walking left gives velocity (-1, 0), an x scale of .5 and status
        // 0.
        Contact(p, "Ground", "OnCollisionExit2D");
        c.LeftDown();
        Host.Frame();
        Assert.Equal(new Vector2(-1, 0), rb.velocity);
        Assert.Equal(.5f, p.transform.localScale.x);
        Assert.Equal(0, Status());
        c.LeftUp();
        c.attackDown();
        // The skill object is shown .2 s after the attack, and by .4 s it is hidden and
        // checktancong is cleared.
        Host.Run(.2f);
        Assert.True(skill.activeSelf);
        Host.Run(.2f);
        Assert.False(skill.activeSelf || c.checktancong);
        c.attackDown();
        Host.Frame();
        Assert.Equal(3, Status());
        // A box collider on layer 8 entering the skill trigger hides the skill at once and drops
        // status from 3 back to 0.
        skill.SendMessage("OnTriggerEnter2D", Host.All<BoxCollider2D>().Find(b => b.gameObject.layer == 8));
        Assert.False(skill.activeSelf);
        Assert.Equal(0, Status());
        Host.Run(.4f);
        // With choang set, neither moving nor attacking takes effect: speed stays 0 and
        // checktancong stays false.
        c.choang = true;
        c.RightDown();
        c.attackDown();
        Assert.False(c.speed != 0 || c.checktancong);

        // Two polygon colliders on the skill; setColliderforSprite(i) leaves only the collider at
        // index i enabled.
        var cols = new[] { skill.GetComponent<PolygonCollider2D>(), Host.Add<PolygonCollider2D>(skill) };
        var set = Host.Add<setColliderForSkill>(skill, "collider", cols);
        set.setColliderforSprite(1);
        Assert.False(cols[0].enabled || !cols[1].enabled);
        set.setColliderforSprite(0);
        Assert.False(!cols[0].enabled || cols[1].enabled);
    }

    // The camera stays until the landing, then follows within its bounds; the helicopter keeps over it, facing the player's way.
    [Fact]
    public void CameraAndHelicopterFollowThePlayer()
    {
        GameObject h = null;
        // The helicopter is made inside the map callback so that its Camera field can point at the
        // scene's Main Camera.
        var p = Map(() => Host.Add<ControlHelicopter>(h = Host.Make("helicopter"), "Camera", GameObject.Find("Main Camera")));
        var cam = Camera.main;
        // Runs one frame, then checks the camera at (x, y, -10), the helicopter 1.4 above it at z
        // 1, and the helicopter's x scale matching the player's facing.
        void Check(float x, float y, float face)
        {
            Host.Frame();
            Assert.Equal(new Vector3(x, y, -10), cam.transform.position);
            Assert.Equal(new Vector3(x, y + 1.4f, 1), h.transform.position);
            Assert.Equal(face, h.transform.localScale.x);
        }
        p.transform.position = new Vector3(10, -3, 0);
        // Before the landing the camera stays at (0, 1), though the player is at (10, -3).
        Check(0, 1, -.5f);
        Land();
        ControllerPlayer.instance.RightDown();
        ControllerPlayer.instance.RightUp();
        // After landing, a player at (10, -3) puts the camera at (6, 0), so x is held to 6 and y
        // to 0; at (1, 1.5), inside those bounds, the camera sits on the player.
        Check(6, 0, .5f);
        Assert.Equal(2, cam.orthographicSize);
        p.transform.position = new Vector3(1, 1.5f, 0);
        Check(1, 1.5f, .5f);
    }

    // Each second one random zombie at each gate and "zombie" up 2, until the landing; then the gates hide.
    [Fact]
    public void GatesSpawnUntilThePlayerLands()
    {
        // zombiemoigame3 starts at 4 and is cleared by the first frame.
        PlayerPrefs.SetInt("zombiemoigame3", 4);
        Map();
        var gate = Host.All<controlGate>()[0];
        // A second prefab lets the test see that each gate picks among its prefabs.
        gate.zombie = new[] { gate.zombie[0], Host.Prefab(Host.Make("z2")) };
        int Spawned(string name) => Host.All<Transform>().FindAll(t => t.gameObject.name == name + "(Clone)").Count;
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("zombiemoigame3"));
        // After the first frame the newest object sits at (3, 0, 0).
        Assert.Equal(new Vector3(3, 0, 0), Host.All<Transform>()[^1].position);
        Host.Run(1.5f);
        // 1.5 s gives two spawn rounds at two gates, so four clones and "zombie" at 4; the product
        // below is nonzero only if both prefabs were spawned at least once.
        Assert.Equal(4, PlayerPrefs.GetInt("zombie"));
        Assert.Equal(4, Spawned("zombie1") + Spawned("z2"));
        Assert.NotEqual(0, Spawned("z2") * Spawned("zombie1"));
        Land();
        // After the landing another second adds nothing, and neither gate object can be found.
        Host.Run(1);
        Assert.Equal(4, PlayerPrefs.GetInt("zombie"));
        Assert.Null(GameObject.Find("gatesummon") ?? GameObject.Find("gatesummon2"));
    }

    // Wander, warn, run, nangcap2 + 2 hp a hit, caught, drawn to capture, a coin pays; zombiechan; gateout/capture contact; blink.
    [Fact]
    public void ZombiesAreHuntedAndCaught()
    {
        Sprite s1 = new Sprite(), s2 = new Sprite();
        var p = Map();
        Land();
        var cap = GameObject.Find("capture");
        var sr = Host.Add<SpriteRenderer>(cap);
        Host.Add<captureNhapNhay>(cap, "capture1", s1, "capture2", s2);
        var pre = Host.All<controlGate>()[0].zombie[0];
        // zs and z2 come from the gate's prefab, while zc is built by the Zombie helper at x 20
        // with 3 hp and a run speed of 1.
        var zs = Object.Instantiate(pre, new Vector3(5, 0, 0), Quaternion.identity).GetComponent<zombieSlow>();
        var z2 = Object.Instantiate(pre, new Vector3(-5, 0, 0), Quaternion.identity);
        var zc = Zombie<zombiechan>(20, "hp", 3, "velRun", 1f, "skilldefault", zs.skilldefault, "tienbay", zs.tienbay).gameObject;
        PlayerPrefs.SetInt("nangcap2", 1);
        PlayerPrefs.SetInt("zombie", 5);
        var rb = zs.GetComponent<Rigidbody2D>();
        var skill = p.transform.GetChild(1).gameObject;
        // Puts the player on zs and strikes with the skill; with nangcap2 at 1 each hit takes 2
        // hp, so 3 hp falls to 1 and the second hit kills.
        void Hit()
        {
            p.transform.position = zs.transform.position;
            Program.Strike(skill);
        }
        Host.Frame();
        // The capture marker shows capture1 at first, capture2 after .5 s and capture1 again after
        // 1.1 s.
        Assert.Equal(s1, sr.sprite);
        // zs wanders at .3; with the player .5 to its left it runs right at .6 and plays "danger
        // notice", and it is back to "move" after about 1.1 s.
        Assert.Equal(.3f, Mathf.Abs(rb.velocity.x), 5);
        p.transform.position = zs.transform.position - new Vector3(.5f, 0, 0);
        Host.Frame();
        Assert.Equal(.6f, rb.velocity.x, 5);
        Assert.Equal("danger notice", zs.ske.AnimationName);
        Host.Run(.5f);
        Assert.Equal(s2, sr.sprite);
        Host.Run(.6f);
        Assert.Equal("move", zs.ske.AnimationName);
        Assert.Equal(s1, sr.sprite);
        Hit();
        Assert.Equal(1, zs.hp);
        Assert.Equal(0, PlayerPrefs.GetInt("slzombie1"));
        Hit();
        // The kill sets slzombie1 and zombiemoigame1 to 1 and drops "zombie" from 5 to 4.
        Assert.True(zs.die1);
        Assert.Equal(1, PlayerPrefs.GetInt("slzombie1"));
        Assert.Equal(1, PlayerPrefs.GetInt("zombiemoigame1"));
        Assert.Equal(4, PlayerPrefs.GetInt("zombie"));
        // About 2 s after the kill a tienbay clone appears and zs stops colliding with the player,
        // while layer 10 is not ignored; 4 s later zs is gone and coin reads 100.
        Host.Run(2.1f);
        Assert.NotNull(GameObject.Find("tienbay(Clone)"));
        Assert.Contains((zs.GetComponent<BoxCollider2D>(), p.GetComponent<Collider2D>()), Physics2D.ignoredPairs);
        Assert.DoesNotContain(Physics2D.ignoredLayers, l => l.Item2 == 10);
        Host.Run(4);
        Assert.DoesNotContain(zs, Host.All<zombieSlow>());
        Assert.Equal(100, PlayerPrefs.GetInt("coin"));
        Contact(z2, "gateout");
        // zc, with the player 1.5 away, runs at its velRun of 1.
        p.transform.position = zc.transform.position + new Vector3(1.5f, 0, 0);
        Host.Frame();
        Assert.Equal(1, Mathf.Abs(zc.GetComponent<Rigidbody2D>().velocity.x));
        // A skill hit on zc counts it under id 20 in both slzombie20 and zombiemoigame20.
        zc.SendMessage("OnTriggerEnter2D", skill.GetComponent<Collider2D>());
        Assert.Equal(1, PlayerPrefs.GetInt("slzombie20") * PlayerPrefs.GetInt("zombiemoigame20"));
        // Touching capture removes every rigidbody except the player's and leaves "zombie" at 1.
        Contact(zc, "capture");
        Host.Frame();
        Assert.Empty(Host.All<Rigidbody2D>().FindAll(b => b.gameObject != p));
        Assert.Equal(1, PlayerPrefs.GetInt("zombie"));
    }

    // Pause shows the panel and holds time, resume hides it, load and vexuong leave with their keys.
    [Fact]
    public void PauseResumeAndLeave()
    {
        btnhome pause = null, resume = null;
        GameObject den = null, panel = null;
        // The pause button gets two inactive children, den and panel, and the resume button sits
        // under panel.
        Map(() =>
        {
            var b = Host.Make("btnpause");
            (den = Host.Make("den", b)).SetActive(false);
            (panel = Host.Make("panel", b)).SetActive(false);
            pause = Host.Add<btnhome>(b);
            resume = Host.Add<btnhome>(Host.Make("resume", panel));
        });
        Host.Frame();
        // While paused no spawning happens: "zombie" stays at 2 after 2 s, then reaches 4 a second
        // after resume.
        pause.pause1();
        Host.Run(2);
        Assert.Equal(2, PlayerPrefs.GetInt("zombie"));
        Assert.True(den.activeSelf && panel.activeSelf);
        resume.resume();
        Assert.False(den.activeSelf || panel.activeSelf);
        Host.Run(1);
        Assert.Equal(4, PlayerPrefs.GetInt("zombie"));
        // vexuong returns to scene 0 and sets moxuongsx; load(2) from a paused state opens scene
        // 2, sets vemap and restores a time scale of 1.
        resume.vexuong();
        Host.Frame();
        Assert.Equal(0, Host.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("moxuongsx"));
        Host.Load(1);
        pause.pause1();
        pause.load(2);
        Host.Frame();
        Assert.Equal(2, Host.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("vemap"));
        Assert.Equal(1, Time.timeScale);
    }
}
