/*
 * Loads sceneName asynchronously as soon as the object starts. Each frame until the load finishes,
 * it updates a slider and a percentage text. The Music object is destroyed in Awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour
{
    public string sceneName;
    public GameObject loadingScreen;
    public Slider loadingSlider;
    public Text progressText;
    public GameObject Music;
    private void Awake()
    {
        Destroy(Music.gameObject);
    }
    void Start()
    {
        LevelLoad(sceneName);
    }
    void Update()
    {
       
    }
    public void LevelLoad(string levelName)
    {
        StartCoroutine(LoadAsynchronously(levelName));
    }
    IEnumerator LoadAsynchronously(string levelName)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(levelName);
        while (!operation.isDone)
        {
            // Dividing by 0.7 and clamping fills the bar early: a progress of 0.35 shows 50%, and
            // anything from 0.7 up shows 100%.
            float progress = Mathf.Clamp01(operation.progress / 0.7f);
            loadingSlider.value = progress;
            progressText.text = progress * 100f + "%";
            yield return null;
        }
    }
}
