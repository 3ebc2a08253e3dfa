/*
 * Plays level scenes through the Play helper and checks the timer, scoring, damage, the enemy,
 * destinations, the finish, suspension and the minimap by reading object state, PlayerPrefs and
 * printed output. Most tests start from Play.Level, which wipes saves, resets the level and truck
 * statics, loads MainScene and waits out its set-up, so one test's progress does not leak into the
 * next. Play.Do commands then advance time, press buttons, move objects or raise collisions before
 * the assertions read the result. Because these statics and PlayerPrefs are shared, the suite runs
 * without test parallelism.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Counts the "[ad]" markers printed since the last scene load, because Play.Load swaps in a
    /// new output writer each time; tests compare counts taken before and after one action.
    /// </summary>
    static int Ads() => Regex.Matches(Play.Output, @"\[ad\]").Count;

    [Fact]
    public void J14_CompletedLevelPaysUnlocksAndShowsAndSavesStarsByTimeLeft()
    {
        // Each pass is a separate Play.Level, which wipes saves, so 1000 cash and levelTwo 1 are
        // the pay of a single completion, not a running total; waiting 0 s gives three stars, 75 s
        // two and 130 s one.
        foreach (var (played, stars) in new[] { (0, 3), (75, 2), (130, 1) })
        {
            var game = Play.Level(0);
            // One 0.6 of damage leaves the level unfinished; the second one below completes it and
            // resets the bar to zero.
            Play.Do("wait " + played, "click GameManager DamageDone 0.6");
            Assert.False(game.levelCompleteMenu.activeSelf);
            Play.Do("click GameManager DamageDone 0.6");
            Assert.Equal(0f, game.DamageBar.fillAmount);
            Assert.True(game.levelCompleteMenu.activeSelf);
            Assert.Equal(stars, game.onStars.Count(s => s.activeSelf));
            Assert.Equal(stars, PlayerPrefs.GetInt("levelOneStars"));
            Assert.Equal(1000, PlayerPrefs.GetInt("playerCash"));
            Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));
        }
        // Play.Load keeps PlayerPrefs, so the menu reads the single star saved by the last pass;
        // GameManager.Scene 2 makes the menu open on level selection.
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
        // Five seconds after set-up the clock reads 00:02:23; three more unpaused seconds below
        // give 00:02:20, so the five paused seconds did not count.
        Assert.Equal("00:02:23", clock.text);
        Play.Do("click GameManager pauseGame", "wait 5");
        Assert.Equal("00:02:23", clock.text);
        Play.Do("click GameManager resumeGame", "wait 3");
        Assert.Equal("00:02:20", clock.text);
        int ads = Ads();
        // About 140 seconds remain, so waiting 145 runs past zero; exactly one ad is asked for
        // when time runs out, not one per frame.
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
        // One big banner adds one ad; once adsFree is saved as 1, the same click adds none.
        Play.Do("click GameManager ShowBigBanner", "wait 0.3");
        Assert.Equal(ads + 1, Ads());
        PlayerPrefs.SetInt("adsFree", 1);
        Play.Do("click GameManager ShowBigBanner", "wait 0.3");
        Assert.Equal(ads + 1, Ads());

        Play.Do("click GameManager pauseGame");
        Assert.True(game.pauseMenu.activeSelf);
        // Pausing slows time to a tenth rather than stopping it.
        Assert.Equal(0.1f, Time.timeScale);
        // nextLevel moves to level index 1, shown as Level 2, and clears the paused flag set
        // above.
        Play.Do("click GameManager nextLevel", "wait 0.1");
        Assert.Equal(1, PlayerPositionManager.currentLevel);
        Assert.Equal("Level 2: smash the houses and fences before the time runs out", Play.Find<GameManager>().objText.text);
        Assert.Equal(2, GameManager.Scene);
        Assert.False(TimeManager.isTimerPaused);
    }

    [Fact]
    public void J11_LevelStartsAtItsPointWithItsItemsTruckObjectiveAndTime()
    {
        Play.Fresh("MainMenu");
        // Shop, truck 2, level index 3 (shown as Level 4), then the waits let the loading screens
        // reach MainScene.
        Play.Do("click GameSceneManager goToShop", "click SelectionManager vehiclesSelection 2", "click LevelLockManager startLevel 3", "wait 2", "wait 1");
        Assert.Equal("MainScene", Play.Scene);
        Assert.Equal(new Vector3(300, 0, 0), Play.Obj("player").transform.position);
        Assert.True(Play.Active("levelItem3"));
        Assert.Null(Play.Obj("levelItem0"));
        Assert.False(Play.Active("blockOut"));
        // With truck 2 only p3 of the four p objects exists; truck 7 below keeps all four.
        Assert.Equal(new[] { "p3" }, new[] { "p1", "p2", "p3", "p4" }.Where(p => Play.Obj(p) != null));
        Assert.Equal("Level 4: smash the houses and fences before the time runs out", Play.Find<GameManager>().objText.text);
        Assert.StartsWith("00:03:5", Play.Find<TimeManager>().timeText.text);

        Play.Level(0, 7);
        Assert.All(new[] { "p1", "p2", "p3", "p4" }, p => Assert.NotNull(Play.Obj(p)));
    }

    [Fact]
    public void J13_ThreeAttackingHitsExplodeAHouseAndAFenceFillsTheDamageBar()
    {
        var game = Play.Level(0);
        var house = Play.Obj("House");
        // The first collision comes before any AttackDown and does not count, so the house still
        // stands after two attacking hits and goes at the third.
        Play.Do("collide House Player", "click GameManager AttackDown", "collide House Player", "click GameManager AttackDown", "collide House Player");
        Assert.True(house.activeSelf);
        Play.Do("click GameManager AttackDown", "collide House Player", "click GameManager AttackUp");
        Assert.False(house.activeSelf);
        Assert.Equal(0, Play.Find<PlayerController>().GetComponent<Animator>().GetInteger("Attack"));

        var fence = Play.Obj("Fence");
        // The fence disappears between 0.5 and 1.1 seconds after the hit, and the damage bar then
        // holds 0.01.
        Play.Do("collide Fence Player", "wait 0.5");
        Assert.True(fence.activeSelf);
        Play.Do("wait 0.6");
        Assert.False(fence.activeSelf);
        Assert.Equal(0.01f, game.DamageBar.fillAmount, 4);
    }

    [Fact]
    public void J15_DamageEmptiesHealthThenFailsTheLevelAndRefillsTheBar()
    {
        var game = Play.Level(0);
        Play.Do("click GameManager BulletDamage 0.5");
        Assert.Equal(0.5f, game.PlayerHealthBar.fillAmount);
        Assert.False(game.levelFailedMenu.activeSelf);
        // 0.5 then 0.7 takes health past zero; failing refills the bar to 1 and sets the Idle
        // parameter to -1.
        Play.Do("click GameManager BulletDamage 0.7");
        Assert.True(game.levelFailedMenu.activeSelf);
        Assert.Equal(1f, game.PlayerHealthBar.fillAmount);
        Assert.Equal(-1, game.m_Animator.GetInteger("Idle"));
    }

    [Fact]
    public void J17_EnemyChasesAttacksCoolsDownAndKeepsItsStateOutOfSight()
    {
        Play.Level(0);
        var enemy = Play.Find<EnemyAiController>();
        Play.Do("wait 1");
        // With the player away, the enemy is still at z 30 after a second.
        Assert.Equal(new Vector3(0, 0, 30), enemy.transform.position);
        Play.Do("move player 0 0 25", "wait 0.3");
        Assert.True(enemy.animation.GetBool("isRunning"));
        // Chasing the player at z 25, it stops at z 27, two units short, and switches from running
        // to attacking.
        Play.Do("wait 2");
        Assert.Equal(27f, enemy.transform.position.z, 2);
        Assert.True(enemy.animation.GetBool("Attacking"));
        Assert.False(enemy.animation.GetBool("isRunning"));
        // Moving the player out to z 100 leaves the enemy attacking and in place: it keeps its
        // state out of sight.
        Play.Do("move player 0 0 100", "wait 1");
        Assert.True(enemy.animation.GetBool("Attacking"));
        Assert.Equal(27f, enemy.transform.position.z, 2);

        // Attack straight after Idle is refused during the cool-down; two seconds later it sets
        // isAttacking.
        Play.Do("click EnemyAiController Attack", "click EnemyAiController Idle", "click EnemyAiController Attack");
        Assert.False(enemy.animation.GetBool("isAttacking"));
        Play.Do("wait 2", "click EnemyAiController Attack");
        Assert.True(enemy.animation.GetBool("isAttacking"));
        Play.Do("click EnemyAiController Dead");
        Assert.True(enemy.animation.GetBool("isDead"));
    }

    [Fact]
    public void J18_DestinationsShowStartIndexThenOneMorePerRequest()
    {
        Play.Level(0);
        Assert.True(Play.Active("dest0"));
        Assert.False(Play.Active("dest1"));
        // Setting the static destbool shows the next destination within the short wait.
        DestinationManager.destbool = true;
        Play.Do("wait 0.1");
        Assert.True(Play.Active("dest1"));
        Assert.False(Play.Active("dest2"));
        // Three more requests must not throw; the printed output is searched for any exception.
        Play.Do("click DestinationManager activator", "click DestinationManager activator", "click DestinationManager activator");
        Assert.True(Play.Active("dest2"));
        Assert.DoesNotContain("Exception", Play.Output);
    }

    [Fact]
    public void J19_FinishSwitchesOnItsFirstChild()
    {
        Play.Level(0);
        // Entering the Finish trigger switches on FinishFlag, its first child.
        Play.Do("trigger Player Finish");
        Assert.True(Play.Active("FinishFlag"));
    }

    [Fact]
    public void J20_SuspendedBodyFollowsItsWheel()
    {
        Play.Level(0);
        // Worked numbers: the wheel ends at local y 0.68, so its parent sits at 0.68 + 0.32 = 1.0.
        Play.Do("move wheel 0 1 0", "wait 0.1");
        var wheel = Play.Obj("wheel").transform;
        Assert.Equal(wheel.localPosition.y + 0.32f, wheel.parent.localPosition.y, 4);
        Assert.Equal(0.68f, wheel.localPosition.y, 4);
    }

    [Fact]
    public void J21_MinimapRadiusArrowAndMarkerGroup()
    {
        Play.Level(0);
        Play.Do("click InnerMap getMapRadius");
        // The click's result is checked in the printed line, which must read getMapRadius -> 75.
        Assert.Contains("getMapRadius -> 75", Play.Output);
        var turn = Quaternion.LookRotation(new Vector3(1, 0, 0));
        Play.Find<MapArrow>().rotate(turn);
        Assert.Equal(turn, Play.Obj("MapArrow").transform.rotation);
        Assert.Same(Play.Obj("MarkerGroup").transform, Play.Find<MarkerGroup>().MarkerGroupRect);
    }
}
