// The start. Unity loads a map scene and calls the scripts; here the stand-in engine (stubs/) does,
// and MapScene builds the scene from the game's own classes as the editor would hold it.
using UnityEngine;
using Spine.Unity;

public static class MapScene
{
    public static void Build()
    {
        var objectSound = Host.Make("ObjectSound");
        Host.Add<AudioSource>(objectSound);
        Host.Add<sound>(objectSound);
        var camera = Host.Make("Main Camera", tag: "MainCamera");
        camera.transform.position = new Vector3(0, 1, -10);
        Host.Add<Camera>(camera);
        var player = Host.Make("mainchar", tag: "Player");
        Host.Add<Rigidbody2D>(player);
        Host.Add<BoxCollider2D>(player);
        var body = Host.Make("body", player);
        Host.Add<Animator>(body);
        var skill = Host.Make("skill0", player, "skillthuong");
        Host.Add<PolygonCollider2D>(skill, "isTrigger", true);
        Host.Add<tatSkill>(skill);
        skill.SetActive(false);
        Host.Add<collisionPlayer>(player);
        Host.Add<ControlCamera>(camera, "Player", player.transform, "minX", -6f, "maxX", 6f, "minY", 0f, "maxY", 2f);
        Host.Add<ControllerPlayer>(Host.Make("controller"), "anim", body.GetComponent<Animator>(), "Player", player);
        Host.Make("ground", tag: "Ground");
        Host.Make("gold").transform.position = new Vector3(-4, 3, 0);
        Host.Make("capture", tag: "capture").transform.position = new Vector3(0, 2, 0);
        var coin = Host.Make("tienbay");
        Host.Add<tienbay>(coin);
        var hit = Host.Make("hit");
        var zombie = Host.Make("zombie1", tag: "zombie");
        zombie.layer = 8;
        Host.Add<Rigidbody2D>(zombie);
        Host.Add<BoxCollider2D>(zombie);
        Host.Add<Animator>(zombie, "enabled", false);
        Host.Add<SkeletonAnimation>(zombie);
        Host.Make("mission mark", zombie).SetActive(false);
        Host.Add<zombieSlow>(zombie, "id", 1, "hp", 4, "velNormal", 0.3f, "velRun", 0.6f, "velnormalSave", 0.3f,
            "velRunSave", 0.6f, "skill1", hit, "skill2", hit, "skilldefault", hit, "tienbay", coin);
        var gates = Host.Make("controlGate");
        var summon = Host.Make("gatesummon", gates);
        summon.transform.position = new Vector3(-3, 0, 0);
        var summon2 = Host.Make("gatesummon2", gates);
        summon2.transform.position = new Vector3(3, 0, 0);
        Host.Add<controlGate>(gates, "gateout1", Host.Make("gateout1", gates, "gateout"), "gateout2", Host.Make("gateout2", gates, "gateout"),
            "gatesummon", summon, "gatesummon2", summon2, "zombie", new[] { Host.Prefab(zombie) });
        Host.Prefab(coin);
        Host.Prefab(hit);
    }
}
