// Builds the game's scene in code, as the engine would load it from a scene file (Unity scene files
// are not written): every scene shares the HUD, the map and the sun, and holds only its own places
// and people, with the game's own classes wired as the scripts imply. Missing content is a blank
// placeholder: a short line for each chat list and empty audio clips.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every object, component and link a scene needs in code. Build clears its three
/// collections, then makes the prefabs, the HUD, the map and event panels, the world and the
/// scene's own pieces. Make and Add record each object by name and each component in order. Wire
/// runs last and reads those records, so it can fill any field left empty with the object of that
/// field's name, or with the first component of its type.
/// </summary>
public static class SceneLayout
{
    /// <summary>The world objects of the scene last built (people, pets, lamps, belongings).</summary>
    public static readonly List<GameObject> World = new List<GameObject>();
    /// <summary>
    /// Set by each Build to the Light on the new "SunLight"; Host.Screen prints its color.
    /// </summary>
    public static Light Sun;

    /// <summary>
    /// Name to object for the current build. Make uses TryAdd, so the first object made under a
    /// name keeps it; the aliases Build assigns directly overwrite. Wire fills fields by looking
    /// their names up here.
    /// </summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// Every component added through Add in the current build, in creation order. Wire walks it,
    /// and its type fallback takes the first instance that matches.
    /// </summary>
    static readonly List<Component> components = new List<Component>();

    // Each menu: its opener's name and label, then its action buttons, one for each handler of
    // ChooseBtnController, grouped by the places that the handlers' regions name. The map is in
    // every scene, each place's menus only in its own.
    const string Map = "Map 地图: GoHome GoCityMap GoNetBar GoWineBar GoLibrary GoSuperMarket GoLoan";
    /// <summary>
    /// Keyed by scene name; a scene with no entry gets only the shared map, through
    /// GetValueOrDefault in Build. Each string is read by Menu: before the colon the opener's name
    /// and label, after it the handlers.
    /// </summary>
    static readonly Dictionary<string, string[]> Menus = new Dictionary<string, string[]>
    {
        ["Home"] = new[]
        {
            "Home 家: CookBySelf Takeout Sleep SmallSleep FindFood Bodybuilding RunTreadmill Shower CleanRoom CleanFace LookMirror ReadComic ReadCoding ReadMusic GrowFlower PlayerGuitar DrinkInHome",
            "Phone 手机: Chat_Mother CommunicatePublisher InvestRenter",
            "Computer 电脑: DevelopBtn PublishGame WatchTV PlayGame Live ProduceGameComment GetAllAdAvenue",
            "Partner 女友: MakeLove",
        },
        ["CityMap"] = new[] { "MassageShop 按摩店: ShowerOut", "Dock 码头: BodyGuard", "RepairShop 维修店: Selling", "Hospital 医院: Cure", "Court 球场: BasketBall" },
        ["NetBar"] = new[] { "NetBar 网吧: GoInterNet DrinkInNetBar PartTimeJobInNetBar OpenNetBarGame" },
        ["WineBar"] = new[] { "WineBar 酒吧: Sing DrinkInWineBar EatInWineBar OpenRollDiceInput" },
        ["Loan"] = new[] { "LoanOffice 贷款所: OpenLoanInput RepayLoan" },
    };

    // The supermarket's shelves: each action with the base price and daily rise it is charged, shown
    // through ShowVerticalLayOut's price texts.
    static readonly string[] Shelves =
    {
        "FoodShelf 食品: BuyVegetable 20 1 BuyMeat 55 2",
        "DrinkShelf 饮料: BuyWine 80 2 DrinkCola 6 1",
        "DailyShelf 日用: BuyToothPaste 20 1 BuyShower 50 1",
        "PetShelf 宠物: BuyCatFood 80 3 BuyBasketBall 150 5",
        "GuitarShelf 吉他: BuyGuitar 350 14 BuyGuitar2 2500 100",
        "BedShelf 床: BuyBed1 500 20 BuyBed2 2000 80",
        "ComputerShelf 电脑: BuyComputer1 3000 100 BuyComputer2 20000 500",
        "MobileShelf 手机: BuyMobile1 2000 70 BuyMobile2 6000 200",
        "SportShelf 健身: BuyDumbbell 70 2 BuyTreadmill 2000 80",
        "BookShelf 书: BuyComicBook 20 1 BuyCodingBook 50 1",
        "MusicShelf 乐谱: BuyMusicBook 50 1",
        "WomenShelf 女装: BuyCloth 250 8 BuyBag 1000 40",
    };

