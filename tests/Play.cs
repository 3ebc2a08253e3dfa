using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's own scenes with the start's commands, and reads what it printed.</summary>
static class Play
{
    static StringWriter output = new StringWriter();

    /// <summary>A fresh start: no saves, the statics as at launch, then the scene loaded and started.</summary>
    public static void Fresh(string scene)
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        GameManager.Scene = 0;
        PlayerPositionManager.currentLevel = 0;
        TruckSwitchManager.SELECTED_TRUCK = 0;
        Load(scene);
    }

    public static void Load(string scene)
    {
        Scenes.Register();
        Console.SetOut(output = new StringWriter());
        SceneManager.LoadScene(scene);
        Do("wait 0.05");
    }

    /// <summary>Level n with truck t, after the start's set-up delays have run.</summary>
    public static GameManager Level(int level, int truck = 0)
    {
        Fresh("Splash");
        PlayerPositionManager.currentLevel = level;
        TruckSwitchManager.SELECTED_TRUCK = truck;
        Load("MainScene");
        Do("wait 1.3");
        return Find<GameManager>();
    }

    public static void Do(params string[] commands)
    {
        foreach (var command in commands) Program.Execute(command);
    }

    public static string Output => output.ToString();
    public static string Scene => SceneManager.GetActiveScene().name;
    public static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>(true).First();
    public static GameObject Obj(string name) => UnityEngine.Object.FindObjectsOfType<GameObject>(true).FirstOrDefault(g => g.name == name);
    public static bool Active(string name) => Obj(name)?.activeInHierarchy == true;
}
