using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes and Resources prefabs, built in code as Unity would load them. Art and sound are blank
/// placeholders: plain objects, empty clips and sprites that carry only a name.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Registration order sets each scene's build index, since the engine uses its position in
        // the order: Menu 0, LevelSelection 1, InGame 2, Loading 3.
        Engine.RegisterScene("Menu", BuildMenu);
        Engine.RegisterScene("LevelSelection", BuildLevelSelection);
        Engine.RegisterScene("InGame", BuildInGame);
        Engine.RegisterScene("Loading", BuildLoading);
        // These two names load as AudioClips; the sounds below load as prefab objects that carry
        // an AudioSource.
        foreach (string clip in new[] { "BowReady", "ArcherySpawn" })
            Resources.Register(clip, new AudioClip { name = clip });
        // Each sound prefab is registered as the GameObject that owns the AudioSource, not the
        // component itself.
        foreach (string sound in new[] { "UnHit", "Hit", "BottleBreakClip", "BeapSound", "Button", "ButtonClick", "ClickClip", "ThemeUnlockClip" })
            Resources.Register(sound, Prefab(sound).AddComponent<AudioSource>().gameObject);
        Resources.Register("arrowDummyinHand", Prefab("arrowDummyinHand"));
        Resources.Register("MenuBg", Prefab("MenuBg").AddComponent<MenuClipBg>().gameObject);
        GameObject arrow = Prefab("Arrow");
        ArrowHandler handler = arrow.AddComponent<ArrowHandler>();
        handler.camObj = Obj("camObj", arrow);
        handler.camObj.AddComponent<Camera>();
        handler.hitEffect = Prefab("hitEffect");
        arrow.AddComponent<BoxCollider>().size = new Vector3(0.1f, 0.1f, 0.1f);
        Resources.Register("Arrow", arrow);
    }

    /// <summary>
    /// Marked as an asset so LoadPending, which skips assets, never destroys it when scenes change.
    /// </summary>
    static GameObject Prefab(string name) { return Engine.Asset(new GameObject(name)); }

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // worldPositionStays is false, so the new object keeps its zero local position under the
        // parent; the active flag is applied only after parenting.
        if (parent != null) go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The object is named after the type, such as "MenuMadness", which is how host commands find
    /// it.
    /// </summary>
    static T Script<T>(GameObject parent = null) where T : Component, new()
    {
        return Obj(typeof(T).Name, parent).AddComponent<T>();
    }

    static Camera MainCamera(string name)
    {
        GameObject cam = Obj(name);
        cam.tag = "MainCamera";
        return cam.AddComponent<Camera>();
    }

    /// <summary>Pages that tween in x and y start at scale 0 in both.</summary>
    static void Hidden(params GameObject[] objs) { foreach (GameObject go in objs) go.transform.localScale = new Vector3(0, 0, 1); }
    static void At(float x, float y, params GameObject[] objs) { foreach (GameObject go in objs) go.transform.localPosition = new Vector3(x, y, 0); }
    static void Animated(params GameObject[] objs) { foreach (GameObject go in objs) go.AddComponent<Animator>(); }

    /// <summary>
    /// Fills the public inspector fields left null: a child object named after the field (with the
    /// field's component), a Sprite of that name, and arrays with the given number of entries.
    /// </summary>
    static void Fill(MonoBehaviour script, params (string field, int count)[] arrays)
    {
        // Only public instance fields are filled, skipping those declared in the engine's own
        // assembly; fields of other types are left alone.
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.DeclaringType.Assembly == typeof(MonoBehaviour).Assembly) continue;
            Type t = f.FieldType;
            if (t.IsArray && IsObject(t.GetElementType()))
            {
                // An array already holding entries is kept; an empty or null one is rebuilt.
                Array a = (Array)f.GetValue(script);
                if (a != null && a.Length > 0) continue;
                // A field not listed in arrays gets count 0 from the default tuple, so its array
                // is created empty; ("star", 3) gives children star0, star1 and star2.
                int n = arrays.FirstOrDefault(x => x.field == f.Name).count;
                a = Array.CreateInstance(t.GetElementType(), n);
                for (int i = 0; i < n; i++) a.SetValue(Make(t.GetElementType(), f.Name + i, script.gameObject), i);
                f.SetValue(script, a);
            }
            else if (IsObject(t) && (f.GetValue(script) as UnityEngine.Object) == null)
                f.SetValue(script, Make(t, f.Name, script.gameObject));
        }
    }

    /// <summary>
    /// Sprites count as objects to fill even though they are not GameObjects or Components.
    /// </summary>
    static bool IsObject(Type t) { return t == typeof(GameObject) || t == typeof(Sprite) || typeof(Component).IsAssignableFrom(t); }

    static object Make(Type t, string name, GameObject parent)
    {
        // A Sprite is made from its name alone and gets no object in the scene.
        if (t == typeof(Sprite)) return new Sprite(name);
        GameObject go = Obj(name, parent);
        if (t == typeof(GameObject)) return go;
        // Every object already has a Transform, so it is returned rather than added.
        if (t == typeof(Transform)) return go.transform;
        return go.AddComponent(t);
    }

    static PopUpManager PopUp()
    {
        PopUpManager p = Script<PopUpManager>();
        // The pop-up starts at zero scale in x and y; only ok and no are wired to close it, while
        // yes and retry get no listener here.
        p.transform.localScale = new Vector3(0, 0, 1);
        p.panel = Obj("panel", p.gameObject);
        p.okGroup = Obj("okGroup", p.panel);
        p.yesNoGroup = Obj("yesNoGroup", p.panel);
        p.okBtn = Obj("okBtn", p.okGroup).AddComponent<Button>();
        p.yesBtn = Obj("yesBtn", p.yesNoGroup).AddComponent<Button>();
        p.noBtn = Obj("noBtn", p.yesNoGroup).AddComponent<Button>();
        p.retryBtn = Obj("retryBtn", p.panel).AddComponent<Button>();
        Fill(p);
        p.okBtn.onClick.AddListener(p.OnClosePopUP);
        p.noBtn.onClick.AddListener(p.OnClosePopUP);
        return p;
    }

    static void BuildMenu()
    {
        GameObject[] targets = { Obj("target1"), Obj("target2"), Obj("target3") };
        // At sets (0,1,0), and the next line moves each target forward to (0,1,5).
        At(0, 1, targets);
        foreach (GameObject t in targets) t.transform.localPosition += new Vector3(0, 0, 5);
        Camera cam = MainCamera("MenuCam");
        MenuCam menuCam = cam.gameObject.AddComponent<MenuCam>();
        menuCam.target1 = targets[0];
        menuCam.target2 = targets[1];
        menuCam.target3 = targets[2];
        menuCam.target = targets[0].transform;

        MenuMadness mm = Script<MenuMadness>();
        Fill(mm);
        Animated(mm.TitleObj, mm.panelObj, mm.panel_setting, mm.panel_Store, mm.fadeObj);
        At(1133, 0, mm.playBtn_Menu);
        At(-1330, 0, mm.backBtn_bowSelection, mm.backBtn_Settings, mm.backBtn_Store);
        At(1330, 0, mm.settingBtn_Bow, mm.storeBtn_Bow, mm.moreGameBtn_Bow);
        At(0, -330, mm.earnCoin_Store);
        mm.loadingPanel.SetActive(false);
        for (int i = 1; i <= 5; i++)
        {
            // A copy per pass, because the loop variable is shared: without it every bow button
            // would pass 6, the value i has after the loop.
            int no = i;
            BowButton bow = Obj("Bow" + i, mm.panelObj).AddComponent<BowButton>();
            bow.bowNo = i;
            Fill(bow);
            bow.select_Btn.AddComponent<Button>().onClick.AddListener(() => mm.OnSelectBow(no));
            bow.buy_Btn.AddComponent<Button>().onClick.AddListener(() => mm.OnBowBuy(no));
        }

        Menu m = Script<Menu>();
        // Assigned before Fill, so Fill keeps this panel and its position 2500 units to the right.
        m.panelT_LS = Obj("panelT_LS", m.gameObject);
        m.panelT_LS.transform.localPosition = new Vector3(2500, 0, 0);
        m.set1 = Obj("set1", m.panelT_LS);
        m.set2 = Obj("set2", m.panelT_LS);
        m.LoadingObj = Obj("LoadingObj", m.gameObject, false);
        m.loadingFilled_Image = Obj("loadingFilled_Image", m.LoadingObj).AddComponent<Image>();
        // Six sprites, bow_Sprite0 to bow_Sprite5.
        Fill(m, ("bow_Sprite", 6));
        Hidden(m.title, m.play_title, m.moregames_title, m.settings_title, m.store_title, m.rate_title, m.freecoins_title,
            m.subscribe_title, m.backBtn, m.panel_settings, m.panelT_Store, m.panelJumbo, m.panelMega, m.panelMini,
            m.panelstarter, m.removeads, m.panelT_BS, m.nextBtn_BS, m.preBtn_BS);
        // Scale zero on all three axes, unlike Hidden, which keeps z at 1.
        m.bowObjs.transform.localScale = Vector3.zero;
        m.exitPage.SetActive(false);
        m.loadingFilled_Image.fillAmount = 0;
        for (int i = 1; i <= 20; i++)
        {
            // Levels 1 to 10 go under set1 and 11 to 20 under set2.
            LevelButton level = Obj("Level" + i, i <= 10 ? m.set1 : m.set2).AddComponent<LevelButton>();
            level.levelNo = i;
            Fill(level, ("star", 3));
            level.gameObject.AddComponent<Button>().onClick.AddListener(level.OnClick);
        }
        PopUp();
    }

    static void BuildLevelSelection()
    {
        Camera cam = MainCamera("camObj");
        GameObject points = Obj("setPoints");
        LevelSelection ls = Script<LevelSelection>();
        ls.camObj = cam.gameObject;
        // Seven points 20 units apart along x at z -10: setPoint i sits at (20*i, 0, -10).
        ls.setPoints = new GameObject[7];
        for (int i = 0; i < 7; i++)
        {
            ls.setPoints[i] = Obj("setPoint" + i, points);
            ls.setPoints[i].transform.localPosition = new Vector3(i * 20, 0, -10);
        }
        // The camera starts at setPoint1, at (20, 0, -10), since the points' parent sits at the
        // origin.
        cam.transform.position = ls.setPoints[1].transform.position;
        // Inactive at start, so its bar and percent text show only when the script turns it on.
        ls.loadingPanel = Obj("loadingPanel", ls.gameObject, false);
        ls.progressBar_LO = Obj("progressBar_LO", ls.loadingPanel).AddComponent<Image>();
        ls.percentTxt_LO = Obj("percentTxt_LO", ls.loadingPanel).AddComponent<Text>();
        Fill(ls, ("coinsText", 2));
        Animated(ls.fadeObj, ls.panel_LS, ls.panel_Store);
        At(-1330, 0, ls.back_TS, ls.preBtn_TS, ls.backBtn_LS, ls.backBtn_Store);
        At(1330, 0, ls.coins_TS, ls.nextBtn_TS);
        At(0, -368, ls.SelectBtn);
        At(0, -330, ls.earnCoin_Store);
        ls.progressBar_LO.fillAmount = 0;
        for (int i = 1; i <= 20; i++)
        {
            LevelButton level = Obj("Level" + i, ls.panel_LS).AddComponent<LevelButton>();
            level.levelNo = i;
            Fill(level, ("star", 3));
            // The level variable is declared inside the loop, so each listener sees its own
            // button.
            level.gameObject.AddComponent<Button>().onClick.AddListener(() =>
            {
                // While the lock is shown a click asks to unlock by video; otherwise it plays the
                // level.
                if (level.lockBtn.activeSelf) ls.OnWatchVideoToUnlockLevl(level);
                else ls.OnPlayLevel(level);
            });
        }
    }

    /// <summary>Targets per level, as GameManager sets them: each level model holds that many bottles.</summary>
    static int Bottles(int level)
    {
        // Indexed by level number, starting at 0.
        int[] targets = { 5, 2, 3, 3, 5, 6, 6, 14, 9, 8, 18, 30, 6, 6, 5, 30 };
        // Levels past the table get 5: Bottles(7) is 14, and Bottles(16) through Bottles(100) are
        // all 5.
        return level < targets.Length ? targets[level] : 5;
    }

    static void BuildInGame()
    {
        Camera main = MainCamera("Main Camera");
        // Two up and three behind the archer, who stands at the origin.
        main.transform.position = new Vector3(0, 2, -3);
        GameObject cam1 = Obj("Cam1");
        cam1.tag = "Cam1";
        cam1.AddComponent<Camera>();

        // The archer at the origin; the arrow leaves the hand at (0, 1.5, 0.5) along +z until aimed.
        GameObject archer = Obj("ArcheryPlayer");
        Animator anim = archer.AddComponent<Animator>();
        anim.AddState("Index", 0, "Idle");
        anim.AddState("Index", 1, "BowInstant", 0.5f);
        anim.AddState("Index", 2, "Shoot");
        ArcheryPlayer player = archer.AddComponent<ArcheryPlayer>();
        player.spineObj = Obj("spine", archer);
        // Spine at height 1.5 and hand 0.5 forward of it, which puts the arrow spawn point at
        // world (0, 1.5, 0.5).
        player.spineObj.transform.localPosition = new Vector3(0, 1.5f, 0);
        GameObject hand = Obj("hand", player.spineObj);
        hand.transform.localPosition = new Vector3(0, 0, 0.5f);
        player.arrowInstPoint = Obj("arrowInstPoint", hand);
        player.arrowInstPoint.transform.localRotation = Quaternion.Euler(-90, 0, 0);
        Fill(player);
        Obj("LoadBow", archer);
        Obj("ReleaseBow", archer);
        for (int i = 1; i <= 5; i++) Obj("bow" + i, hand).AddComponent<MeshRenderer>().enabled = false;

        GameManager gm = Script<GameManager>();
        // 101 models, LevelModel0 to LevelModel100, all under Levels.
        gm.level = new GameObject[101];
        GameObject levels = Obj("Levels");
        GameObject effect = Prefab("hitEffect");
        for (int l = 0; l <= 100; l++)
        {
            gm.level[l] = Obj("LevelModel" + l, levels);
            // Bottles are named Bottle1 upward, each with a collider, a split handler and two
            // Split children.
            for (int b = 0; b < Bottles(l); b++)
            {
                GameObject bottle = Obj("Bottle" + (b + 1), gm.level[l]);
                bottle.tag = "Bottle";
                // Bottles stand on a circle of radius 8, 10 degrees apart from straight ahead:
                // bottle 0 at (0, 0.9, 8), bottle 3 at 30 degrees at (4, 0.9, 6.93).
                float angle = b * 10 * Mathf.Deg2Rad;
                bottle.transform.localPosition = new Vector3(8 * Mathf.Sin(angle), 0.9f, 8 * Mathf.Cos(angle));
                bottle.AddComponent<MeshRenderer>();
                bottle.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1.2f, 0.6f);
                // One hitEffect prefab serves every bottle in every level.
                bottle.AddComponent<BottleSplitHandler>().hitEffect = effect;
                Obj("Split1", bottle);
                Obj("Split2", bottle);
            }
        }
        gm.loadingObj = Obj("loadingObj", gm.gameObject, false);
        gm.loadingFilledAmount_Image = Obj("loadingFilledAmount_Image", gm.loadingObj).AddComponent<Image>();
        Fill(gm, ("inGameContent", 2), ("arreciation", 4));
        // Fill creates four arreciation objects, all switched off at start.
        foreach (GameObject go in gm.arreciation) go.SetActive(false);
        Hidden(gm.page_SaveMeTimer, gm.page_SaveMeArrow, gm.panelT_Com, gm.moreGames_Com, gm.subscribe_Com, gm.leaderboard_Com,
            gm.ach_Com, gm.freeCoins_Coins, gm.levelBonus, gm.panelT_Failed);
        foreach (GameObject go in new[] { gm.helpObj, gm.pauseObj, gm.title_Win, gm.title_Com }) go.SetActive(false);
        gm.loadingFilledAmount_Image.fillAmount = 0;

        HelpManager help = Script<HelpManager>();
        Fill(help);
        foreach (GameObject go in new[] { help.first, help.second, help.third }) go.SetActive(false);
        PopUp();

        // A wall tagged "Collider" 30 degrees to the left, an apple with a trigger 60 degrees to the left.
        GameObject wall = Obj("Wall");
        wall.tag = "Collider";
        // At radius 8 like the bottles, mirrored to the left of where bottle 3 stands.
        wall.transform.position = new Vector3(-4, 1, 6.93f);
        wall.AddComponent<BoxCollider>().size = new Vector3(1, 3, 1);
        GameObject apple = Obj("Apple");
        apple.tag = "Apple";
        // At distance 6 from the origin, since 5.2 squared plus 3 squared is 36.
        apple.transform.position = new Vector3(-5.2f, 1.2f, 3);
        apple.AddComponent<AppleHandler>();
        BoxCollider appleTrigger = apple.AddComponent<BoxCollider>();
        appleTrigger.isTrigger = true;
        appleTrigger.size = new Vector3(0.6f, 1.5f, 0.6f);
        AppleShuffler shuffler = Script<AppleShuffler>();
        // The second entry is the apple built above, so the shuffler works on that scene object.
        shuffler.appletoDrop = new[] { Obj("appletoDrop0", shuffler.gameObject), apple };
        Fill(shuffler, ("pointtoPlace", 2));

        GameObject character = Character("FatyGuyStaticHolder");
        character.AddComponent<FatyGuyStaticHolder>();
        Character("DressChanger").AddComponent<DressChanger>().meshObj = new GameObject[3];
        GameObject splat = Obj("BloodSplat");
        splat.AddComponent<Image>();
        Hit_Detector detector = splat.AddComponent<Hit_Detector>();
        Fill(detector);
        detector.velositydamage = new Vector3(0, 0, 5);
        // The blood splat takes the character as its position source.
        splat.AddComponent<BlootSplatHandler>().pos = character;
        splat.AddComponent<FadeHandler>();

        CardHandler car = Script<CardHandler>();
        car.gameObject.AddComponent<Animator>();
        Fill(car, ("tires", 4));
        Script<FixedTo>().fixedTo = main.gameObject;
        EnableContent content = Script<EnableContent>();
        content.objToActive = Obj("objToActive", content.gameObject, false);
        EnableRigidbody falling = Script<EnableRigidbody>();
        falling.transform.position = new Vector3(20, 5, 0);
        falling.gameObject.AddComponent<Rigidbody>().useGravity = false;
        Script<CamHandler>().archeryObj = archer;
        Fill(Script<ArcheryPlayerCam>());
        ButtonMe touch = Script<ButtonMe>();
        touch.gameObject.AddComponent<GUITexture>();
        touch.size = new Vector2(128, 128);
    }

    static GameObject Character(string name)
    {
        GameObject go = Obj(name);
        // Both characters stand at (10, 0, 5).
        go.transform.position = new Vector3(10, 0, 5);
        foreach (string mesh in new[] { "fatyGuy", "fatyGuy 1", "fatyGuy 2" }) Obj(mesh, go).AddComponent<SkinnedMeshRenderer>();
        // The hips child sits at local (0.5, 1, 0.5), which is world (10.5, 1, 5.5).
        Obj("mixamorig:Hips", go).transform.localPosition = new Vector3(0.5f, 1, 0.5f);
        return go;
    }

    static void BuildLoading()
    {
        MainCamera("Main Camera");
        Fill(Script<Loading>());
    }
}
