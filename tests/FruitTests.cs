/*
 * Tests the fruit scene at build index 4. Fruit is tapped from the shelf onto a four-slot scale,
 * check moves it into the package, and deliver presses it, or acts as the trash when nothing is
 * packed. The prefs appletime, addCustomer and volumeFruits are set before Open so the scene reads
 * them when it loads. TapShelf runs 0.3 s after each tapToWeight so that each tap lands before the
 * next.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class FruitTests : GameTest
{
    /// <summary>
    /// The customers the scene created, active or waiting, taken from the first PanelCustomer
    /// found, inactive ones included.
    /// </summary>
    static CustomerPrefab[] Customers() { return Object.FindObjectsOfType<PanelCustomer>(true)[0].listCustomers.ToArray(); }
    /// <summary>
    /// One flag per slot, true where the slot's object is active.
    /// </summary>
    static bool[] Shown(SpriteRenderer[] slots) { return slots.Select(s => s.gameObject.activeSelf).ToArray(); }

    static void TapShelf(FruitShelf shelf, int times)
    {
        for (int i = 0; i < times; i++)
        {
            shelf.tapToWeight();
            Host.Run(0.3f);
        }
    }

    [Fact]
    public void J31_CustomersComeAndFruitIsWeighedPressedAndPacked()
    {
        ObscuredPrefs.SetInt("appletime", 3); // the press time of the package's fruit
        Open(4);
        var customers = Customers();
        Assert.Equal(2, customers.Length); // four in the level, the last two left out
        Assert.Equal(new[] { true, false }, customers.Select(c => c.gameObject.activeSelf));
        Host.Run(2);
        Assert.True(customers[1].gameObject.activeSelf);

        var shelf = Object.FindObjectOfType<FruitShelf>();
        var weight = Object.FindObjectOfType<FruitWeight>();
        var package = Object.FindObjectOfType<FruitPackage>();
        TapShelf(shelf, 2);
        // Two taps fill the first two scale slots and leave two fruit sprites on the shelf; the
        // refill below brings the shelf back to four.
        Assert.Equal(new[] { true, true, false, false }, Shown(weight.goodsSpriteRender));
        Assert.Equal(2, shelf.GetComponentsInChildren<SpriteRenderer>().Length);
        Assert.True(weight.btn.interactable);

        weight.check();
        // check disables the shelf button at once, and 0.3 s later the fruit has moved from the
        // scale to the same package slots.
        Assert.False(shelf.GetComponentInChildren<Button>().interactable);
        Host.Run(0.3f);
        Assert.Equal(new[] { false, false, false, false }, Shown(weight.goodsSpriteRender));
        Assert.Equal(new[] { true, true, false, false }, Shown(package.goodsSpriteRender));

        package.deliver();
        var press = package.GetComponentInChildren<Animator>();
        Assert.Equal("press", press.state);
        // With appletime 3 the press is still running at 2.8 s with the button off, and by 3.2 s
        // it is back at "pressup" with the button on.
        Host.Run(2.8f);
        Assert.False(package.btn.interactable);
        Host.Run(0.4f);
        Assert.Equal("pressup", press.state);
        Assert.True(package.btn.interactable);

        package.deliver(); // nothing packed: the trash
        Assert.Equal(new[] { false, false, false, false }, Shown(package.goodsSpriteRender));
        Assert.True(shelf.GetComponentInChildren<Button>().interactable);
        // The trash also puts the scale back at the origin and enables the shelf again.
        Assert.Equal(Vector3.zero, weight.transform.position);
        Object.FindObjectOfType<FruitPreparation>().fullShelf();
        Assert.Equal(4, shelf.GetComponentsInChildren<SpriteRenderer>().Length);
        Assert.Empty(Host.errors);
    }

    [Theory] // J31: addCustomer leaves out the level's last two customers, the last one or none; two come at most
    [InlineData(0, 2)]
    [InlineData(1, 3)]
    [InlineData(2, 4)]
    public void J31_AddCustomerSetsHowManyComeAndTwoPlacesServe(int addCustomer, int created)
    {
        ObscuredPrefs.SetInt("addCustomer", addCustomer);
        Open(4);
        Host.Run(10);
        // addCustomer 0, 1 and 2 create 2, 3 and 4 customers, yet after 10 s only two are active
        // at once.
        Assert.Equal(created, Customers().Length);
        Assert.Equal(2, Customers().Count(c => c.gameObject.activeSelf));
        Assert.Empty(Host.errors);
    }

    [Theory] // J31: the shelf holds volumeFruits; a tap on the empty shelf offers the refill button
    [InlineData(4, 4, 4, false)]
    [InlineData(4, 5, 4, true)]
    [InlineData(3, 4, 3, true)]
    public void J31_ShelfGivesItsVolumeThenOffersRefill(int volume, int taps, int onScale, bool refill)
    {
        // Volume 4 with 4 taps puts 4 on the scale with no refill offered; a 5th tap on the empty
        // shelf shows the refill button; volume 3 with 4 taps stops at 3.
        ObscuredPrefs.SetInt("volumeFruits", volume);
        Open(4);
        var preparation = Object.FindObjectOfType<FruitPreparation>();
        TapShelf(Object.FindObjectOfType<FruitShelf>(), taps);
        Assert.Equal(onScale, Shown(preparation.weightFruit.goodsSpriteRender).Count(s => s));
        Assert.Equal(refill, preparation.btnFullShelfFriut.activeSelf);
        Assert.Empty(Host.errors);
    }

    [Fact] // J31: after the trash the scale takes another fruit
    public void J31_AfterTheTrashAnotherFruitIsWeighed()
    {
        Open(4);
        var preparation = Object.FindObjectOfType<FruitPreparation>();
        var apple = Object.FindObjectOfType<FruitShelf>();
        // The second shelf is a copy of the first with its index set to 1, and a matching "pear"
        // item is appended so that index 1 exists in friutItems.
        var pear = Object.Instantiate(apple);             // a second fruit's shelf
        Scenes.Set(pear, "index", 1);
        preparation.friutItems = preparation.friutItems.Append(new Items { name = "pear", sprite0 = new Sprite[1], sprite1 = new Sprite[1] }).ToArray();
        preparation.shelfFruits = new[] { apple, pear };
        TapShelf(apple, 1);
        preparation.packageFruit.deliver();                // nothing packed: the trash
        TapShelf(pear, 1);
        // Only the pear's single fruit shows, so the trash cleared the apple from the scale.
        Assert.Equal(1, Shown(preparation.weightFruit.goodsSpriteRender).Count(s => s));
        Assert.Empty(Host.errors);
    }
}
