/*
 * Builds scene 2, InteriorAndUpgrade1, from two tables: ProductTabs and Equipment become
 * ProductManager's 54 upgrade items, spread over five scroll panels, and InteriorCanvas adds the
 * four decorations, whose costs are derived from their index. ButtonManager holds both canvases;
 * the upgrade canvas starts active and the interior one hidden. After the builder,
 * FillPlaceholders fills the null slots of the arrays sized here. Table order fixes each item's
 * index in productEleman and itemInteriors, so inserting a row shifts every later index.
 */
using System.Reflection;
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    #region Scene 2: InteriorAndUpgrade1
    /// <summary>
    /// The products of each tab, in ProductManager's index order (tabs start at 0, 17, 27 and 36): tanagholat,
    /// khoshkbar, labaniyat, protein. The names are the prefs keys, and Core's goods, section by section, in
    /// this order; each item unlocks at the first level whose orders (src/Data/HyperDb.json) ask for it, at most
    /// four new goods a level (the map's new-goods row).
    /// </summary>
    static readonly (string[] names, int[] unlock)[] ProductTabs =
    {
        (new[] { "robGoje", "chips", "roghan", "keyk", "saboon", "macaroni", "roghanZeyton", "koloche", "adas", "noshabe",
            "pofak", "shampoo", "sosGoje", "lobia", "tonMahi", "khiyarshoor", "namak" }, new[] { 1, 2, 1, 1, 3, 2, 3, 5, 6, 6, 7, 7, 7, 9, 10, 10, 11 }),
        (new[] { "peste", "badom", "gerdoo", "fandogh", "chaee", "tokhmeAftab", "tokhmeJaponi", "shokolat1", "shokolat2", "berenj" }, new[] { 8, 9, 8, 8, 8, 9, 9, 10, 11, 12 }),
        (new[] { "khame", "kare", "shir", "panir", "dogh", "kashk", "tokhmMorgh", "asal", "mast" }, new[] { 20, 21, 21, 20, 22, 22, 20, 23, 23 }),
        (new[] { "hotdog", "panirGoda", "koktel", "kalbasMorgh", "kalbasGosht", "panirMozarela", "mahiShir", "sosisAlmani", "mahiSalemon", "gharch" }, new[] { 2, 3, 3, 4, 1, 1, 1, 2, 4, 5 }),
    };

    /// <summary>The equipment tab: key, unlock level, property (Persian, English) and its value at levels 1 to 3.</summary>
    static readonly (string name, int unlock, string property, string english, int[] values)[] Equipment =
    {
        ("dastgahDokhtProtein", 1, "زمان", "Time", new[] { 6, 4, 2 }),
        ("dastgahDokhtTanagholat", 1, "زمان", "Time", new[] { 6, 4, 2 }),
        ("ghafaseProtein", 1, "ظرفيت", "Count", new[] { 2, 3, 4 }),
        ("ghafaseTanagholat", 1, "ظرفيت", "Count", new[] { 2, 3, 4 }),
        ("mangane", 8, "ضربه", "Punch", new[] { 8, 6, 4 }),
        ("ghafaseKhoshkbar", 8, "ظرفيت", "Count", new[] { 2, 3, 4 }),
        ("dastgahStrech", 20, "زمان", "Time", new[] { 6, 4, 2 }),
        ("ghafaseLabaniat", 20, "ظرفيت", "Count", new[] { 6, 8, 12 }),
    };

    /// <summary>
    /// InteriorAndUpgrade1: the upgrade canvas (ProductManager with its 54 items, the tutorial with its guide)
    /// and the interior canvas (the four decorations), the buttons between them, lives and the shared panels.
    /// </summary>
    public static void InteriorAndUpgrade1()
    {
        Add<Camera>("Main Camera").tag = "MainCamera";
        var canvas = Obj("Canvas").transform;
        Add<UIController>("UIController", canvas).panelGoToShop = Obj("PanelGoToShop", canvas, false);
        Add<IAPPanel>("IAPPanel", canvas, false);
        Add<GetDateTime>("GetDateTime");
        Loading(canvas);
        Add<EnterToScene>("EnterPanel", canvas);

        var life = Add<LifeController>("LifeController", canvas);
        life.panelHeart = Obj("PanelHeart", canvas, false);
        // Each array of five is left with nulls, and FillPlaceholders gives every slot a
        // placeholder under LifeController, named after its field and index, e.g. hearts0 to
        // hearts4.
        life.hearts = new Image[5];
        life.heartsBg = new GameObject[5];
        life.objTimeLife = new GameObject[5];
        life.txtTimeLife = new Text[5];
        Add<AssistantController>("PanelShagerd", canvas, false).assistants = new[]
        {
            new AssistantInfo { id = 1, life = 3 }, new AssistantInfo { id = 2, life = 4 }, new AssistantInfo { id = 3, life = 5 }
        };

        var buttons = Add<ButtonManager>("ButtonManager", canvas);
        buttons.canvasUpgrade = Obj("CanvasUpgrade", canvas);
        buttons.canvasInterior = Obj("CanvasInterior", canvas, false);
        buttons.objBgBackInterior = Obj("BgBackInterior", canvas, false);
        // Both builders put their objects under the canvases just made, so those canvases must
        // exist first.
        UpgradeCanvas(buttons.canvasUpgrade.transform);
        InteriorCanvas(buttons.canvasInterior.transform);
    }

    static void UpgradeCanvas(Transform canvas)
    {
        var manager = Add<ProductManager>("ProductManager", canvas);
        manager.particleUpgrade = Obj("ParticleUpgrade", canvas, false);
        var panels = new GameObject[5];
        for (int i = 0; i < 5; i++) panels[i] = Obj("PanelScroll" + i, canvas);
        manager.panelScrollTanagholat = panels[0];
        manager.panelScrollKhoskbar = panels[1];
        manager.panelScrollLabaniat = panels[2];
        manager.panelScrollPorotein = panels[3];
        manager.panelScrollTajhizat = panels[4];
        // 54 is the table total: 17 + 10 + 9 + 10 products plus 8 equipment items. More rows than
        // that overflow productEleman at n++ with an IndexOutOfRangeException.
        manager.productEleman = new ProductEleman[54];
        manager.itemInteriors = new GameObject[54];
        int n = 0;
        // n carries on across tabs, so tab 1 starts at 17, tab 2 at 27 and tab 3 at 36. A tab's
        // unlock array needs at least as many entries as its names. Every product gets the same
        // income, coin and gem arrays.
        for (int tab = 0; tab < ProductTabs.Length; tab++)
            for (int i = 0; i < ProductTabs[tab].names.Length; i++)
                manager.productEleman[n++] = Product(panels[tab].transform, ProductTabs[tab].names[i], ProductTabs[tab].unlock[i],
                    new[] { 10, 15, 20 }, new[] { 100, 250 }, new[] { 2, 5 });
        // Equipment follows at indices 46 to 53 in panel 4. Its values become the item's income
        // per level, e.g. mangane's Punch 8, 6, 4, and its coin and gem costs are higher than a
        // product's.
        foreach (var e in Equipment)
        {
            var item = manager.productEleman[n++] = Product(panels[4].transform, e.name, e.unlock, e.values, new[] { 300, 600 }, new[] { 5, 10 });
            item.property = e.property;
            item.propertyEnglish = e.english;
        }
        // itemInteriors[i] pairs with productEleman[i]: a hidden object named "Item " plus the
        // item's object name, e.g. "Item chips" at index 1, placed directly under the upgrade
        // canvas.
        for (int i = 0; i < n; i++) manager.itemInteriors[i] = Obj("Item " + manager.productEleman[i].gameObject.name, canvas, false);

        var help = Add<UpgradeHelp>("UpgradeHelp", canvas);
        var panelHelp = Obj("PanelHelp", canvas, false);
        Set(help, "panelHelp", panelHelp);
        foreach (string step in new[] { "btnHelp", "step4", "step5", "btnNext", "handStep4v5", "step6", "step7", "step8", "step9", "btnUpgradeChips", "handStep9" })
            Set(help, step, Obj(step, panelHelp.transform, false));
        // keyvan takes the Transform of a KeyvanScripts object, which sits hidden inside panelHelp
        // like the steps.
        Set(help, "keyvan", Add<KeyvanScripts>("Keyvan", panelHelp.transform, false).transform);
    }

    /// <summary>An upgradeable item at level 1 of three: values[L-1] at level L, an upgrade from L costs coin[L-1] and gem[L-1].</summary>
    static ProductEleman Product(Transform tab, string name, int unlock, int[] values, int[] coin, int[] gem)
    {
        var item = Add<ProductEleman>(name, tab);
        item.name = name;
        item.levelUnlocked = unlock;
        item.defaultLevel = 1;
        item.income = values;
        item.coin = coin;
        item.gem = gem;
        // FillPlaceholders fills the three null slots of spriteLevel, but it finds nothing to fill
        // in the empty spriteBgLevel.
        item.spriteLevel = new Sprite[3];
        item.spriteBgLevel = new Sprite[0];
        item.objNew = Obj("New", item.transform, false);
        item.imgLevels = new Image[3];
        // Level1 to Level3 are made here and hidden, since placeholders would start active.
        for (int i = 0; i < 3; i++) item.imgLevels[i] = Add<Image>("Level" + (i + 1), item.transform, false);
        return item;
    }

    static void InteriorCanvas(Transform canvas)
    {
        var manager = Add<InteriorManager>("InteriorManager", canvas);
        manager.panelInfo = Obj("PanelInfo", canvas, false);
        // Timer sits inside panelInfo rather than directly on the canvas.
        manager.Timer = Obj("Timer", manager.panelInfo.transform, false);
        string[] names = { "abSardKon", "kolerGazi", "goldan", "saat" };
        manager.interiorEleman = new InteriorEleman[4];
        for (int i = 0; i < 4; i++)
        {
            var item = manager.interiorEleman[i] = Add<InteriorEleman>(names[i], canvas);
            item.id = i + 1;
            // The key name is reused for all three display texts.
            item.nameFarsi = item.maziyat = item.notoficationMessage = names[i];
            // Costs grow with the index: for i = 2 (goldan) the id is 3, the upgrade takes 180,
            // gem and gemForSkip are both 15, and coin is 1500.
            item.timeOfUpgrade = 60 * (i + 1);
            item.gemForSkip = item.gem = 5 * (i + 1);
            item.coin = 500 * (i + 1);
            // abSardKon and kolerGazi get addCustomer 1, goldan gets addTipAmount 5 and saat gets
            // addTime 10; every other bonus stays 0.
            item.addCustomer = i < 2 ? 1 : 0;
            item.addTipAmount = i == 2 ? 5 : 0;
            item.addTime = i == 3 ? 10 : 0;
            item.scale = Vector3.one;
            item.clrActive = Color.white;
            item.clrDeactive = new Color(0.5f, 0.5f, 0.5f);
            item.imgLevel = Add<Image>("Level", item.transform, false);
            item.objTimer = Obj("Timer", item.transform, false);
            item.particleFinish = Obj("ParticleFinish", item.transform, false);
            item.particleUpgrade = Obj("ParticleUpgrade", item.transform, false);
        }
    }

    #endregion
}
