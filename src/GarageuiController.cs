using UnityEngine;
using UnityEngine.SceneManagement;
public class GarageuiController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Back()
    {
        SceneManager.LoadScene("home");
    }
    public void InApp()
    {
        SceneManager.LoadScene("SHOP");
        // The shop scene can read this key to tell that it was opened from the garage.
        PlayerPrefs.SetString("shop", "fromGarage");
    }
    // The chosen vehicle, 1 to 4, is the one tuktukManage spawns.
    public void Select(int bus)
    {
        PlayerPrefs.SetInt("SELECTED_BUS", bus);
        SceneManager.LoadScene("modeScene");
    }
}
