/*
 * Shows a loading screen while a scene loads in the background and fills a progress bar as the
 * load advances.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
    public GameObject LoadingScreen;
    public Image LoadingBarFill;

    public void LoadScene(int sceneId)
    {
        // The load runs as a coroutine so the bar can update once per frame instead of blocking.
        StartCoroutine(LoadSceneAsync(sceneId));
    }
    IEnumerator LoadSceneAsync(int sceneId)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneId);

        // The screen is activated only after the load has started, so it stays visible until the
        // new scene replaces this one.
        LoadingScreen.SetActive(true);
        
        while (!operation.isDone)
        {
            //progress only reaches .9f while loading, so divide by .9f to fill the bar
            float progressValue = Mathf.Clamp01(operation.progress / .9f);

            LoadingBarFill.fillAmount = progressValue;

            // Waits one frame before reading progress again.
            yield return null;
        }
        
    }
}
