using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityStandardAssets.Utility;
using static Prefabs;

// The tutorial and mission scenes (build indices 1..6), as a Unity scene holds them: the GameController and GSet, the
// player (camera, gun, action camera), the day or night, the ground and a few props, and the spawn points, stop and
// escape points, vehicles and paths of each mission. The player stands at the origin looking along +z.
public static class MissionScenes
{
    public static void Build(int buildIndex)
    {
        switch (buildIndex)
        {
            case 1: Tutorial(); break;
            case 2: Citizens(); break;
            case 3: Hostage(); break;
            case 4: Attackers(); break;
            case 5: CarChase(); break;
            case 6: HeliChase(); break;
        }
    }

    // What every mission scene holds. mission is GSet.Mission (GameController's switch), targets the targets to kill.
    static GameController Common<T>(int mission, int targets, bool night) where T : GameController
    {
        GameController gc = Go("GameController", null).AddComponent<T>();
        gc.timeScale = 0.2f;
        gc.lstCitizenSpawn = new List<GameObject>();
        GSet gs = Go("GSet", null).AddComponent<GSet>();
        gs.Mission = mission;
        gs.totalTargetEnemyToPass = targets;
        Go("DayNight", null).AddComponent<DayNight>().isNight = night;

        GameObject p = Go("Player", null);
        p.tag = "Player"; p.layer = player;
        p.AddComponent<CapsuleCollider>().center = new Vector3(0, 1, 0);
        p.AddComponent<CharacterMotor>(); p.AddComponent<PlayerDamage>(); p.AddComponent<FPSInputController>();
        GameObject cam = Go("MainCamera", p.transform, 0, 1.6f, 0);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<FPSCam>().gunAudio = new AudioClip("Gunshot", 1);
        cam.AddComponent<Effect.SoundEffect>();
        cam.AddComponent<FPSController>();
        GameObject gun = Go("Gun", cam.transform);
        gun.AddComponent<PGun>();
        gun.AddComponent<GunHanddle>().curGunObject = Go("SniperRifle", gun.transform, 0.2f, -0.2f, 0.4f);
        Go("ActionCamera", null).AddComponent<AS_ActionCamera>();

        GameObject g = Go("Ground", null);
        g.layer = ground;
        Box(g, 600, 1, 600, -0.5f);
        g.AddComponent<Hit_Normal>();
        Prop("Tower", -40, 100, 6, 30);
        Prop("Billboard", 30, 90, 10, 6);
        return gc;
    }

    static void Prop(string n, float x, float z, float w, float h)
    {
        GameObject g = Go(n, null, x, 0, z);
        Box(g, w, h, 2, h / 2);
        g.AddComponent<Hit_Normal>();
    }

    // Points named n1, n2… under an object named ns.
    static List<GameObject> Points(string n, float y, params float[] xz)
    {
        Transform p = Go(n + "s", null).transform;
        var l = new List<GameObject>();
        for (int i = 0; i + 1 < xz.Length; i += 2) l.Add(Go(n + (i / 2 + 1), p, xz[i], y, xz[i + 1]));
        return l;
    }

    // Stop points registered by an EStopParent (at the top level, not under StaticSpawnParent: slips J26).
    static List<GameObject> Stops(params float[] xz)
    {
        List<GameObject> l = Points("Stop", 0, xz);
        l[0].transform.parent.gameObject.AddComponent<EStopParent>();
        foreach (GameObject s in l) s.AddComponent<EStop>();
        return l;
    }

    // The spawn's specific prefab (Stuffs.hPrefabs: 0 Man, 1 Woman, 2 Enemy), so its human has a known name.
    static T As<T>(T s, int prefab) where T : HSpawn
    {
        s.skinSetting.specificPrefab = Stuffs.stu.hPrefabs[prefab].prefabs;
        return s;
    }

    static Transform Group<T>(string n) where T : Component { GameObject g = Go(n, null); g.AddComponent<T>(); return g.transform; }

    static void Tutorial()
    {
        Common<GameController>(1, 1, false);
        ESpawn e = Spawn<ESpawn>(Group<ESP>("EnemySpawns"), "TutTarget", 0, 40, null, null);
        e.isTargetEnemy = e.isFirstTut = true;
        GameObject canvas = Go("TutCanvas", null);
        RectTransform cr = canvas.AddComponent<RectTransform>();
        cr.sizeDelta = new Vector2(1920, 1080);
        GameObject arrow = Go("Arrow", canvas.transform);
        ArrowMove am = arrow.AddComponent<ArrowMove>();
        am.rect = arrow.AddComponent<RectTransform>();
        am.parentCanvasRect = cr;
    }

