/*
 * Walks the menu scenes through Play and checks scene changes, panels, purchases, saved progress,
 * music and ads. Most tests begin with Play.Fresh, which wipes PlayerPrefs and resets the statics
 * before loading a scene, then use Play.Do commands and read active objects, PlayerPrefs values or
 * the current scene name. J1 alone runs Program.Main on scripted console input instead of the Play
 * helper. Tests that change shared statics such as Debug.isDebugBuild or Application.quitRequested
 * set them back, so later tests still see launch values.
 */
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
        // The splash is checked just before and just after four seconds; Main reads commands line
        // by line until quit, and the scene names appear in its printed output.
        Console.SetIn(new StringReader("wait 3.9\nshow\nwait 0.2\nshow\nquit\n"));
        Program.Main();
        Assert.Contains("scene Splash", output.ToString());
        Assert.Contains("scene startMenu", output.ToString());
    }

    [Fact]
    public void J3_LoadingScreensShowProgressThenLoadTheirScene()
    {
        Play.Fresh("startMenu");
        // Just after activation the slider is part way, then a second of frames finishes the load
        // into MainMenu.
        Play.Do("click Loading SetActive True");
        Assert.InRange(Play.Find<LoadingManager>().loadingSlider.value, 0.1f, 0.9f);
        Play.Do("wait 1");
        Assert.Equal("MainMenu", Play.Scene);

        // With GameManager.Scene 1 the menu shows a LevelLoader; its slider is checked mid-load
        // and again at 1 once MainScene is active.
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
        // A fresh start has no cash, so buying truck ONE opens outOfCash and leaves firstLocked at
        // 0.
        Play.Do("click GameSceneManager goToShop", "click vehicleLockManager unlockVehicleONE");
        Assert.True(Play.Active("outOfCash"));
        Assert.False(Play.Active("TruckHolder"));
        Assert.Equal(0, PlayerPrefs.GetInt("firstLocked"));
        Play.Do("click vehicleLockManager backToSelection");
        Assert.False(Play.Active("outOfCash"));

        // Key C grants 10000000 in a development build; buying truck TWO leaves 9990000, so it
        // cost 10000.
        Play.Do("key C", "wait 0.1");
        Play.Load("MainMenu");
        Play.Do("click GameSceneManager goToShop", "click vehicleLockManager unlockVehicleTWO");
        Assert.Equal(9990000, PlayerPrefs.GetInt("playerCash"));
        // Each pass reloads the menu, so the play and buy buttons must come from saved state, and
        // the cash shown afterwards proves the truck was paid for once.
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

    [Fact]
    public void J2_StartMenuLoadsScenesByNameOpensLinksAndQuits()
    {
        Play.Fresh("startMenu");
        // Nowhere is not in the build list, so the scene stays startMenu and only an error is
        // printed.
        Play.Do("click MainMenuManager openThisLink http://example.org", "click MainMenuManager gotoLevel Nowhere");
        Assert.Contains("OpenURL http://example.org", Play.Output);
        Assert.Equal("startMenu", Play.Scene);
        Play.Do("click MainMenuManager gotoLevel MainMenu");
        Assert.Equal("MainMenu", Play.Scene);
        Play.Load("startMenu");
        Play.Do("click MainMenuManager quitGame");
        Assert.True(Application.quitRequested);
        // quitRequested is static and would otherwise stay set for later tests.
        Application.quitRequested = false;
    }

    [Fact]
    public void J4_MainMenuOpensItsPanels()
    {
        Play.Fresh("MainMenu");
        Assert.True(Play.Active("StartMenuScene"));
        Assert.False(Play.Active("ShopScene"));
        Play.Do("click GameSceneManager goToShop");
        Assert.True(Play.Active("ShopScene") && Play.Active("cashPanel"));
        Assert.False(Play.Active("StartMenuScene"));
        Play.Do("click GameSceneManager goToInApp");
        Assert.True(Play.Active("INNAPPScene"));
        Play.Do("click GameSceneManager backFromInapp");
        Assert.False(Play.Active("INNAPPScene"));

        // GameManager.Scene 2 makes the menu open on level selection instead of the start panel.
        GameManager.Scene = 2;
        Play.Load("MainMenu");
        Assert.True(Play.Active("levelSelectionScene"));
        Assert.False(Play.Active("StartMenuScene"));
    }

    [Fact]
    public void J5_MenuKeysGiveCashAndWipeSavesInDevelopmentBuildsOnly()
    {
        Play.Fresh("MainMenu");
        Play.Do("key C", "wait 0.1");
        Assert.Equal(10000000, PlayerPrefs.GetInt("playerCash"));
        // With isDebugBuild false, key E leaves the cash and key C adds none; finally restores it
        // for other tests.
        Debug.isDebugBuild = false;
        try
        {
            Play.Do("key E", "wait 0.1");
            Assert.Equal(10000000, PlayerPrefs.GetInt("playerCash"));
            PlayerPrefs.SetInt("playerCash", 5);
            Play.Do("key C", "wait 0.1");
            Assert.Equal(5, PlayerPrefs.GetInt("playerCash"));
        }
        finally { Debug.isDebugBuild = true; }
        // Back in a development build, E wipes saves, so cash reads 0.
        Play.Do("key E", "wait 0.1");
        Assert.Equal(0, PlayerPrefs.GetInt("playerCash"));
    }

    [Fact]
    public void J6_OneMusicThroughTheMenusNoneInTheLevel()
    {
        // The menu is entered from MainScene, then music must survive the shop scene and return as
        // the very same single instance.
        Play.Fresh("MainScene");
        Play.Load("MainMenu");
        var music = Play.Find<MusicManager>();
        Play.Do("click LevelLockManager backToShop");
        Assert.Equal("shop", Play.Scene);
        Assert.True(music);
        Play.Do("click MainMenuManager gotoLevel MainMenu");
        Assert.Equal(new[] { music }, UnityEngine.Object.FindObjectsOfType<MusicManager>(true));
        Play.Load("MainScene");
        // Loading MainScene leaves no MusicManager at all.
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<MusicManager>(true));
    }

    [Fact]
    public void J7_TruckBrowserWrapsBothWaysAndChoosingOpensLevelSelection()
    {
        Play.Fresh("MainMenu");
        // From the first truck, moveLeft wraps to the last (index 3), and moveRight wraps back to
        // 0.
        Play.Do("click GameSceneManager goToShop", "click SelectionManager moveLeft");
        Assert.True(Play.Obj("vehicle3").activeSelf && Play.Obj("description3").activeSelf);
        Assert.False(Play.Obj("vehicle0").activeSelf || Play.Obj("description0").activeSelf);
        Play.Do("click SelectionManager moveRight");
        Assert.True(Play.Obj("vehicle0").activeSelf && Play.Obj("description0").activeSelf);
        Assert.False(Play.Obj("vehicle3").activeSelf);
        // Choosing truck 2 stores it in SELECTED_TRUCK and moves from the shop to level selection.
        Play.Do("click SelectionManager vehiclesSelection 2");
        Assert.Equal(2, TruckSwitchManager.SELECTED_TRUCK);
        Assert.True(Play.Active("levelSelectionScene"));
        Assert.False(Play.Active("ShopScene"));
    }

    [Fact]
    public void J9_ItemShopSellsAtExactlyThePriceAndRefusesLess()
    {
        Play.Fresh("Splash");
        PlayerPrefs.SetInt("playerCash", 5000);
        Play.Load("MainMenu");
        // With 5000 cash, item two is refused: outOfCash shows, cash and secondLocked are
        // unchanged.
        Play.Do("click LevelLockManager backToShop", "click ObjectLockManager BuyObjectTwo");
        Assert.Equal("shop", Play.Scene);
        Assert.True(Play.Active("outOfCash"));
        Assert.False(Play.Active("ObjectHolder"));
        Assert.Equal(5000, PlayerPrefs.GetInt("playerCash"));
        Assert.Equal(0, PlayerPrefs.GetInt("secondLocked"));
        // Item one costs exactly 5000, leaving 0 cash and swapping its buy button for play.
        Play.Do("click ObjectLockManager backToSelection", "click ObjectLockManager BuyObjectOne");
        Assert.Equal(0, PlayerPrefs.GetInt("playerCash"));
        Assert.True(Play.Active("playBTN1"));
        Assert.False(Play.Active("buyBTN1"));
    }

    [Fact]
    public void J10_LevelSelectionLocksUnlocksAndStartsALevel()
    {
        Play.Fresh("Splash");
        PlayerPrefs.SetInt("levelTwo", 1);
        Play.Load("MainMenu");
        Play.Do("click GameSceneManager goToLevelSelection");
        // The first level button is usable with one child; the second is not and has a Lock child
        // at index 1.
        var unlocked = Play.Obj("levelButton0").transform;
        var locked = Play.Obj("levelButton1").transform;
        Assert.True(unlocked.GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.Equal(1, unlocked.childCount);
        Assert.False(locked.GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.Equal("Lock", locked.GetChild(1).name);
        Play.Do("click LevelLockManager startLevel 0", "wait 2");
        Assert.Equal("MainScene", Play.Scene);
    }

    [Fact]
    public void J22_MenusAndResultsAskForAds()
    {
        Play.Fresh("MainMenu");
        // Entering the menu asks for an ad; Play.Level then resets the output, so the second check
        // sees only the level's own request on failure.
        Assert.Contains("[ad]", Play.Output);
        Play.Level(0);
        Play.Do("click GameManager levelFailed");
        Assert.Contains("[ad]", Play.Output);
    }
}
