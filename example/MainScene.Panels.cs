/*
 * Builds Main's remaining panels under the canvas and returns the MainHelp tutorial for Main to
 * pass to MainCloud. Arrays sized here keep null slots, which FillPlaceholders fills once the
 * builder returns. Objects that must start hidden are made here instead.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>Main's other panels: power-ups, shop, join rewards, share, settings, weather, tutorial (returned), credits.</summary>
    static MainHelp MainPanels(Transform canvas)
    {
        var powerUps = Add<PowerUpSelect>("PowerUpSelect", canvas);
        powerUps.imgPowerUps = new Image[3];
        powerUps.imgPowerUpZarfiat = new Image[3];
        powerUps.allPowerUp = new List<PowerUp>();
        // Strings gives "powerUp 1" to "powerUp 3", one PowerUp per name.
        foreach (string name in Strings("powerUp", 3))
            powerUps.allPowerUp.Add(new PowerUp { name = name });
        Add<ShopPowerUp>("ShopPowerUp", canvas).txtCountPowerUp = new Text[3];

        Add<IAPPanel>("IAPPanel", canvas, false).gameObject.AddComponent<Animator>();
        Add<IAPCafeBazar>("IAPCafeBazar");
        Add<ShareScript>("BtnShare", canvas);
        Add<AudioSetting>("AudioSetting", canvas);
        Add<Setting>("Setting", canvas);
        Add<AutoScrollCreator>("AutoScrollCreator", canvas);

        var weather = Add<Wheather>("Wheather");
        weather.wheatherObjects = new GameObject[4];
        // These are built here rather than left as nulls because a placeholder GameObject is
        // created active, and Weather0 to Weather3 must start hidden.
        for (int i = 0; i < weather.wheatherObjects.Length; i++)
            weather.wheatherObjects[i] = Obj("Weather" + i, weather.transform, false);
        var lights = Add<HomeLights>("HomeLights");
        lights.lightsObjects = new GameObject[22];
        for (int i = 0; i < lights.lightsObjects.Length; i++)
            lights.lightsObjects[i] = Obj("Light" + i, lights.transform, false);

        var help = Add<MainHelp>("MainHelp", canvas);
        // Set finds fields by name, private ones too; a misspelt name makes GetField return null
        // and the call throw.
        foreach (string field in new[] { "btnHelp", "step1First", "step2First", "step3First", "btnLevel1Help", "handLevel", "btnStartLevel", "handStart", "panelHelp", "helpFirstTime" })
            Set(help, field, Obj(field, help.transform, false));
        Set(help, "keyvan", Obj("Keyvan", help.transform, false).transform);
        return help;
    }
}
