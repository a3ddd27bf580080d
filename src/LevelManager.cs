using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Level scene: holds the spawned vehicle, ends a challenge run at the finish or at the time limit,
/// saves the progress and shows the complete or fail panel.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager _levelManagerInstance;
    [HideInInspector]
    public ChatboostAds chatboost;
    [HideInInspector]
    public admobScript admob;
    [HideInInspector]
    public RCCCarControllerV2 playerscript;
    public GameObject completePanel;
    public GameObject failPanel;
    public UILabel rewardLabel;
    // Seconds a challenge run may take.
    public float timeLimit = 180;
    public int FinishPointwheelCount;
    public int wheelcount;
    public int StarValue;
    public int TotalBonus;
    public bool DoubleRewards;
    int vehicleWheels;
    float runTime;
    float failTime;
    bool finished;

    void Awake()
    {
        _levelManagerInstance = this;
    }

    void Start()
    {
        chatboost = FindObjectOfType<ChatboostAds>();
        admob = FindObjectOfType<admobScript>();
        failTime = timeLimit;
    }

    void Update()
    {
        // tuktukManage spawns the vehicle in its Start, so it is looked up on the first frame.
        if (playerscript == null)
        {
            playerscript = GameObject.FindGameObjectWithTag("Player").GetComponent<RCCCarControllerV2>();
            playerscript.steeringWheelControl = PlayerPrefs.GetInt("ControlSelection") == 2;
            vehicleWheels = GameObject.FindGameObjectsWithTag("wheel").Length;
        }
        // Free mode has neither finish nor time limit; deltaTime is 0 while paused.
        if (finished || failPanel.activeSelf || PlayerPrefs.GetString("MODE") != "Challange")
        {
            return;
        }
        runTime += Time.deltaTime;
        if (FinishPointwheelCount >= vehicleWheels)
        {
            LevelComplete();
        }
        else if (runTime >= failTime)
        {
            failPanel.SetActive(true);
        }
    }

    void LevelComplete()
    {
        finished = true;
        StarValue = 1;
        if (runTime <= timeLimit * 2 / 3)
        {
            StarValue = 2;
        }
        if (runTime <= timeLimit / 3)
        {
            StarValue = 3;
        }
        // Progress only rises, so replaying an earlier level keeps what was won.
        if (PlayerPrefs.GetInt("MISSION") < level.levelno)
        {
            PlayerPrefs.SetInt("MISSION", level.levelno);
        }
        if (PlayerPrefs.GetInt("LEVEL" + level.levelno + "STAR") < StarValue)
        {
            PlayerPrefs.SetInt("LEVEL" + level.levelno + "STAR", StarValue);
        }
        completePanel.SetActive(true);
        StartCoroutine(completePanel.GetComponent<completeScript>().StarShow());
        labelShow();
    }

    /// <summary>
    /// 100 coins a star, doubled once the rewarded "Claim" ad was watched.
    /// </summary>
    public void labelShow()
    {
        TotalBonus = StarValue * 100;
        if (DoubleRewards)
        {
            TotalBonus = TotalBonus * 2;
        }
        rewardLabel.text = TotalBonus.ToString();
    }

    /// <summary>
    /// Rewarded "Continue" ad on the fail panel: the run gets its time limit again.
    /// </summary>
    public void Continue()
    {
        failPanel.SetActive(false);
        failTime = runTime + timeLimit;
    }

    public IEnumerator LoadAsynchronously(string levelName)
    {
        AsyncOperation ao = SceneManager.LoadSceneAsync(levelName);
        while (!ao.isDone)
        {
            yield return null;
        }
    }
}
