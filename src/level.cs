/*
 * Runs the mission-select screen. Start hides the unlock-all label once "MISSION" reaches 19. It
 * then unlocks the first MISSION+1 of the first twenty child buttons, locks the rest, and paints
 * earned stars from the "LEVEL{n}STAR" keys onto _allLevelList. Each levelN button stores its
 * number in the static levelno and in "Levelno". It then loads "level all" asynchronously behind a
 * loading screen with a fill bar. Because levelno is static, other scripts such as the completion
 * panel can change it across scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class level : MonoBehaviour {

    public List<GameObject> _allLevelList;
    public List<GameObject> ArrowList = new List<GameObject>();
    /// <summary>
    /// Static so it outlives scene loads; LoadAsynchronously reads it for the loading label.
    /// </summary>
    public static int levelno;
    AsyncOperation ao;
    public GameObject _loadingScreen;
    public GameObject fill;
    public UISprite fillImg;

    [HideInInspector]
    public ChatboostAds chatboost;

    public UILabel levelnoShow;

    public GameObject Unlockall_label;
    void Start ()
    {
        if (PlayerPrefs.GetInt("MISSION") >= 19)
        {
            Unlockall_label.SetActive(false);
        }
        missionController();
        StarManagement();
        // back shows an ad through chatboost when "noAdd" is 0, so a ChatboostAds must exist in
        // the scene.
        chatboost = FindObjectOfType<ChatboostAds>();
    }

 
    public void back()
    {
        SceneManager.LoadScene("modeScene");
        print(PlayerPrefs.GetInt("MISSION"));
        if (PlayerPrefs.GetInt("noAdd") == 0)
        {
            chatboost.showAds();
        }
    }

void Update () {
    }
    //==========================Asynchronous ==============
    IEnumerator LoadAsynchronously(string levelName)
    {
        ao = SceneManager.LoadSceneAsync(levelName);
        _loadingScreen.SetActive(true);
        // Pads one-digit numbers: level 7 shows "07" and level 12 shows "12".
        if (levelno <= 9)
        {
            levelnoShow.text = "0" + levelno.ToString();
        }
        else
        {
            levelnoShow.text = levelno.ToString();
        }
        // Updates the bar once per frame, via yield return null, until the load reports isDone.
        while (!ao.isDone)
        {
            fillImg.fillAmount = ao.progress;
            yield return null;
        }
    }
    public void missionController()
    {
        // Child i is mission i+1, so with MISSION = 3, children 0 to 3 are unlocked and 4 to 19
        // are locked. This object needs at least twenty children, each with a UIButton, a
        // BoxCollider and a first child UISprite that is shown only while locked.
        for (int i = 0; i <= 19; i++)
        {
            if (i <= PlayerPrefs.GetInt("MISSION"))
            {
                print("gggg" + gameObject.transform.GetChild(5).name);
                gameObject.transform.GetChild(i).GetComponent<UIButton>().enabled = true;
                gameObject.transform.GetChild(i).GetComponent<BoxCollider>().enabled = true;
                gameObject.transform.GetChild(i).GetChild(0).GetComponent<UISprite>().enabled = false;

            }
            else
            {
              
                gameObject.transform.GetChild(i).GetComponent<UIButton>().enabled = false;
                gameObject.transform.GetChild(i).GetComponent<BoxCollider>().enabled = false;
                gameObject.transform.GetChild(i).GetChild(0).GetComponent<UISprite>().enabled = true;
            }
        }
    }
    //====== star management
    void StarManagement()
    {
        // For each mission i up to MISSION, recolours children 1 through the saved star count of
        // _allLevelList[i-1], so list entry 0 holds mission 1's stars. Example: "LEVEL2STAR" = 2
        // turns children 1 and 2 of _allLevelList[1] yellow. Child 0 of each entry is never
        // recoloured.
        for (int i = 0; i <=PlayerPrefs.GetInt("MISSION"); i++)
        {
            print(i);
            for (int j = 1; j <= PlayerPrefs.GetInt("LEVEL" + i + "STAR"); j++)
            {
                print(_allLevelList[i-1].transform.gameObject.name);
                print("star" + PlayerPrefs.GetInt("LEVEL" + i + "STAR"));
                print(_allLevelList[i - 1].transform.GetChild(j).gameObject.name+"+"+j+"+"+ (PlayerPrefs.GetInt("MISSION")-1));
                _allLevelList[i-1].transform.GetChild(j).gameObject.GetComponent<UISprite>().spriteName = "star_yellow";
            }
        }
    }
    public void LevelAll()
    {
    }


    #region levelfunctions

    /// <summary>
    /// Every levelN handler differs only in its number, which also feeds the padded label in
    /// LoadAsynchronously.
    /// </summary>
    public void level1()
    {
        levelno = 1;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }

    public void level2()
    {
        levelno = 2;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level3()
    {
        levelno = 3;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level4()
    {
        levelno = 4;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level5()
    {
        levelno = 5;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level6()
    {
        levelno = 6;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level7()
    {
        levelno = 7;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level8()
    {
        levelno = 8;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level9()
    {
        levelno = 9;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level10()
    {
        levelno = 10;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level11()
    {
        levelno = 11;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }

    public void level12()
    {
        levelno = 12;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level13()
    {
        levelno = 13;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level14()
    {
        levelno = 14;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level15()
    {
        levelno = 15;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level16()
    {
        levelno = 16;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level17()
    {
        levelno = 17;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level18()
    {
        levelno = 18;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level19()
    {
        levelno = 19;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    public void level20()
    {
        levelno = 20;
        PlayerPrefs.SetInt("Levelno", levelno);
        StartCoroutine(LoadAsynchronously("level all"));
    }
    #endregion

}
