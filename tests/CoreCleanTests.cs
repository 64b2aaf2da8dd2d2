using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class CoreCleanTests : CoreTest
{
    static int FootprintsShown()
    {
        return UnityEngine.Object.FindObjectsOfType<SpriteRenderer>().Count(s => s.name.StartsWith("FootPrint"));
    }

    [Fact]
    public void J8_CleaningRemovesTheFootprintsAndPatienceIsBackToNormal()
    {
        // Each frame advances 0.1 s, so the 70 s wait below takes about 700 frames.
        Host.frameTime = 0.1f;
        ObscuredPrefs.SetInt("addCustomer", 1);                 // level 9 plays 10 customers
        OpenLevel(9);
        var assistant = Find<Assistant>();
        var customer = Find<Customer>();
        // The return value is not asserted, because this wait only brings six customers in before
        // counting footprints.
        Host.RunUntil(() => customer.customerArrivedInMainMarket.Count(a => a) == 6, 10);
        Assert.Equal(6, FootprintsShown());                      // one each as they come in
        Assert.True(Host.RunUntil(() => customer.customerArrivedInMainMarket.Count(a => a) == 9, 70));
        Assert.True(assistant.isFootStepActive);
        Assert.Equal(11, FootprintsShown());                     // the 9th one in: the whole floor is dirty

        assistant.clean();
        Host.Run(8);
        Assert.Equal(0, FootprintsShown());
        Assert.False(assistant.isFootStepActive);
        // The 10th customer, index 9, comes in after the cleaning. A scale of 1 to two decimals
        // shows its patience bar is not shortened.
        Host.RunUntil(() => customer.timeToWaitSliderValue[9] > 0, 40);
        Assert.Equal(1, customer.tempCustomerWalkingMainMarketPrefab[9].sprTimeToWait.transform.localScale.y, 2);
        Assert.Empty(Host.errors);
    }
}
