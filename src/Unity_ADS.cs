/*
 * Shows a rewarded video for the level skip: Show_Rewarded_Video first calls Play_Control on
 * Level_Manager's Skip_lvl, then shows the ad, and Show_Result passes the outcome back as
 * Play_Finished, Play_Skipped or Play_Failed.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Unity_ADS : MonoBehaviour {

    public string Game_Id;

    public void Start_Initialize_ADS()
    {
        // Skip_lvl calls this on every successful check, but the service starts only once.
        if (Advertisement.isInitialized == false)
        {
            Advertisement.Initialize(Game_Id);
        }
    }

    public void Show_Rewarded_Video()
    {
        GameObject.Find("Level_Manager").GetComponent<Skip_lvl>().Play_Control();

        ShowOptions Options = new ShowOptions();
        Options.resultCallback = Show_Result;
        Advertisement.Show("rewardedVideo", Options);
    }

    void Show_Result(ShowResult Result)
    {
        Skip_lvl Skip = GameObject.Find("Level_Manager").GetComponent<Skip_lvl>();

        // Failed and any other result not named here take the last branch.
        if (Result == ShowResult.Finished)
        {
            Skip.Play_Finished();
        }
        else if (Result == ShowResult.Skipped)
        {
            Skip.Play_Skipped();
        }
        else
        {
            Skip.Play_Failed();
        }
    }
}
