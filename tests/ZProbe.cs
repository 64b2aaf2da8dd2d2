using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class ZProbe : CoreTest
{
    [Fact]
    public void Probe()
    {
        OpenLevel(2, otherHelpsSeen: false);
        ObscuredPrefs.SetInt("isSeenFullShelfHelp", 1);
        var c = Find<Customer>(); var main = Find<MainClass>(); var help = Find<CoreHelp>();
        Host.RunUntil(() => c.customerArrivedInMainMarket[0]);
        Tap(Protein, 2.5f);
        ServeProtein(0, 1);
        System.Console.WriteLine("after 1: step " + help.step + " handTrash " + Named("handTrash").activeSelf + " seen " + ObscuredPrefs.GetInt("isSeenTrashHelp"));
        main.backToMainMarket(0);
        Tap(Tanagholat, 2.5f);
        ServeTanagholat(2, 5);
        System.Console.WriteLine("after 2: step " + help.step + " handTrash " + Named("handTrash").activeSelf + " seen " + ObscuredPrefs.GetInt("isSeenTrashHelp"));
    }
}
