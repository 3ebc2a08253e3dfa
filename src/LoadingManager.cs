/*
 * Starts loading LevelName asynchronously with scene activation held off. Each Update shows the
 * load progress on a slider, shows Almost Ready once progress passes 0.8, and allows activation
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour
{
    public Text loadingText;
    public string LevelName;
    public Slider loadingSlider;
    private AsyncOperation asyncOper;
    public GameObject Music;
    private void Awake()
    {
        Destroy(Music);
    }
    void Start()
    {
        
        startLoading();
    }

    public void startLoading()
    {
        // StartCoroutine runs load up to its first yield at once, so asyncOper is assigned before
        // the first Update reads it.
        StartCoroutine(load());
    }
    IEnumerator load()
    {
        asyncOper = Application.LoadLevelAsync(LevelName);
        asyncOper.allowSceneActivation = false;
        yield return asyncOper;
    }

    void AlmostReady()
    {
        loadingText.text = "Almost Ready";
    }

    public void ActivateScene()
    {
        asyncOper.allowSceneActivation = true;
    }

    void Update()
    {
        loadingSlider.value = asyncOper.progress;
        if (asyncOper.progress > 0.8f)
        {
            AlmostReady();
        }
        // Called every frame, so the activation hold set in load lasts only until the first
        // Update.
        ActivateScene();

    }
}
