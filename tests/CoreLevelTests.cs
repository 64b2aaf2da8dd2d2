using System.Linq;
using Assets.SimpleAndroidNotifications;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class CoreLevelTests : CoreTest
{
    [Fact]
    public void J6_PlayLevelTwoFromLoadToTheWinPanel()
    {
        ObscuredPrefs.SetInt("maxLevel", 2);
        Open(2);                                                               // scene 2 keeps each good's income, 10 before an upgrade
        OpenLevel(2);
        var customer = Find<Customer>();
        var main = Find<MainClass>();
        Host.RunUntil(() => Find<TimeManager>().timePassed >= 4);
        Assert.False(customer.tempCustomerWalkingMainMarket[1].activeSelf);   // due at 5 s
        Host.RunUntil(() => customer.customerArrivedInMainMarket[0]);
        Tap(Protein, 2.5f);
        Assert.True(main.porotoeinMarket.activeSelf);
        ServeProtein(0, 1);                                                    // hotdog 10, tip 3 when quick
        main.backToMainMarket(0);
        Tap(Tanagholat, 2.5f);
        ServeTanagholat(2, 5);                                                 // 10 + 10, tip 3
        Host.RunUntil(() => main.finishPanel.activeSelf);
        Host.Run(4);

        Assert.True(Named("TxtWin").activeInHierarchy);
        Assert.Equal(36, Find<IncomeManager>().totalIncome);
        Assert.Equal(10 + 36, ObscuredPrefs.GetInt("coin"));
        Assert.Equal(2, ObscuredPrefs.GetInt("starsLevel2"));          // 30 and 36 reached, not 46
        Assert.Equal(3, ObscuredPrefs.GetInt("maxLevel"));
        Assert.True(Find<FinishGift>().btnGift.gameObject.activeSelf);
        Assert.Equal(2, ObscuredPrefs.GetInt("life"));
        Assert.Empty(Host.errors);
    }

    [Theory] // J6: the first life spent from full starts the 20-minute refill time
    [InlineData(-1, 2, true)]
    [InlineData(2, 1, false)]
    public void J6_EnteringCoreSpendsALife(int life, int left, bool refillStarts)
    {
        if (life >= 0) ObscuredPrefs.SetInt("life", life);
        OpenLevel(2);
        Assert.Equal(left, ObscuredPrefs.GetInt("life"));
        Assert.Equal(refillStarts, ObscuredPrefs.HasKey("timeLife"));
        Assert.Equal(refillStarts, NotificationManager.scheduled.Exists(n => n.Id == 5));
    }

    [Theory] // J6: khoshkbar opens from level 8, labaniyat from level 20
    [InlineData(7, 2, false)]
    [InlineData(8, 2, true)]
    [InlineData(19, 1, false)]
    [InlineData(20, 1, true)]
    public void J6_ATappedSectionOpensOnceUnlocked(int level, int section, bool opens)
    {
        OpenLevel(level);
        var main = Find<MainClass>();
        Tap(section == 2 ? Khoshkbar : Labaniyat);
        Assert.Equal(opens, (section == 2 ? main.khoskbarMarket : main.labaniyatMarket).activeSelf);
        Assert.Equal(!opens, main.mainMarket.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Theory] // J6: customers who wait too long leave unsatisfied; the level ends with no customer left, or when the time runs out
    [InlineData(2, 0, false)]
    [InlineData(2, 100, true)]
    [InlineData(21, 0, false)]
    [InlineData(40, 0, false)]
    public void J6_UnservedCustomersLeaveAndTheLevelIsLost(int level, int addTime, bool timeRunsOut)
    {
        Host.frameTime = 0.1f;
        ObscuredPrefs.SetInt("addTime", addTime);
        OpenLevel(level);
        var customer = Find<Customer>();
        var main = Find<MainClass>();
        int played = Find<DataController>().hyperDb.levelData[level - 1].dataCustomer.Length - 2;
        Host.RunUntil(() => main.finishPanel.activeSelf, 100);
        Assert.Equal(timeRunsOut, Time.time >= 90);
        Assert.Equal(!timeRunsOut, customer.customerUnsatisfiedCount == played && !customer.tempCustomerWalkingMainMarket[0].activeSelf);
        Host.Run(3);
        Assert.True(Named("TxtLose").activeInHierarchy);
        Assert.Equal(played, customer.customerUnsatisfiedCount);
        Assert.Equal(10, ObscuredPrefs.GetInt("coin"));
        Assert.Equal(0, ObscuredPrefs.GetInt("starsLevel" + level));
        Assert.Empty(Host.errors);
    }

    [Theory] // J6: a won level gives its level gift on multiples of 5, and the finish gift, once each
    [InlineData(5, false, 50)]
    [InlineData(5, true, 0)]
    [InlineData(7, false, 0)]
    public void J6_LevelAndFinishGiftsAreGivenOnce(int level, bool givenBefore, int levelGift)
    {
        Host.frameTime = 0.1f;
        ObscuredPrefs.SetBool("giftLevel" + level, givenBefore);
        ObscuredPrefs.SetBool("giftFinish" + level, givenBefore);
        int[] order = level == 5 ? new[] { 1, 3 } : new[] { 10 };
        ObscuredPrefs.SetInt((level == 5 ? "chips" : "pofak") + "Income", 300);   // an upgraded good: the first star is sure
        OpenLevel(level);
        var customer = Find<Customer>();
        var main = Find<MainClass>();
        Host.RunUntil(() => customer.customerArrivedInMainMarket[0]);
        Tap(Tanagholat, 2.5f);
        ServeTanagholat(order);
        main.backToMainMarket(3);
        Tap(Protein, 2.5f);
        ServeProtein(level == 5 ? 9 : 4, 0);
        Host.RunUntil(() => main.finishPanel.activeSelf);
        Assert.True(ObscuredPrefs.GetInt("starsLevel" + level) >= 1);
        Assert.Equal(10 + Find<IncomeManager>().totalIncome + levelGift, ObscuredPrefs.GetInt("coin"));
        Assert.Equal(!givenBefore, Find<FinishGift>().btnGift.gameObject.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact] // J17, J6: an upgrade bought in scene 2 pays in the Core
    public void J17_AnUpgradedGoodPaysItsIncomeInTheCore()
    {
        var shop = Shop(5);
        shop.productEleman[1].Select();                 // chips
        shop.btnUpgrade.onClick.Invoke();
        OpenLevel(5);
        var customer = Find<Customer>();
        Host.RunUntil(() => customer.customerArrivedInMainMarket[0]);
        Tap(Tanagholat, 2.5f);
        ServeTanagholat(1, 3);                          // chips 15, keyk 10 as scene 2 keeps it, tip 3
        Assert.Equal(15 + 10 + 3, Find<IncomeManager>().eachCustomerIncome);
        Assert.Empty(Host.errors);
    }

    [Fact] // J6: customers who walk in together say their arrival line one at a time
    public void J6_CustomersArrivingTogetherSpeakOneAtATime()
    {
        OpenLevel(9);                                   // three customers due at 0 s
        var audio = Find<AudioManager>();
        Host.Run(3);
        Assert.Equal(1, audio.audioList.Count(c => c.eventList[0].eventAudio[0].disable));   // one arrival line played
        Assert.Empty(Host.errors);
    }

    [Theory] // J6: a labaniyat order of separate goods draws on the section's layer in the section, whatever its value
    [InlineData(35)]                                    // the first customer: good 6, value 1
    [InlineData(25)]                                    // good 7, value 3
    public void J6_ALabaniyatOrderDrawsInTheSection(int level)
    {
        OpenLevel(level);
        var order = Find<Customer>().tempCustomerInternalMarketPrefab[0].order;
        Assert.Equal("InternalMarket", order.sprLabaniyatArray[0].sortingLayerName);
    }

    [Fact] // J6: a lower level replayed before the highest level's help is seen runs its clock
    public void J6_AReplayedLowerLevelRunsItsClock()
    {
        OpenLevel(1, maxLevel: 3, levelHelpSeen: false);
        Assert.True(Host.RunUntil(() => Find<TimeManager>().timePassed >= 16, 20));
        Assert.True(Find<Customer>().tempCustomerWalkingMainMarket[2].activeSelf);   // due at 15 s
    }

    [Fact] // J6, J17: after scene 2 has stored its unlock levels, every good a level orders is on its shelf in the Core
    public void J6_EveryOrderedGoodIsOnItsShelfAfterScene2()
    {
        for (int level = 1; level <= 40; level++)
        {
            ObscuredPrefs.SetInt("maxLevel", level);
            ObscuredPrefs.SetInt("life", 5);
            Open(2);
            OpenLevel(level);
            var goods = Find<Goods>();
            var shelves = new[] { goods.proteinGoodsShelf, goods.labaniyatGoodsShelf, goods.khoshkbarGoodsShelf, goods.tanagholatGoodsShelf };
            foreach (var order in Find<DataController>().hyperDb.levelData[level - 1].dataCustomer)
                foreach (int good in order.order)
                    Assert.True(shelves[order.orderType][good].gameObject.activeSelf, $"level {level}: section {order.orderType}, good {good}");
        }
    }
}
