/*
 * Builds menu pieces for the home scene through the host and checks the mission dialog, map tiles,
 * machine unlocks and tutorial panels. Each test registers a builder for scene 0, loads it and
 * runs a frame. It then calls button methods and checks labels, notices, active flags and saved
 * keys. Loading scene 0 again reruns the builder, which shows what PlayerPrefs carries from one
 * visit to the next.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    /// <summary>
    /// Makes an inactive object for panels and marks that the code under test is expected to show.
    /// </summary>
    static GameObject Off(string name, GameObject parent = null)
    {
        var g = Host.Make(name, parent);
        g.SetActive(false);
        return g;
    }

    /// <summary>
    /// Makes n separate sprites to fill the sprite arrays.
    /// </summary>
    static Sprite[] Sprites(int n) => Enumerable.Range(0, n).Select(_ => new Sprite()).ToArray();

    // First roll, progress labels, not met, claim, rewards credited and raised, next tier, panel toggle.
    [Fact]
    public void MissionIsClaimedThenTheNextTierRolled()
    {
        misson m = null;
        GameObject done = null, panel = null, fx = null, shelf = null;
        Host.Register(0, () =>
        {
            Home();
            Host.Add<btnslzombie>(Host.Make("list"), "imgzombie", Sprites(20));
            done = Off("done");
            fx = Off("fx");
            panel = Host.Make("panel");
            Host.Add<Animator>(panel);
            shelf = Host.Make("shelf");
            Host.Make("product0", shelf);
            m = Host.Add<misson>(Host.Make("misson"), "product", Sprites(6), "imgZombie", Host.Add<Image>(Host.Make("iz")),
                "imgProduct", Host.Add<Image>(Host.Make("ip")), "txtZombie", Label("tz"), "txtProduct", Label("tp"),
                "txtcoin", Label("rc"), "txtcore", Label("rk"), "txtmetal", Label("rm"), "txtlevel", Label("lv"),
                "dialogMissonComplete", done, "nenden", Off("den"), "panel", panel, "hieuung", fx, "posproduct1", shelf);
        });
        Host.Load(0);
        Host.Frame();
        Assert.False(panel.GetComponent<Animator>().GetBool("mission"));
        // The first roll draws the zombie id from 1 or 7 and its count from 5 to 7, with product
        // 0, one product, level 1 and rewards of 200 coin, 2 core and 2 metal.
        int z = P("rdIdzombie"), n = P("rdMaxzombie");
        Assert.Contains(z, new[] { 1, 7 });
        Assert.InRange(n, 5, 7);
        Assert.Equal((0, 1, 1, 200, 2, 2), (P("rdIdproduct"), P("rdMaxproduct"), P("level"), P("thuongcoin"), P("thuongcore"), P("thuongmetal")));

        // Having enough zombies is not enough: with no product, the claim shows the notice and no
        // dialog.
        PlayerPrefs.SetInt("slzombie" + z, n + 2);
        m.btnmission();
        Assert.Equal("Mission is not completed!", Notice());
        Assert.False(done.activeSelf);

        PlayerPrefs.SetInt("product0", 1);
        PlayerPrefs.SetInt("slproduct", 1);
        // Once product0 and slproduct are set, the labels read have/need, for example 7/5 when n
        // is 5, and the hieuung effect shows.
        Host.Frame();
        Assert.Equal($"{n + 2}/{n}", Text("tz"));
        Assert.Equal("1/1", Text("tp"));
        Assert.True(fx.activeSelf);
        m.btnmission();
        Host.Frame();
        // Claiming takes n zombies (n+2 leaves 2), clears the product keys and the shelf's product
        // child, and raises the level to 2.
        Assert.Equal((2, 0, 0, 2, 0), (P("slzombie" + z), P("product0"), P("slproduct"), P("level"), shelf.transform.childCount));
        Assert.True(done.activeSelf && PlayerPrefs.HasKey("mission1"));
        Assert.Equal(("200", "2", "2"), (Text("rc"), Text("rk"), Text("rm")));

        m.btnok();
        Assert.False(done.activeSelf);
        // btnok credits the rewards: coin goes from 300 to 500, and core and metal go from 2 to 4;
        // each reward then rises by 100, 1 and 1.
        Assert.Equal((500, 4, 4, "500"), (P("coin"), P("core"), P("metal"), Text("coin")));
        Assert.Equal((300, 3, 3), (P("thuongcoin"), P("thuongcore"), P("thuongmetal")));
        // The next roll widens the zombie pool and raises the count range to 6 through 9.
        Assert.Contains(P("rdIdzombie"), new[] { 1, 7, 2, 6, 12 });
        Assert.InRange(P("rdMaxzombie"), 6, 9);
        Assert.EndsWith(": 2", Text("lv"));

        var anim = panel.GetComponent<Animator>();
        // btnmomission flips the panel animator's "mission" bool on each call.
        m.btnmomission();
        Assert.True(anim.GetBool("mission"));
        m.btnmomission();
        Assert.False(anim.GetBool("mission"));
    }

    /// <summary>
    /// Simulates a tap with a pointer down at x 0 and up at x drag; a drag of 1 counts as a drag
    /// and loads nothing.
    /// </summary>
    static void Tap(SelectMap tile, float drag = 0)
    {
        Input.mousePosition = Vector3.zero;
        tile.OnPointerDown(null);
        Input.mousePosition = new Vector3(drag, 0);
        tile.OnPointerUp(null);
        Host.Frame();
    }

    // Tile 0 open, a drag and a locked tile load nothing, missionN opens tile N, btnplay.
    [Fact]
    public void OpenMapTileLoadsItsScene()
    {
        SelectMap t0 = null, t2 = null;
        btnplay play = null;
        Host.Register(0, () =>
        {
            Host.Add<Camera>(Host.Make("cam", tag: "MainCamera"));
            // Each tile holds loading (inactive) as child 0 and lock as child 1, with lv set to id
            // + 1.
            SelectMap Tile(int id)
            {
                var g = Host.Make("tile" + id);
                Off("loading", g);
                Host.Make("lock", g);
                return Host.Add<SelectMap>(g, "id", id, "lv", id + 1);
            }
            t0 = Tile(0);
            t2 = Tile(2);
            play = Host.Add<btnplay>(Host.Make("play"));
        });
        Host.Register(3, () => Host.Make("map3"));
        Host.Load(0);
        Host.Frame();
        // With no mission2 key, tile 2 shows its lock and a tap on it stays in scene 0; tile 0
        // loads scene 1, its lv.
        Assert.True(t2.transform.GetChild(1).gameObject.activeSelf);
        Tap(t2);
        Tap(t0, 1);
        Assert.Equal(0, Host.scene);
        Tap(t0);
        Assert.Equal(1, Host.scene);

        // Setting mission2 hides tile 2's lock after a reload, and tapping it loads scene 3.
        PlayerPrefs.SetInt("mission2", 0);
        Host.Load(0);
        Assert.False(t2.transform.GetChild(1).gameObject.activeSelf);
        Tap(t2);
        Assert.Equal(3, Host.scene);
        Assert.NotNull(GameObject.Find("map3"));

        Host.Load(0);
        // btnplay.load(0) lands in scene 1.
        play.load(0);
        Host.Frame();
        Assert.Equal(1, Host.scene);
    }

    // Paid and hidden, still hidden at the next start; too little coin: notice.
    [Fact]
    public void MachineIsUnlockedForCoin()
    {
        UnlockMachine cheap = null, dear = null;
        Host.Register(0, () =>
        {
            Home();
            cheap = Host.Add<UnlockMachine>(Host.Make("may1"), "vang", 200);
            dear = Host.Add<UnlockMachine>(Host.Make("may2"), "vang", 500);
        });
        Host.Load(0);
        Host.Frame();
        // Coin of 300 pays for the 200 machine and leaves 100, too little for the 500 one; after a
        // reload the paid machine is scaled to zero and the other keeps a scale of one.
        cheap.mokhoa();
        dear.mokhoa();
        Assert.Equal("Not enough gold!", Notice());
        Assert.Equal((100, "100"), (P("coin"), Text("coin")));
        Host.Load(0);
        Host.Frame();
        Assert.Equal(Vector3.zero, cheap.transform.localScale);
        Assert.Equal(Vector3.one, dear.transform.localScale);
    }

    // Six clicks walk the panels and hide the tutorial for good; hdvaogame likewise.
    [Fact]
    public void TutorialWalksSixPanelsOnce()
    {
        string[] names = { "hdchaomung", "hdequip", "hdshop", "hdupgrade", "hdworkshop", "hdmaybay" };
        GameObject[] p = null;
        btnhuongdan b = null;
        hdvaogame h = null;
        Host.Register(0, () =>
        {
            var g = Host.Make("huongdan");
            p = names.Select(n => Off(n, g)).ToArray();
            p[0].SetActive(true);
            // Host.Add takes alternating field names and values, so each name is zipped with its
            // panel and the pairs are flattened.
            b = Host.Add<btnhuongdan>(g, names.Zip(p, (n, x) => new object[] { n, x }).SelectMany(a => a).ToArray());
            h = Host.Add<hdvaogame>(Host.Make("hdvaogame"));
        });
        Host.Load(0);
        Host.Frame();
        // Clicks one to five each hide panel i-1 and show panel i; the sixth click hides the
        // tutorial and leaves hdvaogame active.
        for (int i = 1; i < 6; i++)
        {
            b.click();
            Assert.True(!p[i - 1].activeSelf && p[i].activeSelf && b.gameObject.activeSelf);
        }
        b.click();
        Assert.False(b.gameObject.activeSelf);
        Assert.True(h.gameObject.activeSelf);
        h.click();
        Assert.False(h.gameObject.activeSelf);
        // After a reload both stay hidden, so the finished tutorial is remembered.
        Host.Load(0);
        Host.Frame();
        Assert.False(b.gameObject.activeSelf || h.gameObject.activeSelf);
    }
}
