/*
 * Puts the app version on a label at start, lets buttons open or close an info box, and opens the
 * privacy policy page.
 */
using UnityEngine;

public class InfoScript : MonoBehaviour {
    public GameObject box;
    public UILabel versionLevel;
    // Use this for initialization
    void Start () {
        versionLevel.text="version " + Application.version;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    public void Info()
    {
        print("hiiii");
       box.SetActive(true);
    }
    public void Back()
    {
        box.SetActive(false);
    }
    public void privacypolicy()
    {
        Application.OpenURL("http://studio.example/privacy-policy.html");
    }
}
