/*
 * Runs the shop screen: it shows the coin balance from preferences and greys out offers already
 * bought. Start stores the static instance and, for each purchase flag equal to 1, disables that
 * offer's collider so it takes no taps and swaps its sprite. Back returns to the scene named in
 * the "shop" preference.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SHOP : MonoBehaviour
{
    public UILabel CoinText;
    public GameObject doublerewardobject;
    public GameObject noadobject;
    public GameObject unlockGAmeobject;
    public UISprite doublerewardobjectsp;
    public UISprite noadobjectsp;
    public UISprite unlockGAmeobjectsp;

    public static SHOP _shopInstance;

    // Start is called before the first frame update
    void Start()
    {
        
        _shopInstance = this;

        if (PlayerPrefs.GetInt("UNLOCKALL") == 1)
        {
            unlockGAmeobject.GetComponent<BoxCollider>().enabled = false; 
            unlockGAmeobjectsp.spriteName = "Offers Dull Button";
        }
        if (PlayerPrefs.GetInt("noAdd") == 1)
        {
            noadobject.GetComponent<BoxCollider>().enabled = false;
            noadobjectsp.spriteName = "Offers Dull Button";
        }
        if (PlayerPrefs.GetInt("doubleReward") == 1)
        {
            doublerewardobject.GetComponent<BoxCollider>().enabled = false;
            doublerewardobjectsp.spriteName = "Offers Dull Button";
        }
    }

    // Update is called once per frame
    void Update()
    {
        // This is read every frame, so the label follows coin changes saved anywhere.
        CoinText.text = PlayerPrefs.GetInt("COIN").ToString();
    }

    public void Back() 
    {
        // If the preference holds neither value, Back does nothing.
        if (PlayerPrefs.GetString("shop") == "fromHome")
        {
            SceneManager.LoadScene("home");
        }else
        if (PlayerPrefs.GetString("shop") == "fromGarage")
        {
            SceneManager.LoadScene("GarageScene");
        }
    }
    
}
