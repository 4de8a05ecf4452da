// The host's part of the game: the scenes the scripts load, by name, with only the objects and
// components the scripts look up or need. The engine's scenes are not rebuilt; art is blank
// (plain materials, textures and clips), and prices and sizes are plain values.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The character prefabs, shared by every level's PuppetLoad and by the selection scene's list.
    /// </summary>
    static List<GameObject> characters;
    /// <summary>
    /// Prefabs built once in Register and handed to the scenes that use them.
    /// </summary>
    static GameObject loading, newRecord, alertFr, alertEn, unlockAlert, car, sizeBubble, weightBubble, colorBubble;

    /// <summary>Makes the prefabs and registers every scene, "_Menu" first.</summary>
    public static void Register()
    {
        // The scene builders read the fields filled here, so Register has to run before any scene
        // is loaded, as Program does.
        Host.MakePrefab(() => {
            // Order matters: PuppetLoad takes characters[0] when the saved character matches no
            // name, so Toon is the fallback.
            characters = new List<GameObject> {
                Character(Characters.Toon, 1.1f, 1f), Character(Characters.Elephant, 1.5f, 1.2f), Character(Characters.BeerMan, 1.2f, 1f)
            };
            loading = Make("LoadingScreen");
            Add<Image>(Make("Image", Make("Loading", loading.transform).transform));
            // FindChild finds the "Loading" child made on the line above and puts the text beside
            // its image.
            Label("Text", loading.transform.FindChild("Loading"), "Loading...");
            newRecord = Label("NewRecord", null, "New record!").gameObject;
            alertFr = Alert("Alert", "Message");
            alertEn = Alert("Alert", "Message");
            unlockAlert = Make("UnlockAlert");
            Label("Body", Make("Window", unlockAlert.transform).transform, "");
            car = Make("Car");
            Add<Renderer>(car).material = new Material();
            Add<CarMovement>(car);
            sizeBubble = Label("SizeBubble", null, "Size: how big your character is").gameObject;
            weightBubble = Label("WeightBubble", null, "Weight: how far your character flies").gameObject;
            colorBubble = Label("ColorBubble", null, "Color: the colour of your character").gameObject;
            return 0;
        });
        // "_Menu" is the name Program loads first.
        Host.RegisterScene("_Menu", Menu);
        // Each level's type decides how PuppetControl.Shot launches the puppet; the names match
        // the Level1 to Level4 buttons built in Menu.
        Host.RegisterScene("Level1", () => Level(LevelTypes.Normal));
        Host.RegisterScene("Level2", () => Level(LevelTypes.Bullet));
        Host.RegisterScene("Level3", () => Level(LevelTypes.Vehicule));
        Host.RegisterScene("Level4", () => Level(LevelTypes.Catapulte));
        Host.RegisterScene("PlayerSelection", PlayerSelectionScene);
        Host.RegisterScene("Shop", Shop);
        Host.RegisterScene("Thanks", () => { Camera(); ButtonOf("Quit", ButtonTypes.Quit); });
    }

    static void Menu()
    {
        // The managers the scripts reach through Global all sit on this one object, each storing
        // itself in Global from its Awake.
        GameObject global = Make("Global");
        Add<Global>(global);
        Add<SaveManager>(global);
        MenuControl menu = Add<MenuControl>(global);
        menu.loading = loading;
        menu.NewRecord_Prefab = newRecord.transform;
        Add<GooglePlay>(global);
        Add<DiamondManager>(global);
        AlertMessage alert = Add<AlertMessage>(global);
        alert.alertPrefab_FR = alertFr;
        alert.alertPrefab_EN = alertEn;
        alert.unlockCharacterSettings = unlockAlert;
        Add<SoundControl>(global).PopMenu = new AudioClip();
        Add<IAPPurchase>(global);
        Add<Analytics>(Make("Analytics")).AppVersion = "1.0";
        Add<ScreenCapture>(global);

        // The chooser window belongs to the menu; the in-game bonus button stays with Global.
        GameObject window = Make("BonusWindow");
        BonusSlot(window, ShopItems.Multiplier);
        BonusSlot(window, ShopItems.Bomb);
        ButtonOf("StartAfterBonus", ButtonTypes.StartAfterBonus, window.transform);
        ButtonOf("ToggleAfterBonus", ButtonTypes.ToggleAfterBonus, window.transform);
        // The chooser starts closed; BonusChooser.Toggle opens it by flipping activeSelf.
        window.SetActive(false);
        // A child of Global; BonusChooser.Start hides it, and ShowBonus brings it back only when a
        // bonus is chosen.
        GameObject bonus = Make("BonusButton", global.transform);
        Add<BonusChooser>(bonus).window = window;
        Add<BonusClicker>(bonus);
        Label("BonusText", bonus.transform, "Bonus!");

        Label("DiamondsText", null, "");
        GameObject levels = Make("Levels");
        MainMenuControl pages = Add<MainMenuControl>(levels);
        // Matches the spacing of the pages, which sit 10 units apart on x.
        pages.offset = 10;
        for (int page = 1; page <= 2; page++)
        {
            Transform pageObject = Make("Page" + page, levels.transform).transform;
            // Page 1 sits at x 0 and page 2 at x 10.
            pageObject.position = new Vector3(10 * (page - 1), 0, 0);
            // Page p holds levels 2p - 1 and 2p: page 1 gets Level1 and Level2, page 2 gets Level3
            // and Level4.
            for (int level = page * 2 - 1; level <= page * 2; level++)
                ButtonOf("Level" + level, ButtonTypes.Start, pageObject);
        }
        pages.next = Arrow("NextPage", true, levels);
        pages.previous = Arrow("PreviousPage", false, levels);

        GameObject more = Make("MoreOptions");
        MoreOptionsMenu options = Add<MoreOptionsMenu>(more);
        options.directionToMove = new Vector3(0, 5, 0);
        options.mainButton = ButtonOf("MoreOptionsButton", ButtonTypes.MoreOptionsMenu).transform;
        foreach (ButtonTypes type in new[] { ButtonTypes.PlayerSelection, ButtonTypes.Shop, ButtonTypes.ShowLeaderboard,
            ButtonTypes.ShowAchievements, ButtonTypes.GoogleLogout, ButtonTypes.Ads, ButtonTypes.IAP, ButtonTypes.OtherGames,
            ButtonTypes.GoWebsiteIdeas, ButtonTypes.ShowThanksScreen, ButtonTypes.OpenScreenshots })
            ButtonOf(type.ToString(), type, more.transform);
        // Every scene builds its own camera.
        Camera();
    }

    static void Level(LevelTypes type)
    {
        Label("ScoreText", null, "0");
        Label("MaxScoreText", null, "0");
        GameObject loader = Make("PuppetLoader");
        PuppetLoad load = Add<PuppetLoad>(loader);
        load.characters = characters;
        // Start1 stays at the origin; PuppetLoad wraps between the two, so stepping forward from
        // index 1 gives (1 + 1 + 2) % 2 = 0.
        load.startPositions = new List<Transform> { Make("Start1").transform, Make("Start2").transform };
        load.startPositions[1].position = new Vector3(3, 0, 0);
        Make("Ground").transform.position = new Vector3(0, -5, 0);

        GameObject pause = Make("PauseMenu");
        PauseMenu menu = Add<PauseMenu>(pause);
        menu.gameWindow = Make("GameWindow", pause.transform);
        // Each game button is named after its type.
        foreach (ButtonTypes button in new[] { ButtonTypes.Shot, ButtonTypes.Pause, ButtonTypes.NextPosition, ButtonTypes.PrevPosition, ButtonTypes.TakeScreenshot })
            ButtonOf(button.ToString(), button, menu.gameWindow.transform);
        // ScreenCapture.UploadFileCo finds "PhotoButton" by name and enables its Image again, so
        // both the name and the Image are needed.
        UIButton("PhotoButton", menu.gameWindow.transform, b => b.TakeScreenshot);
        // Window gives each window a "Textes" child, which the end window's score labels are
        // looked up under below.
        menu.menuWindow = Window("MenuWindow", pause, ButtonTypes.Continue, ButtonTypes.Reload, ButtonTypes.Quit);
        menu.endGameMenu = Window("EndGameWindow", pause, ButtonTypes.Next, ButtonTypes.Reload, ButtonTypes.Quit);
        Label("ScoreText", menu.endGameMenu.transform.FindChild("Textes"), "");
        Label("MaxScoreText", menu.endGameMenu.transform.FindChild("Textes"), "");

        // ScreenCapture.Question finds "Screenshot" and then its child "Question", so these names
        // must stay; it starts hidden until SaveScreenshot shows it.
        GameObject question = Make("Question", Make("Screenshot").transform);
        UIButton("Accept", question.transform, b => b.AcceptScreenshot);
        UIButton("Decline", question.transform, b => b.DeclineScreenshot);
        question.SetActive(false);

        GameObject camera = Camera();
        // Both follow scripts sit on the one camera, and neither moves it until a script sets its
        // target.
        Add<CameraControl>(camera);
        Add<SmoothFollow>(camera);

        switch (type)
        {
            case LevelTypes.Normal:
                // Tagged "Diamond", so a puppet part touching it hands it to DiamondManager.Take
                // instead of scoring the collision.
                Make("Diamond", null, "Diamond").transform.position = new Vector3(0, 3, 5);
                break;
            case LevelTypes.Bullet:
                // The bullet starts 10 units along z and heads back along -z, towards the start
                // positions.
                VehiculeControl bullet = Vehicle("Bullet", new Vector3(0, 0, 10), new Vector3(0, 0, -1));
                bullet.PuppetIsChild = false;
                bullet.DestroyWhenHitted = true;
                Add<BulletControl>(bullet.gameObject);
                break;
            case LevelTypes.Vehicule:
                // Shot calls Run on every VehiculeControl in the scene, in the Vehicule and Bullet
                // levels alike.
                Vehicle("Vehicle", Vector3.zero, new Vector3(1, 0, 0)).AddForceWhenHitted = true;
                GameObject cars = Make("Cars");
                // The car row starts 20 units to the left; each car copy moves along x by
                // CarMovement.
                cars.transform.position = new Vector3(-20, 0, 5);
                Add<CarControl>(cars).carList = new List<GameObject> { car };
                break;
            case LevelTypes.Catapulte:
                // PuppetControl.Shot finds this by FindObjectOfType<CatapulteControl> and calls
                // its Hit.
                Add<CatapulteControl>(Make("Catapult"));
                break;
        }
    }

    static void PlayerSelectionScene()
    {
        GameObject sliders = Make("ConfigurationSliders");
        // The settings canvas starts disabled, so the sliders stay out of sight.
        Add<Canvas>(sliders).enabled = false;
        SliderControl control = Add<SliderControl>(sliders);
        control.sizeSlider = Make("SizeSlider", sliders.transform).transform;
        control.weightSlider = Make("WeightSlider", sliders.transform).transform;
        Add<Slider>(control.sizeSlider.gameObject);
        Add<Slider>(control.weightSlider.gameObject);
        // The three help texts name the thresholds PuppetControl.EndRound uses to unlock size,
        // weight and colour: 5, 10 and 15 rounds played.
        control.sizeHelp = Help("SizeHelp", sliders, "Unlocked after 5 rounds");
        control.weightHelp = Help("WeightHelp", sliders, "Unlocked after 10 rounds");
        control.colorHelp = Help("ColorHelp", sliders, "Unlocked after 15 rounds");
        control.colorButtons = Make("ColorButtons", sliders.transform).transform;
        SliderColors colors = Add<SliderColors>(control.colorButtons.gameObject);
        // Each listener captures its own pair, so the Blue button passes ColorHelper.BLUE to
        // SetColor.
        foreach (var pair in new Dictionary<string, string> { { "Blue", ColorHelper.BLUE }, { "Pink", ColorHelper.PINK }, { "Green", ColorHelper.GREEN } })
            Add<Button>(Make(pair.Key, control.colorButtons)).onClick.AddListener(() => colors.SetColor(pair.Value));
        // The Reset button calls ResetSettings on a component added to the sliders object in the
        // same statement.
        Add<Button>(Make("Reset", sliders.transform)).onClick.AddListener(Add<ResetDefaultCharacterSettings>(sliders).ResetSettings);

        GameObject players = Make("Players");
        PlayerSelection selection = Add<PlayerSelection>(players);
        // The selection shows the same character prefabs that the levels load.
        selection.players = characters.Select(c => c.transform).ToList();
        selection.puppetName = Label("PuppetName", null, "").transform;
        GameObject choose = Make("Choose");
        Add<Image>(choose);
        ChooseButton chooser = Add<ChooseButton>(choose);
        chooser.playerObject = players.transform;
        Add<Button>(choose).onClick.AddListener(chooser.OnSelectCharacter);
        Label("Text", choose.transform, "Choose");
        // One navigation object each way, both pointing at the Choose button.
        foreach (bool isNext in new[] { true, false })
        {
            NavigationButtons navigation = Add<NavigationButtons>(Make(isNext ? "Next" : "Previous"));
            navigation.isNext = isNext;
            navigation.chooseObject = choose.transform;
        }
        ButtonOf("OpenCharacterSettings", ButtonTypes.OpenCharacterSettings);
        ButtonOf("Quit", ButtonTypes.Quit);

        GameObject help = Make("Help");
        HelpButtonControl bubbles = Add<HelpButtonControl>(help);
        bubbles.sizeAlert = sizeBubble.transform;
        bubbles.weightAlert = weightBubble.transform;
        bubbles.colorAlert = colorBubble.transform;
        Add<Button>(Make("SizeHelpButton", help.transform)).onClick.AddListener(bubbles.ShowSizeSliderAlert);
        Add<Button>(Make("WeightHelpButton", help.transform)).onClick.AddListener(bubbles.ShowWeightSliderAlert);
        Add<Button>(Make("ColorHelpButton", help.transform)).onClick.AddListener(bubbles.ShowColorAlert);
        Camera();
    }

    static void Shop()
    {
        Add<TextMesh>(Make("DiamondsText"));
        GameObject points = ShopItem("Points"), bombs = ShopItem("Bombs");
        ShopController shop = Add<ShopController>(Make("ShopController"));
        // Five textures, points1 to points5; upgrade levels start at 1 and the shop reads index
        // level - 1, so level 1 shows points1.
        shop.pointsTextures = Enumerable.Range(0, 5).Select(i => new Texture { name = "points" + (i + 1) }).ToList();
        shop.bombTextures = Enumerable.Range(0, 5).Select(i => new Texture { name = "bomb" + (i + 1) }).ToList();
        shop.bombDisable = new Texture { name = "bomb disabled" };
        shop.pointsObject = points.transform;
        shop.bombObject = bombs.transform;
        shop.costByLevels = 50;
        shop.pointsPrice = 100;
        shop.bombPrice = 150;
        ButtonOf("Quit", ButtonTypes.Quit);
        Camera();
    }

    /// <summary>
    /// A shop item: its own renderer, a BuyButton child holding the price, and a Quantity text
    /// beside it.
    /// </summary>
    static GameObject ShopItem(string name)
    {
        GameObject item = Make(name);
        Add<Renderer>(item).material = new Material();
        GameObject buy = Make("BuyButton", item.transform);
        Add<Renderer>(buy).material = new Material();
        ShopBuyButton button = Add<ShopBuyButton>(buy);
        button.disable = new Texture { name = "sold out" };
        Add<TextMesh>(Make("Price", buy.transform));
        button.quantityObject = Make("Quantity", item.transform).transform;
        Add<TextMesh>(button.quantityObject.gameObject);
        return item;
    }

    /// <summary>A character: a root with its control and stats over "Bones", whose main part is tagged "Body".</summary>
    static GameObject Character(string name, float weight, float forceMultiplier)
    {
        // The root carries the control and the stats; PuppetLoad reads PuppetStats from the copy's
        // root.
        GameObject root = Make(name);
        Add<PuppetControl>(root);
        PuppetStats stats = Add<PuppetStats>(root);
        // Set by hand so a copy's stats keep the plain character name.
        stats.name = name;
        stats.weigth = weight;
        stats.forceMultiplier = forceMultiplier;
        stats.baseMaterial = new Material { name = name };
        Transform bones = Make("Bones", root.transform).transform;
        foreach (BodyParts part in new[] { BodyParts.Body, BodyParts.Head, BodyParts.Arm, BodyParts.Leg, BodyParts.Foot })
        {
            // Only the Body bone is tagged "Body", which PuppetLoad uses to pick Global.puppet;
            // the rest are tagged "PuppetPart".
            GameObject bone = Make(part.ToString(), bones, part == BodyParts.Body ? "Body" : "PuppetPart");
            // All bones share the stats' material, so one colour change reaches the whole puppet.
            Add<Renderer>(bone).material = stats.baseMaterial;
            Add<Rigidbody>(bone);
            Add<BlockRigidBody>(bone);
            // Every bone has a PuppetPart, which is how PuppetControl.Hit tells collisions between
            // the puppet's own parts apart and skips them.
            Add<PuppetPart>(bone).part = part;
        }
        return root;
    }

    static VehiculeControl Vehicle(string name, Vector3 position, Vector3 direction)
    {
        GameObject vehicle = Make(name);
        vehicle.transform.position = position;
        // Gravity is off so the vehicle keeps its height until it is run.
        Add<Rigidbody>(vehicle).useGravity = false;
        VehiculeControl control = Add<VehiculeControl>(vehicle);
        control.direction = direction;
        return control;
    }

    static GameObject Alert(string name, string body)
    {
        GameObject alert = Make(name);
        Label("Body", Make("Window", alert.transform).transform, body);
        // The Close button sits in the alert's Window, found again by name.
        ButtonOf("Close", ButtonTypes.DestroyAlert, alert.transform.FindChild("Window"));
        return alert;
    }

    static GameObject Window(string name, GameObject parent, params ButtonTypes[] buttons)
    {
        GameObject window = Make(name, parent.transform);
        Label("LevelText", Make("Textes", window.transform).transform, "");
        foreach (ButtonTypes button in buttons)
            ButtonOf(button.ToString(), button, window.transform);
        return window;
    }

    static void BonusSlot(GameObject window, ShopItems type)
    {
        GameObject slot = Make(type.ToString(), window.transform);
        Add<Renderer>(slot).material = new Material();
        ChooseBonusSelection selection = Add<ChooseBonusSelection>(slot);
        selection.type = type;
        selection.disable = new Texture { name = "empty" };
        Add<TextMesh>(Make("Quantity", slot.transform));
        selection.valid = Make("Check", slot.transform).transform;
    }

    static Transform Arrow(string name, bool isNext, GameObject levels)
    {
        MainMenuArrow arrow = Add<MainMenuArrow>(Make(name));
        arrow.isNext = isNext;
        arrow.levelsObject = levels.transform;
        return arrow.transform;
    }

    static Transform Help(string name, GameObject parent, string text)
    {
        Text help = Label(name, parent.transform, text);
        help.gameObject.SetActive(false);
        return help.transform;
    }

    static GameObject Camera()
    {
        // Tagged "MainCamera" so lookups by that tag find it.
        GameObject camera = Make("MainCamera", null, "MainCamera");
        // The same position the follow scripts' default offset gives for a target at the origin.
        camera.transform.position = new Vector3(0, 2, -10);
        Add<Camera>(camera);
        Add<AudioSource>(camera);
        return camera;
    }

    static Buttons ButtonOf(string name, ButtonTypes type, Transform parent = null)
    {
        Buttons button = Add<Buttons>(Make(name, parent));
        button.type = type;
        return button;
    }

    /// <summary>A UI button whose click calls one of Buttons' public methods, as the scene wires it.</summary>
    static void UIButton(string name, Transform parent, Func<Buttons, Action> onClick)
    {
        // Typed None, so the click goes only through the listener added below.
        Buttons buttons = ButtonOf(name, ButtonTypes.None, parent);
        Add<Image>(buttons.gameObject);
        // onClick is called now with this Buttons, so b => b.TakeScreenshot becomes this object's
        // own TakeScreenshot method.
        Add<Button>(buttons.gameObject).onClick.AddListener(onClick(buttons));
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Add<Text>(Make(name, parent));
        label.text = text;
        return label;
    }

    static GameObject Make(string name, Transform parent = null, string tag = null)
    {
        var go = new GameObject(name);
        // Without a parent the object stays at the scene's root.
        if (parent != null)
            go.transform.parent = parent;
        // Without a tag the object keeps its default one.
        if (tag != null)
            go.tag = tag;
        return go;
    }

    static T Add<T>(GameObject go) where T : Component
    {
        return go.AddComponent<T>();
    }
}
