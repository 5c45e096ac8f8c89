/*
 * Loads a scene by build index asynchronously; the coroutine issues the load and ends without
 * waiting for it to finish.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu1 : MonoBehaviour
{
    public void LoadScenedie(int sceneId)
    {
        StartCoroutine(LoadSceneAsync(sceneId));
    }
    IEnumerator LoadSceneAsync(int sceneId)
    {
        SceneManager.LoadSceneAsync(sceneId);

        yield return null;
        
    }
}
