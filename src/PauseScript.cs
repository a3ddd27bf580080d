/*
 * Handles the pause menu: freezing and resuming time, leaving for other scenes, and switching
 * between touch-arrow and steering-wheel controls. The choice is kept in the "ControlSelection"
 * preference (1 arrows, 2 steering). Start reads it to highlight the matching button, and Pause,
 * Continue and Retry read it to set the player's steeringWheelControl flag through the
 * LevelManager instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{
    public GameObject continueButton;
    public GameObject retryButton;
    public GameObject homeButton;
    public GameObject box;
    public UIButton Steer;
    public UIButton arrowButton;
    /// <summary>
    /// Static, so the count survives scene reloads; Retry uses it to show an ad on every second
    /// retry.
    /// </summary>
    public static int retrycount;
    // Start is called before the first frame update
    void Start()
    {
        // An unset preference reads as 0 and matches neither branch, so both buttons keep their
        // scene sprites.
        if (PlayerPrefs.GetInt("ControlSelection") == 1)
        {
            print("1");
            arrowButton.GetComponent<UIButton>().normalSprite = "Select Touch Button";
            Steer.GetComponent<UIButton>().normalSprite = "Deselect Steering Button";
        }
        else
        if (PlayerPrefs.GetInt("ControlSelection") == 2)
        {
            print("2");
            arrowButton.GetComponent<UIButton>().normalSprite = "Deselect Touch Button";
            Steer.GetComponent<UIButton>().normalSprite = "Select Steering Button";
        }
           
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Pause()
    {
        if (PlayerPrefs.GetInt("ControlSelection") == 2)
        {

            LevelManager._levelManagerInstance.playerscript.steeringWheelControl = false; 
        }
        print("pause");
        // A time scale of 0 stops time-scaled updates and physics; Continue, Home, Retry and Level
        // each set it back to 1.
        Time.timeScale = 0;
        box.SetActive(true);
        if (PlayerPrefs.GetInt("ControlSelection") == 2)
        {

            LevelManager._levelManagerInstance.playerscript.steeringWheelControl = false;
        }
    }

    public void Continue()
    {
        Time.timeScale = 1;
        box.SetActive(false);
        // Steering input is re-enabled only for choice 2 and forced off for choice 1; any other
        // value leaves the flag as it was.
        if (PlayerPrefs.GetInt("ControlSelection") == 2)
        {

            LevelManager._levelManagerInstance.playerscript.steeringWheelControl = true;
        }
        else
        if (PlayerPrefs.GetInt("ControlSelection") == 1)
        {
            
            LevelManager._levelManagerInstance.playerscript.steeringWheelControl = false;
        }
    }

    public void Home()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("home");
        if (PlayerPrefs.GetInt("noAdd") == 0)
        {
            LevelManager._levelManagerInstance.chatboost.showAds();
        }
    }

    public void Retry()
    {
        retrycount = retrycount + 1;
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("ControlSelection") == 2)
        {

            LevelManager._levelManagerInstance.playerscript.steeringWheelControl = false;
        }
        // "Challange" mode reloads through the LevelManager's loading coroutine; any other mode
        // value loads the free mode scene.
        if (PlayerPrefs.GetString("MODE") == "Challange")
        {
            StartCoroutine(LevelManager._levelManagerInstance.LoadAsynchronously("level all"));
        }
        else
        {
            SceneManager.LoadScene("freemode");
        }
        // Example: the first retry makes the count 1 and shows no ad, and the second makes it 2
        // and shows one, unless ads were removed.
        if (PlayerPrefs.GetInt("noAdd") == 0 && retrycount % 2 == 0)
        {
            LevelManager._levelManagerInstance.chatboost.showAds();
        }
    }

    public void Level()
    {
        Time.timeScale = 1;
        SceneManager.LoadScene("missionScene");
    }

    public void ArrowSelection()
    {
        print("1");
        // The saved choice is what later Start, Pause, Continue and Retry calls read; the sprites
        // change at once to mark it.
        PlayerPrefs.SetInt("ControlSelection", 1);
        arrowButton.GetComponent<UIButton>().normalSprite = "Select Touch Button";
        Steer.GetComponent<UIButton>().normalSprite = "Deselect Steering Button";
    }

    public void SteeringSelection()
    {
        
        print("2");
        print(PlayerPrefs.GetInt("ControlSelection"));
        PlayerPrefs.SetInt("ControlSelection", 2);
        arrowButton.GetComponent<UIButton>().normalSprite = "Deselect Touch Button";
        Steer.GetComponent<UIButton>().normalSprite = "Select Steering Button";
    }


}
