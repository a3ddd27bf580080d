/*
 * Spawns the player's chosen tuk-tuk at a spawn point when the scene starts, then points the car
 * camera at it. Start gathers every Transform under this object into TukTukPosList and reads the
 * mode string from PlayerPrefs. In Free mode the car always appears at list index 2. In Challange
 * mode the camera and the car are both placed at the index equal to level.levelno. SelectTukTuk
 * must run before any Instantiate call, because it sets the Tuktukprefab that gets spawned.
 */
using System.Collections.Generic;
using UnityEngine;

public class tuktukManage : MonoBehaviour {

    /// <summary>
    /// Holds the spawned instance. It is assigned only when a mode and level branch actually
    /// instantiates a car.
    /// </summary>
    private GameObject    Auto;
    /// <summary>
    /// Any value set in the Inspector is replaced by SelectTukTuk in both modes before it is
    /// spawned.
    /// </summary>
    public GameObject     Tuktukprefab;


    /// <summary>
    /// Start appends to this list, so entries assigned in the Inspector stay ahead of the children
    /// and shift every index used below.
    /// </summary>
    public List<GameObject> TukTukPosList = new List<GameObject>();
    /// <summary>
    /// Needs at least four prefabs, because SelectTukTuk reads indices 0 through 3.
    /// </summary>
    public List<GameObject> TukTukprefabList = new List<GameObject>();

    private Vector3 InitPos;
    /// <summary>
    /// Cached in Awake so that it is ready when Start runs, since Start moves it and sets its
    /// target.
    /// </summary>
    private RCCCarCamera rccmainCamera;

    void Awake()
    {
        rccmainCamera = FindObjectOfType<RCCCarCamera>();
    }


