/*
 * Runs the home screen. Start gives 500 coins on first launch, hides the special-offer board while
 * "specialOffer" is 0, and finds the ad helpers. Each frame refreshes the coin label and hides the
 * offer UI once "specialOffer" is 1. Buttons load the garage or the shop, or open an external
 * page.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

#pragma warning disable 618
public class UiControllerScript : MonoBehaviour
{
	public UILabel coinlebel;
    public GameObject specialofferBoard,SpecialOfferkit;
    public GameObject  unityprivacy;
    [HideInInspector]
    public ChatboostAds chatboost;
    [HideInInspector]
    public admobScript admob;
    void Start()
    {
        if (!PlayerPrefs.HasKey("COIN"))
        {
            print("coin");
            PlayerPrefs.SetInt("COIN", 500);
        }
        if (PlayerPrefs.GetInt("specialOffer") == 0)
        {
            specialofferBoard.SetActive(false);
        }
       
        // The ad components are looked up here rather than assigned in the Inspector; PLAY calls
        // admob, so it needs an admobScript in the scene.
        chatboost = FindObjectOfType<ChatboostAds>();
        admob = FindObjectOfType<admobScript>();
    }

    public void BAckSpecial()
    {
        specialofferBoard.SetActive(false);
        unityprivacy.SetActive(true);
       
    }
    // Update is called once per frame
    void Update ()
    {
        coinlebel.text = PlayerPrefs.GetInt("COIN").ToString();
        if (PlayerPrefs.GetInt("specialOffer") == 1)
        {
            SpecialOfferkit.SetActive(false);
            specialofferBoard.SetActive(false);
        }
	}

    public void PLAY()
    {
        if (PlayerPrefs.GetInt("noAdd") == 0)
        {
            admob.showAdMob();
            
        }
        SceneManager.LoadScene("GarageScene");


    }
    public void InApp()
    {
        // Records where the shop was opened from before loading it.
        PlayerPrefs.SetString("shop", "fromHome");
        SceneManager.LoadScene("SHOP");
    }
    public void option()
    {
       

    }
    public void moregames()
    {
        print("moregames");
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Racing+Games+Android+-+Obvevel+Games");
    }
}
#pragma warning restore 618
