using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoreHelpTests : CoreTest
{
    static string Countdown() { return Named("chornometerTxt").GetComponent<Text>().text; }

    [Fact]
    public void J10_FirstLevelHelpRunsItsStepsAndStartsTheCountdown()
    {
        OpenLevel(1, 1, levelHelpSeen: false, otherHelpsSeen: false);
        Host.Run(1.2f);
        Assert.True(Named("lvl1").activeSelf);
        Tap(HelpOverlay);
        Tap(HelpOverlay, 6.5f);                          // the first customer walks in
        Tap(Protein, 2.5f);
        Tap(Shelf(5), 0.5f);                             // the one good it lets you pick: 5, chopped
        Tap(HelpOverlay);
        for (int i = 0; i < 6; i++) Tap(Board, 0.35f);
        Tap(Pack, 1.3f);
        Tap(Press, 6.5f);
        Tap(Deliver, 2.5f);
        Find<MainClass>().backToMainMarket(0);
        Host.Run(3.5f);                                  // the second customer walks in
        Assert.Equal("01:30", Countdown());
        Tap(Tanagholat, 2.5f);
        Tap(Shelf(3), 0.5f);                             // then 0, as it lets you pick them
        Tap(Shelf(0), 0.5f);
        Tap(Pack, 1.3f);
        Tap(Press, 6.5f);
        Tap(Deliver, 2.5f);
        Tap(HelpOverlay);
        Host.Run(2);
        Assert.Equal(1, ObscuredPrefs.GetInt("isSeenCoreHelp"));
        Assert.False(Named("lvl1").activeSelf);
        Assert.Equal("00:33", Countdown());              // 90 s less the 55 s of the help, running
        Assert.Equal(1 + 3 + 2 + 3, Find<IncomeManager>().totalIncome);  // both paid, with their tip
        Assert.Empty(Host.errors);
    }

    [Theory] // J10: a level's help shows the first time it is played as the highest level, with the countdown held
    [InlineData(3, false, true)]
    [InlineData(3, true, false)]
    [InlineData(8, false, true)]
    [InlineData(20, false, true)]
    public void J10_LevelHelpsShowOnceOnTheirLevel(int level, bool seen, bool shown)
    {
        OpenLevel(level, level, levelHelpSeen: seen);
        Host.Run(5.5f);
        Assert.Equal(shown, Named("lvl" + level).activeSelf);
        Assert.Equal(shown, Countdown() == "01:30");
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J10_LevelEightHelpRunsToItsEndAndStartsTheCountdown()
    {
        ObscuredPrefs.SetInt("maxLevel", 8);
        Open(2);                                         // through scene 2, which keeps each good's income
        OpenLevel(8, 8, levelHelpSeen: false);
        Host.Run(5.5f);
        Tap(Khoshkbar, 2.5f);
        Tap(Shelf(2), 1);                                // the first customer's good
        Tap(Pack, 1.3f);
        for (int i = 0; i < 8; i++) Tap(Press, 0.2f);    // stapled
        Tap(Deliver, 3);                                 // paid, yet below the first star: still level 8 at its highest
        Tap(HelpOverlay, 0.5f);
        Tap(Shelf(3), 1);                                // the second customer's two goods
        Tap(Shelf(4), 1);
        Tap(HelpOverlay, 0.5f);
        Assert.Equal(1, ObscuredPrefs.GetInt("isSeenCoreHelpLvl8"));
        Assert.False(Named("lvl8").activeSelf);
        Assert.Equal("01:02", Countdown());              // 90 s less the 28 s of the help
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void J10_LevelThreeHelpShowsTheHandAtTheLeftKnifeZone()
    {
        OpenLevel(3, 3, levelHelpSeen: false);
        var help = Find<CoreHelp>();
        var knife = Find<DetectEnter>();
        Host.Run(5.5f);
        Tap(Protein, 2.5f);
        Tap(Shelf(1), 0.5f);                             // good 1, to cut
        Tap(HelpOverlay, 0.5f);
        Host.RunUntil(() => knife.isInLeft, 10);
        Assert.True(help.handHelp.gameObject.activeSelf);
        Host.RunUntil(() => !knife.isInLeft, 10);
        Assert.False(help.handHelp.gameObject.activeSelf);
        Host.RunUntil(() => knife.isInLeft, 10);
        Tap(Board);                                      // cut at the left: the customer's 3
        Tap(HelpOverlay);
        Host.Run(1);
        Assert.Equal(1, ObscuredPrefs.GetInt("isSeenCoreHelpLvl3"));
        Assert.Equal("01:14", Countdown());              // 90 s less the 15 s of the help
        Assert.Empty(Host.errors);
    }

    [Theory] // J10: the trash, full-shelf and clean helps show once, the first time they are needed
    [InlineData("trash", false)]
    [InlineData("trash", true)]
    [InlineData("fullShelf", false)]
    [InlineData("clean", false)]
    public void J10_TrashShelfAndCleanHelpsShowOnce(string name, bool seen)
    {
        Host.frameTime = 0.1f;
        string key = name == "trash" ? "isSeenTrashHelp" : name == "fullShelf" ? "isSeenFullShelfHelp" : "isSeenCleanHelp";
        OpenLevel(name == "clean" ? 9 : 2);
        ObscuredPrefs.SetInt(key, seen ? 1 : 0);
        var panel = Named(name + "Help");
        var assistant = Find<Assistant>();
        var customer = Find<Customer>();
        if (name == "clean") Host.RunUntil(() => assistant.isFootStepActive, 70);    // the floor gets dirty
        if (name == "fullShelf")                                                      // a shelf emptied
        {
            Tap(Protein);
            Tap(Shelf(4));
            Find<Preparation>().useTrash(0);
            Tap(Shelf(4));
        }
        if (name == "trash")                                                          // a wrong order packed, after a right one
        {
            Host.RunUntil(() => customer.customerArrivedInMainMarket[0]);
            Tap(Protein, 2.5f);
            ServeProtein(0, 1);
            Assert.False(Named("handTrash").activeSelf);
            Find<MainClass>().backToMainMarket(0);
            Host.RunUntil(() => customer.customerArrivedInMainMarket[1]);
            Tap(Tanagholat, 2.5f);
            Tap(Shelf(2));
            Tap(Shelf(4));
            Tap(Pack);
        }
        Host.Run(0.5f);
        Assert.Equal(!seen, panel.activeSelf);
        if (seen) return;
        Tap(HelpOverlay, 0.5f);
        if (name == "trash") Named("handTrash").GetComponent<Button>().onClick.Invoke();
        if (name == "fullShelf") assistant.fullShelf(0);
        if (name == "clean") assistant.clean();
        Host.Run(0.5f);
        if (name == "fullShelf") Tap(HelpOverlay, 0.5f);
        Assert.Equal(1, ObscuredPrefs.GetInt(key));
        Assert.False(panel.activeSelf);
        if (name == "trash")                                                          // the trashed goods are not paid
        {
            ServeTanagholat(2, 5);
            var income = Find<IncomeManager>();
            Assert.Equal(1 + 1, income.eachCustomerIncome - income.tipAmount);
        }
        Assert.Empty(Host.errors);
    }
}