    private void Start()
    {

        // The result includes this object's own Transform first, so index 0 is the container and
        // the spawn points begin at index 1. Nested grandchildren are also included and take
        // indices in depth-first order.
        Transform[] PosChildren = gameObject.GetComponentsInChildren<Transform>(); 

        foreach (Transform child in PosChildren)
        {
            TukTukPosList.Add(child.gameObject);
        }

        // The comparison is exact and case-sensitive. Any other stored value skips spawning
        // entirely, but Start still goes on to bind the camera.
        if(PlayerPrefs.GetString("MODE")== "Free")
        {
            SelectTukTuk();
            // Free mode ignores the level number and always uses the second child point at index
            // 2.
            InitPos = TukTukPosList[2].transform.position;
            Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[2].transform.localRotation);
        }
        else  if (PlayerPrefs.GetString("MODE") == "Challange")
        {
            // Only the Challange branch repositions the camera. In Free mode the camera keeps its
            // scene position and only gets a target.
            camerapos();
            SelectTukTuk();
            
            TuktukInitialPosition();
        }

       
        // This works only if the spawned prefab, or some other object in the scene, carries the
        // Player tag. FindGameObjectWithTag returns the first match it finds.
        rccmainCamera.playerCar = GameObject.FindGameObjectWithTag("Player").transform;
    }

    /// <summary>
    /// Moves only the camera position. Its rotation is left unchanged.
    /// </summary>
    void camerapos()
    {
        // A level outside 1 to 20 matches no case, so the camera stays where it is. For example,
        // level 7 copies the position of TukTukPosList[7].
        switch (level.levelno)
        {
            // Every case has the same form; a new level needs a matching case here and in
            // TuktukInitialPosition.
            case 1: rccmainCamera.transform.position = TukTukPosList[1].transform.position; break;
            case 2: rccmainCamera.transform.position = TukTukPosList[2].transform.position; break;
            case 3: rccmainCamera.transform.position = TukTukPosList[3].transform.position; break;
            case 4: rccmainCamera.transform.position = TukTukPosList[4].transform.position; break;
            case 5: rccmainCamera.transform.position = TukTukPosList[5].transform.position; break;
            case 6: rccmainCamera.transform.position = TukTukPosList[6].transform.position; break;
            case 7: rccmainCamera.transform.position = TukTukPosList[7].transform.position; print("7"); break;
            case 8: rccmainCamera.transform.position = TukTukPosList[8].transform.position; break;
            case 9: rccmainCamera.transform.position = TukTukPosList[9].transform.position; break;
            case 10: rccmainCamera.transform.position = TukTukPosList[10].transform.position; break;
            case 11: rccmainCamera.transform.position = TukTukPosList[11].transform.position; break;
            case 12: rccmainCamera.transform.position = TukTukPosList[12].transform.position; break;
            case 13: rccmainCamera.transform.position = TukTukPosList[13].transform.position; break;
            case 14: rccmainCamera.transform.position = TukTukPosList[14].transform.position; break;
            case 15: rccmainCamera.transform.position = TukTukPosList[15].transform.position; break;
            case 16: rccmainCamera.transform.position = TukTukPosList[16].transform.position; break;
            case 17: rccmainCamera.transform.position = TukTukPosList[17].transform.position; break;
            case 18: rccmainCamera.transform.position = TukTukPosList[18].transform.position; break;
            case 19: rccmainCamera.transform.position = TukTukPosList[19].transform.position; break;
            case 20: rccmainCamera.transform.position = TukTukPosList[20].transform.position; break;
        }
    }


    /// <summary>
    /// Translates the saved selection into a prefab. A selection of n maps to
    /// TukTukprefabList[n-1].
    /// </summary>
    void SelectTukTuk()
    {
        print("select" + PlayerPrefs.GetInt("SELECTED_BUS"));
        // PlayerPrefs.GetInt returns 0 when the key is missing, so a fresh install falls through
        // to the default case.
        switch (PlayerPrefs.GetInt("SELECTED_BUS"))
        {
            case 1:
                print("black");
                Tuktukprefab = TukTukprefabList[0];
                break;
            case 2:
                print("Green");
                Tuktukprefab = TukTukprefabList[1];
                break;
            case 3:
                // Cases 3 and 4 print the same label but pick different prefabs.
                print("THai");
                Tuktukprefab = TukTukprefabList[2];
                break;
            case 4:
                print("THai");
                Tuktukprefab = TukTukprefabList[3];
                break;
           

            // Covers 0, negative values and anything above 4, so an unexpected selection still
            // spawns the first prefab.
            default:
                Tuktukprefab = TukTukprefabList[0];
                break;
        }

    }

    /// <summary>
    /// Spawns the car at the same index that camerapos used, so the camera starts on top of the
    /// car. Both switches have to stay in step whenever a level is added.
    /// </summary>
    void TuktukInitialPosition()
    {
        // A level with no case spawns nothing. Auto then stays unset, and only a Player-tagged
        // object that is already in the scene can become the camera target.
        switch (level.levelno)
        {
            case 1:
                // For example, level 12 takes both its position and its localRotation from
                // TukTukPosList[12].
                InitPos = TukTukPosList[1].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[1].transform.localRotation); break;
            case 2:
                InitPos = TukTukPosList[2].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[2].transform.localRotation); break;
            case 3:
                InitPos = TukTukPosList[3].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[3].transform.localRotation); break;
            case 4:
                InitPos = TukTukPosList[4].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[4].transform.localRotation); break;
            case 5:
                InitPos = TukTukPosList[5].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[5].transform.localRotation); break;
            case 6:
                InitPos = TukTukPosList[6].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[6].transform.localRotation); break;
            case 7:
                InitPos = TukTukPosList[7].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[7].transform.localRotation); break;
            case 8:
                InitPos = TukTukPosList[8].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[8].transform.localRotation); break;
            case 9:
                InitPos = TukTukPosList[9].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[9].transform.localRotation); break;
            case 10:
                InitPos = TukTukPosList[10].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[10].transform.localRotation); break;
            case 11:
                InitPos = TukTukPosList[11].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[11].transform.localRotation); break;
            case 12:
                InitPos = TukTukPosList[12].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[12].transform.localRotation); break;
            case 13:
                InitPos = TukTukPosList[13].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[13].transform.localRotation); break;
            case 14:
                InitPos = TukTukPosList[14].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[14].transform.localRotation); break;
            case 15:
                InitPos = TukTukPosList[15].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[15].transform.localRotation); break;
            case 16:
                InitPos = TukTukPosList[16].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[16].transform.localRotation); break;
            case 17:
                InitPos = TukTukPosList[17].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[17].transform.localRotation); break;
            case 18:
                InitPos = TukTukPosList[18].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[18].transform.localRotation); break;
            case 19:
                InitPos = TukTukPosList[19].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[19].transform.localRotation); break;
            case 20:
                InitPos = TukTukPosList[20].transform.position;
                Auto = Instantiate(Tuktukprefab, InitPos, TukTukPosList[20].transform.localRotation); break;
          
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
