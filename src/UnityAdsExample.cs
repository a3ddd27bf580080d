/*
 * Shows Unity Ads and picks the reward by the name of the GameObject this component sits on. A
 * finished rewarded video adds 500 coins on "FREEcASH", sets double rewards on "Claim", or resumes
 * play on "Continue" through the LevelManager singleton. ExitAdUnity shows a plain ad unless
 * "noAdd" is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


public class UnityAdsExample : MonoBehaviour
{
    int totalCash;

    // Use this for initialization
    void Start()
    {

    }
    public static bool iscontinueads;
    public void ShowRewardedAd()
    {
        // If the placement is not loaded, nothing is shown and no callback fires, so no reward is
        // granted.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }
    public int buttonIndex;
    public void buttonIndexShow(int index)
    {
        buttonIndex = index;
        PlayerPrefs.SetInt("btnindex", index);
    }
    private void HandleShowResult(ShowResult result)
    {
        
        

        switch (result)
        {
            case ShowResult.Finished:
                
                // The branch depends on the object's name, so renaming the button object in the
                // scene turns its reward off.
                if (this.gameObject.name == "FREEcASH")
                {
                    PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + 500);
                    print(this.gameObject.name);
                }

                else if (this.gameObject.name == "Claim"  )
                {
                    LevelManager._levelManagerInstance.DoubleRewards = true;
                    LevelManager._levelManagerInstance.labelShow();
                    
                }
                if (this.gameObject.name == "Continue")
                {
                    LevelManager._levelManagerInstance.Continue();
                }
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }

      
    }
  
    public void ExitAdUnity()

    {
        // IsReady with no argument checks the default placement.
        if(PlayerPrefs.GetInt("noAdd") == 0 && Advertisement.IsReady())
        {
            print("skip");
            Advertisement.Show();
        }
       
    }
}
