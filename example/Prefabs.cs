/*
 * Builds in code every prefab and asset the game reads from Stuffs, and stores each one on the
 * Stuffs it is given. Fill resolves layer numbers and masks first, because the human, vehicle and
 * head builders stamp those numbers onto new objects. It then creates the sounds, effects, carried
 * items, three human templates, a car, a helicopter and the HUD. Go and Box are the shared
 * builders: Go makes a named child at a local offset, and Box adds a sized collider. Human calls
 * itself once to build a corpse twin with the same part names, and Car and Heli seat an enemy
 * spawn through Seat and Spawn.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Car;

// The project's prefabs and assets, kept on Stuffs: the HUD, the humans (Head, HumanBody and ArmLeg parts, MatHuman
// with its grab points, a corpse), what they carry, the enemy car and helicopter, effects, sounds and layer masks.
// Button and slider handlers are method groups on the prefab's own components, so a copy calls its own components.
public static class Prefabs
{
    /// <summary>
    /// Layer indices from NameToLayer, not bit masks. Fill sets them before any builder runs. Part
    /// puts hit parts on human, Human moves the head collider to head, and Car and Heli use
    /// vehicle.
    /// </summary>
    public static int human, head, ground, vehicle, player;

    /// <summary>
    /// The order inside Fill matters. The layer fields are assigned before Human, Car and Heli read
    /// them; otherwise those builders would stamp layer 0 onto their objects.
    /// </summary>
    public static void Fill(Stuffs stu)
    {
        human = LayerMask.NameToLayer("Human"); head = LayerMask.NameToLayer("Head"); ground = LayerMask.NameToLayer("Ground");
        vehicle = LayerMask.NameToLayer("Vehicle"); player = LayerMask.NameToLayer("Player");
        // GetMask ORs the bits of every named layer, so headMask matches objects on either Head or
        // HeadHostage, while the int fields above hold single layer numbers.
        stu.humanMask = LayerMask.GetMask("Human");
        stu.headMask = LayerMask.GetMask("Head", "HeadHostage");
        stu.nonHumanMask = LayerMask.GetMask("Default", "Ground");
        stu.collidMask = LayerMask.GetMask("Default", "Ground", "Human", "Head");
        stu.enemyToPlayer = LayerMask.GetMask("Default", "Ground", "Player");
        stu.groundDefault = LayerMask.GetMask("Default", "Ground");

        stu.dangerousAudio = Clip("Danger", 2); stu.missionCompleted = Clip("Completed", 3); stu.missionFailed = Clip("Failed", 3);
        // Each hit-sound list holds exactly one clip, so whichever list AS_BulletHiter.AddAudio
        // picks, it gets the same sound for that kind of hit.
        stu.HeadShotSounds = new[] { Clip("HeadShot", 1) }; stu.BodySounds = new[] { Clip("BodyHit", 1) };
        stu.ObjectSounds = new[] { Clip("Ricochet", 1) };
        stu.muzzleFlash = EngineLoop.Prefab("MuzzleFlash"); stu.bombExplosion = EngineLoop.Prefab("BombExplosion");
        stu.deadPlayer = EngineLoop.Prefab("DeadPlayer"); stu.ParticleHit = EngineLoop.Prefab("BloodSplash");
        stu.ParticleFlow = EngineLoop.Prefab("BloodFlow"); stu.DecayFX = EngineLoop.Prefab("BloodDecal");
        stu.ParticleGround = EngineLoop.Prefab("Dust");
        // The LineRenderer is added to the prefab itself, so any copy made from stu.enemyLaser
        // already carries one.
        stu.enemyLaser = EngineLoop.Prefab("Laser"); stu.enemyLaser.AddComponent<LineRenderer>();

        // The backpack and the hand bag each get two named materials on their MatSelect list.
        stu.backpack = Item("Backpack", Mats("Khaki", "Navy"));
        stu.rbag = Item("HandBag", Mats("Brown", "Black"));
        // The rifle and the pistol are built by the same Gun code and differ only in name.
        stu.gun = Gun("Rifle"); stu.pistol = Gun("Pistol");
        // The phone is the only carried item with an Accessories component, and its handle is set
        // to "mobile".
        stu.mobile = EngineLoop.Prefab("Phone"); stu.mobile.AddComponent<Accessories>().handle = "mobile";

        // The first two entries set only prefabs and gend. The enemy entry sets citizen to false
        // and enemy to true, and leaves gend unset.
        stu.hPrefabs = new List<HumanPrefabs> {
            new HumanPrefabs { prefabs = Human("Man", Mats("Shirt", "Suit", "Jacket")), gend = HumanPrefabs.Gender.male },
            new HumanPrefabs { prefabs = Human("Woman", Mats("Dress", "Coat", "Blouse")), gend = HumanPrefabs.Gender.female },
            new HumanPrefabs { prefabs = Human("Enemy", Mats("Camo", "Leather")), citizen = false, enemy = true } };
        // There is one car and one helicopter template, each kept in a single-element list.
        stu.carPrefabs = new List<GameObject> { Car() };
        stu.heliPrefabs = new List<GameObject> { Heli() };
        stu.uig = Hud();
    }

    /// <summary>
    /// The second argument is passed straight to the AudioClip constructor.
    /// </summary>
    static AudioClip Clip(string n, float len) { return new AudioClip(n, len); }

    /// <summary>
    /// Each material is new and carries only a name. A call with no names gives an empty list,
    /// which is what Gun passes to Item.
    /// </summary>
    static List<Material> Mats(params string[] names)
    {
        var l = new List<Material>();
        foreach (string n in names) l.Add(new Material { name = n });
        return l;
    }

    /// <summary>
    /// SetParent with worldPositionStays set to false, followed by setting localPosition, makes x,
    /// y and z an offset from p. For example, Go("Neck", t, 0, 1.55f, 0) sits 1.55 above the
    /// human's origin. A null or destroyed p fails Unity's bool test, and the object stays at the
    /// root.
    /// </summary>
    public static GameObject Go(string n, Transform p, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(n);
        if (p) g.transform.SetParent(p, false);
        g.transform.localPosition = new Vector3(x, y, z);
        return g;
    }

    /// <summary>
    /// The collider is centred on the object's x and z and shifted only in y by cy. With cy equal
    /// to half of sy, the box rests on the origin. For example, the car's 1.2-high box with cy 0.6
    /// spans y 0 to 1.2.
    /// </summary>
    public static BoxCollider Box(GameObject g, float sx, float sy, float sz, float cy = 0)
    {
        var b = g.AddComponent<BoxCollider>();
        b.size = new Vector3(sx, sy, sz); b.center = new Vector3(0, cy, 0);
        return b;
    }

    // ---------- humans ----------

    // A human (or its corpse, without colliders, animator or agent): parts named alike so the corpse takes the pose.
    static GameObject Human(string n, List<Material> mats, bool corpse = false)
    {
        // A corpse is fetched under the name plus "Corpse", so a man's corpse prefab is
        // "ManCorpse".
        GameObject h = EngineLoop.Prefab(corpse ? n + "Corpse" : n);
        Transform t = h.transform;
        MatHuman mh = h.AddComponent<MatHuman>();
        mh.isCorpse = corpse;
        mh.matList = mats;
        // Both the live human and the corpse get a Mesh child with a SkinnedMeshRenderer.
        mh.mesh = Go("Mesh", t); mh.mesh.AddComponent<SkinnedMeshRenderer>();
        if (!corpse)
        {
            // Only the live human gets an Animator and a NavMeshAgent with speed 1.5. It also
            // builds its corpse by calling Human again with corpse set to true. That inner call
            // skips this branch, so the recursion stops after one level.
            h.AddComponent<Animator>();
            h.AddComponent<NavMeshAgent>().speed = 1.5f;
            mh.deadCorpse = Human(n, mats, true);
        }
        // The head hangs 0.17 above a neck at 1.55, which puts its centre at 1.72.
        GameObject neck = Go("Neck", t, 0, 1.55f, 0);
        mh.hit_Head = Part<Hit_Human>(h, "Head", neck.transform, 0, 0.17f, "Head", corpse);
        // Part has already put the head on the human layer; this line moves it to the head layer
        // and gives it a sphere of radius 0.15. A corpse head gets neither.
        if (!corpse) { mh.hit_Head.layer = head; mh.hit_Head.AddComponent<SphereCollider>().radius = 0.15f; }
        // The body box, 0.45 by 0.6 by 0.28 and centred at 1.15, spans heights 0.85 to 1.45. The
        // arm boxes beside it sit at x ±0.32 with the same height.
        Box(Part<Hit_Human>(h, "Body", t, 0, 1.15f, "HumanBody", corpse), 0.45f, 0.6f, 0.28f);
        Box(Part<HitArmLeg>(h, "ArmL", t, -0.32f, 1.15f, "ArmLeg", corpse), 0.14f, 0.6f, 0.14f);
        // The right arm is kept in a variable because the hand, and all the grab points, hang
        // under it.
        GameObject armR = Part<HitArmLeg>(h, "ArmR", t, 0.32f, 1.15f, "ArmLeg", corpse);
        Box(armR, 0.14f, 0.6f, 0.14f);
        // Each leg box is 0.9 high and centred at 0.45, so it reaches from the ground up to 0.9.
        Box(Part<HitArmLeg>(h, "LegL", t, -0.12f, 0.45f, "ArmLeg", corpse), 0.17f, 0.9f, 0.17f);
        Box(Part<HitArmLeg>(h, "LegR", t, 0.12f, 0.45f, "ArmLeg", corpse), 0.17f, 0.9f, 0.17f);
        // The hand sits 0.3 below the right arm's centre of 1.15, so at 0.85, which is the bottom
        // of the arm's 0.6 box.
        mh.grabRhand = Go("HandR", armR.transform, 0, -0.3f, 0);
        Transform hand = mh.grabRhand.transform;
        // All four grab points sit at the hand's origin, so whatever is attached to them follows
        // the right arm.
        mh.grabGun = Go("GrabGun", hand); mh.grabPistolHos = Go("GrabPistol", hand);
        mh.grabNpistol = Go("GrabNpistol", hand); mh.grabMobile = Go("GrabMobile", hand);
        // The back grab point is at 1.25 height and 0.2 behind the body. The look-at point is at
        // 1.6, near head height, and the camera point is 2 up and 2 behind.
        mh.grabBack = Go("GrabBack", t, 0, 1.25f, -0.2f);
        mh.lookAt = Go("LookAt", t, 0, 1.6f, 0);
        mh.camPos = Go("CamPos", t, 0, 2f, -2f);
        return h;
    }

    /// <summary>
    /// A corpse part is returned right after Go, with no tag, layer or hitter, and it keeps only
    /// the shared name. A live part gets its tag before the hitter is added, because
    /// AS_BulletHiter.Awake reads that tag to pick DamageMult. RootObject then points at the
    /// human's top object.
    /// </summary>
    static GameObject Part<T>(GameObject root, string n, Transform p, float x, float y, string tag, bool corpse) where T : AS_BulletHiter
    {
        GameObject g = Go(n, p, x, y, 0);
        if (corpse) return g;
        g.tag = tag; g.layer = human;
        g.AddComponent<T>().RootObject = root;
        return g;
    }

    /// <summary>
    /// An item is the fetched prefab, plus a Mesh child with a MeshRenderer, plus a MatSelect that
    /// holds the material choices.
    /// </summary>
    static GameObject Item(string n, List<Material> mats)
    {
        GameObject g = EngineLoop.Prefab(n);
        Go("Mesh", g.transform).AddComponent<MeshRenderer>();
        g.AddComponent<MatSelect>().matList = mats;
        return g;
    }

    // A gun an enemy holds: its muzzle (headGun), a body that falls when dropped, and its collider, off while held.
    static GameObject Gun(string n)
    {
        // The gun's collider box is 0.8 long and centred, so it spans z -0.4 to 0.4. The muzzle at
        // z 0.6 therefore lies 0.2 beyond the collider's front.
        GameObject g = Item(n, new List<Material>());
        g.AddComponent<Rigidbody>().isKinematic = true;
        MatSelect ms = g.GetComponent<MatSelect>();
        ms.colliderObject = Go("GunCollider", g.transform);
        Box(ms.colliderObject, 0.1f, 0.1f, 0.8f).enabled = false;
        g.AddComponent<EWeaponLaser>().headGun = Go("Muzzle", g.transform, 0, 0.05f, 0.6f);
        return g;
    }

    // ---------- vehicles ----------

    static GameObject Car()
    {
        // The car's box is 2 wide, 1.2 high and 4.5 long, resting on its origin. The Car component
        // gets the Rigidbody, and the AI controller drives at speed 2 along the waypoint tracker.
        GameObject c = EngineLoop.Prefab("EnemyCar");
        c.layer = vehicle;
        Box(c, 2f, 1.2f, 4.5f, 0.6f);
        Go("CarBody", c.transform).AddComponent<MeshRenderer>();
        Car car = c.AddComponent<Car>();
        car.rigid = c.AddComponent<Rigidbody>();
        c.AddComponent<WaypointProgressTracker>();
        c.AddComponent<CarAIControl>().speed = 2f;
        // The car's camera point is 3 up and 7 behind. Its one seat group is the driver, placed
        // left of centre and slightly forward.
        car.camPos = Go("CamPos", c.transform, 0, 3f, -7f);
        car.spawnParentList = new List<GameObject> { Seat(c.transform, "Driver", "DriverSeat", -0.45f, 0.2f, 0.3f, false) };
        return c;
    }

    static GameObject Heli()
    {
        // The helicopter's Rigidbody is kinematic, and its 3 by 2.5 by 9 box rests on its origin.
        // The explosion spawns from a point 1 above that origin.
        GameObject c = EngineLoop.Prefab("EnemyHeli");
        c.layer = vehicle;
        Box(c, 3f, 2.5f, 9f, 1.25f);
        Go("HeliBody", c.transform).AddComponent<MeshRenderer>();
        HeliControl hc = c.AddComponent<HeliControl>();
        hc.rigid = c.AddComponent<Rigidbody>();
        hc.rigid.isKinematic = true;
        c.AddComponent<DestroyWhenHit>();
        c.AddComponent<Animator>();
        hc.explodePos = Go("ExplodePos", c.transform, 0, 1f, 0);
        hc.explosionPrefab = EngineLoop.Prefab("HeliExplosion");
        // The helicopter's camera point is 4 up and 12 behind, farther out than the car's. The
        // pilot seat is centred and 2 forward, and passes true for heli.
        hc.camPos = Go("CamPos", c.transform, 0, 4f, -12f);
        hc.spawnParentList = new List<GameObject> { Seat(c.transform, "Pilot", "PilotSeat", 0, 0.3f, 2f, true) };
        return c;
    }

    // The seat group a vehicle activates, with the driver's spawn: the target enemy.
    static GameObject Seat(Transform v, string group, string n, float x, float y, float z, bool heli)
    {
        GameObject g = Go(group, v, x, y, z);
        g.AddComponent<SpawnExtra>();
        ESpawn s = Spawn<ESpawn>(g.transform, n, 0, 0, null, null);
        s.transform.localPosition = Vector3.zero; s.transform.localRotation = Quaternion.identity;
        // Exactly one of isDrivingCar and isDrivingHeli is true, chosen by the heli flag.
        s.isTargetEnemy = true; s.isDrivingCar = !heli; s.isDrivingHeli = heli;
        return g;
    }

    // A spawn point facing the player, with the lists a Unity scene serializes (never null).
    public static T Spawn<T>(Transform p, string n, float x, float z, List<GameObject> stops, List<GameObject> exits) where T : HSpawn
    {
        // The height is always 0 local; only x and z are placed.
        GameObject g = Go(n, p, x, 0, z);
        g.transform.localEulerAngles = new Vector3(0, 180, 0);
        T s = g.AddComponent<T>();
        s.skinSetting = new SkinSetting();
        // A null list is replaced by a new empty one. objectToLooks and skinSetting are always
        // new, so no two spawns share them unless a caller passes the same lists.
        s.stopPoints = stops ?? new List<GameObject>();
        s.escapePoints = exits ?? new List<GameObject>();
        s.objectToLooks = new List<GameObject>();
        return s;
    }

    // ---------- the HUD (UIG) ----------

    static Text Txt(Transform p, string n, string s)
    {
        Text t = Go(n, p).AddComponent<Text>();
        t.text = s;
        return t;
    }

    /// <summary>
    /// This overload creates a child named n for the button. The other overload adds the button to
    /// an existing object, which Tick uses so that the checkbox and its button share one object.
    /// </summary>
    static Button Btn(Transform p, string n, string label, UnityAction a) { return Btn(Go(n, p), label, a); }

    static Button Btn(GameObject g, string label, UnityAction a)
    {
        Button b = g.AddComponent<Button>();
        // The label is a child Text named "Label". Host.IsLabel skips Texts whose parent has a
        // Button, so on screen they appear only beside their button.
        Txt(g.transform, "Label", label);
        b.onClick.AddListener(a);
        return b;
    }

    static Slider Sld(Transform p, string n, UnityAction<float> a)
    {
        Slider s = Go(n, p).AddComponent<Slider>();
        // Only the listener is set here; the slider's range and value are left at the component's
        // defaults.
        s.onValueChanged.AddListener(a);
        return s;
    }

    /// <summary>
    /// No sprite is given, so Host.Screen lists these images only after something assigns one.
    /// </summary>
    static GameObject Img(Transform p, string n) { GameObject g = Go(n, p); g.AddComponent<Image>(); return g; }

    /// <summary>
    /// Off deactivates the object and returns it, so a call can be wrapped around Btn or Go inline.
    /// </summary>
    static GameObject Off(GameObject g) { g.SetActive(false); return g; }

    static GameObject Hud()
    {
        GameObject h = EngineLoop.Prefab("HUD");
        Transform t = h.transform;
        UIG u = h.AddComponent<UIG>();
        u.dayScope = new Sprite { name = "DayScope" }; u.nightScope = new Sprite { name = "NightScope" };
        u.gunSet = Go("GunSet", t);
        Transform gs = u.gunSet.transform;
        u.crossSet = Go("CrossSet", gs);
        u.CrosshairImg = Img(u.crossSet.transform, "Crosshair");
        u.CrosshairZoom = Img(u.crossSet.transform, "Scope");
        u.fireButton = Btn(gs, "Fire", "Fire", u.Shoot).gameObject;
        u.reloadButton = Off(Btn(gs, "Reload", "Reload", u.ReloadButon).gameObject);
        // u.Fov resolves to the extension method below. The delegate binds u as its first
        // argument, so a copy of the HUD wires its own UIG.
        u.zoomSlider = Sld(gs, "Zoom", u.Fov);
        u.bulletSet = Go("Bullets", gs).AddComponent<BulletSet>();
        // Ten bullet icons are created, Bullet1 through Bullet10. Each is added in order, so
        // lstBulletUI[0] is Bullet1. Each shows "|" as its fill.
        for (int i = 1; i <= 10; i++)
        {
            BulletUI b = Go("Bullet" + i, u.bulletSet.transform).AddComponent<BulletUI>();
            b.fill = Txt(b.transform, "Round" + i, "|").gameObject;
            u.bulletSet.lstBulletUI.Add(b);
        }
        u.settingButton = Btn(t, "Pause", "||", u.Pause).gameObject;

        u.missionGuideParent = Go("Guide", t);
        u.txtmissionGuide = Txt(u.missionGuideParent.transform, "GuideText", "").gameObject;
        u.imgWanted = Img(u.missionGuideParent.transform, "Wanted");
        // The counter object is switched off before TimeCounter is added, so the timer starts
        // hidden.
        u.timeCounter = Off(Go("TimeCounter", t)).AddComponent<TimeCounter>();
        u.timeCounter.timeTxt = Txt(u.timeCounter.transform, "TimeLeft", "");

        u.test = Go("Test", t);
        u.txtTestSceneName = Txt(u.test.transform, "TestScene", "");
        Btn(u.test.transform, "Finish", "Finish", u.FinishButton);
        Btn(u.test.transform, "UnlockAll", "Unlock all", u.UnlockAllScene);

        u.fixedCanvas = Txt(t, "TutOverlay", "Tutorial").gameObject;
        u.firstTut = Go("Tutorial", t);
        FirstTut ft = u.firstTut.AddComponent<FirstTut>();
        // Step returns TutElement, so steps 1 and 2 are cast back to TutTrigger to set zoom and
        // fire. Those casts hold only while those two indices are created as TutTrigger.
        ft.lsTutElement.Add(Step<TutElement>(u.firstTut.transform, 0, "Drag to look around and find the target"));
        ft.lsTutElement.Add(Step<TutTrigger>(u.firstTut.transform, 1, "Slide the zoom to look closer"));
        ((TutTrigger)ft.lsTutElement[1]).zoom = true;
        ft.lsTutElement.Add(Step<TutTrigger>(u.firstTut.transform, 2, "Aim at the target and press Fire"));
        ((TutTrigger)ft.lsTutElement[2]).fire = true;

        u.dialog = Go("Dialog", t);
        Txt(u.dialog.transform, "DialogText", "Your reward is doubled!");
        Btn(u.dialog.transform, "Close", "Close", u.CloseDialogButton);

        u.pauseMenu = Go("PauseMenu", t);
        Transform pt = u.pauseMenu.transform;
        PauseMenu pm = u.pauseMenu.AddComponent<PauseMenu>();
        pm.txtTitle = Txt(pt, "PauseTitle", "Paused");
        pm.txtBrief = Txt(pt, "Brief", ""); pm.txtDescription = Txt(pt, "Description", "");
        // Img returns the GameObject, so the Image is fetched from it separately.
        pm.objHumanImage = Img(pt, "HumanPhoto"); pm.humanImage = pm.objHumanImage.GetComponent<Image>();
        pm.objsceneImage = Img(pt, "ScenePhoto"); pm.sceneImage = pm.objsceneImage.GetComponent<Image>();
        pm.settingsButton = Btn(pt, "Settings", "Settings", pm.ClickButtonSettings).gameObject;
        Btn(pt, "Resume", "Resume", u.ResumeGame); Btn(pt, "Retry", "Retry", u.Retry); Btn(pt, "Menu", "Menu", u.GoToMenuButton);
        pm.optionMenu = Off(Go("Options", pt)).AddComponent<OptionMenu>();
        // Each checkbox is keyed by a MenuUI volume constant passed as its field.
        pm.optionMenu.lstAudioCheckBox.Add(Tick(pm.optionMenu.transform, "Sound", MenuUI.kSFXVolume));
        pm.optionMenu.lstAudioCheckBox.Add(Tick(pm.optionMenu.transform, "Music", MenuUI.kMusicVolume));
        Btn(pm.optionMenu.transform, "Apply", "Apply", pm.optionMenu.ApplyButton);
        pm.testMenu = Off(Go("TestMenu", pt)).AddComponent<TestMenu>();
        // The six tuning rows get an empty field key. The money and gem rows below use TestField's
        // own key constants.
        foreach (string f in new[] { "Stun", "ZoomMax", "Damage", "ReloadTime", "Magazine", "EnemyHP" })
            pm.testMenu.lstTestFields.Add(Field(pm.testMenu.transform, f, ""));
        Btn(pm.testMenu.transform, "MoneyGem", "Money & gems", pm.OpenMoneyGem);
        pm.testMoneyGemMenu = Off(Go("MoneyGemMenu", pt)).AddComponent<TestMenuMoneyGem>();
        pm.testMoneyGemMenu.lstTestFields.Add(Field(pm.testMoneyGemMenu.transform, "Money", TestField.pMoneyStr));
        pm.testMoneyGemMenu.lstTestFields.Add(Field(pm.testMoneyGemMenu.transform, "Gem", TestField.pGemStr));
        Btn(pm.testMoneyGemMenu.transform, "Back", "Back", pm.ClickBackButton);

        u.accomplishedMenu = Go("SuccessMenu", t);
        Transform st = u.accomplishedMenu.transform;
        SucessMenu sm = u.accomplishedMenu.AddComponent<SucessMenu>();
        sm.txtTitle = Txt(st, "SuccessTitle", "Mission Complete");
        sm.txtReward = Txt(st, "Reward", ""); sm.txtHeadShot = Txt(st, "HeadshotMoney", ""); sm.txtTotal = Txt(st, "Total", "");
        sm.doubleRewardLineSet = Go("DoubleLine", st);
        sm.txtPremium = Txt(sm.doubleRewardLineSet.transform, "Premium", "");
        // The success menu's Retry and Menu buttons call the same UIG methods as the pause and
        // failed menus.
        sm.doubleRewardBtn = Btn(st, "DoubleReward", "Watch a video: double reward", u.RewardButtonClick).gameObject;
        Btn(st, "Retry", "Retry", u.Retry); Btn(st, "Menu", "Menu", u.GoToMenuButton);

        u.failedMenu = Go("FailedMenu", t);
        // The name ft2 avoids clashing with ft, the FirstTut variable declared earlier in the
        // method.
        Transform ft2 = u.failedMenu.transform;
        FailedMenu fm = u.failedMenu.AddComponent<FailedMenu>();
        fm.txtTitle = Txt(ft2, "FailedTitle", "Mission Failed");
        fm.txtBrief = Txt(ft2, "FailedBrief", ""); fm.txtDescription = Txt(ft2, "FailedDescription", "");
        Btn(ft2, "Retry", "Retry", u.Retry); Btn(ft2, "Menu", "Menu", u.GoToMenuButton);
        return h;
    }

    static TutElement Step<T>(Transform p, int i, string s) where T : TutElement
    {
        // Names are one-based while index is zero-based. For example, i 0 gives Step1 and Hint1,
        // with index 0. Every step waits 3 seconds before the next.
        GameObject g = Go("Step" + (i + 1), p);
        Txt(g.transform, "Hint" + (i + 1), s);
        T e = g.AddComponent<T>();
        e.index = i; e.timeToNext = 3f;
        return e;
    }

    static AudioCheckBox Tick(Transform p, string n, string field)
    {
        GameObject g = Go(n, p);
        AudioCheckBox a = g.AddComponent<AudioCheckBox>();
        // The button and the checkbox share g, and the button's label is the row name.
        // ClickThisButton is bound before field is set, which is fine because the delegate reads
        // the field only when clicked.
        Btn(g, n, a.ClickThisButton);
        a.field = field;
        a.tick = Txt(g.transform, n + "Tick", "on").gameObject;
        return a;
    }

    // One testing-menu row: name, value, range, a slider, a typed value and Reset.
    static TestField Field(Transform p, string n, string field)
    {
        GameObject g = Go(n, p);
        Transform t = g.transform;
        TestField f = g.AddComponent<TestField>();
        f.field = field;
        f.fieldTxt = Txt(t, n + "Name", ""); f.valueTxt = Txt(t, n + "Value", "");
        f.minTxt = Txt(t, n + "Min", ""); f.maxTxt = Txt(t, n + "Max", "");
        // Slid and Typed are the extension methods below, bound to this TestField.
        f.slider = Sld(t, n + "Slider", f.Slid);
        GameObject inp = Go(n + "Input", t);
        // Ending an edit passes the typed string to Typed. Host's type command raises onEndEdit
        // itself.
        inp.AddComponent<InputField>().onEndEdit.AddListener(f.Typed);
        f.inputTxt = Txt(inp.transform, n + "Typed", "");
        f.disableBtn = Btn(t, n + "Reset", "Reset", f.ResetValue);
        return f;
    }

    // Handlers with a Unity persistent call's argument or signature, bound to the component (so copies re-point them).
    static void Fov(this UIG u, float v) { u.SetFovBySliderValue(); }
    /// <summary>
    /// The slider's float is dropped, because SetBySliderValue takes no argument.
    /// </summary>
    static void Slid(this TestField f, float v) { f.SetBySliderValue(); }
    // The input field shows what was typed in its text component, then ends the edit.
    static void Typed(this TestField f, string s) { f.inputTxt.text = s; f.InputComplete(); }
    /// <summary>
    /// The Money &amp; gems button opens the sub-menu by passing true to ActiveSubMenu.
    /// </summary>
    static void OpenMoneyGem(this PauseMenu p) { p.ActiveSubMenu(true); }
}
