using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour
{
    #region MyDeclarations


    #endregion

    #region Default_Functions

    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1f;
    }

    // Update is called once per frame
    void Update()
    {

    }
    #endregion
    public void openThisLink(string link)
    {
        Application.OpenURL(link);
    }

    public void gotoLevel(string levelName)
    {
        SceneManager.LoadScene(levelName);
    }
    /// <summary>
    /// Always stores an empty name; no input is read.
    /// </summary>
    public void getUserName()
    {
        PlayerPrefs.SetString("playerName", "");
    }
    public void quitGame()
    {
        Application.Quit();
    }
}
