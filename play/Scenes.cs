// The game's scenes, set up in code in place of the Unity editor's scene files: each object holds the
// scripts and the fields they read, named after the field that holds it. Panels that a script opens
// start inactive. Build list, in order: Splash, startMenu, MainMenu, shop, MainScene.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        // A second call finds the build list already filled and adds nothing, so the five scenes
        // keep their places and are never listed twice.
        if (SceneManager.sceneCountInBuildSettings > 0) return;
        // Each entry pairs a scene name with the method that creates that scene's objects.
        SceneManager.AddToBuild("Splash", () => Obj("SplashManager").AddComponent<SplashManager>());
        SceneManager.AddToBuild("startMenu", StartMenu);
        SceneManager.AddToBuild("MainMenu", MainMenu);
        SceneManager.AddToBuild("shop", Shop);
        SceneManager.AddToBuild("MainScene", MainScene);
    }

    static void StartMenu()
    {
        Obj("MainMenuManager").AddComponent<MainMenuManager>();
        // Loading starts inactive, so LoadingManager's Awake is held back until the object is
        // turned on. Music is left null instead of getting a new child named Music.
        Script<LoadingManager>(Obj("Loading", active: false), s => s.LevelName = "MainMenu", "Music");
    }

    static void MainMenu()
    {
        // The same Music object is handed to LevelLoader below, so both scripts act on one object.
        var music = Obj("Music");
        music.AddComponent<MusicManager>();
        var menu = Obj("GameSceneManager");
        // These four panels are made once and wired into GameSceneManager, SelectionManager,
        // LevelLockManager and LevelLoader, so every script that opens or closes a panel acts on
        // the same object.
        var shop = Obj("ShopScene", menu, false);
        var levels = Obj("levelSelectionScene", menu, false);
        var loading = Obj("loadingScene", menu, false);
        var trucks = Obj("TruckHolder", menu, false);
        // The wire step sets the shared panels before Script fills the remaining null GameObject
        // fields, so none of these four is replaced by a new child.
        var scenes = Script<GameSceneManager>(menu, s =>
        {
            s.ShopScene = shop;
            s.levelSelectionScene = levels;
            s.loadingScene = loading;
            s.TruckHolder = trucks;
        });
        // Script creates INNAPPScene as an active child like any other empty field, so it is
        // turned off here to start closed like the other panels.
        scenes.INNAPPScene.SetActive(false);
        Script<SelectionManager>(shop, s =>
        {
            // The result is vehicle0 to vehicle3 under TruckHolder and description0 to
            // description3 under the shop panel.
            s.vehicles = Objs("vehicle", trucks, 4);
            s.descriptions = Objs("description", shop, 4);
            s.ShopScene = shop;
            s.levelSelectionScene = levels;
            s.TruckHolder = trucks;
        });
        // Script creates outOfCash as an active child, and it is hidden at once.
        Script<vehicleLockManager>(shop, s => s.truckHolder = trucks).outOfCash.SetActive(false);
        Script<LevelLockManager>(levels, s =>
        {
            s.loadingScene = loading;
            s.levelSelectionScene = levels;
            // Nine buttons, levelButton0 to levelButton8, each get a Button component and active
            // Text and Lock children.
            s.buttons = Objs("levelButton", levels, 9);
            foreach (var button in s.buttons)
            {
                button.AddComponent<Button>();
                Obj("Text", button);
                Obj("Lock", button);
            }
            // Every public field whose name starts with OnStars gets three inactive children named
            // after the field plus an index. A field named OnStarsX would get OnStarsX0, OnStarsX1
            // and OnStarsX2. These fields are then non-null, so Script's fill loop skips them.
            foreach (var stars in typeof(LevelLockManager).GetFields().Where(f => f.Name.StartsWith("OnStars")))
                stars.SetValue(s, Objs(stars.Name, levels, 3, false));
        });
        Script<LevelLoader>(loading, s =>
        {
            // This name matches the last build entry, the scene built by MainScene below.
            s.sceneName = "MainScene";
            s.Music = music;
        });
    }

    static void Shop()
    {
        Script<ObjectLockManager>(Obj("ObjectLockManager"), s =>
        {
            s.ObjectOnePrice = 5000;
            s.ObjectTwoPrice = 10000;
            s.ObjectThirdPrice = 15000;
            s.ObjectFourPrice = 25000;
        }).outOfCash.SetActive(false);
        Obj("MainMenuManager").AddComponent<MainMenuManager>();
    }

    static void MainScene()
    {
        // The file is read from the program's own folder. IncludeFields is needed because
        // System.Text.Json skips public fields by default, and the data would then stay at its
        // defaults.
        var data = JsonSerializer.Deserialize<CymeVoStudio>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "CymeVoStudio.json")),
            new JsonSerializerOptions { IncludeFields = true });
        // The GameManager tag lets FindGameObjectWithTag("GameManager") find this object.
        var gameObject = Obj("GameManager", tag: "GameManager");
        var game = Script<GameManager>(gameObject, s =>
        {
            s.mCymeVo = data;
            s.onStars = Objs("onStar", gameObject, 3);
        }, "PlayerAnimator");
        // A new Image starts with a fill of 1, so the damage bar is set to empty here.
        game.DamageBar.fillAmount = 0;
        // GameManager and TimeManager point at each other: game exists first and goes into
        // TimeManager's wire, then the new TimeManager is stored back on game.
        game.mTimeManager = Script<TimeManager>(Obj("TimeManager"), s =>
        {
            s.mCymeVo = data;
            s.mGameManager = game;
        });

        var holder = Obj("playerHolder");
        var player = Obj("player", holder);
        var positions = Obj("PlayerPositionManager");
        game.mPlayerPosManager = Script<PlayerPositionManager>(positions, s =>
        {
            s.mGameManager = game;
            s.playerHolder = holder;
            s.playerPositions = Objs("playerPosition", positions, 10);
            // Position i sits at x = i * 100, so playerPosition3 is at (300, 0, 0). Its parent is
            // at the origin, so this is also its world position.
            for (int i = 0; i < 10; i++) s.playerPositions[i].transform.localPosition = new Vector3(i * 100, 0, 0);
            s.levelItems = Objs("levelItem", positions, 10);
        });
        Script<TruckSwitchManager>(player, s =>
        {
            s.p1 = Truck("p1", player);
            s.p2 = Truck("p2", player);
            s.p3 = Truck("p3", player);
            s.p4 = Truck("p4", player);
        });

        // Three houses, tagged House, stand at x 10 and z 0, 10 and 20. Their Player field stays
        // null.
        for (int i = 0; i < 3; i++)
            Script<ExplodeHouses>(Obj("House", tag: "House", position: new Vector3(10, 0, i * 10)), null, "Player");
        // 101 fences stand at x -10, one unit apart, from z 0 to z 100.
        for (int i = 0; i < 101; i++)
            Script<FencesExplode>(Obj("Fence", position: new Vector3(-10, 0, i)), null, "GameManagerObject");

        var enemy = Obj("Enemy", position: new Vector3(0, 0, 30));
        enemy.AddComponent<Animator>();
        // With a stopping distance of 2, the agent stops 2 units short of its destination instead
        // of reaching it.
        enemy.AddComponent<NavMeshAgent>().stoppingDistance = 2;
        Script<EnemyAiController>(enemy, s => s.target = player.transform);

        var destinations = Obj("DestinationManager");
        Script<DestinationManager>(destinations, s =>
        {
            // The three destinations start inactive, and startindex 1 points at dest1.
            s.dest = Objs("dest", destinations, 3, false);
            s.startindex = 1;
        });
        // The Finish object stands at z 50 and has an inactive FinishFlag child.
        Obj("FinishFlag", Obj("Finish", tag: "Finish", position: new Vector3(0, 0, 50)), false);

        var map = Obj("InnerMap");
        map.AddComponent<InnerMap>();
        ((RectTransform)map.transform).sizeDelta = new Vector2(200, 150);
        // Image brings a RectTransform to the MapArrow object before the MapArrow script is added
        // to it.
        Obj("MapArrow", map).AddComponent<Image>().gameObject.AddComponent<MapArrow>();
        Obj("MarkerGroup", map).AddComponent<MarkerGroup>();
    }

    /// <summary>A truck: tagged Player, with its controller, animator, body and a wheel under a suspended body.</summary>
    static GameObject Truck(string name, GameObject player)
    {
        var truck = Obj(name, player, tag: "Player");
        truck.AddComponent<PlayerController>();
        truck.AddComponent<Animator>();
        truck.AddComponent<Rigidbody>();
        // CymeVoeSuspension sits on a child named body. Its other empty fields are filled by
        // Script under that child.
        Script<CymeVoeSuspension>(Obj("body", truck));
        return truck;
    }

    /// <summary>
    /// The parent is set without keeping the world position, so position below is relative to the
    /// parent. SetActive comes last, so an object made inactive is already inactive when its
    /// scripts are added, and their Awakes wait for activation.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = null, Vector3 position = default)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform, false);
        if (tag != null) go.tag = tag;
        go.transform.localPosition = position;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Names take an index from 0, so Objs("dest", d, 3) makes dest0, dest1 and dest2.
    /// </summary>
    static GameObject[] Objs(string name, GameObject parent, int count, bool active = true) =>
        Enumerable.Range(0, count).Select(i => Obj(name + i, parent, active)).ToArray();

    /// <summary>Adds script T, lets wire set the fields shared with other scripts, then fills its other
    /// empty GameObject, Text, Image and Slider fields with new children named after the fields.</summary>
    static T Script<T>(GameObject go, Action<T> wire = null, params string[] leaveEmpty) where T : MonoBehaviour
    {
        // AddComponent can run Awake right away on an active object, before wire has set any
        // fields.
        var script = go.AddComponent<T>();
        wire?.Invoke(script);
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A field that is already set, by wire or by its initializer, is kept. A field named
            // in leaveEmpty is kept too, and every field of another type, such as an array or a
            // number, is left as it is.
            if (field.GetValue(script) != null || leaveEmpty.Contains(field.Name)) continue;
            // Each remaining null field gets its own new child of go, named after the field.
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, Obj(field.Name, go));
            else if (new[] { typeof(Text), typeof(Image), typeof(Slider) }.Contains(field.FieldType))
                field.SetValue(script, Obj(field.Name, go).AddComponent(field.FieldType));
        }
        return script;
    }
}
