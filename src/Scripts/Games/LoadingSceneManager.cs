/*
 * Shows a loading screen and loads a scene asynchronously, displaying percent progress. The scene
 * is activated only once loading reaches Unity's 0.9 hold point. Each public entry point turns on
 * its own UI panel, stops all DOTween and LeanTween tweens, and starts the FakeProgress coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingSceneManager : MonoBehaviour 
{
    [SerializeField]
    UILabel percentText;

    [SerializeField]
    GameObject homeUI, mainUI;

    [HideInInspector]
    public bool loadingOpened = false;

	AsyncOperation progress;

	/// <summary>
	/// Set in Awake to whichever instance woke most recently.
	/// </summary>
	static LoadingSceneManager instance;
	public static LoadingSceneManager Instance{ get{ return instance;} }

    void Awake()
    {
		instance = this;
    }

    public void LoadSceneHomeUI(string sceneName)
    {
        homeUI.SetActive(true);
        loadingOpened = true;
		DG.Tweening.DOTween.KillAll(false);
		LeanTween.cancelAll();
        StartCoroutine(FakeProgress(sceneName));
    }

    public void LoadSceneMainUI(string sceneName)
    {
        mainUI.SetActive(true);
        loadingOpened = true;
		DG.Tweening.DOTween.KillAll(false);
		LeanTween.cancelAll();
        StartCoroutine(FakeProgress(sceneName));
    }

    void OnDestroy()
	{
		StopAllCoroutines();
	}


	IEnumerator FakeProgress(string sceneName)
	{
        PopupManager.Instance.HideChatWorldPopup();
		progress = SceneManager.LoadSceneAsync(sceneName);
		progress.allowSceneActivation = false;

		int percentNumber = 0;

		// While allowSceneActivation is false, Unity holds progress at 0.9, so the value is
		// rescaled to 0–100. For example, progress 0.45 gives 0.45*100/0.9 = 50, shown as "50%".
		while (progress.progress < 0.9f)
		{
			percentNumber = (int)(progress.progress * 100 / 0.9f);
			percentText.text = percentNumber + "%";

			if(percentText != null)
			{
				yield return null;
			}
		}

		if(percentText != null)
			percentText.text = "100%";
		
		// One frame passes so "100%" can render before the scene switches.
		yield return null;

		progress.allowSceneActivation = true;
	}
	

}