    // Each event panel, named as the field that opens it, with the Event handlers of its buttons.
    static readonly string[] Panels =
    {
        "PoorCookEvent PoorCookEventConfirm", "LoneLyAfterSleepEvent LoneLyAfterSleepEventConfirm",
        "LeakWaterEvent LeakWaterEventConfirm", "GhostInMirrorEvent GhostInMirrorEventIgnore GhostInMirrorEventGaze",
        "ReadAndSleepEvent ReadAndSleepEventConfirm", "LonelyEvent LonelyEventConfirm",
        "FlowerAddHealthEvent FlowerAddHealthEventConfirm", "MotherLoveEvent MotherEventConfirm MotherEventCancel",
        "RenterAskingEvent RenterAskingEventConfirm RenterAskingEventCancel", "SickCatEvent SickCatEventIgnore SickCatEventCure",
        "CatWantHome CatWantHomeEventConfirm CatWantHomeEventCancel", "ASongPastEvent ASongPastEventConfirm ASongPastEventCancel",
        "BadTemperEvent BadTemperEventIgnore BadTemperEventReport", "RichManForLiveEvent RichManForLiveEventConfirm",
        "RichManForLive2Event RichManForLiveEvent2Confirm", "FightAfterDrunkEvent FightAfterDrunkEventFight FightAfterDrunkEventCancel",
        "AdulteratedWineEvent AdulteratedWineEventConfirm", "AMeiWantHomeEvent AMeiWantHomeEventConfirm AMeiWantHomeEventCancel",
        "AMeiEvent AMeiLoveEventConfirm AMeiLoveEventCancel", "NaNeedHelpEvent NaNeedHelpEventConfirm NaNeedHelpEventCancel",
        "NaWantHomeEvent NaWantHomeEventConfirm NaWantHomeEventCancel", "EndLessStrugleEvent EndLessStrugleEventConfirm",
        "NetBarWaiterAskEvent NetBarWaiterAskEventConfirm NetBarWaiterAskEventCancel", "ListenMusicEvent ListenMusicEventConfirm",
        "PainterQuestionEvent PainterQuestionEventConfirm PainterQuestionEventCancel",
        "StudentQuestionEvent StudentQuestionEventConfirm StudentQuestionEventCancel", "ThinkerChatEvent ThinkerChatEventConfirm",
        "ShowTimeEvent ShowTimeEventConfirm", "UncleRemindEvent UncleRemindEventConfirm UncleRemindEventCancel",
        "LoverQuarrelEvent LoverQuarrelEventConfirm LoverQuarrelEventCancel", "CantStandEvent CantStandEventConfirm CantStandEventCancel",
        "NoMoneyGuestEvent NoMoneyGuestEventConfirm NoMoneyGuestEventCancel", "NoMoneyGuestThanksEvent NoMoneyGuestThanksEventConfirm",
        "YourWeaknessEvent YourWeaknessEventConfirm", "CatLeaveHomeEvent CatLeaveHomeEventConfirm",
        "AMeiLeaveHomeEvent AMeiLeaveHomeEventConfirm", "NaLeaveHomeEvent NaLeaveHomeEventConfirm",
        "NotRepayEvent NotRepayEventConfirm NotRepayEventCancel",
    };

    // The townspeople: their scene, the person in the world, the chat handler of their name button,
    // their name.
    static readonly string[] People =
    {
        "CityMap Passerby1 NormalChat 路人", "CityMap Carrot CarrotChat 萝卜", "Loan DaSao DaSaoChat 大嫂",
        "NetBar NetBarWaiter NetBarWaiterChat 网管", "WineBar Guitarist GuitaristChat 吉他手", "CityMap Painter PainterChat 画家",
        "Library Student StudentInLibraryChat 学生", "Library Thinker ThinkerChat 思想者", "NetBar TopPlayer TopPlayerChat 高手",
        "NetBar UncleInNetBar UncleInNetBarChat 大叔", "CityMap Lover LoverChat 情侣", "CityMap CantStand CantStandChat 路人甲",
        "SuperMarket GuestBuyMeat GuestBuyMeatChat 顾客",
    };

    /// <summary>
    /// Each key becomes an empty Text under "Durables", carrying a Durable whose durableKey is that
    /// same key.
    /// </summary>
    static readonly string[] Durables =
    {
        "FoodDurable", "BedDurable", "MobileDurable", "ComputerDurable", "CatFoodDurable", "WineDurable", "GuitarDurable",
        "ShowerDurable", "ToothPasteDurable", "DumbbellDurable", "TreadmillDurable", "ComicBookDurable", "MusicBookDurable",
        "CodingBookDurable", "BasketBallDurable", "ClothDurable", "WomenBagDurable",
    };

