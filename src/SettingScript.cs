/*
 * Drives a settings panel that keeps a sound volume and a control scheme in PlayerPrefs and
 * mirrors them onto NGUI widgets. Awake seeds "SOUND" from the scene's "Music" AudioSource when
 * absent, then pushes the stored value to both the slider and that source. Start does the same for
 * "ControlSelection", defaulting to 2. Button handlers write those keys back and swap button
 * sprites, and others show or hide the panel objects.
 */
using UnityEngine;
using UnityEngine.UI;
public class SettingScript : MonoBehaviour {

    public GameObject box;
    public GameObject GDPRBOX;

    public GameObject soundObj;
    public GameObject MusicObj;
    AudioListener listener;
    AudioSource myaudio;
    public UIButton Steer;
    public UIButton arrowButton;
    public void Awake()
    {
        // Awake runs before Start, so the cached AudioSource and the slider value are ready before
        // Start reads "SOUND" again.
        myaudio = GameObject.Find("Music").GetComponent<AudioSource>();
        print(soundObj.GetComponent<UISlider>().value+"+"+PlayerPrefs.GetFloat("SOUND"));

        // On first run the key is seeded with the source's current volume, so the slider starts at
        // the scene's level rather than 0.
        if (!PlayerPrefs.HasKey("SOUND"))
        {
            PlayerPrefs.SetFloat("SOUND", myaudio.volume);
        }
        
        soundObj.GetComponent<UISlider>().value = PlayerPrefs.GetFloat("SOUND");
        myaudio.volume = PlayerPrefs.GetFloat("SOUND");
        
    }
    // Use this for initialization
    void Start () {
        if (!PlayerPrefs.HasKey("ControlSelection"))
        {
            print("coin");
            PlayerPrefs.SetInt("ControlSelection", 2);
            
        }
       
        // Value 1 highlights the touch-arrow button and 2 the steering button; any other stored
        // value leaves both sprites as they are.
        if (PlayerPrefs.GetInt("ControlSelection") == 1)
        {
            arrowButton.gameObject.GetComponent<UIButton>().normalSprite = "Select Touch Button";
            Steer.gameObject.GetComponent<UIButton>().normalSprite = "Deselect Steering Button";
        }
        else if (PlayerPrefs.GetInt("ControlSelection") ==2)
        {
            arrowButton.gameObject.GetComponent<UIButton>().normalSprite = "Deselect Touch Button";
            Steer.gameObject.GetComponent<UIButton>().normalSprite = "Select Steering Button";
        }
        soundObj.GetComponent<UISlider>().value = PlayerPrefs.GetFloat("SOUND");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void GDPR()
    {

        box.SetActive(false);
        GDPRBOX.SetActive(true);
    }
    public void Sound()
    {
        
        // The slider value is applied at once and saved, so the next Awake restores it.
        myaudio.volume = soundObj.GetComponent<UISlider>().value;
        PlayerPrefs.SetFloat("SOUND", myaudio.volume);
    }
    public void music()
    {
        print("music");
    }
    public void Setting()
    {
        box.SetActive(true);
    }
    public void Share()
    {
        string link = "https://play.google.com/store/apps/details?id=" +Application.identifier;
        Application.OpenURL(link);
    }
    public void ArrowSelection()
    { 
        print("1");
        // Must match the value Start checks, so the highlight survives a scene reload.
        PlayerPrefs.SetInt("ControlSelection",1);
        arrowButton.gameObject.GetComponent<UIButton>().normalSprite = "Select Touch Button";
        Steer.gameObject.GetComponent<UIButton>().normalSprite = "Deselect Steering Button";
    }
    public void SteeringSelection()
    {
        print(PlayerPrefs.GetInt("ControlSelection"));
        print(PlayerPrefs.GetInt("ControlSelection"));
        PlayerPrefs.SetInt("ControlSelection",2);
        arrowButton.gameObject.GetComponent<UIButton>().normalSprite = "Deselect Touch Button";
        Steer.gameObject.GetComponent<UIButton>().normalSprite = "Select Steering Button";
    }
    public void Back()
    {
        box.SetActive(false);
    }
}
