/*
 * Backs the level-complete panel. Each exit button adds LevelManager's TotalBonus to "COIN", loads
 * the next scene and, unless "noAdd" is set, shows an ad. next also advances "Levelno" and the
 * static level.levelno. StarShow lights one to three stars from StarValue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class completeScript : MonoBehaviour
{
    public GameObject Star1, Star2,Star3;
	// Use this for initialization
	void Start ()
    {
	}
	
    public void Home()
    {
        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + LevelManager._levelManagerInstance.TotalBonus);
        SceneManager.LoadScene("home");
        // LoadScene switches scenes only in the next frame, so this call still reaches the current
        // scene's LevelManager.
        if (PlayerPrefs.GetInt("noAdd") == 0)
        {
            LevelManager._levelManagerInstance.chatboost.showAds();
        }
    }
    public void next()
    {
        print(PlayerPrefs.GetInt("Levelno"));
        
        // Caps progress at 20: a value of 19 becomes 20, while 20 or more stays, so the same level
        // loads again.
        if (PlayerPrefs.GetInt("Levelno") <= 19)
        {

            PlayerPrefs.SetInt("Levelno", PlayerPrefs.GetInt("Levelno") + 1);
            level.levelno = PlayerPrefs.GetInt("Levelno");
        }

        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + LevelManager._levelManagerInstance.TotalBonus);
        StartCoroutine(LevelManager._levelManagerInstance.LoadAsynchronously("level all"));
        if (PlayerPrefs.GetInt("noAdd") == 0)
        {
            LevelManager._levelManagerInstance.admob.showAdMob();
        }
    }

    public IEnumerator StarShow()
    {
        // Waits 0.05 s before reading StarValue, so it has to be run with StartCoroutine.
        yield return new WaitForSeconds(0.05f);
        // A StarValue of 0 or above 3 matches no branch and leaves the stars as they were.
        if (LevelManager._levelManagerInstance.StarValue == 3)
        {
            Star1.SetActive(true);
            Star2.SetActive(true);
            Star3.SetActive(true);
        }
        else if (LevelManager._levelManagerInstance.StarValue == 2)
        {
            Star1.SetActive(true);
            Star2.SetActive(true);
            Star3.SetActive(false);
        }
        else if (LevelManager._levelManagerInstance.StarValue == 1)
        {
            Star1.SetActive(true);
            Star2.SetActive(false);
            Star3.SetActive(false);
        }
    }
    //====================Back to level ==========
    public void Level()
    {
        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + LevelManager._levelManagerInstance.TotalBonus);
        SceneManager.LoadScene("missionScene");
        if (PlayerPrefs.GetInt("noAdd") == 0)
        {
            LevelManager._levelManagerInstance.admob.showAdMob();
        }
    }
}