    /// <summary>Builds the scene; the engine calls it for every scene that the scripts load.</summary>
    public static void Build(string sceneName)
    {
        // All three collections start empty for every scene, so no lookup or wiring can reach
        // objects from the scene built before.
        World.Clear();
        named.Clear();
        components.Clear();

        // Prefabs, kept out of the scene.
        GameObject caution = GameObject.CreatePrefab("CautionCanvas");
        Add<Canvas>(caution);
        GameObject cautionPanel = Make("CautionPanel", caution.transform);
        // A zero x scale makes Host.Shown treat the panel and all its children as hidden while it
        // stays active.
        cautionPanel.transform.localScale = new Vector3(0, 0, 0);
        CautionCanvas cautionCanvas = Add<CautionCanvas>(cautionPanel);
        // Points the panel's CautionCanvas back at its prefab root.
        cautionCanvas.cautionCanvas = caution;
        Add<AudioSource>(cautionPanel);
        Label("CautionText", cautionPanel.transform, "");
        // Button binds by method name through Delegate.CreateDelegate, which throws if the target
        // has no such method, so every handler string must match a method on its target.
        Button(cautionPanel.transform, "Cancel", cautionCanvas, "Cancel");

        GameObject chat = GameObject.CreatePrefab("ChatImageCanvas");
        GameObject chatImage = Make("ChatImage", chat.transform);
        chatImage.transform.localScale = new Vector3(0, 0, 0);
        ChatImage bubble = Add<ChatImage>(chatImage);
        bubble.chatImageCanvas = chat;
        Add<AudioSource>(chatImage);
        Label("ChatName", chatImage.transform, "");
        // chatText takes the label's GameObject, not the Text component.
        bubble.chatText = Label("ChatText", chatImage.transform, "").gameObject;
        Button(chatImage.transform, "Close", bubble, "Close");

        GameObject flash = GameObject.CreatePrefab("FlashAfterAcitve");
        GameObject flashImage = Make("Flash", flash.transform);
        Add<Image>(flashImage).color = Color.clear;
        Add<FlashAfterAcitve>(flashImage).FlashCanvas = flash;

        GameObject scroll = GameObject.CreatePrefab("PropertyScrollText");
        scroll.tag = Tag.PropertyScrollText;
        scroll.AddComponent<RectTransform>();
        Add<Text>(scroll);
        Add<PropertyScrollText>(scroll);

        // Fields named either CautionCanvas_Go or Caution get the same caution prefab through
        // Wire.
        named["CautionCanvas_Go"] = named["Caution"] = caution;
        named["ChatImageCanvas"] = chat;
        named["FlashAfterAcitve"] = flash;
        named["PropertyScrollText"] = scroll;

        // The HUD.
        Transform hud = Make("Canvas", null).transform;
        Add<Canvas>(hud.gameObject);
        Add<TimeForScene>(hud.gameObject);
        Add<DayTimeWeek>(Make("DayTimeWeek", hud));
        Add<Property>(Make("Property", hud));
        Add<MoneyProperty>(Make("MoneyProperty", hud));
        Add<Develop>(Make("Develop", hud));
        Add<LiveAndFans>(Make("LiveAndFans", hud));
        Add<GameComment>(Make("GameComment", hud));
        Add<Loan>(Make("Loan", hud));
        Add<ActionDataText>(Make("ActionDataText", hud));
        GameObject controller = Make("GameController", hud);
        // GameController, BehaviorTime and FileOperate share one object, so a GetComponent on any
        // of them finds the other two.
        Add<GameController>(controller);
        Add<BehaviorTime>(controller);
        Add<FileOperate>(controller);
        Add<Test>(Make("Test", hud));
        // Each space-separated name becomes an empty Text under the HUD; Wire then hands these
        // labels to the fields that share their names.
        Labels(hud, "DayText TimeText WeekText StrengthText IntelligenceText ChamText WineText HomeText MusicText AloneText "
            + "ActionText HealthyText CleanText ShitCleanText MoneyText RentText RentRateText DevelopAbilityText DevelopProGressText "
            + "FansAmountText PriceText RankingText PlayCountText AdRevenueText VedioCount LoanValueText LoanInterestText LoanTimeText");
        Add<Version>(Label("Version", hud, "").gameObject);
        // Starts inactive, so its label is hidden as well.
        GameObject loanBG = Make("LoanBG", hud, false);
        Label("LoanBGText", loanBG.transform, "");

        Transform durables = Make("Durables", hud).transform;
        foreach (string key in Durables)
        {
            Text text = Label(key, durables, "");
            Durable durable = Add<Durable>(text.gameObject);
            durable.DurableText = text;
            durable.durableText = "耐久";
            durable.durableKey = key;
        }

        Transform feelings = Make("Feelings", hud).transform;
        // One label per person tag. Each label carries that tag, and its Feeling's Feeling_Person
        // points back at the label itself.
        foreach (string person in new[] { Tag.Mother, Tag.Publisher, Tag.Renter, Tag.Cat, Tag.ASong, Tag.AMei, Tag.Na, Tag.DaSao })
        {
            GameObject label = Label("Feeling_" + person, feelings, "").gameObject;
            label.tag = person;
            Add<Feeling>(label).Feeling_Person = label;
        }

        GameObject gameOver = Make("GameOver", hud);
        GameOver over = Add<GameOver>(gameOver);
        // Two empty labels, Reason and Time, for the game-over panel.
        Labels(gameOver.transform, "Reason Time");
        Button(gameOver.transform, "RestartBtn", over, "RestartBtn");

        GameObject settingPanel = Make("Setting", hud);
        settingPanel.AddComponent<RectTransform>().anchoredPosition = new Vector2(-50, 0);
        Setting setting = Add<Setting>(settingPanel);
        Button(settingPanel.transform, "SettingOpenBtn", setting, "OpenSetting");
        // Starts inactive, so Host.Clickable lists only the open button; Shown requires
        // activeInHierarchy.
        Button(settingPanel.transform, "SettingCloseBtn", setting, "CloseSetting").gameObject.SetActive(false);
        Button(settingPanel.transform, "OpenThanksPanel", setting, "OpenThanksPanel");
        Button(settingPanel.transform, "OpenAudio", setting, "ChangeAudiosStatus");
        // OpenAudio and CloseAudio both call the same ChangeAudiosStatus handler.
        Button(settingPanel.transform, "CloseAudio", setting, "ChangeAudiosStatus");
        GameObject thanks = Label("ThanksPanel", settingPanel.transform, "谢谢游玩！").gameObject;
        thanks.SetActive(false);
        // This button's handler is a lambda rather than a named method, so it needs no reflection.
        Add<Button>(Make("CloseThanksPanel", thanks.transform)).onClick.AddListener(() => thanks.SetActive(false));

        Restart restart = Add<Restart>(Make("Restart", hud));
        Button(restart.transform, "ShowRestartImage", restart, "ShowRestartImage");
        // Inactive, so RestartGame and CloseRestartImage start hidden.
        GameObject restartImage = Make("RestartImage", restart.transform, false);
        Button(restartImage.transform, "RestartGame", restart, "RestartGame");
        Button(restartImage.transform, "CloseRestartImage", restart, "CloseRestartImage");

        GameObject openPanel = Make("OpenPanel", hud);
        // The button and its AchievementOpenBtn share an object, and OpenPanel is bound on that
        // component.
        Button(openPanel, Add<AchievementOpenBtn>(openPanel), "OpenPanel");
        GameObject achievementPanel = Make("AchievementPanel", hud, false);
        // Hidden twice over, both inactive and scaled to zero.
        achievementPanel.transform.localScale = new Vector3(0, 0, 0);
        Achievement achievement = Add<Achievement>(achievementPanel);
        Button(achievementPanel.transform, "Close", achievement, "Close");
        Labels(achievementPanel.transform, "Rate WinMoneyText BadCookText GetMotherMoneyText JokeText WorkTimeText");
        Add<GridLayoutGroup>(Make("scrollBg", achievementPanel.transform));
        Transform allAchieve = Make("AllAchieveParent", named["scrollBg"].transform).transform;
        // Only lines that contain '=' make an entry. The entry is named after the text before the
        // first '=', trimmed, which also drops a trailing '\r'. For example, "Foo = bar" gives an
        // entry "Foo" with the labels AchieveName and Intro.
        foreach (string line in Resources.Load<TextAsset>("AchievementStorage").text.Split('\n'))
            if (line.Contains('='))
            {
                Transform entry = Make(line.Split('=')[0].Trim(), allAchieve).transform;
                Label("AchieveName", entry, entry.name);
                Label("Intro", entry, "…");
            }

        GameObject newPlayer = Make("NewPlayer", hud);
        NewPlayer call = Add<NewPlayer>(newPlayer);
        Add<AudioSource>(newPlayer);
        Transform bg = Make("BG", newPlayer.transform).transform;
        // Three inactive lines, ChatImage0 to ChatImage2. Line i shows "……(i+1)", and its close
        // button calls the NewPlayer handler ChatImage{i}Close.
        for (int i = 0; i < 3; i++)
        {
            GameObject line = Make("ChatImage" + i, bg, false);
            Label("ChatImage" + i + "Text", line.transform, "……(" + (i + 1) + ")");
            Button(line.transform, "ChatImage" + i + "Close", call, "ChatImage" + i + "Close");
        }

        GameObject ad = Make("ShowNormalAD1", hud);
        Button(ad, Add<AdvertiseMent>(ad), "ShowNormalAD1");
        GameObject main = Make("Main", hud);
        Add<Main>(main);
        Add<Button>(Make("Button", main.transform));

        // The map; the event panels.
        Transform places = Make("Places", hud).transform;
        // The map menu and its opener both sit under Places, in every scene.
        Menu(Map, places, places);
        Transform events = Make("Events", hud).transform;
        foreach (string panel in Panels)
        {
            string[] parts = panel.Split(' ');
            // Each panel is named by its first word, starts inactive and zero-scaled, and gets its
            // own Event component. Every later word names a button and the Event method that
            // button calls.
            GameObject go = Make(parts[0], events, false);
            go.transform.localScale = new Vector3(0, 0, 0);
            Add<EventPanel>(go);
            Add<AudioSource>(go);
            Event handlers = Add<Event>(go);
            for (int i = 1; i < parts.Length; i++)
                Button(go.transform, parts[i], handlers, parts[i]);
        }
        // These fields are set directly, and Wire skips any field that is already set.
        named["MotherLoveEvent"].GetComponent<Event>().MotherLoveText = Label("MotherLoveText", named["MotherLoveEvent"].transform, "");
        named["LoneLyAfterSleepEvent"].GetComponent<Event>().LoneLyAfterSleepText = Label("LoneLyAfterSleepText", named["LoneLyAfterSleepEvent"].transform, "");
        // Once the names are removed, Wire can no longer find these two labels by name, so the
        // same-named fields on the other panels' Event components are not filled from them.
        named.Remove("MotherLoveText");
        named.Remove("LoneLyAfterSleepText");

        GameObject startFlash = Make("SceneStartCanvas", null);
        Add<Canvas>(startFlash);
        GameObject startImage = Make("FlashSceneStart", startFlash.transform);
        Add<Image>(startImage).color = Color.black;
        Add<FlashSceneStart>(startImage).Canvas = startFlash;

        // The world: the sun with its lamps, then the scene's own places and people.
        Transform world = Make("World", null).transform;
        GameObject sun = Make("SunLight", world);
        // Replaces the previous build's Sun.
        Sun = Add<Light>(sun);
        // The three lamps also go into World, so Host.Screen lists them.
        Add<SunLight>(sun).Lamplights = new[] { Thing("Lamp1", world), Thing("Lamp2", world), Thing("StreetLamp", world) };

        // Builds this scene's menus, or none if the scene has no entry.
        foreach (string menu in Menus.GetValueOrDefault(sceneName, new string[0]))
            Menu(menu, places, places);
        foreach (string person in People)
        {
            string[] parts = person.Split(' ');
            // Only people of the current scene are built. For example, "CityMap Carrot CarrotChat
            // 萝卜" puts a world object Carrot in CityMap and, under it, a button CarrotChat
            // labelled 萝卜 that calls NameBtnController.CarrotChat. No menu is attached.
            if (parts[0] == sceneName)
                Opener(parts[2], parts[3], Thing(parts[1], world).transform, null, parts[2]);
        }
        if (sceneName != "Home")
        {
            // Develop reads its two buttons in every scene; away from home there is no computer to tap them on.
            Make("DevelopBtn", hud, false);
            // These are inactive, so their buttons are never clickable; at home DevelopBtn is an
            // action of the Computer menu, and PublishBtn is aliased below.
            Make("PublishBtn", hud, false);
        }
        // The townspeople's hours, in the town; at home RoleInHome shows the cat and the partners.
        PeopleShow show = sceneName == "Home" ? null : Add<PeopleShow>(Make("PeopleShow", world));
        // Shared by the home cat and the street cat; each gets its opener under its own cat
        // object.
        const string catMenu = "Cat 小黑: FeedCat PlayCat CleanCatShit";
        switch (sceneName)
        {
            case "Home":
                // A PublishBtn field is filled by Wire with the PublishGame action button.
                named["PublishBtn"] = named["PublishGame"];

                // The partners' topics: DayTimeWeek.TopicIcon.
                ShowVerticalLayOut topics = Menu("TopicIcon", places);
                Opener("Topics", "话题", places, topics.gameObject);
                foreach (string topic in new[] { TopicChatBtn.WheaterIconBtn, TopicChatBtn.MusicIconBtn, TopicChatBtn.MovieIconBtn,
                    TopicChatBtn.FoodIconBtn, TopicChatBtn.GameIconBtn, TopicChatBtn.WineIconBtn, TopicChatBtn.SportIconBtn,
                    TopicChatBtn.TravelIconBtn, TopicChatBtn.JobIconBtn, TopicChatBtn.FamilyIconBtn, TopicChatBtn.PetIconBtn, TopicChatBtn.ChatIconBtn })
                {
                    GameObject button = Make(topic, topics.transform);
                    Add<Image>(button);
                    Add<TopicChatBtn>(button);
                    // Each topic button gets its own ChooseBtnController, bound to TopicChat,
                    // beside an Image and a TopicChatBtn, and is named by a TopicChatBtn constant.
                    Button(button, Add<ChooseBtnController>(button), "TopicChat");
                }

                GameObject houseCat = Thing("HouseCat", world);
                Make("CatBody", houseCat.transform);
                Transform[] positions = new Transform[3];
                for (int i = 0; i < positions.Length; i++)
                {
                    // Positions step by i: (0,0,0), (10,0,5), (20,0,10).
                    positions[i] = Make("CatPosition" + (i + 1), world).transform;
                    positions[i].position = new Vector3(10 * i, 0, 5 * i);
                }
                Add<Cat>(houseCat).Postions = positions;
                // The opener "Cat" sits under houseCat, so Shown hides it whenever the cat or one
                // of its parents is hidden.
                Menu(catMenu, places, houseCat.transform);

                RoleInHome home = Add<RoleInHome>(Make("RoleInHome", world));
                (home.Cat, home.Na, home.Amei) = (houseCat, Thing("NaAtHome", world), Thing("AMeiAtHome", world));
                foreach (string thing in new[] { "CatFood", "CatWater", "CatShit", "WomenCup", "WomenTshirt", "WomenShoes1", "WomenShoes2",
                    "WomenSlipper1", "WomenSlipper2", "NaBag", "AmeiBag", "BagNameCanvas", "WardrobeNameCanvas" })
                    Thing(thing, world);
                break;

            case "CityMap":
                show.Cat = Thing("StreetCat", world);
                // Same cat menu as at home, with its opener parented to the street cat.
                Menu(catMenu, places, show.Cat.transform);
                // The label sits under the Cure action button, found through named.
                Label("CureText", named["Cure"].transform, "");
                // Three world objects share the Passerby tag: the person built from People and two
                // extra passersby.
                named["Passerby1"].tag = Tag.Passerby;
                Thing("Passerby2", world).tag = Tag.Passerby;
                Thing("Passerby3", world).tag = Tag.Passerby;
                // Added through Add, so Wire still wires the Carrot component.
                Add<Carrot>(named["Carrot"]);
                break;

            case "NetBar":
                Label("NetBarJobText", named["PartTimeJobInNetBar"].transform, "");
                Menu("ASong 阿怂: CommunicateASong SendDrinkASong PlayWithASong", places, Thing("ASong", world).transform);

                // The net bar's weekend game.
                GameObject netBarGame = Make("NetBarGame", hud);
                // Zero scale keeps the net bar game panel hidden while it stays active.
                netBarGame.transform.localScale = new Vector3(0, 0, 0);
                NetBarGameEvent netBarEvent = Add<NetBarGameEvent>(netBarGame);
                Label("NetBarGameText", netBarGame.transform, "");
                Action("ConfirmNetBarGame", netBarGame.transform);
                Button(netBarGame.transform, "Cancel", netBarEvent, "Cancel");
                break;

            case "WineBar":
                Label("SingText", named["Sing"].transform, "");
                // No colon, so the name stays "VerticalLayOut_rollDiceInput" and the menu gets no
                // opener of its own.
                ShowVerticalLayOut dice = Menu("VerticalLayOut_rollDiceInput", places);
                RollDiceInput diceRange = Add<RollDiceInput>(dice.gameObject);
                Label("RollDiceInputText", dice.transform, "范围1~999");
                // A limit of 3 makes Host's type command cut longer text, so "type RollDiceInput
                // 12345" sets "123".
                diceRange.RollDiceInputField = Input("RollDiceInput", dice.transform, 3);
                Action("RollDice", dice.transform);
                Menu("AMei 阿梅: Joke DrinkForAMei KTV", places, Thing("AMei", world).transform);
                Thing("DaShuInWineBar", world);
                break;

            case "Library":
                // PeopleShow switches these three buttons together with Na: they are hers.
                Menu("Na 娜: ReadInLibrary ChatWithNa SeeMovie", places, Thing("Na", world).transform);
                // Aliases so fields named ReadChooseBtn, ChatChooseBtn and SeeMovieChooseBtn are
                // filled with Na's three action buttons.
                named["ReadChooseBtn"] = named["ReadInLibrary"];
                named["ChatChooseBtn"] = named["ChatWithNa"];
                named["SeeMovieChooseBtn"] = named["SeeMovie"];
                Thing("AnotherManager", world);
                break;

            case "SuperMarket":
                foreach (string shelf in Shelves)
                {
                    // For "FoodShelf 食品: BuyVegetable 20 1 BuyMeat 55 2" the items are
                    // [BuyVegetable, 20, 1, BuyMeat, 55, 2]. Menu skips the number tokens and
                    // makes only the two actions. The first price is base 20 with a daily rise of
                    // 1, and the second is 55 with 2.
                    string[] items = shelf.Split(':')[1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    ShowVerticalLayOut layout = Menu(shelf, places, places);
                    layout.otherPropertyStr = layout.otherPropertyStr2 = "￥";
                    layout.ifChangedMoney = true;
                    (layout.baseMoney, layout.addBaseMoney) = (int.Parse(items[1]), int.Parse(items[2]));
                    // The price label is named "<action>Price" and hangs under that action's
                    // button.
                    layout.ConsumeText = Label(items[0] + "Price", named[items[0]].transform, "");
                    // Shelves with one item, such as MusicShelf, have three tokens and skip the
                    // second price.
                    if (items.Length > 3)
                    {
                        layout.ifChangedMoney2 = true;
                        (layout.baseMoney2, layout.addBaseMoney2) = (int.Parse(items[4]), int.Parse(items[5]));
                        layout.ConsumeText2 = Label(items[3] + "Price", named[items[3]].transform, "");
                    }
                }
                break;

            case "Loan":
                Label("LoanInterestTextInOpenBtn", named["OpenLoanInput"].transform, "");
                // Aliases so fields named OpenLoanBtn and LoaningBtn point at the two loan
                // actions.
                named["OpenLoanBtn"] = named["OpenLoanInput"];
                named["LoaningBtn"] = named["RepayLoan"];
                ShowVerticalLayOut loanInput = Menu("VerticalLayOut_LoanInput", places);
                // With a limit of 0, Host's type command never truncates.
                Input("LoanInput", loanInput.transform, 0);
                Action("LoanAction", loanInput.transform);

                ShowVerticalLayOut bank = Menu("BankMenu", places);
                // The bank menu is opened by a ShowSaving handler instead of the default
                // ShowVerticalLayOutFuc.
                Opener("ShowSaving", "银行", places, bank.gameObject, "ShowSaving");
                foreach (string account in new[] { "Short", "Long" })
                {
                    // Built once for "Short" and once for "Long". Objects made under the same
                    // name, such as "Saving", "SavingInput", "OpenSaving" and "RepaySaving", stay
                    // registered in named by the Short pass, because Make uses TryAdd.
                    ShowVerticalLayOut input = Menu("VerticalLayOut_" + account + "SavingInput", places);
                    InputField field = Input("SavingInput", input.transform, 0);
                    GameObject saving = Action("Saving", input.transform);
                    // The tag tells the two Saving buttons apart, since both share one name.
                    saving.tag = account + "Saving";
                    // Links this account's Saving action to its own input field.
                    saving.GetComponent<ChooseBtnController>().SavingInput = field;
                    GameObject open = Action("OpenSaving", bank.transform);
                    // Renamed after Make registered it as "OpenSaving", so the new name is added
                    // to named by hand.
                    open.name = account + "SavingBtn";
                    named[open.name] = open;
                    open.tag = account + "Saving";
                    open.GetComponent<ChooseBtnController>().VerticalLayOut_SavingInput = input.gameObject;
                    GameObject repay = Action("RepaySaving", bank.transform);
                    repay.name = account + "SavingRepayBtn";
                    named[repay.name] = repay;
                    repay.tag = account + "Saving";
                    Label(account + "SavingRepayMoney", repay.transform, "");
                    // A plain object with no Button, holding only the intro and money labels.
                    GameObject locked = Make(account + "SavingLockBtn", bank.transform);
                    Labels(locked.transform, account + "SavingLockIntro " + account + "SavingLockMoney");
                }
                break;
        }

        GameObject camera = Make("Main Camera", null);
        camera.tag = "MainCamera";
        // Host.Screen prints this position until CameraMotion moves it.
        camera.transform.position = new Vector3(0, 40, -40);
        Add<Camera>(camera);
        Add<CameraMotion>(camera);

        // Runs after everything is built, so every name and component is on record. Only
        // components from the same assembly as Property, the game's own classes, are wired.
        foreach (Component c in components)
            if (c.GetType().Assembly == typeof(Property).Assembly)
                Wire(c);
    }

    /// <summary>Sets each public field left empty to the object of its name, or to the one object of its
    /// type; chat lists get a placeholder line and clips an empty clip.</summary>
    static void Wire(Component c)
    {
        // Only public instance fields are set. Value-type fields always read as non-null once
        // boxed, so only reference fields left null are set.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.GetValue(c) != null)
                continue;
            Type type = f.FieldType;
            object value = null;
            // The chat-list placeholder is the component's object name in parentheses, for example
            // "(ChatImage)".
            if (type == typeof(string[]))
                value = new[] { "(" + c.name + ")" };
            else if (type == typeof(AudioClip))
                value = new AudioClip();
            else if (type == typeof(AudioClip[]))
                value = new[] { new AudioClip() };
            else if (named.TryGetValue(f.Name, out GameObject go))
                value = type == typeof(GameObject) ? go : typeof(Component).IsAssignableFrom(type)
                    ? typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(go, null) : null;
            else if (type.Assembly == c.GetType().Assembly)
                value = components.Find(type.IsInstanceOfType);
            if (value != null)
                f.SetValue(c, value);
        }
    }

