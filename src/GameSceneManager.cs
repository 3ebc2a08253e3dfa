/*
 * Switches menu panels within one scene by toggling GameObjects on and off. At Start the static
 * GameManager.Scene picks the main menu (0), the loading panel (1) or level selection (2). Most
 * transitions also show an ad through UIData. In debug builds, keys can wipe or inflate the saved
 * prefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSceneManager : MonoBehaviour
{

    #region sceneDeclarations
    public GameObject StartMenuScene,
        ShopScene,
        levelSelectionScene,
        loadingScene,
        cashPanel,
        INNAPPScene, 
        TruckHolder, MaintoBack, Back, panel;

    #endregion

    #region myDeclarations

    #endregion

    #region default_Functions

    public void Awake()
    {
        // Loads the saved cash into the shared static before any panel displays it.
        GameManager.PLAYER_CASH = PlayerPrefs.GetInt("playerCash");
        cashPanel.SetActive(false);
    }
    void Start()
    {
        UIData._Instance.ShowAd();
        // These are separate ifs; a value other than 0, 1 or 2 leaves the panels as they were set
        // in the scene.
        if (GameManager.Scene == 0)
        {
            MainMenu();
        }
        if (GameManager.Scene == 1)
        {
            goToLoading();
        }
        if (GameManager.Scene == 2)
        {
            goToLevelSelection();
        }
    }


    public void MainMenu()
    {


        UIData._Instance.ShowAd();
        StartMenuScene.SetActive(true);
        cashPanel.SetActive(false);
        ShopScene.SetActive(false);
        levelSelectionScene.SetActive(false);
        loadingScene.SetActive(false);
        TruckHolder.SetActive(false);
    }
    void Update()
    {
        // E wipes all saved progress and C sets cash to 10,000,000; both keys are read only in the
        // editor and development builds.
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.E))
        {
            PlayerPrefs.DeleteAll();

            Debug.Log("All Playerprefs Delte");
        }
        if (Debug.isDebugBuild && Input.GetKeyDown(KeyCode.C))
        {
            PlayerPrefs.SetInt("playerCash", 10000000);
            Debug.Log("cash value incresed 1000000");
        }
    }
    #endregion
    //Methods
    #region Methods
    public void goToShop()
    {
        // Both back buttons are hidden here; panel is only ever activated in this class.
        panel.SetActive(true);
        UIData._Instance.ShowAd();
        ShopScene.SetActive(true);
        cashPanel.SetActive(true);
        MaintoBack.SetActive(false);
        Back.SetActive(false);
        StartMenuScene.SetActive(false);
        levelSelectionScene.SetActive(false);
        loadingScene.SetActive(false);
    }

    public void goToLevelSelection()
    {
        UIData._Instance.ShowAd();
        levelSelectionScene.SetActive(true);
        cashPanel.SetActive(false);
        StartMenuScene.SetActive(false);
        ShopScene.SetActive(false);
        loadingScene.SetActive(false);
    }
    public void goToLoading()
    {
        cashPanel.SetActive(false);
        loadingScene.SetActive(true);
        StartMenuScene.SetActive(false);
        ShopScene.SetActive(false);
        levelSelectionScene.SetActive(false);
    }

    public void goToInApp()
    {
        cashPanel.SetActive(true);
        MaintoBack.SetActive(false);
        INNAPPScene.SetActive(true);
        Back.SetActive(true);

        // INNAPPScene is a GameObject reference, so this checks that it is assigned and not
        // destroyed, not that it is active. TruckHolder is hidden whenever the reference is valid.
        if(INNAPPScene)
        {
            Debug.Log("Truck Holder is false");
            TruckHolder.SetActive(false);
        }
        
    }
    public void goToInAppMainMenu()
    {
        // Opened from the main menu: it shows MaintoBack instead of Back and leaves TruckHolder
        // untouched.
        MaintoBack.SetActive(true);
        Back.SetActive(false);
        cashPanel.SetActive(true);
        INNAPPScene.SetActive(true);
    }

    public void  backFromInapp()
    {
        INNAPPScene.SetActive(false);
    }
    public void openThisLink(string link)
    {
        Application.OpenURL(link);
    }
    public void quitGame()
    {
        Application.Quit();
    }
    #endregion
}
