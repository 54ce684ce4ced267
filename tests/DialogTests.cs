/*
 * Builds small scenes with Host.Make and sets each script's fields by name through Host.Add. It
 * then drives them through their public handlers, key and mouse presses, Host.Frame and Host.Run.
 * Each assertion reads only visible state: activeSelf, localScale, sprites, texts, Animator values
 * and PlayerPrefs. Setups given to Host.Register run again on every Host.Load, so later loads show
 * what carries over between scenes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class DialogTests : HostTest
{
    // Settings, exit (Escape, no, yes: ad, quit after 1.5 s), equip/shop/upgrade, backdrop, switch, helicopter.
    [Fact]
    public void DialogsOpenAndClose()
    {
        Home();
        var dlg = Host.Make("dlg");
        var dark = Host.Make("dark");
        dark.SetActive(false);
        var panel = Host.Make("panel");
        Host.Add<Animator>(panel);
        var set = Host.Add<btnsetting>(Host.Make("set"), "dialog", dlg, "nenden", dark);
        var exit = Host.Add<exitgame>(Host.Make("exit"), "dialog", dlg, "nenden", dark);
        Host.Frame();
        // Shown means a scale of one under Vector3's ==, which accepts any difference under 1e-5.
        bool Shown() => dlg.transform.localScale == Vector3.one;
        set.bat();
        Assert.True(Shown() && dark.activeSelf);
        set.tat();
        Assert.False(Shown() || dark.activeSelf);
        // A separate btnexit opens the same dlg and dark, so the exitgame close below acts on what
        // another script opened.
        Host.Add<btnexit>(Host.Make("x"), "dialogexit", dlg, "nenden", dark).thoat();
        Assert.True(Shown() && dark.activeSelf);
        exit.btnno();
        Assert.False(Shown() || dark.activeSelf);
        // The key counts only for the next frame, so Frame must run before exitgame can see it.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Shown());
        // Taken before btnyes so the same interstitial can be checked once btnyes has used it.
        var ad = MyAdvertisement.interstitial;
        exit.btnyes();
        Assert.False(ad.IsLoaded());
        // Quitting waits 1.5 s: 1.4 s is not enough, and the extra 0.2 s (1.6 s in all) passes it.
        Host.Run(1.4f);
        Assert.False(Host.quit);
        Host.Run(0.2f);
        Assert.True(Host.quit);

        var box = Host.Make("box");
        box.SetActive(false);
        var btn = Host.Make("btn");
        var anim = Host.Add<Animator>(btn, "enabled", false);
        var shop = Host.Add<btnequipshopupgrade>(btn, "dialog", box, "nenden", dark, "doituong", btn, "panel", panel, "id", 3);
        Host.Add<nenden>(dark, "equip", box, "upgrade", panel);
        shop.click();
        Assert.True(anim.enabled && box.activeSelf && dark.activeSelf);
        // A tap on the backdrop with null event data closes the equip box, the backdrop itself and
        // the upgrade panel.
        dark.GetComponent<nenden>().OnPointerDown(null);
        Assert.False(box.activeSelf || dark.activeSelf || panel.activeSelf);
        panel.SetActive(true);
        shop.click();
        shop.exit();
        Assert.False(box.activeSelf || dark.activeSelf || panel.activeSelf);
        // Closing sets the Animator's "open" bool and keeps it enabled; after 1.1 s it is switched
        // off again.
        Assert.True(anim.GetBool("open") && anim.enabled);
        Host.Run(1.1f);
        Assert.False(anim.enabled);

        var sw = new[] { Host.Make("p"), Host.Make("h"), Host.Make("l"), Host.Make("m") };
        var swap = Host.Add<btnchuyendoi>(Host.Make("swap"), "imgPlayer", sw[0], "imgHelicopter", sw[1], "listItemPlayer", sw[2], "listItemHelicopter", sw[3]);
        swap.chuyendoi();
        // Order is player image, helicopter image, player list, helicopter list; each call flips
        // all four.
        Assert.Equal(new[] { false, true, false, true }, sw.Select(g => g.activeSelf));
        swap.chuyendoi();
        Assert.Equal(new[] { true, false, true, false }, sw.Select(g => g.activeSelf));

        var heli = Host.Make("heli");
        Host.Add<clickHelicopter>(heli, "dialog", box, "nenden", dark);
        // While the pointer is over UI, OnMouseUp on the helicopter leaves the dialog closed.
        EventSystem.current.pointerOverGameObject = true;
        heli.SendMessage("OnMouseUp");
        Assert.False(box.activeSelf || dark.activeSelf);
        EventSystem.current.pointerOverGameObject = false;
        heli.SendMessage("OnMouseUp");
        Assert.True(box.activeSelf && dark.activeSelf);
    }

    // Buttons mute and swap icons; one music and one sound survive a load; effects.
    [Fact]
    public void MusicAndSoundMuteAndSurviveLoads()
    {
        Sprite on = new Sprite(), off = new Sprite();
        Host.Register(0, () =>
        {
            Home();
            // Relies on Home() having built ObjectSound; only its on/off sprites are set here.
            Host.Set(GameObject.Find("ObjectSound").GetComponent<sound>(), "on", on, "off", off);
            var m = Host.Make("ObjectMusic");
            Host.Add<AudioSource>(m);
            Host.Add<music>(m, "on", on, "off", off);
            // id 0 makes the music button and id 1 the sound button.
            foreach (var (n, id) in new[] { ("btnmusic", 0), ("btnsound", 1) })
            {
                var b = Host.Make(n);
                Host.Add<Button>(b);
                Host.Add<setButton>(b, "id", id);
                // The icon is child 0, which Icon reads.
                Host.Add<Image>(Host.Make("icon", b));
            }
        });
        Host.Load(0);
        Host.Frame();
        var ms = GameObject.Find("ObjectMusic").GetComponent<AudioSource>();
        var ss = GameObject.Find("ObjectSound").GetComponent<AudioSource>();
        void Tap(string n) => GameObject.Find(n).GetComponent<Button>().onClick.Invoke();
        Sprite Icon(string n) => GameObject.Find(n).transform.GetChild(0).GetComponent<Image>().sprite;
        Tap("btnmusic");
        Tap("btnsound");
        Assert.True(ms.mute && ss.mute);
        Assert.True(Icon("btnmusic") == off && Icon("btnsound") == off);
        Tap("btnmusic");
        Assert.False(ms.mute);
        Assert.Same(on, Icon("btnmusic"));

        // Reloading runs the setup again and makes another ObjectMusic. Single checks that one
        // music survives, and that the surviving sound is the same AudioSource ss as before.
        Host.Load(0);
        Host.Frame();
        Assert.Single(Host.All<music>());
        Assert.Same(ss, Assert.Single(Host.All<sound>()).GetComponent<AudioSource>());
        // The mute from before the load is kept, so this tap unmutes sound and shows the on icon.
        Tap("btnsound");
        Assert.False(ss.mute);
        Assert.Same(on, Icon("btnsound"));
        // Called only to show the effect plays on the surviving instance without throwing.
        sound.instance.vunozombie();
    }

    // translateImage/Sprite/Text and a notice, in Vietnamese then English.
    [Fact]
    public void LanguageFollowsTheSystem()
    {
        Sprite v = new Sprite(), e = new Sprite();
        GameObject g = null;
        Host.Register(0, () =>
        {
            Home();
            g = Host.Make("t");
            Host.Add<Image>(g);
            Host.Add<SpriteRenderer>(g);
            Host.Add<Text>(g);
            Host.Add<translateImage>(g, "vni", v, "eng", e);
            Host.Add<translateSprite>(g, "vni", v, "eng", e);
            Host.Add<translateText>(g, "vni", "Chơi", "eng", "Play");
            Host.Add<UnlockMachine>(g, "vang", 1000);
        });
        // Each pass sets the language and then reloads, so the translate scripts read it on their
        // first frame: Vietnamese first, then English.
        foreach (var vi in new[] { true, false })
        {
            Application.systemLanguage = vi ? SystemLanguage.Vietnamese : SystemLanguage.English;
            Host.Load(0);
            Host.Frame();
            Assert.Same(vi ? v : e, g.GetComponent<Image>().sprite);
            Assert.Same(vi ? v : e, g.GetComponent<SpriteRenderer>().sprite);
            Assert.Equal(vi ? "Chơi" : "Play", g.GetComponent<Text>().text);
            // 1000 gold is more than the player has here, so unlocking only shows the notice in
            // the current language.
            g.GetComponent<UnlockMachine>().mokhoa();
            Assert.Equal(vi ? "Không đủ vàng!" : "Not enough gold!", Notice());
        }
    }

    // A notice hides after 2 s, a new one restarts it; home after btnhome.load / vexuong.
    [Fact]
    public void NoticesHideAndHomeReopens()
    {
        GameObject map = null, bg = null;
        btnhome home = null;
        Host.Register(0, () =>
        {
            Home();
            map = GameObject.Find("selectmap");
            map.SetActive(false);
            bg = Host.Make("backGround");
            bg.transform.localScale = Vector3.zero;
        });
        Host.Register(1, () => home = Host.Add<btnhome>(Host.Make("home")));
        Host.Load(0);
        Host.Frame();
        // "b" comes 1.5 s after "a" and restarts the 2 s timer. At 3.0 s "B" has run 1.5 s and
        // still shows; at 3.6 s it has run 2.1 s and is gone.
        txtthongbao.instance.hienthongbao("a", "A");
        Host.Run(1.5f);
        txtthongbao.instance.hienthongbao("b", "B");
        Host.Run(1.5f);
        Assert.Equal("B", Notice());
        Host.Run(0.6f);
        Assert.Null(Notice());

        Host.Load(1);
        // load(0) from scene 1 reopens the map selector and leaves the background scale at zero.
        home.load(0);
        Host.Run(.04f);
        Assert.True(map.activeSelf);
        Assert.Equal(Vector3.zero, bg.transform.localScale);
        Host.Load(1);
        // timeScale is set to 0 first so the assertion can show that vexuong sets it back to 1.
        Time.timeScale = 0;
        home.vexuong();
        Host.Run(.04f);
        Assert.False(map.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(Vector3.one, bg.transform.localScale);
    }
}