    // A target enemy walking among citizens, against the clock.
    static void Citizens()
    {
        GameController gc = Common<GameController>(2, 1, false);
        gc.hasOverTime = true;
        gc.timeLimit = 60;
        List<GameObject> stops = Stops(-12, 45, 10, 50, -4, 62, 14, 66);
        List<GameObject> exits = Points("Exit", 0, -70, 90, 70, 90);
        Spawn<ESpawn>(Group<ESP>("EnemySpawns"), "Target", 4, 52, stops, exits).isTargetEnemy = true;
        Transform csp = Group<CSP>("CitizenSpawns");
        float[] at = { -8, 45, 0, 58, 9, 62, -15, 55 };
        for (int i = 0; i < 4; i++) As(Spawn<CSpawn>(csp, "Citizen" + (i + 1), at[2 * i], at[2 * i + 1], stops, exits), i % 2);
    }

    // A holder and his hostage, a group turned to face the player; the holder is the target.
    static void Hostage()
    {
        Common<GCHostageHolder>(2, 1, false);
        Transform ssp = Group<StaticSpawnParent>("StaticSpawns");
        GameObject hg = Go("HostageGroup", ssp, 0, 0, 35);
        HosHolderParent hp = hg.AddComponent<HosHolderParent>();
        hp.lookAt = Go("GroupLook", hg.transform);
        ESpawn h = Spawn<ESpawn>(hg.transform, "Holder", 0.6f, 0, null, null);
        h.isHostageHolder = h.isTargetEnemy = true;
        CSpawn c = As(Spawn<CSpawn>(hg.transform, "Hostage", 0, 0.5f, null, null), 1);
        c.isHostageHolder = true;
        h.transform.localRotation = c.transform.localRotation = Quaternion.identity;
    }

    // Two armed enemies: one aims at the player from the start, the other once a shot comes near. A citizen stands by.
    static void Attackers()
    {
        Common<GameController>(3, 2, false);
        Transform esp = Group<ESP>("EnemySpawns");
        ESpawn a = Spawn<ESpawn>(esp, "Gunman1", -10, 45, null, null);
        a.canAttack = a.isTargetEnemy = true;
        a.aimTime = 6;
        ESpawn b = Spawn<ESpawn>(esp, "Gunman2", 12, 60, null, null);
        b.canAttack = b.isTargetEnemy = true;
        As(Spawn<CSpawn>(Group<CSP>("CitizenSpawns"), "Citizen1", 35, 75, null, Points("Exit", 0, 80, 90)), 0);
    }

    // The enemy car laps its circuit; its driver is the target; the escape point lies at the end of the lap.
    static void CarChase()
    {
        Common<GameController>(2, 1, false);
        Points("Waypoint", 0, -20, 50, 20, 50, 20, 70, -20, 70)[0].transform.parent.gameObject.AddComponent<WaypointCircuit>();
        GameObject spawn = Go("EnemyCarSpawn", null, -20, 0, 50);
        spawn.transform.localEulerAngles = new Vector3(0, 90, 0);
        EcarParent ep = spawn.AddComponent<EcarParent>();
        ep.prefabNumber = 0;
        GameObject esc = Go("CarEscape", null, -20, 0, 60);
        esc.tag = "CarEscapePoint";
        Box(esc, 6, 3, 2, 1.5f).isTrigger = true;
        GameObject siren = Go("SirenLight", null, 0, 4, 30);
        siren.AddComponent<LightControl>().myLight = siren.AddComponent<Light>();
    }

    // The enemy helicopter flies its route (PathControl), its pilot the target; a patrol helicopter goes between its
    // stops and a drone loops the iTween path "HeliPath".
    static void HeliChase()
    {
        Common<GameController>(2, 1, true);
        GameObject route = Go("HeliRoute", null);
        PathControl pc = route.AddComponent<PathControl>();
        route.AddComponent<DOTweenPath>();
        pc.indicator = Go("HeliIndicator", route.transform);
        pc.time = 66;
        pc.lstWpNodes = new List<Vector3> { V(-45, 20, 55), V(-25, 18, 50), V(0, 16, 45), V(25, 18, 50), V(45, 20, 55), V(80, 25, 75) };
        GameObject spawn = Go("EnemyHeliSpawn", null, -45, 20, 55);
        EcarParent ep = spawn.AddComponent<EcarParent>();
        ep.isHeli = true;

        Helicopter patrol = Go("PatrolHeli", null, -50, 40, 120).AddComponent<Helicopter>();
        patrol.lstStopPoints = Points("PatrolStop", 40, -50, 160, 50, 160, 50, 120);
        patrol.step = 10; patrol.moveTime = 2;
        patrol.rotateNow = true;
        iPath path = Go("HeliPath", null).AddComponent<iPath>();
        path.pathName = "HeliPath";
        path.nodes = new List<Vector3> { V(-20, 35, 120), V(20, 35, 120), V(20, 35, 160), V(-20, 35, 160), V(-20, 35, 120) };
        Go("Drone", null, -20, 35, 120).AddComponent<WpItween>();
    }

    static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }
}
