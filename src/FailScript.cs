/*
 * Handles the fail screen's buttons. Retry reloads the level through LevelManager and Home returns
 * to the home scene, and each may show an ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FailScript : MonoBehaviour {
	public static int failcount;
	// Use this for initialization
	void Start () { 
		
	}
	
	// Update is called once per frame
	void Update () { 
		
	}

	public void Retry()
	{
		// The counter is static and survives scene loads. The ad shows on even counts, such as 2
		// and 4, but not on 3.
		failcount++;
		StartCoroutine(LevelManager._levelManagerInstance.LoadAsynchronously("level all"));
		
		if (PlayerPrefs.GetInt("noAdd") == 0 && failcount % 2 == 0)
		{
			LevelManager._levelManagerInstance.chatboost.showAds();
		}
	}

	public void Home()
	{
		SceneManager.LoadScene("home");
		
		if (PlayerPrefs.GetInt("noAdd") == 0)
		{
			LevelManager._levelManagerInstance.chatboost.showAds();
		}
	}
}
