/*
 * Builds each scene's objects in code whenever the engine loads it: Engine.Start and each pending
 * load call the method paired with the scene in BuildOrder. Each object registers itself in
 * Engine.objects when created, and a callback sets each component's fields straight after it is
 * added. Because Awake and Start only run once the build returns, every script finds its
 * references already filled. Prefabs are built the same way and then taken out of Engine.objects,
 * so Find, updates and physics skip them until Instantiate copies one back in.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds "menu" and "main" as their scene files would: the objects with the real scripts, their field
/// values and prefabs, and the button listeners wired in the editor.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The array position is the build index: menu is 0 and main is 1, so LoadScene(1) and
    /// LoadLevel("main") both run MainScene.
    /// </summary>
    public static readonly (string, Action)[] BuildOrder = { ("menu", MenuScene), ("main", MainScene) };

    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        // The parent is set while the position is still zero, and the local position after it, so
        // x and y end up relative to the parent. In the other order, the parent setter would keep
        // them as world coordinates.
        o.transform.parent = parent?.transform;
        o.transform.localPosition = new Vector2(x, y);
        // An inactive object stays in Engine.objects but gets no Awake, Start or Update, and Find
        // skips it until it is activated.
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// A UI object, turned by z as WorkWithObj turns it.
    /// </summary>
    static GameObject UI(string name, GameObject parent = null, float turn = 0, bool active = true)
    {
        GameObject o = Obj(name, 0, 0, parent, active);
        // Adding the RectTransform replaces the plain Transform and keeps the parent. The turn
        // goes into z with w left at 1, so Show prints exactly that z, for example 0.005 for the
        // shop.
        o.AddComponent<RectTransform>().rotation = new Quaternion(0, 0, turn, 1);
        return o;
    }

    static GameObject Prefab(GameObject o, bool active)
    {
        // Out of the scene list, the object gets no messages, physics or Find hits. The active
        // flag set here is the one each instantiated copy starts with.
        Engine.objects.Remove(o);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// set runs right after AddComponent and before any Awake of the new component.
    /// </summary>
    static T Add<T>(GameObject o, Action<T> set = null) where T : Component
    {
        T c = o.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    static Button Btn(GameObject o, Action onClick = null)
    {
        Button b = o.AddComponent<Button>();
        if (onClick != null)
            b.onClick.AddListener(onClick);
        return b;
    }

    static Text Label(GameObject o, string text) => Add<Text>(o, t => t.text = text);

    /// <summary>
    /// max is set before value because the Slider clamps on every set. Slide("Slider", null, 100,
    /// 100) holds 100, but with the order reversed it would hold 1.
    /// </summary>
    static Slider Slide(string name, GameObject parent, float max = 1, float value = 1) =>
        Add<Slider>(UI(name, parent), s => { s.maxValue = max; s.value = value; });

    /// <summary>
    /// The clip is a blank placeholder carrying only the name that Show and AudioSource.Play print.
    /// </summary>
    static AudioSource Music(GameObject o, string clip) => Add<AudioSource>(o, a => a.clip = new AudioClip { name = clip });

    /// <summary>
    /// A sprite button: the mouse messages reach its script.
    /// </summary>
    static GameObject SpriteBtn(string name, float y, GameObject parent)
    {
        // The object has a SpriteRenderer but no Button, so Commands.Click sends it the three
        // mouse messages instead.
        GameObject o = Obj(name, 0, y, parent);
        o.AddComponent<SpriteRenderer>();
        return o;
    }

    static readonly Sprite unpressed = new Sprite { name = "unpressed" }, pressed = new Sprite { name = "pressed" };

    static void MenuScene()
    {
        // Scripts get Awake and then Start in object creation order, with components in the order
        // they were added.
        GameObject menu = Obj("Menu");
        menu.AddComponent<NumOfGames>();
        Add<NoAds>(Obj("NoAds"));
        Add<Money>(Obj("Money"));
        Add<WatchBanner>(Obj("WatchBanner"));
        // PurchaseManager's Awake initializes the store, and BuyNoAds, wired to NoAdsButton below,
        // relies on that having happened.
        PurchaseManager purchaseManager = Add<PurchaseManager>(menu);
        Add<DoingWhenBuy>(menu);

        GameObject buttons = Obj("Buttons");
        // Settings starts inactive. ButtonSettings receives it together with Buttons, and
        // SettingsBack below hides it again and reactivates Buttons.
        GameObject settingsPanel = UI("Settings", null, 0, false);
        // The three sprite buttons sit at y 1, 0 and -1 under Buttons, so deactivating Buttons
        // hides all three.
        GameObject play = SpriteBtn("PlayButton", 1, buttons);
        Add<ButtonPlay>(play, b => { b.layerUnpressed = unpressed; b.layerPressed = pressed; });
        GameObject settings = SpriteBtn("SettingsButton", 0, buttons);
        Add<ButtonSettings>(settings, b =>
        {
            b.layerUnpressed = unpressed;
            b.layerPressed = pressed;
            b.buttons = buttons;
            b.settingsPanel = settingsPanel;
        });
        GameObject exit = SpriteBtn("ExitButton", -1, buttons);
        Add<ButtonExit>(exit, b => { b.layerUnpressed = unpressed; b.layerPressed = pressed; });

        GameObject bestScore = UI("BestScore");
        Label(bestScore, "");
        Add<MaxScore>(bestScore);
        GameObject coins = UI("Coins");
        // The Text is created inside the callback, so each coin script holds its label before its
        // own Awake.
        Add<NumCoinsG>(UI("GoldCoins", coins), n => n.text = Label(n.gameObject, ""));
        Add<NumCoinsS>(UI("SilverCoins", coins), n => n.text = Label(n.gameObject, ""));
        GameObject watchToGet = UI("WatchToGet");
        GameObject noAds = UI("NoAdsButton");
        Add<NoAdsBtn>(noAds, n => n.btn = noAds);
        Btn(noAds, purchaseManager.BuyNoAds);

        GameObject shop = UI("Shop", null, 0.005f);
        Add<Subjects>(shop);
        // The panel prefab is kept active and sized 200 by 300, so every instantiated panel starts
        // active at that size.
        GameObject panel = Prefab(UI("Panel"), true);
        panel.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 300);
        Add<Image>(panel);
        GameObject content = UI("Content", shop);
        ScrollRect scrollRect = Add<ScrollRect>(content);
        Add<SnapScrolling>(content, s =>
        {
            s.panOffset = 50;
            s.snapSpeed = 10;
            s.scaleOffset = 1;
            s.scaleSpeed = 10;
            s.panelPref = panel;
            // There are three skin prefabs, indices 0 to 2. Subjects.ChooseButton counts skin 0 as
            // owned from the start.
            s.golubsPref = new GameObject[3];
            for (int i = 0; i < 3; i++)
            {
                s.golubsPref[i] = Prefab(UI("Skin" + i), true);
                Add<Image>(s.golubsPref[i]);
            }
            s.scrollRect = scrollRect;
            // BuyButton and SelectButton have no Button and no script, so a click command on them
            // has nothing to invoke.
            s.BuyBtn = UI("BuyButton", shop);
            s.SelectBtn = UI("SelectButton", shop);
        });
        GameObject shopBack = UI("ShopBackButton", shop);
        // The Button is created inside the callback without a listener, so ShopBackBtn holds it
        // before its Awake and Start.
        Add<ShopBackBtn>(shopBack, b => b.m_YourButton = Btn(shopBack));
        GameObject shopStart = UI("ShopStartButton", shop);
        Add<ShopStartBtn>(shopStart, b => b.m_YourButton = Btn(shopStart));

        // WorkWithObj is built after the menu objects that its callback reads. Its slider, score
        // text and pause button exist only as its fields.
        WorkWithObj workWithObj = Add<WorkWithObj>(Obj("WorkWithObj"), w =>
        {
            w.slider = UI("Slider", null, -0.1f);
            w.scoreText = UI("ScoreText", null, 0.1f);
            w.pauseBtn = UI("PauseButton", null, -0.1f);
            w.bestScoreText = bestScore;
            w.playBtn = play;
            w.settingsBtn = settings;
            w.exitBtn = exit;
            w.coins = coins;
            w.watchToGet = watchToGet;
            w.noAds = noAds;
            w.shop = shop;
        });
        Btn(UI("ShopButton"), () => { workWithObj.callClearMenuUI(); workWithObj.callSetShop(); });

        // SoundMenu shares Menu with the menu-theme AudioSource. Its three sliders under the
        // inactive Settings panel have maxValue 1 and start at 1.
        SoundMenu soundMenu = Add<SoundMenu>(menu, s =>
        {
            s.musicSourse = Music(menu, "menuTheme");
            s.volSlider = Slide("Volume", settingsPanel);
            s.musSlider = Slide("Music", settingsPanel);
            s.effSlider = Slide("Effects", settingsPanel);
        });
        // Closing settings saves through SoundMenu.Save first, then swaps the panel back for the
        // buttons.
        Btn(UI("SettingsBack", settingsPanel), () =>
        {
            soundMenu.Save();
            settingsPanel.SetActive(false);
            buttons.SetActive(true);
        });
    }

    /// <summary>
    /// Each body gets exactly one box collider. offsetY shifts the box vertically, and the street
    /// segments pass -2.
    /// </summary>
    static GameObject Body(GameObject o, float gravityScale, float width, float height, bool trigger, float offsetY = 0)
    {
        Add<Rigidbody2D>(o, r => r.gravityScale = gravityScale);
        Add<BoxCollider2D>(o, c =>
        {
            c.size = new Vector2(width, height);
            c.offset = new Vector2(0, offsetY);
            c.isTrigger = trigger;
        });
        return o;
    }

    /// <summary>
    /// A walker prefab: walks with the scroll, hit by bombs through its trigger.
    /// </summary>
    static GameObject Walker(string name)
    {
        // Walkers have gravity scale 0 and a 0.2 by 0.5 trigger. The prefab is inactive, so each
        // copy starts inactive.
        GameObject o = Prefab(Body(Obj(name), 0, 0.2f, 0.5f, true), false);
        o.AddComponent<Animator>();
        o.AddComponent<WalkingNPC>();
        return o;
    }

    /// <summary>
    /// A thrown stone or food: a small trigger that the script launches.
    /// </summary>
    static GameObject Thrown(string name) => Prefab(Body(Obj(name), 0, 0.15f, 0.15f, true), false);

    static void MainScene()
    {
        // Main builds its own NoAds and Money because a load destroys every object of the menu.
        Add<NoAds>(Obj("NoAds"));
        Add<Money>(Obj("Money"));
        Add<WatchVideo>(Obj("WatchVideo"));

        GameObject kamen = Thrown("Kamen");
        // The script's field points at its own prefab. Instantiate remaps a reference to the
        // original onto the copy, so each copy's field points at that copy.
        Add<Kamen>(kamen, k => k.kamen = kamen);
        GameObject korm = Thrown("Korm");
        Add<Korm>(korm, k => k.korm = korm);
        GameObject man = Walker("Man");
        Add<Man>(man, m => m.man = man);
        GameObject babka = Walker("Babka");
        // A reference to a different prefab, such as kormPref here, is not remapped, so every copy
        // shares the same Korm prefab.
        Add<Babka>(babka, b => { b.babka = babka; b.kormPref = korm; });
        GameObject child = Walker("Child");
        Add<Child>(child, c => { c.child = child; c.kamenPref = kamen; });
        Add<Spawn>(Obj("Spawn"), s =>
        {
            s.spawnRate = 1.5f;
            s.manPref = man;
            s.babkaPref = babka;
            s.childPref = child;
        });

        // The street: each segment carries its stretch of ground; those not yet in use wait far left.
        GameObject Segment(string name, float x, float width)
        {
            // Each segment is solid rather than a trigger, one unit high, with its box centred two
            // units below the object.
            GameObject o = Body(Obj(name, x, 0), 0, width, 1, false, -2);
            o.AddComponent<ScrollingObject>();
            return o;
        }
        Add<RepeatingBG>(Obj("RepeatingBG"), r =>
        {
            r.city1 = Segment("City1", 0, 32);
            r.city2 = Segment("City2", -50, 32);
            r.park1 = Segment("Park1", -100, 33.47f);
            r.park2 = Segment("Park2", -150, 33.47f);
        });

        // The splat has a body without gravity and no collider, so it moves only by its velocity
        // and gets no overlap messages.
        GameObject splat = Prefab(Obj("Splat"), false);
        Add<Rigidbody2D>(splat, r => r.gravityScale = 0);
        splat.AddComponent<ScrollingObject>();
        // The bomb falls under full gravity, and its 0.1 trigger sends OnTriggerEnter2D to both
        // itself and whatever it overlaps.
        GameObject bomb = Prefab(Body(Obj("Bomb"), 1, 0.1f, 0.1f, true), false);
        Add<Bomb>(bomb, b => { b.bomb = bomb; b.bombDestroyedPrefab = splat; });
        // Unlike the other main prefabs this one is kept active, so each copy starts active with a
        // body of the default gravity scale 1.
        GameObject corpse = Prefab(Obj("GolubDied"), true);
        corpse.AddComponent<Rigidbody2D>();
        corpse.AddComponent<GolubDied>();
        // Golub is a live scene object, not a prefab: a solid 0.5 by 0.4 box with gravity scale
        // 0.3, starting at (-1.5, 0.5).
        GameObject golub = Body(Obj("Golub", -1.5f, 0.5f), 0.3f, 0.5f, 0.4f, false);
        golub.AddComponent<Animator>();
        Add<Golub>(golub, g =>
        {
            g.upForce = 100;
            g.roof = 3;
            g.golub = golub;
            g.golubDiedPref = corpse;
            g.bombPrefab = bomb;
            g.dropEnergy = 5;
            g.eatEnergy = 20;
        });

        // Pause, GameOver and the offer under GameOver all start inactive, and GameControl and the
        // button scripts below receive them.
        GameObject pause = UI("Pause", null, 0, false);
        GameObject gameOver = UI("GameOver", null, 0, false);
        GameObject offer = UI("WatchVideoOffer", gameOver, 0, false);
        GameObject coins = UI("Coins", null, 0, false);
        GameControl control = Add<GameControl>(Obj("GameControl"), c =>
        {
            c.tutorial = UI("Tutorial", null, 0, false);
            c.arrow = UI("Arrow", null, 0, false);
            c.skipBtn = UI("Skip", null, 0, false);
            c.golub = golub;
            c.scoreText = Label(UI("ScoreText"), "Score: 0");
            c.gameOverGO = gameOver;
            c.coins = coins;
            c.newRecord = UI("NewRecord", gameOver, 0, false);
            c.pause = pause;
            c.pauseBtn = UI("PauseButton");
            c.slider = Slide("Slider", null, 100, 100);
            c.scrollSpeed = -1.5f;
            c.walkSpeed = -0.5f;
            c.energy = 100;
            c.energyMax = 100;
            c.waitingDownEnergyTime = 5;
            // The field receives the Text component that Label returns, not its object.
            c.payForLifeGO = Label(UI("PayForLife", coins), "");
        });
        // These buttons are added after GameControl is built because its callback created the
        // objects. Both tutorial and arrow call NextTutorial.
        Btn(control.tutorial, control.NextTutorial);
        Btn(control.arrow, control.NextTutorial);
        GameObject sound = Obj("SoundMain");
        SoundMain soundMain = Add<SoundMain>(sound, s =>
        {
            s.musicSourse = Music(sound, "mainTheme");
            // mainTheme is the clip the source starts with, and dieTheme is a separate named
            // placeholder.
            s.mainTheme = s.musicSourse.clip;
            s.dieTheme = new AudioClip { name = "dieTheme" };
            s.volSlider = Slide("Volume", pause);
            s.musSlider = Slide("Music", pause);
            s.effSlider = Slide("Effects", pause);
        });
        // The buttons' scripts sit on an object that stays active, each with the button it listens to.
        GameObject canvas = Obj("Canvas");
        Add<ButtonPause>(canvas, b => b.m_YourButton = Btn(control.pauseBtn));
        // Save is added when the Button is made, so it runs before any listener added to that
        // Button later.
        Add<PauseBtnContinue>(canvas, b => b.m_YourButton = Btn(UI("PauseContinue", pause), soundMain.Save));
        Add<PauseBtnMenu>(canvas, b => b.m_YourButton = Btn(UI("PauseMenu", pause), soundMain.Save));
        Add<GameOverBtnContinue>(canvas, b =>
        {
            // GameOverContinue has no listener of its own here, and the script also receives the
            // offer object.
            b.m_YourButton = Btn(UI("GameOverContinue", gameOver));
            b.watchVideo = offer;
        });
        Add<GameOverBtnPlay>(canvas, b => b.m_YourButton = Btn(UI("GameOverPlay", gameOver)));
    }
}