    /// <summary>
    /// A null parent makes a root object. If the name is already registered, the earlier object
    /// keeps it.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        go.SetActive(active);
        named.TryAdd(name, go);
        return go;
    }

    /// <summary>
    /// Every component meant for wiring must go through here, so that Wire sees it.
    /// </summary>
    static T Add<T>(GameObject go) where T : Component
    {
        T c = go.AddComponent<T>();
        components.Add(c);
        return c;
    }

    /// <summary>
    /// Objects made here also go into World, which Host.Screen lists.
    /// </summary>
    static GameObject Thing(string name, Transform world)
    {
        GameObject go = Make(name, world);
        World.Add(go);
        return go;
    }

    static Text Label(string name, Transform parent, string text)
    {
        Text label = Add<Text>(Make(name, parent));
        label.text = text;
        return label;
    }

    static void Labels(Transform parent, string names)
    {
        // Names are separated by single spaces; each becomes an empty label.
        foreach (string name in names.Split(' '))
            Label(name, parent, "");
    }

    static Button Button(Transform parent, string name, object target, string method) => Button(Make(name, parent), target, method);

    static Button Button(GameObject go, object target, string method)
    {
        Button button = Add<Button>(go);
        // The handler must be an instance method on target that takes no arguments and returns
        // void, or CreateDelegate fails.
        button.onClick.AddListener((System.Action)Delegate.CreateDelegate(typeof(System.Action), target, method));
        return button;
    }

    /// <summary>An action button: a ChooseBtnController with a sound, calling the handler of its name.</summary>
    static GameObject Action(string handler, Transform menu)
    {
        // The button, its object and the handler share one name, and the button calls that method
        // on its own ChooseBtnController.
        GameObject go = Make(handler, menu);
        Add<AudioSource>(go);
        Button(go, Add<ChooseBtnController>(go), handler);
        return go;
    }

    static InputField Input(string name, Transform menu, int characterLimit)
    {
        InputField field = Add<InputField>(Make(name, menu));
        field.characterLimit = characterLimit;
        return field;
    }

    /// <summary>A closed menu; given as "Opener label: handlers", it gets its actions (numbers among them are
    /// shelf prices) and its opener under openerParent.</summary>
    static ShowVerticalLayOut Menu(string spec, Transform parent, Transform openerParent = null)
    {
        string[] head = spec.Split(':')[0].Split(' ');
        // "Map 地图: GoHome …" gives a menu "MapMenu" with an opener "Map" labelled 地图. A spec with
        // no colon, such as "BankMenu", keeps its name unchanged.
        GameObject menu = Make(head[0] + (spec.Contains(':') ? "Menu" : ""), parent, false);
        menu.tag = Tag.VerticalLayOut;
        // Each menu starts both inactive and zero-scaled.
        menu.transform.localScale = new Vector3(0, 0, 0);
        ShowVerticalLayOut layout = Add<ShowVerticalLayOut>(menu);
        Add<AudioSource>(menu);
        if (spec.Contains(':'))
        {
            // The label comes from head[1], so a spec with a colon needs a label after the name.
            Opener(head[0], head[1], openerParent, menu);
            foreach (string handler in spec.Split(':')[1].Split(' ', StringSplitOptions.RemoveEmptyEntries))
                if (!char.IsDigit(handler[0]))
                    Action(handler, menu.transform);
        }
        return layout;
    }

    /// <summary>A name button: a NameBtnController with its label, calling the given handler.</summary>
    static void Opener(string name, string label, Transform parent, GameObject menu, string handler = "ShowVerticalLayOutFuc")
    {
        GameObject go = Make(name, parent);
        NameBtnController controller = Add<NameBtnController>(go);
        controller.VerticalLayOut_Active = menu;
        // The chat text is a placeholder built from the button's name.
        controller.chat.ChatText = new[] { "(" + name + ")" };
        Add<AudioSource>(go);
        Button(go, controller, handler);
        // The label shares the button's name, and because of TryAdd, named keeps pointing at the
        // button.
        Label(name, go.transform, label);
    }
}
