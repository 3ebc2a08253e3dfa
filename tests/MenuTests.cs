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
        Play.Do("wait 0.05");
        var slider = Play.Find<LevelLoader>().loadingSlider;
        Assert.InRange(slider.value, 0.1f, 0.99f);
        Play.Do("wait 1");
        Assert.Equal("MainScene", Play.Scene);
        Assert.Equal(1f, slider.value);
    }
}
