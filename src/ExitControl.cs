/*
 * Drives an exit confirmation dialog. exit shows it with one of five random backgrounds and may
 * show an ad; yes quits; No hides it again; Download opens a link. Start looks up the ad and
 * Exit_Ads components, so exit and Download rely on Start having run.
 */
using UnityEngine;

public class ExitControl : MonoBehaviour
{
    int val;
    public admobScript admob;
    public GameObject CanvasObject;
    public GameObject black;
    public int rang;
    public GameObject BgImg1, BgImg2, BgImg3, BgImg4, BgImg5;
    #region Singleton
    public static ExitControl _exitControlInstance;
    Exit_Ads exitad;
    #endregion
    // Use this for initialization
    void Start()
    {
        admob = FindObjectOfType<admobScript>();
        // The first instance whose Start runs claims the static reference, and later ones leave it
        // as it is.
        if (_exitControlInstance == null)
        {
            _exitControlInstance = this;
        }

        exitad = FindObjectOfType<Exit_Ads>();
    }
    public void exit()
    {
        CanvasObject.SetActive(true);
        print("11111111111");
        black.SetActive(true);

        // Any exception while switching backgrounds is caught and ignored, so the ad check below
        // still runs.
        try
        {
            // The upper bound is exclusive, so rang is 1 to 5. For example, 3 shows BgImg3 and
            // hides the other four.
            rang = Random.Range(1, 6);
            print("rang" + rang);

            if (rang == 1)
            {
                BgImg1.SetActive(true);
                BgImg2.SetActive(false);
                BgImg3.SetActive(false);
                BgImg4.SetActive(false);
                BgImg5.SetActive(false);
            }
            if (rang == 2)
            {
                BgImg2.SetActive(true);
                BgImg1.SetActive(false);
                BgImg3.SetActive(false);
                BgImg4.SetActive(false);
                BgImg5.SetActive(false);
            }
            if (rang == 3)
            {
                BgImg3.SetActive(true);
                BgImg1.SetActive(false);
                BgImg2.SetActive(false);
                BgImg4.SetActive(false);
                BgImg5.SetActive(false);
            }
            if (rang == 4)
            {
                BgImg4.SetActive(true);
                BgImg3.SetActive(false);
                BgImg2.SetActive(false);
                BgImg1.SetActive(false);
                BgImg5.SetActive(false);
            }
            if (rang == 5)
            {
                BgImg5.SetActive(true);
                BgImg3.SetActive(false);
                BgImg1.SetActive(false);
                BgImg2.SetActive(false);
                BgImg4.SetActive(false);
            }
        }
        catch(System.Exception)
        {
        }

        // GetInt returns 0 when the key is unset, so the ad shows unless noAdd holds another
        // value.
        if (PlayerPrefs.GetInt("noAdd") == 0)
        {
            admob.showAdMob();
        }
    }
    public void yes()
    {
        Application.Quit();
    }
    public void No()
    {
        black.SetActive(false);
        CanvasObject.SetActive(false);
    }
    public void Download()
    {
        // A non-empty link from Sprite_Saver is counted through Exit_Ads and then opened;
        // otherwise a fixed store page opens.
        if (Sprite_Saver._Instance.s1Link != string.Empty)
        {
            exitad.GetClickCount();
            Application.OpenURL(Sprite_Saver._Instance.s1Link);
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.train_simulator2018");
        }

    }
}
