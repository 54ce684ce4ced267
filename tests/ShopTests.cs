/*
 * Checks the shop, equip and upgrade buttons in scene 0, built on Home's resource labels. Items
 * are made with field values and picked by calling their pointer-down handler, then bought or
 * upgraded through button methods. Results are read from PlayerPrefs keys, labels and the notice
 * text, and the last test loads the map to see an upgrade level change the player.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : HostTest
{
    /// <summary>
    /// Adds T to a new object named after the type, passing alternating field names and values.
    /// </summary>
    static T Item<T>(params object[] f) where T : MonoBehaviour, new() => Host.Add<T>(Host.Make(typeof(T).Name), f);

    /// <summary>
    /// A tap is the pointer-down handler called directly, with no event data.
    /// </summary>
    static void Tap(MonoBehaviour b) => ((UnityEngine.EventSystems.IPointerDownHandler)b).OnPointerDown(null);

    /// <summary>
    /// Adds n children c0, c1 and so on under b; when text is set, c0 gets a Text to serve as the
    /// count label.
    /// </summary>
    static GameObject[] Kids(MonoBehaviour b, int n, bool text = false)
    {
        var k = new GameObject[n];
        for (int i = 0; i < n; i++) k[i] = Host.Make("c" + i, b.gameObject);
        if (text) Host.Add<Text>(k[0]);
        return k;
    }

    // A skill and a bomb picked in the shop and bought; storage from nangcap4, full and too little coin.
    [Fact]
    public void ShopSellsSkillsOnceAndBombsUpToStorage()
    {
        PlayerPrefs.SetInt("nangcap4", 1);
        itemShop[] it = null;
        btnBuyShop shop = null;
        Host.Register(0, () =>
        {
            Home();
            it = new[] { Item<itemShop>("id", 2, "gia", 100), Item<itemShop>("loai", 1, "id", 1, "gia", 10),
                Item<itemShop>("id", 3, "gia", 1000), Item<itemShop>("loai", 1, "id", 2, "gia", 500) };
            shop = Item<btnBuyShop>("txtsl", Label("sl"));
        });
        Host.Load(0);
        Host.Frame();
        void Buy(int i, int n = 1) { Tap(it[i]); for (; n > 0; n--) shop.buy(); }
        // Buying skill 2 twice charges its 100 only once, taking coin from 300 to 200, and shows
        // "Unlocked".
        Buy(0, 2);
        Assert.Equal(200, PlayerPrefs.GetInt("coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("damuaskill2"));
        Assert.Equal("Unlocked", Notice());
        Buy(2);
        Assert.Equal("Not enough gold!", Notice());

        // Bombs cost 10 each: seven buys bring bom1 to 7 and coin to 130; the eighth hits the
        // storage of 7 that nangcap4 at 1 allows.
        Buy(1, 7);
        Assert.Equal("Bought!", Notice());
        Assert.Equal("Owned 7", Text("sl"));
        Buy(1);
        Assert.Equal("Storage of bomb is full", Notice());
        Assert.Equal(7, PlayerPrefs.GetInt("bom1"));
        Assert.Equal("130", Text("coin"));

        // Bomb 2 at 500 costs more than the 130 left, so neither the key nor the coin changes.
        Buy(3);
        Assert.Equal("Not enough gold!", Notice());
        Assert.Equal(0, PlayerPrefs.GetInt("damuaskill3") + PlayerPrefs.GetInt("bom2"));
        Assert.Equal(130, PlayerPrefs.GetInt("coin"));
    }

    // Only an owned skill can be chosen and is marked, its lock hidden; a bomb choice marks it, or its empty mark, and shows its count.
    [Fact]
    public void EquipChoosesOwnedSkillsAndBombs()
    {
        equipItemSkill s1 = null, s2 = null;
        equipItembom b1 = null, b2 = null;
        GameObject[] k1 = null, k2 = null, c1 = null, c2 = null;
        Host.Register(0, () =>
        {
            // Skill children are 0 for the mark and 1 for the lock; bomb children are 0 for the
            // count label, 1 for the mark and 2 for the empty mark.
            k1 = Kids(s1 = Item<equipItemSkill>("id", 1), 2);
            k2 = Kids(s2 = Item<equipItemSkill>("id", 2), 2);
            c1 = Kids(b1 = Item<equipItembom>("id", 1), 3, true);
            c2 = Kids(b2 = Item<equipItembom>("id", 2), 3, true);
        });
        PlayerPrefs.SetInt("damuaskill1", 1);
        PlayerPrefs.SetInt("bom1", 3);
        Host.Load(0);
        Host.Frame();
        // Skill 2 is not owned, so the choice stays 0, no mark shows and its lock stays shown.
        Tap(s2);
        Host.Frame();
        Assert.Equal(0, PlayerPrefs.GetInt("chonloaiskill"));
        Assert.False(k2[0].activeSelf || k1[0].activeSelf);
        Assert.True(k2[1].activeSelf);
        Tap(s1);
        Tap(b1);
        Host.Frame();
        Assert.True(k1[0].activeSelf);
        Assert.False(k1[1].activeSelf);
        Assert.Equal("3", c1[0].GetComponent<Text>().text);
        Assert.True(c1[1].activeSelf);
        Assert.False(c1[2].activeSelf || c2[1].activeSelf || c2[2].activeSelf);
        Tap(b2);
        Host.Frame();
        // Bomb 2 has no stock, so choosing it shows the empty mark and a count of "0", and clears
        // bomb 1's mark.
        Assert.Equal(2, PlayerPrefs.GetInt("chonloaibom"));
        Assert.True(c2[2].activeSelf);
        Assert.False(c2[1].activeSelf || c1[1].activeSelf);
        Assert.Equal("0", c2[0].GetComponent<Text>().text);
    }

    // Upgrades paid in coin, metal and core; too little; max at 5; level 5 gives the player maxSpeed 2.
    [Fact]
    public void UpgradesArePaidUpToFiveAndTakeEffect()
    {
        btnnangcap up = null, free = null;
        Host.Register(0, () =>
        {
            Home();
            up = Item<btnnangcap>("coin", 100, "metal", 1, "core", 1);
            free = Item<btnnangcap>();
        });
        Host.Register(1, MapScene.Build);
        Host.Load(0);
        Host.Frame();
        // Each upgrade costs 100 coin, 1 metal and 1 core; two upgrades leave 100, 0 and 0, and
        // the third fails with the level still at 2.
        up.nangcap();
        up.nangcap();
        Assert.Equal(2, PlayerPrefs.GetInt("nangcap0"));
        Assert.Equal(("100", "0", "0"), (Text("coin"), Text("metal"), Text("core")));
        up.nangcap();
        Assert.Equal("Not enough material!", Notice());
        Assert.Equal(2, PlayerPrefs.GetInt("nangcap0"));
        // free costs nothing: three calls raise the level to 5, and the fourth shows "Max level!".
        for (int i = 0; i < 4; i++) free.nangcap();
        Assert.Equal(5, PlayerPrefs.GetInt("nangcap0"));
        Assert.Equal("Max level!", Notice());
        // Loading the map with nangcap0 at 5 gives the player a maxSpeed of 2.
        Host.Load(1);
        Assert.Equal(2f, ControllerPlayer.instance.maxSpeed);
    }
}
