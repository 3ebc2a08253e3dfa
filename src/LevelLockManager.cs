/*
 * Builds the level-selection screen from saved prefs. Awake reads the unlock flags for levels two
 * to ten and the star counts for all ten levels. Start then locks or unlocks the nine matching
 * buttons and lights each level's star icons. startLevel records the chosen zero-based level index
 * for GameManager and swaps to the loading panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockManager : MonoBehaviour
{
    //stars

    public GameObject[] OnStarsLevelOne;
    public GameObject[] OnStarsLevelTwo;
    public GameObject[] OnStarsLevelThree;
    public GameObject[] OnStarsLevelFour;
    public GameObject[] OnStarsLevelFive;
    public GameObject[] OnStarsLevelSix;
    public GameObject[] OnStarsLevelSeven;
    public GameObject[] OnStarsLevelEight;
    public GameObject[] OnStarsLevelNine;
    public GameObject[] OnStarsLevelTen;

    int levelOneStars;
    int levelTwoStars;
    int levelThreeStars;
    int levelFourStars;
    int levelFiveStars;
    int levelSixStars;
    int levelSevenStars;
    int levelEightStars;
    int levelNineStars;
    int levelTenStars;

    /// <summary>
    /// Unlock flags written by GameManager.unlockLevels. A value of 0, which is also the default
    /// for a missing key, means the level is locked.
    /// </summary>
    int levelTwo;
    int levelThere;
    int levelFour;
    int levelFive;
    int levelSix;
    int levelSeven;
    int levelEight;
    int levelNine;
    int levelTen;

    /// <summary>
    /// Entry i holds the flag for level i plus 2 and pairs with buttons[i]; level one has no entry
    /// and is never locked here.
    /// </summary>
    int[] levelLocks = new int[9];


    public GameObject[] buttons;

    public GameObject loadingScene;
    public GameObject levelSelectionScene;

    public void Awake()
    {

        levelTwo = PlayerPrefs.GetInt("levelTwo");
        levelThere = PlayerPrefs.GetInt("levelThere");
        levelFour = PlayerPrefs.GetInt("levelFour");
        levelFive = PlayerPrefs.GetInt("levelFive");
        levelSix = PlayerPrefs.GetInt("levelSix");
        levelSeven = PlayerPrefs.GetInt("levelSeven");
        levelEight = PlayerPrefs.GetInt("levelEight");
        levelNine = PlayerPrefs.GetInt("levelNine");
        levelTen = PlayerPrefs.GetInt("levelTen");
        gettingStarValues();
    }
    public void Start()
    {

        // Filled in Start instead of Awake, so the flags read in Awake are already set.
        levelLocks[0] = levelTwo;
        levelLocks[1] = levelThere;
        levelLocks[2] = levelFour;
        levelLocks[3] = levelFive;
        levelLocks[4] = levelSix;
        levelLocks[5] = levelSeven;
        levelLocks[6] = levelEight;
        levelLocks[7] = levelNine;
        levelLocks[8] = levelTen;


        lockUnlock();

        allLevelStars();
    }

    public void lockUnlock()
    {
        for (int i = 0; i < levelLocks.Length; i++)
        {
            print("关卡" + levelLocks);
            if (levelLocks[i] == 0)
            {
                buttons[i].transform.GetComponent<Button>().interactable = false;
            }
            else
            {

                // Unlocking destroys the button's second child, so each button needs at least two
                // children.
                Destroy(buttons[i].transform.GetChild(1).gameObject);

                buttons[i].transform.GetComponent<Button>().interactable = true;
            }

        }

    }


    /// <summary>
    /// levelNumber is zero-based (0 is level one), matching the index GameManager uses for
    /// currentLevel.
    /// </summary>
    public void startLevel(int levelNumber)
    {
        PlayerPositionManager.currentLevel = levelNumber;
        loadingScene.SetActive(true);
        levelSelectionScene.SetActive(false);
    }

    public void backToMain()
    {

    }

    void gettingStarValues()
    {
        // Keys match those written by GameManager.savingStartToPrefs; a missing key reads as 0
        // stars.
        levelOneStars = PlayerPrefs.GetInt("levelOneStars");
        levelTwoStars = PlayerPrefs.GetInt("levelTwoStars");
        levelThreeStars = PlayerPrefs.GetInt("levelThreeStars");
        levelFourStars = PlayerPrefs.GetInt("levelFourStars");
        levelFiveStars = PlayerPrefs.GetInt("levelFiveStars");
        levelSixStars = PlayerPrefs.GetInt("levelSixStars");
        levelSevenStars = PlayerPrefs.GetInt("levelSevenStars");
        levelEightStars = PlayerPrefs.GetInt("levelEightStars");
        levelNineStars = PlayerPrefs.GetInt("levelNineStars");
        levelTenStars = PlayerPrefs.GetInt("levelTenStars");
    }


    void allLevelStars()
    {



        starRecieved(OnStarsLevelOne, levelOneStars);
        starRecieved(OnStarsLevelTwo, levelTwoStars);
        starRecieved(OnStarsLevelThree, levelThreeStars);
        starRecieved(OnStarsLevelFour, levelFourStars);
        starRecieved(OnStarsLevelFive, levelFiveStars);
        starRecieved(OnStarsLevelSix, levelSixStars);
        starRecieved(OnStarsLevelSeven, levelSevenStars);
        starRecieved(OnStarsLevelEight, levelEightStars);
        starRecieved(OnStarsLevelNine, levelNineStars);
        starRecieved(OnStarsLevelTen, levelTenStars);
    }


    /// <summary>
    /// Activates the first number stars, so a saved count must not exceed the array's length.
    /// </summary>
    public void starRecieved(GameObject[] OnStarsArray, int number)
    {
        for (int i = 0; i < number; i++)
        {
            OnStarsArray[i].SetActive(true);
        }
    }
    public void backToShop()
    {
        Application.LoadLevel("shop");
    }
    public void OpenURL(string link)
    {
        Application.OpenURL(link);
    }
}
