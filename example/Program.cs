// Plays one map round as a player would: the player lands, walks to a zombie and attacks until it is
// caught, then the flying coin pays. The contacts that Unity's physics would send come from here.
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Host.Reset();
        Host.Register(1, MapScene.Build);
        Host.Load(1);
        Host.Run(1.5f);
        var player = GameObject.Find("mainchar");
        player.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("ground")));
        var skill = player.transform.GetChild(1).gameObject;
        for (int frame = 0; frame < 5000 && PlayerPrefs.GetInt("coin") == 0; frame++)
        {
            var target = Host.All<zombieSlow>().Where(z => !z.die1)
                .OrderBy(z => Vector3.Distance(z.transform.position, player.transform.position)).FirstOrDefault();
            if (target != null)
            {
                float dx = target.transform.position.x - player.transform.position.x;
                if (Mathf.Abs(dx) < 0.5f && !ControllerPlayer.instance.checktancong) ControllerPlayer.instance.attackDown();
                else if (dx > 0) ControllerPlayer.instance.RightDown();
                else ControllerPlayer.instance.LeftDown();
            }
            bool wasOut = skill.activeSelf;
            Host.Frame();
            if (skill.activeSelf && !wasOut) Strike(skill);
        }
        int caught = Enumerable.Range(1, 20).Sum(id => PlayerPrefs.GetInt("zombiemoigame" + id));
        Console.WriteLine("Zombies caught: " + caught);
        Console.WriteLine("Coin paid by the flying coin: " + PlayerPrefs.GetInt("coin"));
    }

    /// <summary>The skill has come out: each zombie within its reach of the player gets the trigger contact.</summary>
    public static void Strike(GameObject skill)
    {
        foreach (var zombie in Host.All<zombieSlow>())
            if (Vector3.Distance(zombie.transform.position, skill.transform.parent.position) < 0.8f)
            {
                zombie.gameObject.SendMessage("OnTriggerEnter2D", skill.GetComponent<Collider2D>());
                skill.SendMessage("OnTriggerEnter2D", zombie.GetComponent<Collider2D>());
            }
    }
}
