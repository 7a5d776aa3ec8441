/*
 * Runs a skip-level panel. Skip_Open freezes time, swaps which buttons are clickable and hides
 * controls through Pause. While the panel is open, Update starts a connection check every two
 * unscaled seconds, and its result either shows an error or enables Skip_5 and starts ad setup.
 * The public Play_ handlers each clear Test_On and set the buttons for their outcome. Start must
 * run first, since every reference is found by object name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Skip_lvl : MonoBehaviour {

    public GameObject Skip, Skip_1, Skip_2, Skip_3, Skip_4, Skip_T, Skip_5, Skip_6;
    public GameObject Back;
    public GameObject Background_Pause;
    public GameObject Pause_B;

    /// <summary>
    /// Only whether the request reports an error is used; the response body is ignored.
    /// </summary>
    private string Test_Url = "http://google.com";
    /// <summary>
    /// Set only by Skip_Open and cleared by every other public handler; pending checks read it
    /// again after their request returns.
    /// </summary>
    private bool Test_On;
    /// <summary>
    /// Counts unscaled seconds, so checks keep firing while timeScale is 0.
    /// </summary>
    private float Timer;

	/// <summary>
	/// Skip_T binds to an object named "Text"; a name not found leaves the field null, and later
	/// GetComponent calls on it throw.
	/// </summary>
	void Start () {
        Skip = GameObject.Find("Skip");
        Skip_1 = GameObject.Find("Skip_1");
        Skip_2 = GameObject.Find("Skip_2");
        Skip_3 = GameObject.Find("Skip_3");
        Skip_4 = GameObject.Find("Skip_4");
        Skip_T = GameObject.Find("Text");
        Skip_5 = GameObject.Find("Skip_5");
        Skip_6 = GameObject.Find("Skip_6");
        Back = GameObject.Find("Back");
        Background_Pause = GameObject.Find("Background_Pause");
        Pause_B = GameObject.Find("Pause");
    }
	
    public void Skip_Open()
    {
        Test_On = true;
        // Skip_Hide and Play_Finished set this back to 1.
        Time.timeScale = 0.00f;

        Skip.GetComponent<Button>().interactable = false;
        Skip_1.GetComponent<Button>().interactable = true;
        Skip_2.GetComponent<Button>().interactable = true;
        Back.GetComponent<Button>().interactable = true;
        Background_Pause.GetComponent<Button>().interactable = true;
        Pause_B.GetComponent<Button>().interactable = false;

        GameObject.Find("Level_Manager").GetComponent<Pause>().Hide_Control();

    }

    /// <summary>
    /// Skip_3 through Skip_6 are disabled here too, since a connection check may have enabled them.
    /// </summary>
    public void Skip_Hide()
    {
        Test_On = false;
        Time.timeScale = 1.00f;

        Skip.GetComponent<Button>().interactable = true;
        Skip_1.GetComponent<Button>().interactable = false;
        Skip_2.GetComponent<Button>().interactable = false;
        Back.GetComponent<Button>().interactable = false;
        Skip_3.GetComponent<Button>().interactable = false;
        Skip_4.GetComponent<Button>().interactable = false;
        Skip_5.GetComponent<Button>().interactable = false;
        Skip_6.GetComponent<Button>().interactable = false;
        Background_Pause.GetComponent<Button>().interactable = false;
        Pause_B.GetComponent<Button>().interactable = true;

        GameObject.Find("Level_Manager").GetComponent<Pause>().Open_Control();

    }

    void Update()
    {
        // Timer also grows while Test_On is false, so the first Update after Skip_Open starts a
        // check at once if more than 2 seconds have built up.
        Timer += Time.unscaledDeltaTime;

        // At 60 fps the unscaled delta is about 0.0167, so a check starts about every 121 frames.
        if(Test_On == true && Timer > 2f)
        {
            Timer = 0f;
            // A new check starts even if the last request is still pending.
            StartCoroutine(Connection_Test());
        }
    }

    IEnumerator Connection_Test()
    {
        WWW Test = new WWW(Test_Url);
        yield return Test;

        if (Test.error != null)
        {
            // The panel may have closed while the request was pending; stopping here keeps stale
            // results from changing the buttons.
            if (Test_On == false)
                yield break;

            Skip_T.GetComponent<Text>().text = "Check your internet connection";
            Skip_3.GetComponent<Button>().interactable = true;
            Skip_4.GetComponent<Button>().interactable = false;
            Skip_5.GetComponent<Button>().interactable = false;
            Skip_6.GetComponent<Button>().interactable = false;
        }
        else
        {
            if (Test_On == false)
                yield break;

            Skip_T.GetComponent<Text>().text = "";
            Skip_3.GetComponent<Button>().interactable = false;
            Skip_5.GetComponent<Button>().interactable = true;
            // Runs on each successful check while Test_On stays true, so about every 2 seconds
            // until a handler clears it.
            GameObject.Find("Unity_ADS").GetComponent<Unity_ADS>().Start_Initialize_ADS();


        }
    }

    public void Play_Control()
    {       
        // Stops checks so a later one cannot turn Skip_5 back on.
        Test_On = false;
        Skip_5.GetComponent<Button>().interactable = false;
        Skip_4.GetComponent<Button>().interactable = true;
    }

    public void Play_Finished()
    {
        Test_On = false;
        Time.timeScale = 1.00f;

        Skip.GetComponent<Button>().interactable = true;
        Skip_1.GetComponent<Button>().interactable = false;
        Skip_2.GetComponent<Button>().interactable = false;
        Back.GetComponent<Button>().interactable = false;
        Skip_3.GetComponent<Button>().interactable = false;
        Skip_4.GetComponent<Button>().interactable = false;
        Skip_5.GetComponent<Button>().interactable = false;
        Skip_6.GetComponent<Button>().interactable = false;
        Background_Pause.GetComponent<Button>().interactable = false;
        Pause_B.GetComponent<Button>().interactable = true;

        GameObject.Find("Level_Manager").GetComponent<Pause>().Open_Control();

        // Called after time and controls are restored.
        GameObject.Find("Player").GetComponent<Control>().Skip_Play();
    }

    public void Play_Skipped()
    {
        Test_On = false;
        Skip_T.GetComponent<Text>().text = "Video was skipped!";
        Skip_3.GetComponent<Button>().interactable = true;
        Skip_6.GetComponent<Button>().interactable = false;
        Skip_4.GetComponent<Button>().interactable = false;
        Skip_5.GetComponent<Button>().interactable = false;
    }

    public void Play_Failed()
    {
        Test_On = false;
        Skip_6.GetComponent<Button>().interactable = true;
        Skip_3.GetComponent<Button>().interactable = false;
        Skip_4.GetComponent<Button>().interactable = false;
        Skip_5.GetComponent<Button>().interactable = false;
    }
}
