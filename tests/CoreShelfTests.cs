using System.Linq;
using UnityEngine;
using Xunit;

public class CoreShelfTests : CoreTest
{
    [Fact]
    public void J7_TrashEmptiesTheStationAndTheAssistantRefillsTheShelf()
    {
        OpenLevel(2);
        var shelf = Find<Goods>().proteinGoodsShelf[4];
        var prep = Find<Preparation>();
        Tap(Protein);
        Tap(Shelf(4));                                  // one of its two units onto the board
        Assert.True(Named("ChopEleman").activeSelf);
        prep.useTrash(0);
        Assert.False(Named("ChopEleman").activeSelf);
        Assert.True(shelf.collider2D.gameObject.activeSelf);
        Tap(Shelf(4));                                  // the last one
        Assert.False(shelf.goodsSpriteRender[0].enabled || shelf.goodsSpriteRender[1].enabled);

        Find<Assistant>().fullShelf(0);
        Host.Run(4);
        Assert.True(shelf.goodsSpriteRender[0].enabled && shelf.goodsSpriteRender[1].enabled);
        prep.useTrash(0);
        Tap(Shelf(4));
        Assert.True(shelf.goodsSpriteRender[0].enabled);
        Assert.Empty(Host.errors);
    }

    [Fact] // J7, J6: trashed goods are not paid at the next delivery
    public void J7_TrashedGoodsAreNotPaid()
    {
        OpenLevel(2);
        var customer = Find<Customer>();
        Host.RunUntil(() => customer.customerArrivedInMainMarket[1]);
        Tap(Tanagholat, 2.5f);
        Tap(Shelf(2));
        Tap(Shelf(3));
        Tap(Pack);                                      // 2 and 3 for an order of 2 and 5: refused
        Find<Preparation>().useTrash(3);
        ServeTanagholat(2, 5);
        Assert.Equal(1 + 1 + 3, Find<IncomeManager>().eachCustomerIncome);
        Assert.Empty(Host.errors);
    }

    [Fact] // J7, J6: a labaniyat good shows its stock of 6 at the start as a refill does: a full bucket and one of 2
    public void J7_ALabaniyatGoodShowsItsStockAsARefillDoes()
    {
        OpenLevel(20);
        var shelf = Find<Goods>().labaniyatGoodsShelf[0];
        Sprite[] Shown() { return shelf.goodsSpriteRender.Select(r => r.gameObject.activeSelf ? r.sprite : null).ToArray(); }
        var atStart = Shown();
        Tap(Labaniyat, 2.5f);
        Find<Assistant>().fullShelf(1);
        Host.Run(4);
        Assert.Equal(Shown(), atStart);
        Assert.Equal(Find<Preparation>().satlLabaniyatSprite[2], atStart[1]);
        Assert.Empty(Host.errors);
    }

    [Fact] // J7, J14: the khoshkbar trash keeps the goods placed at the tanagholat desk, which the day's task counts at their delivery
    public void J7_AnotherSectionsTrashKeepsThePlacedGoods()
    {
        PlayerPrefs.SetInt("dailyAchvDay", 29);         // the day's task: tanagholat good 12 delivered
        OpenLevel(16);
        var main = Find<MainClass>();
        Host.RunUntil(() => Find<Customer>().customerArrivedInMainMarket[0]);
        Tap(Tanagholat, 2.5f);
        foreach (int i in new[] { 12, 13, 1 }) Tap(Shelf(i));
        main.backToMainMarket(3);
        Tap(Khoshkbar, 2.5f);
        Find<Preparation>().useTrash(2);
        main.backToMainMarket(2);
        Tap(Tanagholat, 2.5f);
        ServeTanagholat();
        Assert.Equal(1, PlayerPrefs.GetInt("dayTask1"));
        Assert.Empty(Host.errors);
    }
}
