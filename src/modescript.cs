/*
 * Mode-select screen: each button stores the chosen mode in the "MODE" preference and loads the
 * matching scene, or goes back to the garage.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class modeScript : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void ChallangeMode()
    {
        // The stored string is spelled "Challange", so any code that reads it must use that exact
        // spelling.
        PlayerPrefs.SetString("MODE", "Challange");

        SceneManager.LoadScene("missionScene");
    }
    public void FreeMode()
    {
        PlayerPrefs.SetString("MODE", "Free");
        SceneManager.LoadScene("freemode");
    }

    public void Back ()
    {
        SceneManager.LoadScene("GarageScene");
    }


}
