/*
 * Runs one level's flow. Awake sets up the menus and the objective text for
 * PlayerPositionManager.currentLevel. DamageDone fills a damage bar until it reaches 1, which
 * completes the level; BulletDamage drains a health bar until it reaches 0, which fails it.
 * Completion awards cash, stars from TimeManager and the next level's unlock, all saved to
 * PlayerPrefs. Overlay menus slow time through Time.timeScale instead of stopping it. Static
 * fields such as Scene, PLAYER_CASH and PlayerAttack carry state to other scripts and across scene
 * loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class GameManager : MonoBehaviour
{
    public CymeVoStudio mCymeVo;

    /// <summary>
    /// Star count taken from mTimeManager.givingStars when the level completes; savingStartToPrefs
    /// writes this field, not its parameter.
    /// </summary>
    int starsRecieved;
    public GameObject[] onStars;


    public TimeManager mTimeManager;

   
    public static int isBannerCalled;

    bool isPlayerReached;

    public PlayerPositionManager mPlayerPosManager;

    //PLAYERPREFS
    public Text cashEarn;
    /// <summary>
    /// Static copy of the playerCash pref, loaded in Start and written back by cashEarned.
    /// </summary>
    public static int PLAYER_CASH;
    public GameObject pauseMenu, levelFailedMenu, levelCompleteMenu, timesUp;
    /// <summary>
    /// Read by GameSceneManager.Start to choose a panel: 0 is the main menu, 1 the loading panel
    /// and 2 level selection.
    /// </summary>
    public static int Scene;
    public GameObject objectiveMenu;
    public Text objText;

    //ANIMATION CONTROLLER
    public GameObject PlayerAnimator;
    /// <summary>
    /// Reassigned by AnimatorStart, 0.3 seconds after Start, from the Player-tagged object.
    /// </summary>
    public Animator m_Animator;

    //Player attack variable
    public static bool PlayerAttack;

    public Image DamageBar;
    public Image PlayerHealthBar;
    void Awake()
    {
        // Time.timeScale persists across scene loads, and the menus here leave it at 0.1, 0.3 or
        // 0.001, so each level resets it first.
        Time.timeScale = 1f;
        pauseMenu.SetActive(false);
        levelFailedMenu.SetActive(false);
        levelCompleteMenu.SetActive(false);
        objectiveMenu.SetActive(false);
        timesUp.SetActive(false);
        isPlayerReached = false;
        objectiveSetter(PlayerPositionManager.currentLevel);

        // Static fields survive scene loads, so the attack flag is cleared for the new level.
        PlayerAttack = false;


    }

    // Start is called before the first frame update
    void Start()
    {
        Invoke("AnimatorStart", 0.3f);
        PLAYER_CASH = PlayerPrefs.GetInt("playerCash");
        hideOnStars();
    }


    /// <summary>
    /// Sets the static flag that ExplodeHouses consumes on contact. AttackUp resets only the
    /// animator, so the flag stays set until a house hit clears it.
    /// </summary>
    public void AttackDown()
    {
            m_Animator.SetInteger("Attack", 1);
            PlayerAttack = true;
            Debug.Log("Button_Down " + PlayerAttack.ToString());

    }
    
    public void AttackUp()
    {
        m_Animator.SetInteger("Attack", 0);

        Debug.Log("Attack Button PlayerAttack up " + PlayerAttack.ToString());
    }

    public void DamageDone(float amount)
    {
        // Image.fillAmount is clamped to the range 0 to 1, so overshoot lands exactly on 1. For
        // example, 0.98 plus 0.06 clamps to 1 and passes the equality check.
        DamageBar.fillAmount += amount;

        // Completion resets the bar to 0 after levelComplete, so a later hit starts filling it
        // again.
        if (DamageBar.fillAmount == 1)
        {
            levelComplete();

            DamageBar.fillAmount = 0;
        }
    }

    public void BulletDamage(float amount)
    {
        // Mirror of DamageDone: the clamped fill reaching exactly 0 fails the level, then the bar
        // refills to 1 and the animator Idle integer is set to -1.
        PlayerHealthBar.fillAmount -= amount;
        if(PlayerHealthBar.fillAmount == 0)
        {
            levelFailed();
            PlayerHealthBar.fillAmount = 1f;
            m_Animator.SetInteger("Idle", -1);
        }
    }


    void AnimatorStart()
    {
        PlayerAnimator = GameObject.FindGameObjectWithTag("Player");
        m_Animator = PlayerAnimator.gameObject.GetComponent<Animator>();
    }
    //METHODS

    public void showObjectives()
    {
        // The timer is flagged as paused at once, but TimeAwake lowers timeScale to 0.001 only
        // after 0.3 seconds, a delay measured in scaled time.
        objectiveMenu.SetActive(true);
        Invoke("TimeAwake", 0.3f);
        TimeManager.isTimerPaused = true;
    }

    void TimeAwake()
    {
        Time.timeScale = 0.001f;
    }
    public void readForGame()
    {
        // hideObjective also sets timeScale to 1, so this line repeats that step.
        Time.timeScale = 1;
        hideObjective();
    }
    public void hideObjective()
    {
        objectiveMenu.SetActive(false);
        Time.timeScale = 1f;
        TimeManager.isTimerPaused = false;
    }
    public void pauseGame()
    {
        UIData._Instance.ShowAd();
        pauseMenu.SetActive(true);
        // Pausing slows time to 0.1 instead of stopping it; resumeGame restores 1 and unpauses the
        // timer.
        Time.timeScale = 0.1f;
        TimeManager.isTimerPaused = true;
    }

    public void ShowBigBanner()
    {
        // PlayerPrefs.GetInt returns 0 for a key that was never saved, so the banner also shows
        // when adsFree is absent.
        if (PlayerPrefs.GetInt("adsFree") == 0)
        {
            Invoke("BigBanner", 0.2f);
        }

    }

    void BigBanner()
    {
        UIData._Instance.ShowAd();
    }

    public void resumeGame()
    {
        pauseMenu.SetActive(false);
        Time.timeScale = 1f;
        TimeManager.isTimerPaused = false;
    }
    public void restartGame()
    {
        // Tells GameSceneManager to open the loading panel the next time it starts.
        Scene = 1;
        SceneManager.LoadScene("MainScene");
    }
    public void timesUpNow()
    {
        UIData._Instance.ShowAd();
        timesUp.SetActive(true);
        Time.timeScale = 0.1f;
    }
    public void levelFailed()
    {
        UIData._Instance.ShowAd();
        levelFailedMenu.SetActive(true);
        Time.timeScale = 0.1f;
    }

    public void oppnentWon()
    {
        // Slows time to 0.3 only if levelComplete has not already set isPlayerReached.
        if (!isPlayerReached)
        {
            Time.timeScale = 0.3f;
        }
    }
    public void levelComplete()
    {
        UIData._Instance.ShowAd();
        levelCompleteMenu.SetActive(true);
        // Cash, stars, saved stars and unlock are all keyed by PlayerPositionManager.currentLevel.
        // starsRecieved must be set before savingStartToPrefs, which reads the field.
        cashEarned(PlayerPositionManager.currentLevel);
        isPlayerReached = true;
        starsRecieved = mTimeManager.givingStars();
        showOnStars(starsRecieved);
        savingStartToPrefs(PlayerPositionManager.currentLevel);
        unlockLevels(PlayerPositionManager.currentLevel);
        Time.timeScale = 0.1f;
    }

    public void playLevelCompleteSounds()
    {
    }

    //StarManagement

    void showOnStars(int number)
    {
        // Activates the first number entries, so number must not exceed onStars.Length.
        for (int i = 0; i < number; i++)
        {
            onStars[i].SetActive(true);
        }
    }
    void hideOnStars()
    {
        for (int i = 0; i < onStars.Length; i++)
        {
            onStars[i].SetActive(false);
        }
    }


    void savingStartToPrefs(int number)
    {
        // Maps level indexes 0 to 9 to the star keys that LevelLockManager reads back; any other
        // index saves nothing.
        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelOneStars", starsRecieved);
                break;
            case 1:
                PlayerPrefs.SetInt("levelTwoStars", starsRecieved);
                break;
            case 2:
                PlayerPrefs.SetInt("levelThreeStars", starsRecieved);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFourStars", starsRecieved);
                break;
            case 4:
                PlayerPrefs.SetInt("levelFiveStars", starsRecieved);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSixStars", starsRecieved);
                break;
            case 6:
                PlayerPrefs.SetInt("levelSevenStars", starsRecieved);
                break;
            case 7:
                PlayerPrefs.SetInt("levelEightStars", starsRecieved);
                break;
            case 8:
                PlayerPrefs.SetInt("levelNineStars", starsRecieved);
                break;
            case 9:
                PlayerPrefs.SetInt("levelTenStars", starsRecieved);
                break;
        }
    }

    //OBJECTIVE SETTER
    void objectiveSetter(int number)
    {
        // For index n, levelObjectives must hold more than n entries; outside 0 to 9 the text is
        // left unchanged.
        switch (number)
        {
            case 0:
                objText.text = mCymeVo.levelObjectives[0];
                break;
            case 1:
                objText.text = mCymeVo.levelObjectives[1];
                break;
            case 2:
                objText.text = mCymeVo.levelObjectives[2];
                break;
            case 3:
                objText.text = mCymeVo.levelObjectives[3];
                break;
            case 4:
                objText.text = mCymeVo.levelObjectives[4];
                break;
            case 5:
                objText.text = mCymeVo.levelObjectives[5];
                break;
            case 6:
                objText.text = mCymeVo.levelObjectives[6];
                break;
            case 7:
                objText.text = mCymeVo.levelObjectives[7];
                break;
            case 8:
                objText.text = mCymeVo.levelObjectives[8];
                break;
            case 9:
                objText.text = mCymeVo.levelObjectives[9];
                break;
        }


    }

    //LEVELS UNLOCK
    void unlockLevels(int number)
    {
        // Index n unlocks the key for level n plus 2, so 0 unlocks levelTwo; index 9 has no case.
        // The key spelling levelThere matches what LevelLockManager reads.
        switch (number)
        {
            case 0:
                PlayerPrefs.SetInt("levelTwo", 1);
                break;
            case 1:
                PlayerPrefs.SetInt("levelThere", 1);
                break;
            case 2:
                PlayerPrefs.SetInt("levelFour", 1);
                break;
            case 3:
                PlayerPrefs.SetInt("levelFive", 1);
                break;
            case 4:
                PlayerPrefs.SetInt("levelSix", 1);
                break;
            case 5:
                PlayerPrefs.SetInt("levelSeven", 1);
                break;
            case 6:
                PlayerPrefs.SetInt("levelEight", 1);
                break;
            case 7:
                PlayerPrefs.SetInt("levelNine", 1);
                break;
            case 8:
                PlayerPrefs.SetInt("levelTen", 1);
                break;

        }
    }

    //CashEarned
    void cashEarned(int number)
    {
        // Rewards by index are 1000, 1500, 2000, 3000, 4000, 5000, 5500, 6000, 7000 and 10000.
        // Each reward is added to PLAYER_CASH and saved at once; other indexes award nothing and
        // leave the text unchanged.
        switch (number)
        {
            case 0:
                cashEarn.text = "Cash Earned " + 1000;
                PLAYER_CASH += 1000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 1:
                cashEarn.text = "Cash Earned " + 1500;
                PLAYER_CASH += 1500;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 2:
                cashEarn.text = "Cash Earned " + 2000;
                PLAYER_CASH += 2000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 3:
                cashEarn.text = "Cash Earned " + 3000;
                PLAYER_CASH += 3000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 4:
                cashEarn.text = "Cash Earned " + 4000;
                PLAYER_CASH += 4000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 5:
                cashEarn.text = "Cash Earned " + 5000;
                PLAYER_CASH += 5000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 6:
                cashEarn.text = "Cash Earned " + 5500;
                PLAYER_CASH += 5500;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 7:
                cashEarn.text = "Cash Earned " + 6000;
                PLAYER_CASH += 6000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 8:
                cashEarn.text = "Cash Earned " + 7000;
                PLAYER_CASH += 7000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

            case 9:
                cashEarn.text = "Cash Earned " + 10000;
                PLAYER_CASH += 10000;
                PlayerPrefs.SetInt("playerCash", PLAYER_CASH);
                break;

        }
    }


    public void nextLevel()
    {
        // Scene 2 makes GameSceneManager open level selection. currentLevel is incremented only
        // after unlockLevels, so the unlock uses the finished level's index.
        Scene = 2;
        mTimeManager.setPlayerCash();
        levelCompleteMenu.SetActive(false);
        Time.timeScale = 1f;
        TimeManager.isTimerPaused = true;
        unlockLevels(PlayerPositionManager.currentLevel);
        PlayerPositionManager.currentLevel++;
        SceneManager.LoadScene("MainScene");

    }

    public void backToMain()
    {
        // Scene 0 makes GameSceneManager show the main menu panel.
        Scene = 0;
        SceneManager.LoadScene("MainMenu");
    }

    public void openThisLink(string link)
    {
        Application.OpenURL(link);
    }
}
