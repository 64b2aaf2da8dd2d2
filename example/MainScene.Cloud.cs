using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The storage server the Main scene's InternetStorageSpace talks to (the stand-in started by the start or the tests).</summary>
    public static string storageUrl;

    /// <summary>Main's cloud save: InternetStorageSpace with its panels, pointed at the storage server stand-in; it hides the map tutorial.</summary>
    static void MainCloud(Transform canvas, MainHelp help)
    {
        var cloud = Add<InternetStorageSpace>("InternetStorageSpace", canvas);
        cloud.serverUrl = storageUrl;
        cloud.helpScript = help.gameObject;
        cloud.panelHelp = (GameObject)typeof(MainHelp).GetField("panelHelp", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(help);
        cloud.panelAutoRetrive = Obj("PanelAutoRetrive", canvas, false);
        cloud.panelWait = Obj("PanelWait", canvas, false);
        cloud.panelMessage = Obj("PanelMessage", canvas, false);
        cloud.panelRecovery = Obj("PanelRecovery", canvas, false);
        cloud.panelConfirmRecovery = Obj("PanelConfirmRecovery", canvas, false);
        cloud.imgErrorPhoneRecovery = Obj("ImgErrorPhone", cloud.panelRecovery.transform, false);
        cloud.imgErrorPassRecovery = Obj("ImgErrorPass", cloud.panelRecovery.transform, false);
        cloud.panelSave = Obj("PanelSave", canvas, false);
        cloud.imgErrorPhoneSave = Obj("ImgErrorPhone", cloud.panelSave.transform, false);
        cloud.imgErrorPassSave = Obj("ImgErrorPass", cloud.panelSave.transform, false);
        cloud.btnOptionalSave = Add<Button>("BtnOptionalSave", cloud.panelSave.transform).gameObject;
    }
}
