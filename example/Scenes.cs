// The Menu, Main and Shop scenes and their prefabs, as the Unity editor would hold them: the objects the
// scripts look up by name, the inspector's settings and button wiring, and blank art named for what it shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Each scene builder runs when Host loads that scene. Objects it leaves as roots stay in the scene
/// and get Awake once it returns. Everything else passes through Host.Prefab and becomes a template
/// that only Instantiate brings into a scene.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Must run before Host.Open. Host looks a scene up by these names, so a scene that is opened
    /// but not registered throws.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("Menu", MenuScene);
        Host.AddScene("Main", MainScene);
        Host.AddScene("Shop", ShopScene);
    }

    /// <summary>
    /// The Canvas with its UIManager is the only root left in Menu. The settings, rating and
    /// loading screens are kept only as prefabs in the manager's fields.
    /// </summary>
    static void MenuScene()
    {
        Transform canvas = Ui("Canvas", null);
        UIManager manager = canvas.gameObject.AddComponent<UIManager>();
        manager.settingsScreen = SettingsPrefab();
        manager.ratingFirstScreen = RatingPrefab();
        manager.loadingScreen = LoadingPrefab();
        Label("Day_title", canvas);
        Label("Day_text", canvas);
        Label("Dollar_title", canvas);
        Label("Dollar_text", canvas);
        // Button returns the button's transform, so Label puts PlayButton_text under the Play
        // button rather than under the canvas.
        Label("PlayButton_text", Button("Play", canvas, manager.StartGame));
        Label("MarketButton_text", Button("Market", canvas, manager.Market));
        Button("Settings", canvas, manager.Settings);
        Button("Rate", canvas, manager.RatingFirst);
        Button("MoreGames", canvas, manager.MoreGames);
        Button("Goal", canvas, manager.Goal);
        Button("Google", canvas, manager.openGoogle);
        Button("Apple", canvas, manager.openApple);
    }

    /// <summary>
    /// The screen is built as a root and then taken out of the scene by Host.Prefab. Its
    /// SettingsScreen gets no Awake until a copy is made.
    /// </summary>
    static GameObject SettingsPrefab()
    {
        Transform root = Ui("Settings", null);
        SettingsScreen screen = root.gameObject.AddComponent<SettingsScreen>();
        Label("TitleText", root);
        Label("SoundsText", root);
        // The listener points at the prefab's own SettingsScreen. When the prefab is instantiated,
        // Host.Clone moves it to the copy's component, because that component is inside the copied
        // hierarchy.
        Label("SoundButtonText", Button("SoundButton", root, screen.SoundSwitch));
        Label("MusicText", root);
        Label("MusicButtonText", Button("MusicButton", root, screen.MusicSwitch));
        Label("ResetButtonText", Button("ResetButton", root, screen.ResetData));
        Button("Close", root, screen.Close);
        return Host.Prefab(root.gameObject);
    }

    static GameObject RatingPrefab()
    {
        Transform root = Ui("Rating", null);
        RatingFirstScreen screen = root.gameObject.AddComponent<RatingFirstScreen>();
        screen.filledStar = Art("star_filled");
        Label("TitleText", root);
        // Each of the five star buttons gets star_empty as its Image sprite and a listener that
        // passes its own number, 1 to 5. filledStar above is kept only in the screen's field.
        for (int star = 1; star <= 5; star++) Button("star" + star, root, Star(screen, star)).GetComponent<Image>().sprite = Art("star_empty");
        return Host.Prefab(root.gameObject);
    }

    /// <summary>
    /// Passing star in as a parameter gives each listener its own captured value. A lambda written
    /// inside the for loop would share the loop variable and see 6 once the loop ends. On cloning,
    /// the closure is copied field by field and its screen then points to the copy.
    /// </summary>
    static UnityAction Star(RatingFirstScreen screen, int star) => () => screen.StarClicked(star);

    static GameObject LoadingPrefab()
    {
        Transform root = Ui("Loading", null);
        root.gameObject.AddComponent<LoadingScreen>();
        Label("TitleText", root);
        return Host.Prefab(root.gameObject);
    }

    /// <summary>
    /// The camera is the only object this builder leaves in Main. The board, game manager, bar and
    /// sound objects exist only as prefabs held by Loader.
    /// </summary>
    static void MainScene()
    {
        GameObject camera = new GameObject("Main Camera", typeof(Camera));
        Loader loader = camera.AddComponent<Loader>();
        loader.boardManager = BoardPrefab();
        loader.gameManager = GameManagerPrefab();
        loader.uiBar = UiBarPrefab();
        loader.soundManager = SoundPrefab();
    }

    static GameObject BoardPrefab()
    {
        BoardManager board = new GameObject("BoardManager", typeof(BoardManager)).GetComponent<BoardManager>();
        board.horizontal = 20;
        board.vertical = 12;
        // Three floor prefabs, floor_0 to floor_2, each with only a SpriteRenderer.
        board.backgrounds = Enumerable.Range(0, 3).Select(i => World("Floor", "floor_" + i)).ToList();

        // The room's own renderer starts without a sprite. Its pictures are in the open and closed
        // lists: room_open_0 and room_open_1, room_closed_0 and room_closed_1.
        Room room = World("Room", null, typeof(Room)).GetComponent<Room>();
        room.openSprites = Arts("room_open_", 2).ToList();
        room.closedSprites = Arts("room_closed_", 2).ToList();
        board.fittingRoomsTile = room.gameObject;

        Chair chair = World("Chair", null, typeof(Chair)).GetComponent<Chair>();
        // The lamp is a separate prefab, not a child of the chair. Clone copies only the chair's
        // hierarchy, so every copy of the chair keeps this same lamp object in its lights list.
        chair.lights.Add(World("Lamp", null));
        chair.chairSprites = Arts("chair_", 2).ToList();
        chair.lightSprites = Arts("lamp_", 2).ToList();
        board.chairTile = chair.gameObject;

        BuyObject dress = World("Dress", null, typeof(BuyObject)).GetComponent<BuyObject>();
        // dress_0 up to dress_(MaxBuyObjects - 1). Want gets the same names, so one dress number
        // picks the matching picture in both.
        dress.sprites = Arts("dress_", GameData.MaxBuyObjects).ToList();
        board.buyableObjectTile = dress.gameObject;

        board.customerTile = CustomerPrefab();
        board.waiterTiles = new[] { World("Waiter", "waiter", typeof(Waiter)) };

        // Components are added after the SpriteRenderer in the order given, so Animator is already
        // present when Desk is added.
        Desk desk = World("Desk", "desk", typeof(Animator), typeof(Desk)).GetComponent<Desk>();
        desk.GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { name = "desk_animation" };
        desk.darkDesk = Art("desk_dark");
        // Two plant prefabs, plant_0 and plant_1, are held in the field named flours. They are not
        // children of the desk.
        desk.flours = Enumerable.Range(0, 2).Select(i => World("Plant", "plant_" + i)).ToList();
        // Range(1, 2) gives desk_animation_1 and desk_animation_2. The Animator itself starts on
        // desk_animation.
        desk.animatorControllers = Enumerable.Range(1, 2).Select(i => new RuntimeAnimatorController { name = "desk_animation_" + i }).ToList();
        board.deskTile = desk.gameObject;
        return Host.Prefab(board.gameObject);
    }

    static GameObject CustomerPrefab()
    {
        GameObject customer = World("Customer", null, typeof(Animator), typeof(Customer));
        // Three blank controllers, customer_0 to customer_2.
        customer.GetComponent<Customer>().animatorControllers = Enumerable.Range(0, 3).Select(i => new RuntimeAnimatorController { name = "customer_" + i }).ToList();
        Transform hearts = new GameObject("Hearts", typeof(Hearts)).transform;
        hearts.SetParent(customer.transform);
        hearts.localPosition = new Vector3(0f, 1.2f);
        // World makes each piece a prefab. SetParent then makes it a child of Hearts, so it exists
        // only inside the customer hierarchy and is copied with it. The children come in this
        // order: the background, then three hearts.
        World("heartsBg", "hearts_bg").transform.SetParent(hearts);
        for (int i = 0; i < 3; i++) World("heart", "heart").transform.SetParent(hearts);
        Want want = World("Want", null, typeof(Want)).GetComponent<Want>();
        want.transform.SetParent(customer.transform);
        // The Want sits at 1.6, above the hearts at 1.2, both relative to the customer.
        want.transform.localPosition = new Vector3(0f, 1.6f);
        want.dressSprites = Arts("dress_", GameData.MaxBuyObjects);
        want.roomSprite = Art("want_room");
        want.deskSprite = Art("want_desk");
        return customer;
    }

    static GameObject GameManagerPrefab()
    {
        // Each screen below is a prefab of its own held in a GameManager field. Clone keeps these
        // references pointing at the same prefabs, since they lie outside the manager's hierarchy.
        GameManager manager = new GameObject("GameManager", typeof(GameManager)).GetComponent<GameManager>();

        Transform goal = Ui("Goal", null);
        goal.gameObject.AddComponent<LevelGoal>().iconSprites = GoalIcons();
        Label("Goal_title", goal);
        Picture("Goal_image", goal, null);
        Label("Goal_desription", goal);
        manager.goalScreen = Host.Prefab(goal.gameObject);

        Transform tutorial = Ui("Tutorial", null);
        tutorial.gameObject.AddComponent<TutorialScreen>();
        Label("Text", tutorial);
        Picture("Arrow", tutorial, "arrow");
        manager.tutorialScreen = Host.Prefab(tutorial.gameObject);

        Transform pause = Ui("Pause", null);
        Pause pauseScript = pause.gameObject.AddComponent<Pause>();
        Label("TitleText", pause);
        Button("Continue", pause, pauseScript.Continue);
        Button("Menu", pause, pauseScript.Menu);
        manager.pauseScreen = Host.Prefab(pause.gameObject);

        Transform result = Ui("Result", null);
        LevelResult levelResult = result.gameObject.AddComponent<LevelResult>();
        // The result screen uses the same GoalIcons order as LevelGoal, so one goal index selects
        // the same icon on both screens.
        levelResult.iconSprites = GoalIcons();
        levelResult.retryButtonSprite = Art("retry");
        // The reward screen is another prefab reached through this field, not a child of Result.
        levelResult.reward = RewardPrefab();
        Label("Result_day", result);
        Label("Result", result);
        Picture("GoalIcon", result, null);
        Label("GoalDescriptionText", result);
        Picture("Hint", result, null);
        Label("HintText", result);
        Label("DollarEarned_text", result);
        Label("CustomersServed_text", result);
        Label("AngryCustomers_text", result);
        Label("Bank_text", result);
        // The sprite replaces the empty one that Picture gave the Next button. Shop and Menu keep
        // none.
        Button("Next", result, levelResult.Next).GetComponent<Image>().sprite = Art("next");
        Button("Shop", result, levelResult.Shop);
        Button("Menu", result, levelResult.Menu);
        manager.resultScreen = Host.Prefab(result.gameObject);
        return Host.Prefab(manager.gameObject);
    }

    // In the order of LevelGoalTypes: money, sales, angry customers, dresses.
    static Sprite[] GoalIcons() => new[] { Art("icon_money"), Art("icon_sales"), Art("icon_angry"), Art("icon_dress") };

    static GameObject RewardPrefab()
    {
        // Reward i shows dress_(6 + i), capped at MaxBuyObjects - 1. Reward 0 gets dress_6 and
        // reward 1 gets dress_7; once the cap is reached, later rewards repeat the last dress.
        Transform reward = Ui("Reward", null);
        // One per reward: the dress that joins the shop.
        reward.gameObject.AddComponent<RewardScreen>().dressSprites = Enumerable.Range(0, GameData.RewardLevels.Count)
            .Select(i => Art("dress_" + Math.Min(6 + i, GameData.MaxBuyObjects - 1))).ToList();
        Label("TitleText", reward);
        Label("BonusInformationText", reward);
        Picture("DressImage", reward, null);
        return Host.Prefab(reward.gameObject);
    }

    static GameObject UiBarPrefab()
    {
        Transform bar = Ui("UiBar", null);
        UiBar uiBar = bar.gameObject.AddComponent<UiBar>();
        // The order here is money, dress, angry, sales, unlike GoalIcons. An index into one array
        // does not pick the same icon in the other.
        uiBar.iconSprites = new[] { Art("icon_money"), Art("icon_dress"), Art("icon_angry"), Art("icon_sales") };
        Label("Day_title", bar);
        Label("Day_text", bar);
        Label("Sales_title", bar);
        Picture("Sales_icon", bar, null);
        Label("Sales_current_text", bar);
        Label("Sales_goal_text", bar);
        Label("Time_title", bar);
        ((RectTransform)Picture("Timer", bar, "timer").transform).sizeDelta = new Vector2(300f, 30f);
        Label("Time_closed", bar);
        // The pause control has an Image but no Button component. Its call to uiBar.Pause goes
        // through the OnPress event of PressHandler instead.
        GameObject pause = Ui("PauseButton", bar).gameObject;
        pause.AddComponent<Image>().sprite = Art("pause");
        pause.AddComponent<PressHandler>().OnPress.AddListener(uiBar.Pause);
        return Host.Prefab(bar.gameObject);
    }

    static GameObject SoundPrefab()
    {
        // The object carries two AudioSource components. GetComponent<PlaySounds> picks out the
        // script among them.
        PlaySounds sounds = new GameObject("SoundManager", typeof(PlaySounds), typeof(AudioSource), typeof(AudioSource)).GetComponent<PlaySounds>();
        // These are resource paths, not loaded clips. Music/background_0 to _2 here, and a single
        // path each for win and lose.
        sounds.bg_music_urls = Clips("Music/background_", 3);
        sounds.win = "Music/win";
        sounds.lose = "Music/lose";
        sounds.customers_pay = Clips("Customers/pay_", 3);
        sounds.customers_try = Clips("Customers/try_", 3);
        sounds.customers_help = Clips("Customers/help_", 3);
        sounds.customers_try_another = Clips("Customers/try_another_", 3);
        sounds.waiter_helloOrWelcome = Clips("Waiters/hello_", 3);
        sounds.waiter_canHelp = Clips("Waiters/can_help_", 3);
        sounds.waiter_thanksOrBye = Clips("Waiters/bye_", 3);
        return Host.Prefab(sounds.gameObject);
    }

    /// <summary>
    /// Clips("Music/background_", 3) gives Music/background_0, Music/background_1 and
    /// Music/background_2.
    /// </summary>
    static string[] Clips(string path, int count) => Enumerable.Range(0, count).Select(i => path + i).ToArray();

    /// <summary>
    /// One shop entry per name. Each becomes a button with five children whose names start with the
    /// entry's name.
    /// </summary>
    static readonly string[] items = { "Room", "Chair", "Waiter", "Desk", "Flour", "Light", "ShopDesign", "ChairDesign", "RoomDesign" };

    static void ShopScene()
    {
        Transform canvas = Ui("Canvas", null);
        ShopManager shop = canvas.gameObject.AddComponent<ShopManager>();
        shop.playIcon = Art("play");
        shop.lockIcon = Art("lock");
        shop.resultIcons = new[] { Art("result_bonus"), Art("result_customers"), Art("result_day") };
        Label("Title", canvas);
        Label("Day_text", canvas);
        Label("Bank_text", canvas);
        Label("Warning_text", canvas);
        Picture("CloseIcon", Button("Close", canvas, shop.Close), "close");
        foreach (string item in items)
        {
            // All nine buttons share shop.BuyItem, which takes no argument. Host.Click first sets
            // EventSystem.current.currentSelectedGameObject to the clicked button, which names it.
            Transform button = Button(item + "_Button", canvas, shop.BuyItem);
            // The sprite name is the item in lower case, for example item_shopdesign for
            // ShopDesign.
            Picture(item + "_ItemImage", button, "item_" + item.ToLowerInvariant());
            Picture(item + "_PriceIcon", button, "coin");
            Label(item + "_PriceText", button);
            Picture(item + "_ResultImage", button, null);
            Label(item + "_ResultText", button);
        }
    }

    /// <summary>
    /// The RectTransform marks a UI object. Host.Clone keeps it on copies. Without a parent, the
    /// object is a root of the scene unless Host.Prefab takes it out.
    /// </summary>
    static Transform Ui(string name, Transform parent)
    {
        Transform ui = new GameObject(name, typeof(RectTransform)).transform;
        if (parent != null) ui.SetParent(parent);
        return ui;
    }

    /// <summary>
    /// Only a Text component is added; no text is set here.
    /// </summary>
    static void Label(string name, Transform parent) => Ui(name, parent).gameObject.AddComponent<Text>();

    static Image Picture(string name, Transform parent, string sprite)
    {
        Image image = Ui(name, parent).gameObject.AddComponent<Image>();
        // A null name leaves the image without a sprite rather than creating a blank one.
        image.sprite = sprite == null ? null : Art(sprite);
        return image;
    }

    /// <summary>
    /// A button is a Picture plus a Button that calls onClick. Its transform is returned so labels
    /// and pictures can be placed under it.
    /// </summary>
    static Transform Button(string name, Transform parent, UnityAction onClick)
    {
        Transform button = Picture(name, parent, null).transform;
        button.gameObject.AddComponent<Button>().onClick.AddListener(onClick);
        return button;
    }

    // A world object with a SpriteRenderer, left out of the scene: a prefab.
    static GameObject World(string name, string sprite, params Type[] components)
    {
        GameObject go = new GameObject(name, typeof(SpriteRenderer));
        go.GetComponent<SpriteRenderer>().sprite = sprite == null ? null : Art(sprite);
        foreach (Type type in components) go.AddComponent(type);
        return Host.Prefab(go);
    }

    /// <summary>
    /// A sprite is only a name. Two calls with the same name give two distinct objects.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// Arts("chair_", 2) gives chair_0 and chair_1, indexed from 0.
    /// </summary>
    static Sprite[] Arts(string prefix, int count) => Enumerable.Range(0, count).Select(i => Art(prefix + i)).ToArray();
}
