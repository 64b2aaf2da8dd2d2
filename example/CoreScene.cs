/*
 * Builds the Core shop scene in code. Core makes each controller and fills its arrays and
 * references, then CoreMarkets builds the four section markets, their shelves and their stations,
 * and wires them into the same Goods, Preparation, Customer and CoreHelp objects. The other
 * helpers each build one repeated piece: customer prefabs, main-market goods rows, shelf rows and
 * tagged tap colliders. Many objects are made hidden and only positioned here. Per-level tables
 * are sized by CoreLevels and per-assistant arrays by CoreAssistants. Star thresholds come from
 * StarCoins over the loaded HyperDb, so that asset is set before the income tables are built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.SimpleAndroidNotifications;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    #region Scene 3: Core
    /// <summary>Levels in src/Data/HyperDb.json; the per-level inspector tables have one entry each.</summary>
    const int CoreLevels = 40, CoreAssistants = 3;

    /// <summary>
    /// Core: the shop level. The controllers come first, in the order their Start reads each other
    /// (the level tables before the customers). The main market holds the section colliders; each
    /// section is a market object, shown when opened, with its shelves in a row at y = 2 and its
    /// stations at y = -2: board x -8, pack x -6, press/stretch/stapler x -4, deliver x -2, satl x 2,
    /// zarf x 4, satl asal x 6. The protein knife sweeps its zones at y = -6.
    /// </summary>
    public static void Core()
    {
        // Tagging it MainCamera is what lets Camera.main find it.
        Add<Camera>("Main Camera").tag = "MainCamera";
        var canvas = Obj("Canvas").transform;
        // Created inactive, so every template parented here stays inactive in the hierarchy and
        // its scripts don't run.
        var prefabs = Obj("Prefabs", null, false).transform;

        // HyperDb is set first because StarCoins reads it below for every level's star thresholds.
        var data = Add<DataController>("DataController");
        data.hyperDb = Asset<HyperDb>("HyperDb.json");
        // These sprite arrays keep the section good counts used throughout: protein 10, labaniyat
        // 9, khoshkbar 10, tanagholat 17. The income arrays and the goods rows in CoreMarkets use
        // the same counts.
        data.protoeinMarketSprite = new Sprite[10];
        data.protoeinCutMarketSprite = new Sprite[30];
        data.labaniyatMarketSprite = new Sprite[9];
        data.khoshkbarMarketSprite = new Sprite[10];
        data.tanagholatMarketSprite = new Sprite[17];
        data.satlAsalSprite = new Sprite[5];
        data.eachCategoryCustomerCount = new int[4];
        // Set writes fields by name, for the ones that aren't reachable as public members.
        Set(data, "satlSprite", new Sprite[4]);
        Set(data, "valueSprite", new Sprite[4]);
        Set(data, "valueSpriteGram", new Sprite[4]);
        Set(data, "protoeinValueSprite", new Sprite[3]);
        Set(data, "foodName", new[] { "order" });
        // Six order prefabs sit under the hidden Prefabs parent. Each has 4 labaniyat, 2 khoshkbar
        // and 3 tanagholat slots, the same counts as the Order slot arrays and the desk places in
        // CoreMarkets.
        Set(data, "orderPrefabs", Enumerable.Range(0, 6).Select(i =>
        {
            var order = Add<OrderPrefabs>("OrderPrefab" + i, prefabs);
            order.sprLabaniyatArray = new SpriteRenderer[4];
            order.sprOrderKhoskbarArray = new SpriteRenderer[2];
            order.sprTanagholatArray = new SpriteRenderer[3];
            return order.gameObject;
        }).ToArray());

        var customer = Add<Customer>("Customer");
        // Both customer fields hold the root GameObject that CustomerPrefab returns. Each is a
        // separate template with twelve looks.
        customer.customer = CustomerPrefab("CustomerPrefab", prefabs);
        customer.customerWalkingMainMarket = CustomerPrefab("CustomerWalkingPrefab", prefabs);
        customer.panelCustomerWalkingMainMarket = Obj("CustomersWalking").transform;
        // Four in-market panels, one per section. The arrive and leave time arrays below also have
        // four entries, 3 and 2 each.
        customer.panelCustomerInMarket = Enumerable.Range(0, 4).Select(i => Add<PanelCustomer>("CustomersInMarket" + i)).ToArray();
        customer.customerTimeToArriveInMarket = new[] { 3, 3, 3, 3 };
        customer.customerTimeToLeftMarket = new[] { 2, 2, 2, 2 };
        customer.isPlaceNotEmpty = new bool[8];
        customer.weightValueCustomerOrder = new float[1];
        // Left empty here; CoreMarkets fills slots 0 to 3 with the protein, labaniyat, khoshkbar
        // and tanagholat deliver colliders.
        customer.coliderToDeliver = new GameObject[4];
        // Every one of the 40 levels gets the same wait of 40.
        Set(customer, "timeToWaitEachLvl", Enumerable.Repeat(40f, CoreLevels).ToArray());

        var time = Add<TimeManager>("TimeManager");
        // Each level gets 120, and 90 when played without its two added customers, the same two
        // that StarCoins leaves out.
        time.lvlTime = Enumerable.Repeat(120f, CoreLevels).ToArray();
        time.lvlTimeWithout2AddedCustomer = Enumerable.Repeat(90f, CoreLevels).ToArray();

        var income = Add<IncomeManager>("IncomeManager");
        income.protoeinIncome = new int[10];
        income.labaniyatIncome = new int[9];
        income.khoshkbarIncome = new int[10];
        income.tanagholatIncome = new int[17];
        // A good's income is the pref its upgrade in scene 2 keeps, "<good>Income" (1 before any visit there).
        income.protoeinGoodsIncomeName = GoodsNames(3, "Income");
        income.labaniyatGoodsIncomeName = GoodsNames(2, "Income");
        income.khoshkbarGoodsIncomeName = GoodsNames(1, "Income");
        income.tanagholatGoodsIncomeName = GoodsNames(0, "Income");
        // The stars take the coins the map shows, more than one customer's pay: the level 8 and 20 helps,
        // which serve one first, run only while their level is the highest reached.
        income.firstStarCoinNeeded = Enumerable.Range(1, CoreLevels).Select(l => StarCoins(data.hyperDb, l, 1)).ToArray();
        // Worked example: take a level whose played customers are two with one-good orders and one
        // labaniyat order of orderValue 3. The first star is 10 × (1 + 1 + 3) = 50, the second 50
        // + 3 × 3 = 59, and the third 59 + 10 = 69.
        income.secendStarCoinNeeded = Enumerable.Range(1, CoreLevels).Select(l => StarCoins(data.hyperDb, l, 2)).ToArray();
        income.thirdStarCoinNeeded = Enumerable.Range(1, CoreLevels).Select(l => StarCoins(data.hyperDb, l, 3)).ToArray();
        income.coinSprite = new SpriteRenderer[4];
        Set(income, "firstStarTransform", new RectTransform[3]);
        Set(income, "secendStarTransform", new RectTransform[3]);
        Add<BarScript>("CoinBar", canvas);

        var main = Add<MainClass>("MainClass");
        // Gift entries for levels 5, 10, 15 and 20, each worth ten times its level: 50, 100, 150
        // and 200.
        main.giftLevel = new[] { 5, 10, 15, 20 }.Select(l => new GiftLevel { level = l, gift = l * 10 }).ToArray();
        main.finishPanel = Obj("FinishPanel", canvas, false);
        // The win and lose texts are children of the finish panel, so they can only show once it
        // is active.
        Set(main, "txtWin", Obj("TxtWin", main.finishPanel.transform, false));
        Set(main, "txtLose", Obj("TxtLose", main.finishPanel.transform, false));
        main.panelHeart = Obj("PanelHeart", canvas, false);
        // The pause menu that the pause button opens and closes with its animator (MainClass.openPanel, closePanelanim).
        Add<Animator>("PanelPause", canvas, false);
        main.cleanBtn = Obj("BtnClean", canvas, false);
        main.mainMarket = Obj("MainMarket");
        // The four section colliders sit in a row at y = 6, 4 apart from x -6 to 6, each 1 wide
        // and carrying its own tag.
        main.protoeinColider = TapBox("Protein", main.mainMarket.transform, "Porotoein", -6, 6, false);
        main.labaniyatColider = TapBox("Labaniyat", main.mainMarket.transform, "Labaniyat", -2, 6, false);
        main.khoshkbarColider = TapBox("Khoshkbar", main.mainMarket.transform, "Khoshkbar", 2, 6, false);
        main.tanagholatColider = TapBox("Tanagholat", main.mainMarket.transform, "Tanagholat", 6, 6, false);
        // The section markets start hidden, at the scene root rather than under the main market.
        main.porotoeinMarket = Obj("ProteinMarket", null, false);
        main.labaniyatMarket = Obj("LabaniyatMarket", null, false);
        main.khoskbarMarket = Obj("KhoshkbarMarket", null, false);
        main.tanagholatMarket = Obj("TanagholatMarket", null, false);
        // Each full-shelf button object is named after the MainClass field it fills.
        foreach (var name in new[] { "fullShelfInternalProtoeinBtn", "fullShelfInternalLabaniyatBtn", "fullShelfInternalKhoshkbarBtn", "fullShelfInternalTanagholatBtn" })
            Set(main, name, Obj(name, canvas, false));

        var goods = Add<Goods>("Goods");
        var prep = Add<Preparation>("Preparation");
        var orderRef = Add<Order>("Order");
        // One flag per section. The khoshkbar and tanagholat slot arrays have 2 and 3 entries, as
        // many as an order prefab's renderers for those sections, all starting at -1.
        orderRef.orderPrepradeTrue = new bool[4];
        orderRef.khoshkbarFoodPreprade = new[] { -1, -1 };
        orderRef.tanagholatFoodPreprade = new[] { -1, -1, -1 };
        var help = Add<CoreHelp>("CoreHelp");
        // A hidden, tagged box 40 wide at the origin. It spans x and y from -20 to 20, so it lies
        // over every section collider and station placed in this scene.
        Set(help, "colider", TapBox("HelpOverlay", canvas, "help", 0, 0, false, 40));
        // Step slots for the level 1, 3, 8 and 20 helps: 19, 5, 9 and 14.
        Set(help, "Lvl1Steps", new GameObject[19]);
        Set(help, "Lvl3Steps", new GameObject[5]);
        Set(help, "Lvl8Steps", new GameObject[9]);
        Set(help, "lvl20Step", new GameObject[14]);
        // The help panels and the hands and button copies that the helps show.
        foreach (var name in new[] { "helpPanel", "lvl1", "lvl3", "lvl8", "lvl20", "cleanHelp", "trashHelp", "fullShelfHelp", "handBackBtn", "handClean", "handFullPro", "handFullTan", "btnFullPro", "btnFullTan", "backToMarketPro", "cleanBtn" })
            Set(help, name, Obj(name, canvas, false));
        // The trash button and its hand are made as Buttons, unlike the plain help objects in the
        // loop above.
        Set(help, "btnTrash", Add<Button>("btnTrash", canvas, false));
        Set(help, "handTrash", Add<Button>("handTrash", canvas, false));
        help.handHelp = (RectTransform)Obj("handHelp", canvas, false).transform;
        // Must run after the customer and help are made, because CoreMarkets writes into
        // customer.coliderToDeliver and into the help's cut and zone colliders. Earlier, those
        // targets wouldn't exist yet.
        CoreMarkets(main, customer, goods, prep, help);

        var assistant = Add<Assistant>("Assistant");
        // Every assistant array has CoreAssistants (3) entries, one per assistant.
        foreach (var name in new[] { "assistantSkeletonAnim", "assistantBackSkeletonAnim", "assistantSkeletonAnimInternalMarket", "assistantBackSkeletonAnimInternalMarket" })
            Set(assistant, name, new SkeletonAnimation[CoreAssistants]);
        foreach (var name in new[] { "assistantMeshRender", "assistantBackMeshRender" })
            Set(assistant, name, new MeshRenderer[CoreAssistants]);
        // All these timings start at 1 for each assistant.
        foreach (var name in new[] { "assistantTimeToFull", "assistantWaitTimeToFullAnim", "waitToCatchTey", "waitToOrderMove", "waitToClean", "waitToFullProtoein", "waitToFullLabaniyat", "waitToFullKhoshkbar", "waitToFullTanagholat" })
            Set(assistant, name, Enumerable.Repeat(1f, CoreAssistants).ToArray());
        foreach (var name in new[] { "animationInternalName", "animationBackInternalName", "animationCleanName", "animationCleanBackName", "animationCleanCharchterName" })
            Set(assistant, name, Strings(name, CoreAssistants));
        Set(assistant, "cleanBtnSprite", new Sprite[CoreAssistants]);
        Set(assistant, "fullBtnSprite", new Sprite[CoreAssistants]);
        // Eleven hidden footprints on the main market.
        Set(assistant, "footPrint", Enumerable.Range(0, 11).Select(i => Add<SpriteRenderer>("FootPrint" + i, main.mainMarket.transform, false)).ToArray());

        var audio = Add<AudioManager>("AudioManager");
        // Three tool audio sources, left empty.
        audio.tools = new AudioSource[3];
        // One line per customer character (12) and event (arrive, general, angry, thanks, delivered, exit).
        audio.audioList = Enumerable.Range(0, 12).Select(c => new CharacterAudio
        {
            eventList = Enumerable.Range(0, 6).Select(e => new EventAudio { eventAudio = new List<AudioClass> { new AudioClass() } }).ToList()
        }).ToList();

        // One message panel is shared by CoreLifeManager and UIController.
        var panelMessage = Obj("PanelMessage", canvas, false);
        var life = Add<CoreLifeManager>("CoreLifeManager");
        life.panelMessage = panelMessage;
        life.txtPanelMessage = Add<Text>("TxtMessage", panelMessage.transform);
        life.txtTitlePanelMessage = Add<Text>("TxtTitle", panelMessage.transform);
        life.btnPanelMessage = Add<Button>("BtnMessage", panelMessage.transform);
        var ui = Add<UIController>("UIController", canvas);
        ui.panelMessage = panelMessage;
        // The UIController reuses the life manager's text objects instead of making its own, so
        // both controllers write to the same two texts.
        ui.txtPanelMessage = life.txtPanelMessage;
        ui.txtTitlePanelMessage = life.txtTitlePanelMessage;
        ui.panelWait = Obj("PanelWait", canvas, false);
        // Four interior slots, left empty.
        Add<CoreController>("CoreController").objInterior = new GameObject[4];
        Add<GetDateTime>("GetDateTime");
        Loading(canvas);

        // Shares main.panelHeart, so both controllers show and hide the same heart panel.
        var lifeController = Add<LifeController>("LifeController", canvas);
        lifeController.panelHeart = main.panelHeart;
        lifeController.hearts = new Image[5];
        lifeController.heartsBg = new GameObject[5];
        lifeController.objTimeLife = new GameObject[5];
        lifeController.txtTimeLife = new Text[5];
        // The assistants' data the life cap reads; their cards are not shown in this scene.
        Add<AssistantController>("AssistantController", canvas, false).assistants =
            Enumerable.Range(1, CoreAssistants).Select(i => new AssistantInfo { id = i, life = i + 2 }).ToArray();
        var ads = Add<VideoAdsController>("VideoAdsController");
        // Each ad zone is only an id here.
        ads.zoneLife = new TapsellZone { zoneId = "life" };
        ads.zoneWheel = new TapsellZone { zoneId = "wheel" };
        ads.zoneFinishReward = new TapsellZone { zoneId = "finishReward" };
        var gift = Add<FinishGift>("FinishGift", main.finishPanel.transform);
        // Three finish gifts: 20 coins at chance 50, 50 coins at chance 80, and a non-coin gift of
        // 2 at chance 100.
        gift.gifts = new[] { new Gift { isCoin = true, value = 20, chance = 50 }, new Gift { isCoin = true, value = 50, chance = 80 }, new Gift { isCoin = false, value = 2, chance = 100 } };
        // The gift button is hidden under the finish panel.
        gift.btnGift = Add<Button>("BtnGift", main.finishPanel.transform, false);
    }

    /// <summary>The four sections: their shelves (each with a tap collider named by its number and a moving copy), stations and knife.</summary>
    static void CoreMarkets(MainClass main, Customer customer, Goods goods, Preparation prep, CoreHelp help)
    {
        // Short names for the four section roots, all hidden markets made in Core.
        Transform pro = main.porotoeinMarket.transform, lab = main.labaniyatMarket.transform, kho = main.khoskbarMarket.transform, tan = main.tanagholatMarket.transform;
        Transform mainMarket = main.mainMarket.transform;
        // Tabs run in reverse of the section order: protein reads tab 3, labaniyat 2, khoshkbar 1,
        // tanagholat 0. The income names in Core use the same tabs, so goods name i and income
        // name i come from the same product.
        goods.protoeinGoodsName = GoodsNames(3, "");
        goods.labaniyatGoodsName = GoodsNames(2, "");
        goods.khoshkbarGoodsName = GoodsNames(1, "");
        goods.tanagholatGoodsName = GoodsNames(0, "");
        // Main-market rows of 10, 9, 10 and 17 goods, with 4, 12, 2 and 4 renderer slots each.
        goods.proteinGoodsMain = GoodsMains(mainMarket, 10, 4);
        goods.labaniyatGoodsMain = GoodsMains(mainMarket, 9, 12);
        goods.khoshkbarGoodsMain = GoodsMains(mainMarket, 10, 2);
        goods.tanagholatGoodsMain = GoodsMains(mainMarket, 17, 4);
        // Protein goods 0-3 are cut, 4-9 chopped; tanagholat 1 and 10-16 are named "1c" and "10".."16".
        goods.proteinGoodsShelf = Shelves(pro, 10, 4, i => i < 4 ? "tapToCut" : "tapToChop", i => "" + i);
        // Labaniyat shelves have 12 renderer slots, like their main-market row. Khoshkbar shelves
        // have one, against 2 on the main market.
        goods.labaniyatGoodsShelf = Shelves(lab, 9, 12, i => "tapToWeight", i => "" + i);
        goods.khoshkbarGoodsShelf = Shelves(kho, 10, 1, i => "tapToPlace", i => "" + i);
        goods.tanagholatGoodsShelf = Shelves(tan, 17, 4, i => "tapToPlace", i => i == 1 ? "1c" : "" + i);
        // The labaniyat goods' renderers start hidden: a good shows as many as its stock fills.
        foreach (var (at, renderers) in goods.labaniyatGoodsMain.Select(g => (g.transform, g.goodsSpriteRender)).Concat(goods.labaniyatGoodsShelf.Select(g => (g.transform, g.goodsSpriteRender))))
            for (int k = 0; k < renderers.Length; k++) renderers[k] = Add<SpriteRenderer>("Goods" + k, at, false);
        goods.labaniyatGoodsSprite = new Sprite[9];
        goods.khoshkbarGoodsSprite = new Sprite[30];
        goods.berenj = new Sprite[3];
        foreach (var name in new[] { "protoeinGoodsSprite", "proteinOrderSprite", "protoeinGoodsInDeskSprite", "khoshkbarGoodsHalfValueShelfSprite", "khoshkbarMoveObjectSprite" })
            Set(goods, name, new Sprite[30]);
        foreach (var name in new[] { "protoeinGoodsWhenChopSprite", "protoeinGoodsRemainDeskSprite", "protoeinGoodsCutedInDeskSprite" })
            Set(goods, name, new Sprite[18]);
        Set(goods, "tanagholatGoodsSprite", new Sprite[51]);
        Set(goods, "tanagolatGoodsInDeskSprite", new Sprite[51]);

        // The food sprite arrays keep the section good counts: 10 protein, 10 khoshkbar, 17
        // tanagholat.
        prep.foodChopEachSprite = new Sprite[6];
        prep.remainProtoeinFoodSprite = new Sprite[6];
        prep.protoeinFoodSprite = new Sprite[10];
        prep.khoshkbarFoodSprite = new Sprite[10];
        prep.tanagholatFoodSprite = new Sprite[17];
        prep.khoshkbarHalfFoodSprite = new Sprite[10];
        prep.satlLabaniyatSprite = new Sprite[5];
        prep.satlTagOnScale = new Sprite[6];
        prep.labaniyatInZarfSprite = new Sprite[3];
        prep.scaleTokhMorgh = new Vector3[4];
        prep.scalePanir = new Vector3[4];
        Set(prep, "positionChop", new Vector3[30]);
        Set(prep, "rotationChop", new Vector3[5]);
        foreach (var name in new[] { "chopSpritePreprationProtoein", "chopSpriteReadyProtoein" })
            Set(prep, name, new SpriteRenderer[5]);
        foreach (var name in new[] { "khoshkbarFoodPlaceInDesk", "foodToPakageKhoshkbarChildSprite" })
            Set(prep, name, new SpriteRenderer[2]);
        foreach (var name in new[] { "tanagholatFoodPlaceInDesk", "foodToPakageTanagholatChildSprite" })
            Set(prep, name, new SpriteRenderer[3]);
        foreach (var name in new[] { "elemanInsideZarfOnScaleLabaniyat", "elemanInsideZarfPakageLabaniyat" })
            Set(prep, name, new SpriteRenderer[4]);
        // Timers for protein, labaniyat and tanagholat; khoshkbar has none.
        prep.timerProtein = Add<Timer>("TimerProtein", pro);
        prep.timerLabaniyat = Add<Timer>("TimerLabaniyat", lab);
        prep.timerTangholat = Add<Timer>("TimerTanagholat", tan);

        // Protein: the board to cut or chop on, the knife sweeping its three zones, pack, press, deliver.
        var cutEleman = Obj("CutEleman", pro, false);
        // The cut board is made active under a hidden CutEleman, so showing that parent alone
        // makes it tappable. The chop board at the same point is inactive itself as well as under
        // its hidden parent.
        var board = TapBox("CutBoard", cutEleman.transform, "cut", -8, -2, true);
        var chopEleman = Obj("ChopEleman", pro, false);
        var chopBoard = TapBox("ChopBoard", chopEleman.transform, "chop", -8, -2, false);
        Set(prep, "cutEleman", cutEleman);
        Set(prep, "cutElemanInDesk", board);
        Set(prep, "chopEleman", chopEleman);
        // The chop board's own SpriteRenderer is the one that shows the food to chop.
        Set(prep, "foodToChopInDeskSprite", chopBoard.AddComponent<SpriteRenderer>());
        var knife = Add<DetectEnter>("Knife", pro, false);
        // The knife starts at x -4 on the zone row, y = -6. Its small trigger box is what meets
        // the zones.
        knife.transform.position = new Vector3(-4, -6, 0);
        var knifeBox = knife.gameObject.AddComponent<BoxCollider2D>();
        knifeBox.size = new Vector2(0.5f, 0.5f);
        knifeBox.isTrigger = true;
        Set(prep, "knifeCut", knife.transform);
        // The zones below are 2 wide at x -3, 0 and 3, so together they cover x -4 to 4. That is
        // the span from startPosCut -4 over cutPathLenght 8.
        Set(prep, "speedCut", 4f);
        Set(prep, "cutPathLenght", 8f);
        Set(prep, "startPosCut", -4f);
        var zoneRight = TapBox("ZoneRight", pro, "cR", -3, -6, true, 2);
        var zoneCenter = TapBox("ZoneCenter", pro, "cC", 0, -6, true, 2);
        var zoneLeft = TapBox("ZoneLeft", pro, "cL", 3, -6, true, 2);
        Set(help, "cutColider", board);
        // The help gets the box colliders of the right and center zones, but for the left zone a
        // SpriteRenderer added to it.
        Set(help, "coliderRight", zoneRight.GetComponent<BoxCollider2D>());
        Set(help, "coliderCenter", zoneCenter.GetComponent<BoxCollider2D>());
        help.leftDetect = zoneLeft.AddComponent<SpriteRenderer>();
        Set(prep, "foodReadyToPakagePorotoeinColider", TapBox("PackProtein", pro, "readyPack", -6, -2, false));
        Set(prep, "foodToPakagePorotoein", TapBox("PressProtein", pro, "tapToDokhtPro", -4, -2, false));
        // The chained assignment stores the same collider in Preparation and in slot 0 of the
        // customer's deliver array. The other sections use slots 1 to 3.
        Set(prep, "coliderTapToDeliverProtoein", customer.coliderToDeliver[0] = TapBox("DeliverProtein", pro, "tapToDeliver", -2, -2, false));

        // Labaniyat: the containers (named by the good they open), scale, pack, stretch, deliver.
        Set(prep, "weightEleman", Obj("WeightEleman", lab, false));
        // The three containers start active at x 2, 4 and 6: the satl, zarf and satl asal
        // stations.
        prep.coliderStalLabaniyat = TapBox("0satl", lab, "satlLab", 2, -2, true);
        prep.coliderZarfLabaniyat = TapBox("6zarf", lab, "zarfLab", 4, -2, true);
        prep.coliderZarfAsal = TapBox("4asal", lab, "satlasl", 6, -2, true);
        prep.foodReadyToPakageLabaniyatColider = TapBox("PackLabaniyat", lab, "readyPack", -6, -2, false);
        Set(prep, "foodToPakageLabaniyatSprite", TapBox("StretchLabaniyat", lab, "tapToStretch", -4, -2, false));
        Set(prep, "coliderTapToDeliverLabaniyat", customer.coliderToDeliver[1] = TapBox("DeliverLabaniyat", lab, "tapToDeliver", -2, -2, false));

        // Khoshkbar: pack, stapler, deliver.
        prep.foodReadyToPakageKhoshkbarColider = TapBox("PackKhoshkbar", kho, "readyPack", -6, -2, false);
        // The stapler object fills two fields: the object itself and its box collider.
        var stapler = TapBox("StaplerKhoshkbar", kho, "punch", -4, -2, false);
        Set(prep, "pakageForStaplerKhoshkbar", stapler);
        Set(prep, "pakageForStaplerKhoshkbarColider", stapler.GetComponent<BoxCollider2D>());
        Set(prep, "coliderTapToDeliverKhoshkbar", customer.coliderToDeliver[2] = TapBox("DeliverKhoshkbar", kho, "tapToDeliver", -2, -2, false));

        // Tanagholat: pack, press, deliver.
        prep.foodReadyToPakageTanagholatColider = TapBox("PackTanagholat", tan, "readyPack", -6, -2, false);
        Set(prep, "foodToPakageTangholat", TapBox("PressTanagholat", tan, "tapToDokhtTan", -4, -2, false));
        Set(prep, "coliderTapToDeliverTangholat", customer.coliderToDeliver[3] = TapBox("DeliverTanagholat", tan, "tapToDeliver", -2, -2, false));
    }

    /// <summary>A customer prefab: one Spine character per look (hidden until chosen), each with its mesh.</summary>
    static GameObject CustomerPrefab(string name, Transform parent)
    {
        // Twelve looks, the same number that audioList has lines for. Each is a SkeletonAnimation
        // on a hidden child, with a MeshRenderer added beside it.
        var prefab = Add<CustomerPrefab>(name, parent);
        prefab.skeletonAnimationCharacters = new SkeletonAnimation[12];
        prefab.characters = new MeshRenderer[12];
        prefab.objDialogCharacters = new SpriteRenderer[12];
        for (int i = 0; i < 12; i++)
        {
            prefab.skeletonAnimationCharacters[i] = Add<SkeletonAnimation>("Character" + i, prefab.transform, false);
            prefab.characters[i] = prefab.skeletonAnimationCharacters[i].gameObject.AddComponent<MeshRenderer>();
        }
        // Returns the root object, which Core keeps as a template under the hidden Prefabs parent.
        return prefab.gameObject;
    }

    /// <summary>
    /// Makes hidden goods rows on the main market, indexed from 0, each with its renderer slots and
    /// one zarf slot. They get no position here.
    /// </summary>
    static GoodsMain[] GoodsMains(Transform parent, int count, int renderers)
    {
        return Enumerable.Range(0, count).Select(i =>
        {
            var goods = Add<GoodsMain>("Goods" + i, parent, false);
            goods.index = i;
            goods.goodsSpriteRender = new SpriteRenderer[renderers];
            goods.zarfSpriteRender = new SpriteRenderer[1];
            return goods;
        }).ToArray();
    }

    /// <summary>Shelves in a row at y = 2; a tapped good's moving copy flies to the section's desk.</summary>
    static GoodsShelf[] Shelves(Transform market, int count, int renderers, Func<int, string> tag, Func<int, string> name)
    {
        // Each call makes its own desk under the market at world (0, -4), and every shelf's moving
        // copy in this call targets it.
        var desk = Obj("Desk", market).transform;
        desk.position = new Vector3(0, -4, 0);
        return Enumerable.Range(0, count).Select(i =>
        {
            var shelf = Add<GoodsShelf>("Shelf" + i, market, false);
            // Shelf i sits at x = i - 8. Protein's ten shelves run from -8 to 1, and tanagholat's
            // seventeen from -8 to 8.
            shelf.transform.position = new Vector3(i - 8, 2, 0);
            shelf.index = i;
            shelf.goodsSpriteRender = new SpriteRenderer[renderers];
            shelf.zarfSpriteRender = new SpriteRenderer[1];
            // The tap box is 0.9 wide, under the spacing of 1, so neighbouring shelf colliders
            // don't overlap.
            shelf.collider2D = TapBox(name(i), shelf.transform, tag(i), i - 8, 2, true, 0.9f).GetComponent<BoxCollider2D>();
            // The moving copy starts hidden, with speed 500, an Animator, and the SpriteRenderer
            // the shelf uses to show the flying good.
            var move = Add<Move>("Move", shelf.transform, false);
            move.target = desk;
            move.speed = 500;
            move.gameObject.AddComponent<Animator>();
            shelf.moveSpriteRender = move.gameObject.AddComponent<SpriteRenderer>();
            return shelf;
        }).ToArray();
    }

    /// <summary>An object with a tagged box collider at a world point, that a tap can hit.</summary>
    static GameObject TapBox(string name, Transform parent, string tag, float x, float y, bool active, float size = 1)
    {
        // The position is set in world space, so the box lands at (x, y) whatever its parent's
        // position.
        var box = Add<BoxCollider2D>(name, parent, active);
        box.size = new Vector2(size, size);
        // Each tag must exist in the project's tag list; Unity throws when an undefined tag is
        // assigned.
        box.tag = tag;
        box.transform.position = new Vector3(x, y, 0);
        return box.gameObject;
    }

    /// <summary>The goods of a section are the products of its tab in scene 2 (ProductTabs), keyed by name.</summary>
    static string[] GoodsNames(int tab, string suffix)
    {
        // An empty suffix gives the bare product names; "Income" gives the pref names the income
        // manager reads, in the same order.
        return ProductTabs[tab].names.Select(name => name + suffix).ToArray();
    }

    #endregion
}
