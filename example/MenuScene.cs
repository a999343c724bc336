/*
 * Builds the menu scene from code: it creates the UI objects, wires their clicks to component
 * methods, fills in the gun, level and mission data, and hands the panels to MenuUI. Build is the
 * entry point. It first calls Persistent to get or create the Stuffs holder, whose gun list
 * decides how many gun buttons, showcase models and previews there are. It then builds each panel
 * under the Canvas object and calls Data to create the mission buttons and maps. It ends by
 * assigning the panel references to MenuUI. The helpers Obj, Add, Txt, Btn and Arrow build on each
 * other, and every component gets a GameObject of its own.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// Scene 0, the menu, as the Unity scene holds it: the UI objects and their wiring, the game data, and the persistent objects.
public static class MenuScene
{
    /// <summary>
    /// Creates a named GameObject. A null parent leaves it at the scene root. SetParent with false
    /// keeps the object's local position, rotation and scale instead of preserving its world
    /// placement.
    /// </summary>
    static GameObject Obj(string name, Transform parent, bool active = true)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.SetParent(parent, false);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Each component gets a fresh GameObject, so two calls never share an object.
    /// </summary>
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Passing active false creates hint texts hidden; the menu code is left to show them.
    /// </summary>
    static Text Txt(string name, Transform parent, string text, bool active = true)
    {
        Text t = Add<Text>(name, parent, active);
        t.text = text;
        return t;
    }

    // A button with its label as a child Text; further child Texts (prices, ticks) show as part of the label.
    static Button Btn(string name, Transform parent, string label, UnityAction click, bool active = true)
    {
        // The Image is added to the button's own object. Mis and Arrow later fetch it with
        // GetComponent<Image> as the background.
        Button b = Add<Button>(name, parent, active);
        b.gameObject.AddComponent<Image>();
        // A null label adds no label child. The gun, part and pack buttons pass null and add their
        // own Texts.
        if (label != null) Txt(name + "Label", b.transform, label);
        // A null click leaves the listener to the caller, which adds it once the component it
        // calls exists (Mission, AudioCheckBox, GunPart, PaySubMenu).
        if (click != null) b.onClick.AddListener(click);
        return b;
    }

    // A prev / next arrow button coloured by BtnColor.
    static Button Arrow(string name, Transform parent, string label, UnityAction click)
    {
        // BtnColor gets two Images: the button's background, and a separate child Image for the
        // arrow.
        Button b = Btn(name, parent, label, click);
        BtnColor c = b.gameObject.AddComponent<BtnColor>();
        c.bg = b.GetComponent<Image>();
        c.arrow = Add<Image>(name + "Arrow", b.transform);
        return b;
    }

    static Sprite Spr(string name)
    {
        // Only the name is set here.
        return new Sprite { name = name };
    }

    static GeneralUpgrades U(float value, float display, bool inverse, int level, int gun)
    {
        // Every upgrade entry has maxLevel 3.
        var u = new GeneralUpgrades { value = value, displayValue = display, inverse = inverse, maxLevel = 3 };
        // Costs grow with both level and gun index. Level 2 of gun 1 costs 250 × 2 × 2 = 1000
        // money and 10 × 2 × 2 = 40 gems. Level 0 costs nothing, because level multiplies both
        // prices.
        u.moneygem.moneyCost = 250 * level * (gun + 1);
        u.moneygem.gemCost = 10 * level * (gun + 1);
        return u;
    }

    // Three upgrade levels above the base (maxLevel 3). Stability's value is the kick in degrees, zoom's the scope's field of view.
    static GunSettings Gun(int g, string name, bool money, bool gem, int moneyCost, int gemCost)
    {
        var s = new GunStatistics { gunName = name, canBuyWithMoney = money, canBuyWithGem = gem };
        s.moneyGemToBuy.moneyCost = moneyCost;
        s.moneyGemToBuy.gemCost = gemCost;
        // k runs 0..3, giving four entries: the base level plus the three upgrade levels that
        // maxLevel 3 allows.
        for (int k = 0; k <= 3; k++)
        {
            // Worked example for gun 1 at level 2: damage 20 + 6 + 8 = 34, range 100 + 40 + 40 =
            // 180, stability 40 + 10 + 20 = 70, zoom 8 + 2 + 4 = 14, reload 2.6 − 0.2 − 0.6 = 1.8.
            float dmg = 20 + 6 * g + 4 * k, rng = 100 + 40 * g + 20 * k, stab = 40 + 10 * g + 10 * k, zoom = 8 + 2 * g + 2 * k, reload = 2.6f - 0.2f * g - 0.3f * k;
            // Stability and zoom store a converted value but display the raw one. Stability 70
            // stores (100 − 70) / 20 = 1.5, and zoom 14 stores 60 / 14 ≈ 4.29. Only reload passes
            // inverse true.
            s.lstNewGunLevel.Add(new NewGunData
            {
                damageU = U(dmg, dmg, false, k, g),
                rangeU = U(rng, rng, false, k, g),
                stabilityU = U((100 - stab) / 20, stab, false, k, g),
                zoomU = U(60 / zoom, zoom, false, k, g),
                magazineU = U(3 + k, 3 + k, false, k, g),
                reloadU = U(reload, reload, true, k, g),
            });
        }
        return new GunSettings { gunSettings = s };
    }

    // Requirements are raw values: damage and range factor x raw, stability and zoom factor / raw (NewGunData's factors 1, 1, 100, 100).
    static SceneSet Scn(int build, int level, string title, string content, string detail, string brief, string description, string guide, string failed,
        int rewards, float dmg, float rng, float stab, float zoom, int difficulty, int eHit, int pHit, bool stun, bool count, Sprite human, Sprite photo)
    {
        // The scene name comes from the build index, so build 2 becomes "Scene2". Distance is
        // fixed at 100 for every scene.
        return new SceneSet
        {
            buildIndex = build,
            sceneData = new SceneData
            {
                scenename = "Scene" + build, buildIndex = build, level = level, title = title, content = content, detailName = detail, brief = brief,
                description = description, inGameGuide = guide, failedDescription = failed, rewards = rewards, damageRequired = dmg, rangeRequired = rng,
                stabilityRequired = stab, zoomRequired = zoom, difficultyLvl = difficulty, eHitPointLevel = eHit, playerHitPointLevel = pHit,
                hasStunEffect = stun, hasEnemyCount = count, humanPhoto = human, scenePhoto = photo, distance = 100
            }
        };
    }

    static MissionSet Mis(Transform list, int number, string name, bool random, bool wanted, params SceneSet[] scenes)
    {
        // The mission button gets no label click. Its listener is added after the Mission
        // component exists.
        Button b = Btn("Mission" + number, list, name, null);
        Mission m = b.gameObject.AddComponent<Mission>();
        m.button = b;
        // The background is the Image that Btn put on the button's object.
        m.backGround = b.GetComponent<Image>();
        b.onClick.AddListener(m.ClickOnMission);
        // The params array is copied into a new list. The same button object is stored on both
        // MissionSet and MissionData.
        var ms = new MissionSet { missionNumber = number, missionObject = b.gameObject, lstScenesInMission = new List<SceneSet>(scenes) };
        ms.missionData = new MissionData { name = name, missionNumber = number, isRandom = random, isWanted = wanted, missionObject = b.gameObject };
        return ms;
    }

    /// <summary>
    /// Creates the tutorial scene and three maps, then adds four missions numbered 1..4 across
    /// them. Scene levels rise from 1 to 7. Build 4 serves three missions at different levels: 1-3
    /// at level 3, the random street hunt at 4, and the last stand at 7. Only map2 gets a locked
    /// photo. The boss, pilot and city sprites are shared between scenes.
    /// </summary>
    static void Data(MenuUI mui, Transform list)
    {
        Sprite boss = Spr("PhotoBoss"), pilot = Spr("PhotoPilot"), city = Spr("PhotoCity");
        // The tutorial uses build 1 and level 0. It belongs to no map, has all four requirements
        // at zero and rewards 1000.
        mui.tutScene = Scn(1, 0, "Tutorial", "0-0: Training", "Training", "Learn to zoom and shoot.", "Zoom in with the slider.$Then shoot the target.",
            "Shoot the target", "The target got away.", 1000, 0, 0, 0, 0, 1, 0, 4, false, false, null, null);
        var map1 = new MapSet { level = 1, mapTitle = "City", backgroundSprite = Spr("MapCity") };
        var map2 = new MapSet { level = 2, mapTitle = "Harbor", backgroundSprite = Spr("MapHarbor"), lockedMapPhoto = Spr("LockedHarbor") };
        var map3 = new MapSet { level = 3, mapTitle = "Desert", backgroundSprite = Spr("MapDesert") };
        map1.lstMissionsInMap.Add(Mis(list, 1, "Downtown", false, true,
            Scn(2, 1, "Chapter 1", "1-1: The Dealer", "The Dealer", "A dealer hides among the citizens.",
                "He sells arms in the square.$You have 60 seconds before he leaves.", "Kill the dealer in the red cap", "The dealer got away.",
                500, 20, 0, 2.5f, 12.5f, 1, 0, 2, false, false, boss, city),
            Scn(3, 2, "Chapter 1", "1-2: Hostage", "The Hostage", "A gang holds a hostage.",
                "The captor hides behind the hostage.$Shoot him, not her.", "Free the hostage", "The hostage was killed.",
                700, 24, 100, 2.5f, 12.5f, 2, 1, 2, false, false, null, city),
            Scn(4, 3, "Chapter 1", "1-3: Ambush", "Ambush", "The gang strikes back.",
                "Gunmen are coming for you.$Take them all down.", "", "You were shot down.",
                900, 20, 120, 0, 0, 2, 1, 3, true, true, null, null)));
        // Mission 2 is the only one flagged random. It reuses build 4 with no requirements.
        map1.lstMissionsInMap.Add(Mis(list, 2, "Street Hunt", true, false,
            Scn(4, 4, "Random", "Street hunt", "Street Hunt", "Clear the street.", "Armed men were seen.$Take them down.", "", "You were shot down.",
                400, 0, 0, 0, 0, 1, 0, 3, false, true, null, null)));
        map2.lstMissionsInMap.Add(Mis(list, 3, "Getaway", false, true,
            Scn(5, 5, "Chapter 2", "2-1: Getaway", "Getaway", "The boss flees by car.", "His car drives around the docks.$Shoot the driver before he escapes.",
                "Kill the driver", "The driver escaped.", 1200, 28, 140, 2, 10, 3, 2, 3, false, false, boss, null),
            Scn(6, 6, "Chapter 2", "2-2: Air Escape", "Air Escape", "The boss takes a helicopter.", "The helicopter circles the harbor.$Shoot the pilot.",
                "Kill the pilot", "The pilot flew away.", 1500, 32, 160, 1.5f, 8, 4, 3, 4, false, false, pilot, null)));
        map3.lstMissionsInMap.Add(Mis(list, 4, "Last Stand", false, false,
            Scn(4, 7, "Chapter 3", "3-1: Last Stand", "Last Stand", "The cartel attacks.", "They come from every side.$Hold your ground.", "", "You were overrun.",
                2000, 40, 180, 1.25f, 6, 5, 4, 4, true, true, null, null)));
        // The list order matches the map levels 1, 2, 3.
        mui.lstMaps = new List<MapSet> { map1, map2, map3 };
    }

    // Stuffs.stu is set in Awake, which runs once the scene is built: the new Stuffs is returned for the gun list.
    static Stuffs Persistent()
    {
        // Unity's bool conversion treats a destroyed Stuffs as missing too. An existing holder
        // keeps its gun and level data, and nothing is rebuilt.
        Stuffs stu = Stuffs.stu;
        if (!stu)
        {
            stu = Add<Stuffs>("Stuffs", null);
            stu.levelSettings = new List<LevelSettings>();
            // Six level settings, i = 0..5, grow harder as i rises. For i = 2 they give damage 11,
            // waits 2.9–3.9, holder attack 16, on-car attack 10 and bomb 6. For i = 5 they give
            // 20, 2.0–3.0, 10, 4 and 3.
            for (int i = 0; i <= 5; i++)
                stu.levelSettings.Add(new LevelSettings { eAttack_damage = 5 + 3 * i, eAttack_minWaitBetweenDamTime = 3.5f - 0.3f * i, eAttack_maxWaitBetweenDamTime = 4.5f - 0.3f * i,
                    eHolder_attackTime = 20 - 2 * i, e_Holder_attackTime_OnCar = 14 - 2 * i, ePhone_timeBombExplodeAfterActivated = 8 - i });
            // The list position is the g passed to Gun, so it drives the stat and cost formulas.
            // M24 costs nothing and allows both currencies. Dragunov is money-only at 800, and
            // Barrett gem-only at 80.
            stu.lstGunSettings = new List<GunSettings> { Gun(0, "M24", true, true, 0, 0), Gun(1, "Dragunov", true, false, 800, 0), Gun(2, "Barrett", false, true, 0, 80) };
            Prefabs.Fill(stu);
        }
        // A loading screen is created only when no LoadingMenu instance exists. Its screen is a
        // child Text reading "Loading...".
        if (!LoadingMenu.instance)
        {
            LoadingMenu lm = Add<LoadingMenu>("LoadingMenu", null);
            lm.loadingMenu = Txt("LoadingScreen", lm.transform, "Loading...").gameObject;
        }
        // Returns the holder, whether it was found or newly made, so Build always gets a gun list.
        return stu;
    }

    /// <summary>
    /// Both purchase buttons start inactive. The lambdas capture b and call ButtonBuyGem(false) for
    /// money and ButtonBuyGem(true) for gems. Each price Text sits under its own button.
    /// </summary>
    static BuyGemMoney Buy(string name, Transform parent)
    {
        BuyGemMoney b = Add<BuyGemMoney>(name, parent);
        b.moneyBuy = Btn(name + "Money", b.transform, "Buy with money", () => b.ButtonBuyGem(false), false).gameObject;
        b.moneyTxt = Txt(name + "MoneyPrice", b.moneyBuy.transform, "");
        b.gemBuy = Btn(name + "Gem", b.transform, "Buy with gems", () => b.ButtonBuyGem(true), false).gameObject;
        b.gemTxt = Txt(name + "GemPrice", b.gemBuy.transform, "");
        return b;
    }

    /// <summary>
    /// These three arrays are parallel: index i names the same stat in each. Reordering one breaks
    /// the rows, parts and requirements that pair them. The requirement loop uses only the first
    /// four entries.
    /// </summary>
    static readonly string[] fields = { MenuUI.fDamage, MenuUI.fRange, MenuUI.fStability, MenuUI.fZoom, MenuUI.fMagazine, MenuUI.fReload };
    static readonly string[] titles = { "Damage", "Range", "Stability", "Zoom", "Magazine", "Reload" };
    static readonly string[] parts = { "Barrel", "Muzzle", "Stock", "Scope", "Mag", "Bolt" };

    /// <summary>
    /// The order matters. Persistent runs first because the gun count sizes the buy menu. MenuUI
    /// exists before the gun buttons because their clicks capture it. Data needs both MenuUI and
    /// the mission list. The panel references are handed over last.
    /// </summary>
    public static void Build()
    {
        List<GunSettings> guns = Persistent().lstGunSettings;
        // The MainCamera tag is what Camera.main looks up.
        Add<Camera>("Main Camera", null).tag = "MainCamera";
        MenuUI mui = Add<MenuUI>("MenuUI", null);
        mui.musicSource = mui.gameObject.AddComponent<AudioSource>();
        mui.curGemReward = 20;
        Add<Effect.SoundEffect>("ClickSound", null);
        Add<Purchaser>("Purchaser", null);
        // Parent object for every top-level panel.
        Transform canvas = Obj("Canvas", null).transform;

        // Gun showcase: one model per gun.
        GunPosInstall gpi = Add<GunPosInstall>("Showcase", null);

        // Top panel
        TopPanel top = Add<TopPanel>("TopPanel", canvas);
        top.money = Txt("Money", top.transform, "");
        top.gem = Txt("Gems", top.transform, "");
        top.backButton = Btn("Back", top.transform, "Back", top.BackButtonClick).gameObject;
        // Starts hidden, like every hint created with active false.
        top.tut_BackButtonObj = Txt("HintBack", top.transform, "Tap Back to return", false).gameObject;
        top.addButton = Btn("Add", top.transform, "+ Gems", top.SetActivePurchaseButton).gameObject;

        // Main menu and options
        MainMenu main = Add<MainMenu>("MainMenu", canvas);
        main.play = Btn("Play", main.transform, "Play", main.PlayButtonClick);
        main.options = Btn("Options", main.transform, "Options", main.OptionButtonClick);
        main.packages = Btn("Packages", main.transform, "Gem packages", main.PurchaseButtonClick);
        main.achivements = Btn("Reward", main.transform, "Watch a video for gems", RewardAds.ShowRewardVideo);
        main.tut_LetsPlayObj = Txt("HintPlay", main.transform, "Let's play! Tap Play", false).gameObject;
        // The option panel sits under the canvas, not under the main menu, yet MainMenu holds it.
        OptionMenu opt = main.optionMenu = Add<OptionMenu>("OptionPanel", canvas);
        opt.isMenuOption = true;
        Txt("OptionTitle", opt.transform, "Options");
        foreach (string f in new[] { MenuUI.kSFXVolume, MenuUI.kMusicVolume })
        {
            // The SFX key gets the "Sound" label; any other key gets "Music".
            string n = f == MenuUI.kSFXVolume ? "Sound" : "Music";
            Button b = Btn(n, opt.transform, n, null);
            AudioCheckBox acb = b.gameObject.AddComponent<AudioCheckBox>();
            acb.field = f;
            acb.tick = Txt(n + "Tick", b.transform, "[x]").gameObject;
            // Added after the AudioCheckBox exists, so the click reaches its ClickThisButton.
            b.onClick.AddListener(acb.ClickThisButton);
            opt.lstAudioCheckBox.Add(acb);
        }
        Btn("Apply", opt.transform, "Apply", opt.ApplyButton);

        // Play menu
        PlayMenu play = Add<PlayMenu>("PlayMenu", canvas);
        play.weapons = Btn("Weapons", play.transform, "Weapons", play.WeaponsButtonClick);
        play.upgrades = Btn("Upgrades", play.transform, "Upgrades", play.UpgradesButtonClick);
        play.missions = Btn("Missions", play.transform, "Missions", play.MissionButtonClick);
        play.packages = Btn("PlayPackages", play.transform, "Gem packages", play.PurchaseButtonClick);
        play.tut_CheckMissonHere = Txt("HintMissions", play.transform, "Check your missions here", false).gameObject;

        // Gun info: one row per stat, in GunInfo.dicElementOrder's order.
        GunInfo info = Add<GunInfo>("GunInfo", canvas);
        info.gunName = Txt("GunName", info.transform, "");
        // One row per stat, six in all, keyed by fields[i].
        for (int i = 0; i < fields.Length; i++)
        {
            ElementValue e = Add<ElementValue>(titles[i] + "Row", info.transform);
            e.field = fields[i];
            e.gunField = new GunField { field = fields[i] };
            e.txtCurMaxValue = Txt(titles[i], e.transform, "");
            e.txtCurValue = Txt(titles[i] + "Now", e.transform, "");
            e.txtUpgradeValue = Txt(titles[i] + "Plus", e.transform, "");
            e.upImage = Txt(titles[i] + "Up", e.transform, "^ upgrade").gameObject;
            e.imgCurValue = Add<Image>(titles[i] + "Bar", e.transform);
            e.imgUpgradeValue = Add<Image>(titles[i] + "NextBar", e.transform);
            info.lstElement.Add(e);
        }

        // Weapons (buy menu): a button per gun, then equip / equipped / buy now.
        BuyMenu buy = Add<BuyMenu>("BuyMenu", canvas);
        for (int i = 0; i < guns.Count; i++)
        {
            // A for loop's i is shared by all iterations. Capturing it directly would make every
            // button call ButtonSetSelectedGun(guns.Count). The copy gives each lambda its own
            // index.
            int gun = i;
            Button b = Btn("Gun" + (i + 1), buy.transform, null, () => mui.ButtonSetSelectedGun(gun));
            GunButton gb = b.gameObject.AddComponent<GunButton>();
            // gb.index, the showcase entry and the preview sprite all follow the same order as
            // guns.
            gb.index = i;
            gb.gunName = Txt("Gun" + (i + 1) + "Name", b.transform, "");
            gb.tier = Txt("Gun" + (i + 1) + "Tier", b.transform, "Tier " + (i + 1));
            gb.ownedTitle = Txt("Gun" + (i + 1) + "Owned", b.transform, "Owned").gameObject;
            buy.lstGunButton.Add(gb);
            string gunName = guns[i].gunSettings.gunName;
            gpi.lstGunShowCase.Add(Txt("Show" + gunName, gpi.transform, gunName + " on display").gameObject);
            mui.lstGunPreview.Add(Spr("Preview" + gunName));
        }
        buy.equip = Btn("Equip", buy.transform, "Equip", buy.ButtonEquipSelectedGun).gameObject;
        buy.equipped = Txt("Equipped", buy.transform, "Equipped").gameObject;
        buy.buyGemMoney = Buy("Buy", buy.transform);
        // Both fields point to the same object, so hiding buyNow hides the purchase buttons too.
        buy.buyNow = buy.buyGemMoney.gameObject;
        // The hint is a child of the buy-now object, so it only shows while that object is active.
        buy.tutBuy = Txt("HintBuy", buy.buyNow.transform, "Buy a better gun here", false).gameObject;

        // Upgrades: a part per stat; the first part is opened on the first visit.
        UpgradeMenu up = Add<UpgradeMenu>("UpgradeMenu", canvas);
        up.txtCurLevel = Txt("Level", up.transform, "");
        up.txtUpToLevel = Txt("UpgradeTo", up.transform, "");
        up.upgradeScrollBar = Add<Scrollbar>("PartScroll", up.transform);
        for (int i = 0; i < parts.Length; i++)
        {
            Button b = Btn(parts[i], up.transform, null, null);
            GunPart p = b.gameObject.AddComponent<GunPart>();
            // A component's name is its GameObject's name, so this is parts[i].
            p.gunPartName = p.name;
            p.field = fields[i];
            p.index = i;
            // Spreads the six parts evenly from 1 down to 0 in steps of 0.2. Part 0 gets 1, part 2
            // gets 0.6, and part 5 gets 0.
            p.sliderValue = 1 - i / 5f;
            // Only the first part, Barrel, is flagged.
            p.firstUpgradePart = i == 0;
            p.txtPartName = Txt(parts[i] + "Label", b.transform, parts[i]);
            b.onClick.AddListener(p.ButtonUpgrade);
            up.lstGunPart.Add(p);
        }
        // Named "Upgrade", so its children are UpgradeMoney, UpgradeGem and their price Texts.
        up.buyGemMoney = Buy("Upgrade", up.transform);
        up.maxOut = Txt("MaxOut", up.transform, "MAX OUT", false).gameObject;
        up.tut_Upgrade = Txt("HintUpgrade", up.buyGemMoney.transform, "Upgrade your gun here", false).gameObject;

        // Missions: mission list, mission panel with requirements, mission detail, bottom panel with the maps.
        SelectLevelMenu sel = Add<SelectLevelMenu>("MissionMenu", canvas);
        // The mission buttons go under MissionList, separate from the mission panel that follows.
        Data(mui, Obj("MissionList", sel.transform).transform);
        Mpanel mp = Add<Mpanel>("MissionPanel", sel.transform);
        sel.missionDescription = mp.gameObject;
        sel.pivotArrow = Txt("Arrow", sel.transform, "<").gameObject;
        sel.pivotArrow.AddComponent<RectTransform>();
        mp.fixedTitle = Obj("FixedTitle", mp.transform);
        mp.stageNumber = Txt("Stage", mp.fixedTitle.transform, "");
        mp.randomTitle = Obj("RandomTitle", mp.transform);
        mp.txtRandomTitle = Txt("RandomName", mp.randomTitle.transform, "");
        mp.title = Txt("Title", mp.transform, "");
        mp.content = Txt("Content", mp.transform, "");
        mp.rewards = Txt("Reward", mp.transform, "");
        mp.completed = Txt("Completed", mp.transform, "COMPLETED").gameObject;
        mp.incomplete = Txt("Incomplete", mp.transform, "NOT COMPLETED").gameObject;
        // The locked photo starts inactive, under the mission menu rather than the panel.
        mp.lockedMapPhoto = Add<Image>("LockedPhoto", sel.transform, false);
        Txt("LockedText", mp.lockedMapPhoto.transform, "This map is locked");
        // Four requirement rows: damage, range, stability and zoom, matching the four requirements
        // each SceneSet carries.
        for (int i = 0; i < 4; i++)
        {
            RequiredStatus rs = Add<RequiredStatus>("Req" + titles[i], mp.transform);
            // The row's caption Text sits on the same object as RequiredStatus; value, ok, warning
            // and not-ok are children.
            rs.gameObject.AddComponent<Text>().text = titles[i] + " required";
            rs.field = fields[i];
            rs.value = Txt("Req" + titles[i] + "Value", rs.transform, "");
            rs.ok = Txt("Req" + titles[i] + "Ok", rs.transform, "ok").gameObject;
            rs.warning = Txt("Req" + titles[i] + "Warn", rs.transform, "warning").gameObject;
            rs.notOK = Txt("Req" + titles[i] + "NotOk", rs.transform, "not ok").gameObject;
            mp.lstRequireElement.Add(rs);
        }
        // The lambdas step the scene by −1 and +1.
        mp.prevButton = Arrow("PrevScene", mp.transform, "< Scene", () => mp.ChangeScene(-1));
        mp.nextButton = Arrow("NextScene", mp.transform, "Scene >", () => mp.ChangeScene(1));
        mp.startButton = Btn("Start", mp.transform, "Start mission", mp.LoadIntermediateScene);
        MissionDetail md = Add<MissionDetail>("MissionDetail", mp.transform);
        md.title = Txt("DetailTitle", md.transform, "");
        md.brief = Txt("Brief", md.transform, "");
        md.description = Txt("Description", md.transform, "");
        md.humanImage = Add<Image>("HumanPhoto", md.transform);
        md.objHumanImage = md.humanImage.gameObject;
        md.sceneImage = Add<Image>("ScenePhoto", md.transform);
        md.objsceneImage = md.sceneImage.gameObject;
        md.wantedStamp = Txt("Wanted", md.transform, "WANTED").gameObject;
        // The detail view reuses the panel's start button instead of making its own.
        md.startButton = mp.startButton;
        BottomPanel bp = Add<BottomPanel>("BottomPanel", sel.transform);
        bp.mui = mui;
        bp.mapTitle = Txt("MapTitle", bp.transform, "");
        bp.prev = Arrow("PrevMap", bp.transform, "< Map", () => bp.ChangeMap(-1));
        bp.next = Arrow("NextMap", bp.transform, "Map >", () => bp.ChangeMap(1));
        bp.tut_StartMission = Txt("HintStart", bp.transform, "Start your first mission", false).gameObject;

        // Dialog with one panel per DialogMenu value.
        Dialog dlg = Add<Dialog>("Dialog", canvas);
        // Each dialog panel starts inactive. The assignment inside the parentheses stores the
        // panel on the Dialog and yields its transform for the children.
        Transform p0 = (dlg.confirm = Obj("ConfirmPanel", dlg.transform, false)).transform;
        Txt("ConfirmText", p0, "Buy this?");
        dlg.txtItemNameConfirm = Txt("ConfirmItem", p0, "");
        dlg.txtMoneyGem = Txt("ConfirmPrice", p0, "");
        dlg.moneyImg = Txt("ConfirmMoney", p0, "money").gameObject;
        dlg.gemImg = Txt("ConfirmGems", p0, "gems").gameObject;
        Btn("Yes", p0, "Yes", dlg.ButtonYes);
        Btn("Cancel", p0, "Cancel", dlg.ButtonCancel);
        Transform p1 = (dlg.equip = Obj("EquipPanel", dlg.transform, false)).transform;
        Txt("EquipText", p1, "You own a new gun:");
        dlg.txtEquipGunName = Txt("EquipGunName", p1, "");
        dlg.equipImg = Add<Image>("EquipImage", p1);
        Btn("EquipNow", p1, "Equip", dlg.ButtonEquip);
        Btn("Later", p1, "Later", dlg.Disable);
        Transform p2 = (dlg.notEnough = Obj("NotEnoughPanel", dlg.transform, false)).transform;
        dlg.notEnoughMoneyImgTop = Txt("NotEnoughMoney", p2, "Not enough money").gameObject;
        dlg.notEnoughGemImgTop = Txt("NotEnoughGems", p2, "Not enough gems").gameObject;
        Btn("OkNotEnough", p2, "Ok", dlg.Disable);
        Transform p3 = (dlg.requireNotOK = Obj("NotReadyPanel", dlg.transform, false)).transform;
        Txt("NotReadyText", p3, "Your gun is not ready for this mission");
        // The holder stays active inside its inactive panel.
        dlg.requireSetParent = Obj("RequiredHolder", p3).transform;
        dlg.required = EngineLoop.Prefab("Required");
        dlg.required.AddComponent<Text>().text = "Upgrade your gun to meet the requirements";
        Btn("GoUpgrade", p3, "Upgrade", dlg.GotoUpgrade);
        Btn("CloseNotReady", p3, "Close", dlg.Disable);
        Transform p4 = (dlg.requireGunNotSuit = Obj("NotSuitPanel", dlg.transform, false)).transform;
        dlg.notSuitTxt = Txt("NotSuitText", p4, "");
        Btn("ChooseGun", p4, "Choose a gun", dlg.GoToWeaponSelect);
        Transform p5 = (dlg.confirmCantUse = Obj("CantUsePanel", dlg.transform, false)).transform;
        dlg.txtContentCantUseConfirm = Txt("CantUseText", p5, "");
        dlg.txtPriceCantUse = Txt("CantUsePrice", p5, "");
        dlg.moneyImageCantUse = Txt("CantUseMoney", p5, "money").gameObject;
        dlg.gemImageCantUse = Txt("CantUseGems", p5, "gems").gameObject;
        // This panel shares ButtonYes and ButtonCancel with the confirm panel.
        Btn("YesCantUse", p5, "Yes", dlg.ButtonYes);
        Btn("CancelCantUse", p5, "Cancel", dlg.ButtonCancel);
        Transform p6 = (dlg.hint = Obj("HintPanel", dlg.transform, false)).transform;
        Txt("HintText", p6, "Your gun is fully upgraded. Try a new gun!");
        Btn("OkHint", p6, "Ok", dlg.Disable);
        Transform p7 = (dlg.reward = Obj("RewardPanel", dlg.transform, false)).transform;
        dlg.txtRewardVideo = Txt("RewardText", p7, "");
        Btn("OkReward", p7, "Ok", dlg.Disable);
        Transform p8 = (dlg.quitConfirmMenu = Obj("QuitPanel", dlg.transform, false)).transform;
        Txt("QuitText", p8, "Quit the game?");
        Btn("Quit", p8, "Quit", dlg.QuitGame);
        Btn("Stay", p8, "Cancel", dlg.Disable);

        // Pay menu: four gem packages.
        PayMenu pay = Add<PayMenu>("PayMenu", canvas);
        Txt("PayTitle", pay.transform, "Gem packages");
        // Four packs, told apart by indexInArray 0..3.
        for (int i = 0; i < 4; i++)
        {
            Button b = Btn("Pack" + (i + 1), pay.transform, null, null);
            PaySubMenu ps = b.gameObject.AddComponent<PaySubMenu>();
            ps.indexInArray = i;
            ps.txtGemAmount = Txt("Pack" + (i + 1) + "Gems", b.transform, "");
            ps.txtRealMoneyPrice = Txt("Pack" + (i + 1) + "Price", b.transform, "");
            b.onClick.AddListener(ps.PurchaseClick);
        }

        // Runs last, so MenuUI receives every panel fully built.
        mui.dialog = dlg.gameObject;
        mui.mainMenu = main;
        mui.playMenu = play;
        mui.gunInfo = info;
        mui.upgradeMenu = up;
        mui.buyMenu = buy;
        mui.selectLevelMenu = sel;
        mui.payMenu = pay;
    }
}
