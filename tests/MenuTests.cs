using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void J1_SplashOpensTheStartMenuAfterFourSeconds()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("wait 3.9\nshow\nwait 0.2\nshow\nquit\n"));
        Program.Main();
        Assert.Contains("scene Splash", output.ToString());
        Assert.Contains("scene startMenu", output.ToString());
    }

    [Fact]
    public void J3_LoadingScreensShowProgressThenLoadTheirScene()
    {
        Play.Fresh("startMenu");
        Play.Do("click Loading SetActive True");
        Assert.InRange(Play.Find<LoadingManager>().loadingSlider.value, 0.1f, 0.9f);
        Play.Do("wait 1");
        Assert.Equal("MainMenu", Play.Scene);

        GameManager.Scene = 1;
        Play.Load("MainMenu");
        Play.Do("wait 0.02");
        var slider = Play.Find<LevelLoader>().loadingSlider;
        Assert.InRange(slider.value, 0.1f, 0.99f);
        Play.Do("wait 1");
        Assert.Equal("MainScene", Play.Scene);
        Assert.Equal(1f, slider.value);
    }

    [Fact]
    public void J8_BoughtTruckStaysPlayableAndIsPaidOnce()
    {
        Play.Fresh("MainMenu");
        Play.Do("click GameSceneManager goToShop", "click vehicleLockManager unlockVehicleONE");
        Assert.True(Play.Active("outOfCash"));
        Assert.False(Play.Active("TruckHolder"));
        Assert.Equal(0, PlayerPrefs.GetInt("firstLocked"));
        Play.Do("click vehicleLockManager backToSelection");
        Assert.False(Play.Active("outOfCash"));

        Play.Do("key C", "wait 0.1");
        Play.Load("MainMenu");
        Play.Do("click GameSceneManager goToShop", "click vehicleLockManager unlockVehicleTWO");
        Assert.Equal(9990000, PlayerPrefs.GetInt("playerCash"));
        for (int pass = 0; pass < 2; pass++)
        {
            Assert.True(Play.Active("playBTN2"));
            Assert.False(Play.Active("buyBTN2"));
            Assert.True(Play.Active("buyBTN3"));
            Assert.False(Play.Active("playBTN3"));
            Play.Load("MainMenu");
            Play.Do("click GameSceneManager goToShop");
        }
        Assert.Equal("9990000", Play.Find<vehicleLockManager>().plyerCash.text);
    }
}
