using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Main's map: levels, lives, heart video, wheel, daily tasks and achievements, assistants.</summary>
    static void MainMap(Transform canvas)
    {
        var life = MainLives(canvas);
        MainLevels(canvas);
        MainAssistants(canvas, life);
        var ads = Add<VideoAdsController>("VideoAdsController", canvas);
        ads.zoneLife = new TapsellZone { zoneId = "life" };
        ads.zoneWheel = new TapsellZone { zoneId = "wheel" };
        MainWheel(canvas);
        MainDailyTasks(canvas);
        var achievements = Add<AchivmentManager>("AchivmentManager", canvas);
        // The counters the game writes (AchivmentData), each reached at 10.
        achievements.mainAchivments = typeof(AchivmentData).GetProperties().Where(p => p.Name.StartsWith("mainAchv"))
            .Select(p => new MainAchivment { playerPrefsName = p.Name, max = 10 }).ToArray();
        achievements.lblNew = Obj("LblNewAchivment", achievements.transform, false);
    }

    /// <summary>
    /// The coins that a level's star (1 to 3) takes: the map's level panel shows them and the Core counts them. They
    /// come from the orders of the level's played customers (all but the last two, "addCustomer" 0): the first star
    /// 10 for each good they ask for (a labaniyat order's orderValue units) at scene 2's income before an upgrade,
    /// the second 3 more for each one's tip, the third one good more.
    /// </summary>
    static int StarCoins(HyperDb hyperDb, int level, int star)
    {
        var played = hyperDb.levelData[level - 1].dataCustomer.SkipLast(2).ToArray();
        int coins = 10 * played.Sum(c => c.orderType == 1 ? c.orderValue : c.order.Length);
        return star == 1 ? coins : coins + 3 * played.Length + (star == 3 ? 10 : 0);
    }

    /// <summary>The hearts on the map (5 slots) and the heart panel.</summary>
    static LifeController MainLives(Transform canvas)
    {
        var life = Add<LifeController>("LifeController", canvas);
        life.panelHeart = Obj("PanelHeart", canvas, false);
        life.hearts = new Image[5];
        life.heartsBg = new GameObject[5];
        life.txtTimeLife = new Text[5];
        life.objTimeLife = Enumerable.Range(0, 5).Select(i => Obj("TimeLife" + i, life.transform, false)).ToArray();
        return life;
    }

    /// <summary>The map with a button for levels 1 to 41 (41 is the first "coming soon"), and the level panel.</summary>
    static void MainLevels(Transform canvas)
    {
        var levels = Add<LevelController>("LevelController", canvas);
        levels.rtMap = Obj("Map", canvas).transform;
        levels.panelLevel = Obj("PanelLevel", canvas, false);
        levels.imgNewGoods = new Image[4];
        levels.imgTag = new Image[4];
        levels.txtNewGoods = new Text[4];
        // One category holds the 40 levels; its thresholds are the coins that earn each star.
        var hyperDb = Asset<HyperDb>("HyperDb.json");
        levels.categories = new[]
        {
            new Category { category = "hyper", levels = Enumerable.Range(1, 40).Select(l => new Level { star1 = StarCoins(hyperDb, l, 1), star2 = StarCoins(hyperDb, l, 2), star3 = StarCoins(hyperDb, l, 3) }).ToArray() }
        };
        // The goods that unlock at a level in scene 2's products (ProductTabs); the yoghurt shows in its bucket.
        levels.newGoods = Enumerable.Range(1, 40).Select(l => new NewGoods
        {
            goods = ProductTabs.SelectMany(tab => tab.names.Where((name, i) => tab.unlock[i] == l)).Select(name => new GoodsArray { name = name, satl = name == "mast" }).ToArray()
        }).ToArray();
        Sprite played = new Sprite { name = "played" }, onPlay = new Sprite { name = "onPlay" }, going = new Sprite { name = "going" };
        for (int level = 1; level <= 41; level++)
        {
            var img = Add<Image>("Level " + level, levels.rtMap);
            var button = img.gameObject.AddComponent<LevelButton>();
            Set(button, "categoryNum", 1);
            Set(button, "level", level);
            Set(button, "imgBtn", img);
            Set(button, "btnLevel", img.gameObject.AddComponent<Button>());
            Set(button, "anim", img.gameObject.AddComponent<Animator>());
            var stars = Add<Animator>("Stars", img.transform, false);
            Set(button, "objStars", stars.gameObject);
            Set(button, "fillStar", Enumerable.Range(1, 3).Select(s => Obj("Star" + s, stars.transform, false)).ToArray());
            Set(button, "particlePlay1", Obj("ParticlePlay1", img.transform, false));
            Set(button, "particlePlay2", Obj("ParticlePlay2", img.transform, false));
            Set(button, "sprPlayed", played);
            Set(button, "sprOnPlay", onPlay);
            Set(button, "sprGoing", going);
        }
    }

    /// <summary>Three assistants: the first is free; more hearts cost coin and gem. Their cards sit in the assistant panel.</summary>
    static void MainAssistants(Transform canvas, LifeController life)
    {
        var assistants = Add<AssistantController>("AssistantController", canvas);
        assistants.assistants = new[]
        {
            new AssistantInfo { id = 1, name = "کيوان", life = 3, time = 0 },
            new AssistantInfo { id = 2, name = "مريم", life = 4, time = 10, coin = 2000, gem = 40 },
            new AssistantInfo { id = 3, name = "رضا", life = 5, time = 20, coin = 5000, gem = 100 },
        };
        assistants.imgBtnShagerd = new Image[1];
        life.animPanelShagerd = Add<Animator>("PanelShagerd", canvas, false);
        assistants.assistnatPrefab = new AssistantPrefab[3];
        for (int i = 0; i < 3; i++)
        {
            assistants.assistnatPrefab[i] = Add<AssistantPrefab>("Assistant" + (i + 1), life.animPanelShagerd.transform);
            assistants.assistnatPrefab[i].imgEnergy = new Image[5];
        }
    }

    /// <summary>The wheel of fortune: 8 slices, 45 degrees apart, turned along a straight curve.</summary>
    static void MainWheel(Transform canvas)
    {
        var wheel = Add<WheelFortuneScript>("WheelFortune", canvas);
        wheel.maxRotaiton = Enumerable.Range(0, 8).Select(i => 45f * i).ToArray();
        wheel.animationCurves = new List<AnimationCurve>
        {
            new AnimationCurve { keys = new[] { new Keyframe { time = 0, value = 0 }, new Keyframe { time = 1, value = 1 } } }
        };
    }

    /// <summary>The 30 days of daily tasks (three each, counted in dayTask1..3), the panel and its row prefab.</summary>
    static void MainDailyTasks(Transform canvas)
    {
        var daily = Add<DailyAchivmentManager>("DailyAchivmentManager", canvas);
        daily.dailyAchivments = Enumerable.Range(1, 30).Select(d => new DailyAchivments
        {
            strDay = "dailyGift" + d,
            rewardDayGem = 5 + d / 10 * 5,
            rewardDayCoin = 100 * (1 + d / 10),
            dayTasks = Enumerable.Range(1, 3).Select(k => new DayTask
            {
                title = "ماموريت " + k + " روز " + d,
                playerPrefsName = "dayTask" + k,
                max = k,
                rewardCoin = 50 * k,
                rewardGem = k - 1,
            }).ToArray(),
        }).ToArray();
        // Unity makes the (hidden, serialized) lists of rows when it loads the scene.
        daily.listAchivments = new List<GameObject>();
        daily.listAchvGet = new List<GameObject>();
        daily.listAchvDone = new List<GameObject>();
        daily.listAchv = new List<GameObject>();
        daily.listAchivmentScripts = new List<AchivmentPrefab>();
        daily.lblNew = Obj("LblNewDaily", daily.transform, false);
        daily.panelDailyTask = Obj("PanelDailyTask", canvas, false);
        daily.panelParentDailyTask = Obj("Content", daily.panelDailyTask.transform);
        daily.imgTik = Obj("ImgTik", daily.panelDailyTask.transform, false);
        var row = Add<AchivmentPrefab>("DailyTask", Obj("Prefabs", null, false).transform);
        row.btnGet = Add<Button>("BtnGet", row.transform);
        row.btnGet.onClick.AddListener(row.BtnGet);
        daily.prefabDailyTask = row.gameObject;
    }

    /// <summary>Sets a private [SerializeField] of a script, as the inspector does.</summary>
}
