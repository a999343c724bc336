/*
 * Keeps one loading overlay alive across scene loads. LoadScene shows the overlay, starts an
 * asynchronous load of the given build index, and hides the overlay once the load is done.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingMenu : MonoBehaviour 
{
	public static LoadingMenu instance;
	public GameObject loadingMenu;

	void Awake () 
	{
		DontDestroyOnLoad(this.gameObject);

		if(instance == null)
		{
			instance = this;
		}
		else
		{
			Destroy(this.gameObject);
		}

		loadingMenu.SetActive(false);
	}

	public void ShowLoadingScreen()
	{
		loadingMenu.SetActive(true);
	}

	public void LoadScene (int sceneIndex)
	{
		loadingMenu.SetActive(true);
		StartCoroutine(WaitLoadScreen(sceneIndex));
	}

	IEnumerator WaitLoadScreen (int sceneIndex)
	{
		AsyncOperation async = Application.LoadLevelAsync(sceneIndex);
		// Polls once per frame until the load completes.
		while (!async.isDone)
		{
			yield return null;
		}

		loadingMenu.SetActive(false);
	}
}
