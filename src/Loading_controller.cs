/*
 * Shows a loading screen that waits half a second and then loads sce_game asynchronously. Each
 * frame it mirrors the load progress in a fill image, and once the load is done it sets
 * allowSceneActivation through a delayed call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading_controller : MonoBehaviour {

    public Image loadingImage;
   
    private AsyncOperation asyncLoad;

    private bool startLoading;

	void Start () {
        Application.targetFrameRate = 60;
        StartCoroutine("StartLoading");
	}
	
	void LateUpdate () {
        if (startLoading)
        {
            // startLoading turns true only after asyncLoad is assigned, so this read never finds
            // asyncLoad unset.
            loadingImage.fillAmount = asyncLoad.progress;
            if (asyncLoad.isDone)
            {
                loadingImage.fillAmount = 1;
                Invoke("LoadGameScene", 0.2f);
            }
        }
    }

    IEnumerator StartLoading()
    {
        yield return new WaitForSeconds(0.5f);
        Application.backgroundLoadingPriority = ThreadPriority.High;
        asyncLoad = SceneManager.LoadSceneAsync("sce_game", LoadSceneMode.Single);
        startLoading = true;
    }

    void LoadGameScene()
    {
        asyncLoad.allowSceneActivation = true;
    }
}
