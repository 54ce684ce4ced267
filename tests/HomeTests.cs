/*
 * Checks the home screen's resources, zombie machine, customer queue and caught-zombie list.
 * Setups are registered for scene 0 and rebuilt on each Host.Load, so saved PlayerPrefs values
 * show what persists. Time is advanced with Host.Run. Results are read from labels, child counts,
 * positions and saved counts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class HomeTests : HostTest
{
    /// <summary>
    /// Seven product prefabs with ids 0 to 6, in id order.
    /// </summary>
    static GameObject[] Products() =>
        Enumerable.Range(0, 7).Select(k => Host.Prefab(Host.Add<product>(Host.Make("p" + k), "id", k).gameObject)).ToArray();

    /// <summary>
    /// Runs a frame, then compares all seven values in one string, so a mismatch shows them all;
    /// the g label must show the coin amount.
    /// </summary>
    static void Has(int coin, int metal, int core)
    {
        Host.Frame();
        Assert.Equal($"{coin} {metal} {core} {coin} {coin} {metal} {core}", string.Join(" ", Text("coin"), Text("metal"),
            Text("core"), Text("g"), P("coin"), P("metal"), P("core")));
    }

    // First start seeds 300/2/2, the six changes are saved and shown, a later start keeps them.
    [Fact]
    public void ResourcesAreSeededChangedAndShown()
    {
        Host.Register(0, () =>
        {
            Home();
            var gold = Host.Make("gold");
            Label("g", gold);
            Host.Add<goldInScenes>(gold);
        });
        Host.Load(0);
        // 300+50=350, 2+3=5 and 2+5=7; then 350-20=330, 5-1=4 and 7-2=5; the reload keeps them.
        Has(300, 2, 2);
        var r = managerResource.instance;
        r.tangcoin(50); r.tangmetal(3); r.tangcore(5);
        Has(350, 5, 7);
        r.giamcoin(20); r.giammetal(1); r.giamcore(2);
        Has(330, 4, 5);
        Host.Load(0);
        Has(330, 4, 5);
    }

    // Six taps feed the machine, 60 s make a product; no zombies: notice; reopening counts the
    // time away or makes the product at once; managerChar puts saved products back.
    [Fact]
    public void MachineTurnsSixZombiesIntoAProduct()
    {
        GameObject m = null, pos = null;
        Host.Register(0, () =>
        {
            Home();
            pos = Host.Make("pos1");
            Host.Add<managerChar>(Host.Make("chars"), "product", Products(), "posProduct1", pos, "posProduct2", pos);
            m = Host.Make("may");
            for (int k = 0; k < 7; k++) Host.Make("s" + k, m).SetActive(k > 0);
            Host.Add<napZombie>(m, "locktime", Host.Make("l"), "open", Host.Make("o"), "lightoff", Host.Make("f"),
                "txttime", Label("t"), "posProduct1", pos, "posProduct2", pos, "id", 4, "idZombie", 3);
        });
        // At idle, slot 0 is hidden and slots 1 to 6 are shown. Each feed tap hides the next slot,
        // and slot 0 shows while a product is being made.
        bool Slot(int k) => m.transform.GetChild(k).gameObject.activeSelf;
        void Idle(int made)
        {
            Assert.True(!Slot(0) && Enumerable.Range(1, 6).All(Slot));
            Assert.Equal(made, pos.transform.childCount);
            Assert.True(pos.transform.GetChild(made - 1).GetComponent<product>().id == 1 && P("product1") == made && P("slproduct") == made);
        }
        void Feed()
        {
            var z = m.GetComponent<napZombie>();
            for (int k = 0; k < 6; k++)
            {
                Assert.Equal(0, z.time);
                z.OnPointerDown(null);
                Assert.False(Slot(k + 1));
            }
            Assert.True(Slot(0) && z.time == 60);
        }
        void Reopen(int away)
        {
            // Moving the saved start time back by away seconds stands for time spent out of the
            // scene.
            PlayerPrefs.SetInt("timethucmay4", P("timethucmay4") - away);
            Host.Load(0);
            Host.Frame();
        }
        // With 12 zombies of type 3 there are enough for two feeds of six.
        PlayerPrefs.SetInt("slzombie3", 12);
        Host.Load(0);
        Host.Frame();
        Feed();
        Assert.Equal(6, P("slzombie3"));
        Host.Run(59);
        Assert.Equal(0, pos.transform.childCount);
        Host.Run(1.1f);
        Idle(1);

        Feed();
        Host.Run(20.5f);
        m.GetComponent<napZombie>().OnPointerDown(null);
        Assert.Equal("Not enough material!", Notice());
        // 60 - 20.5 - 30 = 9.5 s left, within 9 to 10. Reopening after 100 s, more than is left,
        // makes the product at load.
        Reopen(30);
        Assert.InRange(m.GetComponent<napZombie>().time, 9, 10);
        Assert.True(Slot(0) && !Slot(1) && pos.transform.childCount == 1);
        Reopen(100);
        Idle(2);
        PlayerPrefs.SetInt("slzombie3", 4);
        // Three taps with four zombies hide slots 1 to 3. After the reload the fourth tap hides
        // slot 4, so the partial feed was kept.
        for (int k = 0; k < 3; k++) m.GetComponent<napZombie>().OnPointerDown(null);
        Reopen(0);
        m.GetComponent<napZombie>().OnPointerDown(null);
        Assert.True(!Slot(4) && Slot(5) && P("slzombie3") == 0);
    }

    // The queue fills, a sale takes the last product and pays for it, also while the queue still moves up; none left: notice.
    [Fact]
    public void CustomersBuyTheLastProduct()
    {
        GameObject pos = null, shop = null, dialog = null, mission = null, hd = null;
        btnProduce b = null;
        // A bare transform at (x, y), used as a queue point or target.
        Transform At(float x, float y = 0)
        {
            var t = Host.Make("at").transform;
            t.position = new Vector3(x, y);
            return t;
        }
        Host.Register(0, () =>
        {
            Home();
            pos = Host.Make("pos1");
            var customer = Host.Make("c");
            Host.Add<Char>(customer);
            Host.Add<managerChar>(Host.Make("chars"), "character", new[] { Host.Prefab(customer) }, "product", Products(),
                "posProduct1", pos, "posProduct2", pos);
            Host.Add<Animator>(shop = Host.Make("shop"));
            Host.Add<CharAutoMove>(Host.Make("queue"), "posMove", new[] { At(0), At(1), At(2) }, "posBuy", At(0, 1),
                "posLast", At(-5), "posproduct1", pos, "shopper", shop);
            Host.Add<btnslzombie>(Host.Make("sl"));
            b = Host.Add<btnProduce>(Host.Make("b"), "dialogsanxuat", dialog = Host.Make("sx"), "dialogmisson",
                mission = Host.Make("ms"), "hd", hd = Host.Make("hd"));
        });
        // After 3 s the three customers stand at x 0, 1 and 2.
        void Queue()
        {
            Host.Run(3);
            Assert.Equal(new float[] { 0, 1, 2 }, Host.All<Char>().Select(c => c.transform.position.x));
        }
        void Sale(int coin, int id)
        {
            // Each sale should take one product, remove one child under pos and add one to metal
            // plus core.
            int left = P("slproduct") - 1, got = P("metal") + P("core") + 1;
            CharAutoMove.instance.BuyItem();
            Queue();
            Assert.Equal($"{coin} {got} {left} 0 {left}", $"{P("coin")} {P("metal") + P("core")} {P("slproduct")} {P("product" + id)} {pos.transform.childCount}");
        }
        PlayerPrefs.SetInt("product1", 1);
        PlayerPrefs.SetInt("product2", 1);
        PlayerPrefs.SetInt("product0", 2);
        PlayerPrefs.SetInt("slproduct", 4);
        Host.Load(0);
        Host.Frame();
        b.sanxuat();
        // The first sanxuat shows the dialog and hd and hides the mission; the second leaves hd
        // hidden.
        Assert.True(dialog.transform.localScale == Vector3.one && !mission.activeSelf && hd.activeSelf);
        Queue();
        b.dongdialog();
        Assert.True(dialog.transform.localScale == Vector3.zero && mission.activeSelf);
        b.sanxuat();
        Assert.False(hd.activeSelf);
        Queue();
        // The coins go 300, 500, 650 and then 850: +200 for id 2, +150 for id 1, and two id 0
        // sales of 100 each. The first id 0 sale at 772 is bought while the queue is still moving.
        Sale(500, 2);
        Sale(650, 1);
        CharAutoMove.instance.BuyItem();
        Host.Frame();
        Sale(850, 0);
        CharAutoMove.instance.BuyItem();
        Assert.Equal("Not enough product!", Notice());
        Assert.Equal(3, shop.GetComponent<Animator>().GetInteger("shoperjump"));
    }

    // The list shows one item per caught type with count and sprite, a second tap closes it,
    // and a tap on the UI while open closes it through dongButtonSL.
    [Fact]
    public void CaughtZombieListOpensAndCloses()
    {
        GameObject content = null, queue = null, panel = null;
        var sprites = Enumerable.Range(0, 20).Select(k => new Sprite()).ToArray();
        Host.Register(0, () =>
        {
            // Tagged MainCamera so Camera.main finds it.
            Host.Add<Camera>(Host.Make("cam", null, "MainCamera"));
            queue = Host.Make("queue");
            content = Host.Make("content");
            var item = Host.Make("item", content);
            Label("n", item);
            Host.Add<Image>(Host.Make("i", item));
            var button = Host.Make("btnsl");
            Host.Add<Animator>(button);
            Host.Add<btnslzombie>(button, "imgzombie", sprites, "item", item, "content", content, "charauto", queue);
            Host.Add<Animator>(panel = Host.Make("panel"));
            Host.Add<dongButtonSL>(Host.Make("close", panel));
        });
        // Each shown entry is name, count and sprite index: zombie3 uses sprites[2] and zombie7
        // uses sprites[6], so type n uses index n-1.
        PlayerPrefs.SetInt("slzombie3", 4);
        PlayerPrefs.SetInt("slzombie7", 2);
        Host.Load(0);
        Host.Frame();
        var list = btnslzombie.instance;
        list.click();
        string Shown() => string.Join(" ", Enumerable.Range(0, content.transform.childCount).Select(content.transform.GetChild)
            .Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name + " " + t.GetChild(0).GetComponent<Text>().text
                + " " + System.Array.IndexOf(sprites, t.GetChild(1).GetComponent<Image>().sprite)));
        Assert.Equal("zombie3 4 2 zombie7 2 6", Shown());
        // While the list is open the queue is scaled to zero; closing restores scale one.
        Assert.True(list.check && queue.transform.localScale == Vector3.zero);
        list.click();
        Assert.True(!list.check && queue.transform.localScale == Vector3.one);
        PlayerPrefs.SetInt("slzombie3", 3);
        PlayerPrefs.SetInt("slzombie5", 1);
        // Reopening rebuilds from the new counts, adding zombie5, while the template item at child
        // 0 stays hidden.
        list.click();
        Host.Frame();
        Assert.Equal("zombie3 3 2 zombie5 1 4 zombie7 2 6", Shown());
        Assert.False(content.transform.GetChild(0).gameObject.activeSelf);
        // A click off the UI leaves the list open; once the pointer is over UI, dongButtonSL
        // closes it and sets the panel's btnslzombie integer to 1.
        Host.PressMouse(0);
        Host.Frame();
        Assert.True(list.check);
        EventSystem.current.pointerOverGameObject = true;
        Host.PressMouse(0);
        Host.Frame();
        Assert.False(list.check);
        Assert.Equal(1, panel.GetComponent<Animator>().GetInteger("btnslzombie"));
    }
}
