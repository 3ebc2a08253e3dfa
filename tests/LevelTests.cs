using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests
{
    static int Ads() => Regex.Matches(Play.Output, @"\[ad\]").Count;

    [Fact]
    public void J14_CompletedLevelPaysUnlocksAndShowsAndSavesStarsByTimeLeft()
    {
        foreach (var (played, stars) in new[] { (0, 3), (75, 2), (130, 1) })
        {
            var game = Play.Level(0);
            Play.Do("wait " + played, "click GameManager DamageDone 1");
            Assert.True(game.levelCompleteMenu.activeSelf);
            Assert.Equal(stars, game.onStars.Count(s => s.activeSelf));
            Assert.Equal(stars, PlayerPrefs.GetInt("levelOneStars"));
            Assert.Equal(1000, PlayerPrefs.GetInt("playerCash"));
            Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));
        }
        GameManager.Scene = 2;
        Play.Load("MainMenu");
        Assert.True(Play.Active("OnStarsLevelOne0"));
        Assert.False(Play.Active("OnStarsLevelOne1"));
        Assert.False(Play.Active("OnStarsLevelTwo0"));
    }

    [Fact]
    public void J12_TimerCountsDownStopsWhilePausedAndTimesUpOnce()
    {
        var game = Play.Level(0);
        var clock = Play.Find<TimeManager>().timeText;
        Play.Do("wait 5");
        Assert.Equal("00:02:23", clock.text);
        Play.Do("click GameManager pauseGame", "wait 5");
        Assert.Equal("00:02:23", clock.text);
        Play.Do("click GameManager resumeGame", "wait 3");
        Assert.Equal("00:02:20", clock.text);
        int ads = Ads();
        Play.Do("wait 145");
        Assert.Equal("Time's UP", clock.text);
        Assert.True(game.timesUp.activeSelf);
        Assert.Equal(ads + 1, Ads());
    }

    [Fact]
    public void J16_InLevelMenuBigBannerUnlessAdsFreeAndNextLevel()
    {
        var game = Play.Level(0);
        int ads = Ads();
        Play.Do("click GameManager ShowBigBanner", "wait 0.3");
        Assert.Equal(ads + 1, Ads());
        PlayerPrefs.SetInt("adsFree", 1);
        Play.Do("click GameManager ShowBigBanner", "wait 0.3");
        Assert.Equal(ads + 1, Ads());

        Play.Do("click GameManager pauseGame");
        Assert.True(game.pauseMenu.activeSelf);
        Assert.Equal(0.1f, Time.timeScale);
        Play.Do("click GameManager nextLevel", "wait 0.1");
        Assert.Equal(1, PlayerPositionManager.currentLevel);
        Assert.Equal("Level 2: smash the houses and fences before the time runs out", Play.Find<GameManager>().objText.text);
        Assert.Equal(2, GameManager.Scene);
        Assert.False(TimeManager.isTimerPaused);
    }
}
