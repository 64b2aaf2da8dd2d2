/*
 * Tests the level map, reached through the splash. Each level button's sprite, stars and enabled
 * state come from maxLevel and starsLevelN. A button opens a panel with the title, star targets
 * and new goods, and moves the start button to make room for them. Levels over 40 show a message
 * instead. The unlock and star animations play once, controlled by the animOpenLevelN and
 * animStarsLevelN flags.
 */
using Assets.SimpleAndroidNotifications;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void J5_LevelButtonOpensItsPanelAndStartsTheLevel()
    {
        ObscuredPrefs.SetInt("maxLevel", 3);
        OpenMap();
        var levels = Find<LevelController>();
        Named("Level 2").GetComponent<LevelButton>().btnClick();
        Assert.True(levels.panelLevel.activeSelf);
        Assert.Equal("مرحله 2", levels.txtTitlePanel.text);
        Assert.Equal(new[] { "30", "36", "46" }, new[] { levels.txtStar1.text, levels.txtStar2.text, levels.txtStar3.text });
        levels.StartLevel();
        // RunUntil reports whether the interior scene became active within 5 s; starting also
        // records nowLevel.
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "InteriorAndUpgrade1", 5));
        Assert.Equal(2, ObscuredPrefs.GetInt("nowLevel"));
        Assert.Empty(Host.errors);
    }

    [Theory] // J5: played, current and locked buttons
    [InlineData(1, "played", 3, true)]
    [InlineData(2, "played", 1, true)]
    [InlineData(3, "onPlay", 0, true)]
    [InlineData(4, "going", 0, false)]
    public void J5_ButtonShowsItsLevelStateAndStars(int level, string sprite, int stars, bool enabled)
    {
        ObscuredPrefs.SetInt("maxLevel", 3);
        // The animation flags mark every animation as already played, so the buttons show their
        // final state; 5 - 2 * l gives 3 stars to level 1 and 1 star to level 2.
        ObscuredPrefs.SetBool("animOpenLevel3", true);
        for (int l = 1; l <= 2; l++)
        {
            ObscuredPrefs.SetInt("starsLevel" + l, 5 - 2 * l);
            ObscuredPrefs.SetBool("animStarsLevel" + l, true);
        }
        OpenMap();
        var button = Named("Level " + level);
        Assert.Equal(sprite, button.GetComponent<Image>().sprite.name);
        Assert.Equal(stars > 0, Named($"Level {level}/Stars").activeSelf);
        for (int s = 1; s <= 3; s++)
            Assert.Equal(s <= stars, Named($"Level {level}/Stars/Star{s}").activeSelf);
        Assert.Equal(enabled, button.GetComponent<Button>().enabled);
    }

    [Fact] // J5: the unlock of the current level and the stars of a finished one animate on the first visit only
    public void J5_AnimationsPlayOnTheFirstVisitOnly()
    {
        ObscuredPrefs.SetInt("maxLevel", 3);
        ObscuredPrefs.SetInt("starsLevel2", 2);
        OpenMap();
        // With no flags set, 6 s lets the first-visit animations play.
        Host.Run(6);
        Assert.Equal("unlock", Named("Level 3/animImgBtn").GetComponent<Animator>().state);
        Assert.Equal("2starScale", Named("Level 2/Stars").GetComponent<Animator>().state);
        Assert.Equal("play", Named("Level 3").GetComponent<Animator>().state);
        Assert.Equal("onPlay", Named("Level 3").GetComponent<Image>().sprite.name);
        // Reloading after the first visit finds the animators idle, yet the stars stay shown and
        // the current level still plays.
        Host.LoadScene(1);
        Host.Run(6);
        Assert.Null(Named("Level 3/animImgBtn").GetComponent<Animator>().state);
        Assert.Null(Named("Level 2/Stars").GetComponent<Animator>().state);
        Assert.True(Named("Level 2/Stars/Star2").activeSelf);
        Assert.Equal("play", Named("Level 3").GetComponent<Animator>().state);
    }

    [Fact] // J5
    public void J5_LevelOver40IsComingSoon()
    {
        ObscuredPrefs.SetInt("maxLevel", 41);
        OpenMap();
        Named("Level 41").GetComponent<LevelButton>().btnClick();
        var ui = Find<UIController>();
        Assert.True(ui.panelMessage.activeSelf);
        Assert.Equal("به زودي", ui.txtTitlePanelMessage.text);
        Assert.False(Find<LevelController>().panelLevel.activeSelf);
    }

    [Theory] // J5: the goods a level brings show in its panel, and the start button makes room for them
    [InlineData(15, 0, -165)]
    [InlineData(8, 4, -249)]
    [InlineData(20, 3, -249)]
    public void J5_PanelShowsTheLevelsNewGoods(int level, int goods, float startY)
    {
        ObscuredPrefs.SetInt("maxLevel", 40);
        OpenMap();
        Named("Level " + level).GetComponent<LevelButton>().btnClick();
        var levels = Find<LevelController>();
        Assert.Equal(goods > 0, levels.panelNewGoods.activeSelf);
        for (int i = 0; i < 4; i++)
            Assert.Equal(i < goods, levels.imgNewGoods[i].gameObject.activeSelf);
        // The start button sits at -165 with no new goods and moves to -249 when they show.
        Assert.Equal(startY, levels.btnStart.transform.localPosition.y);
    }

    [Fact] // J5: the yoghurt that level 23 brings shows in its bucket, its name hidden
    public void J5_PanelShowsTheYoghurtInItsBucket()
    {
        ObscuredPrefs.SetInt("maxLevel", 40);
        OpenMap();
        Named("Level 23").GetComponent<LevelButton>().btnClick();
        var levels = Find<LevelController>();
        Assert.Equal(new[] { "asal", "mast" }, new[] { levels.txtNewGoods[0].text, levels.txtNewGoods[1].text });
        Assert.Equal(new[] { true, false }, new[] { levels.txtNewGoods[0].gameObject.activeSelf, levels.txtNewGoods[1].gameObject.activeSelf });
        // The second new good's name is hidden and its image is shown at half scale.
        Assert.Equal(0.5f, levels.imgNewGoods[1].transform.localScale.x);
    }
}
