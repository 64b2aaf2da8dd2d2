/*
 * Tests the end-of-level gift. setGift picks one entry of the gifts table and shows its "+value"
 * text, its coin or gem icon and its button. A click on the button, given 9 s of play, adds that
 * value to the coin or gem pref, hides the button and shows the message panel. The theory swaps in
 * a two-entry table to check which entry setGift picks.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class FinishGiftTests : CoreTest
{
    [Fact]
    public void J15_TheFinishGiftVideoAddsTheGift()
    {
        OpenLevel(2);
        var gift = Find<FinishGift>();
        int coin = ObscuredPrefs.GetInt("coin"), gem = ObscuredPrefs.GetInt("gem");
        gift.setGift();                                  // as a won level's finish does
        // Single throws unless exactly one entry's "+value" matches the shown text, so this also
        // checks that the text names one gift.
        var shown = gift.gifts.Single(g => gift.txtValue.text == "+" + g.value);
        Assert.True(gift.btnGift.gameObject.activeSelf);
        Assert.Equal(shown.isCoin, gift.imgCoin.activeSelf);
        Assert.Equal(!shown.isCoin, gift.imgGem.activeSelf);

        gift.btnGift.onClick.Invoke();
        Host.Run(9);
        Assert.Equal(coin + (shown.isCoin ? shown.value : 0), ObscuredPrefs.GetInt("coin"));
        Assert.Equal(gem + (shown.isCoin ? 0 : shown.value), ObscuredPrefs.GetInt("gem"));
        Assert.False(gift.btnGift.gameObject.activeSelf);
        Assert.True(gift.uiController.panelMessage.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Theory] // J15: the first gift whose chance is above the roll (0-99) is shown
    [InlineData(100, 100, "+10")]
    [InlineData(0, 100, "+20")]
    [InlineData(0, 0, "")]
    public void J15_TheGiftShownFollowsTheChanceTable(int chance1, int chance2, string text)
    {
        OpenLevel(2);
        var gift = Find<FinishGift>();
        // Every roll from 0 to 99 is below 100 and none is below 0, so 100/100 shows the first
        // gift, 0/100 the second, and 0/0 neither, leaving the text empty and the button hidden.
        gift.gifts = new[] { new Gift { isCoin = true, value = 10, chance = chance1 }, new Gift { isCoin = false, value = 20, chance = chance2 } };
        gift.setGift();
        Assert.Equal(text, gift.txtValue.text);
        Assert.Equal(text != "", gift.btnGift.gameObject.activeSelf);
    }
}
