/*
 * Checks the map's weather and house lights. With changeWheater set, exactly one weather object is
 * active and its index is saved as wheaterId. The lights form index ranges 0-4, 5-9, 10-14 and
 * 15-21, with exactly one lit in each. A lastLog from the current time restores the saved weather.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class WeatherTests : GameTest
{
    [Fact]
    public void J26_NewWeatherAfterADayAndOneLightPerGroup()
    {
        ObscuredPrefs.SetInt("changeWheater", 1);
        OpenMap();
        var weather = Object.FindObjectOfType<Wheather>().wheatherObjects;
        // The -1 default for wheaterId makes the lookup fail if no index was saved.
        Assert.Same(weather[ObscuredPrefs.GetInt("wheaterId", -1)], weather.Single(w => w.activeSelf));
        var lights = Object.FindObjectOfType<HomeLights>().lightsObjects;
        foreach (var (from, to) in new[] { (0, 5), (5, 10), (10, 15), (15, 22) })
            Assert.Single(lights.Skip(from).Take(to - from), l => l.activeSelf);
        Assert.Equal(4, lights.Count(l => l.activeSelf));
    }

    [Theory] // J26: logged in within the day, the saved weather comes back
    [InlineData(2)]
    [InlineData(3)]
    public void J26_SavedWeatherKeptWithinTheDay(int saved)
    {
        ObscuredPrefs.SetInt("wheaterId", saved);
        ObscuredPrefs.SetString("lastLog", Stamp(System.DateTime.Now));
        OpenMap();
        var weather = Object.FindObjectOfType<Wheather>().wheatherObjects;
        Assert.Same(weather[saved], weather.Single(w => w.activeSelf));
        Assert.Equal(saved, ObscuredPrefs.GetInt("wheaterId"));
    }
}
