/*
 * Provides the Playing base that every test class shares, plus the menu tests built on it. Each
 * test instance restarts the example in its constructor. The assembly attribute turns off parallel
 * runs because tests share the static example, scene lookups and PlayerPrefs. Play sends lines to
 * Example.Input in order and keeps the last screen; Controls reads that screen's second line; Part
 * finds a component by object name. The menu tests seed progress or settings, then check what each
 * page shows.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the example afresh and plays through its scenes and input, as a player would.
public class Playing
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this restart runs before each one.
    /// </summary>
    public Playing () { Example.Begin (); }

    public static string Play (params string [] lines)
    {
        // ToList makes the selector run on every line in order. Calling Last directly on a Select
        // over an array can evaluate only the final element. Called with no lines, Last throws.
        return lines.Select (Example.Input).ToList ().Last ();
    }

    public static string Controls (string screen)
    {
        // A screen of one line has no index 1, so this throws.
        return screen.Split ('\n') [1];
    }

    // Saves the first levels as complete, as finishing them would.
    public static void Progress (int levels)
    {
        // Progress(3) writes the keys 0_lvl_Complete, 1_lvl_Complete and 2_lvl_Complete.
        for (int x = 0; x < levels; x++) PlayerPrefs.SetInt (x + "_lvl_Complete", 1);
    }

    public static T Part<T> (string name)
    {
        // GameObject.Find returns null when no active object has the name, so the GetComponent
        // call then throws.
        return GameObject.Find (name).GetComponent<T> ();
    }
}

public class Menu_Tests : Playing
{
    const string Main = "controls: Equinox Anger Play Options Logo";

    /// <summary>
    /// A page holds seven levels. With 10 complete, level 11 is the fourth on page 2. With 28
    /// complete, page 4 shows all seven.
    /// </summary>
    [Theory]
    [InlineData (0, "Menu_B Level_Name_1 Level_1_1")]
    [InlineData (10, "Menu_B Level_Name_2 Level_1_2 Level_2_2 Level_3_2 Level_4_2 Back_B")]
    [InlineData (28, "Menu_B Level_Name_4 Level_1_4 Level_2_4 Level_3_4 Level_4_4 Level_5_4 Level_6_4 Level_7_4 Back_B")]
    public void Play_Opens_The_Page_Of_The_Saved_Progress (int levels, string controls)
    {
        Progress (levels);
        Assert.Equal ("controls: " + controls, Controls (Play ("click Play")));
    }

    [Fact]
    public void Only_The_Furthest_Unlocked_Level_Plays_Its_Animation_And_Locked_Ones_Are_Faded ()
    {
        // With levels 1 to 3 done, level 4 is the furthest unlocked: it animates and is fully
        // opaque, while the locked level 5 is at half alpha.
        Progress (3);
        Play ("click Play");
        Assert.False (Part<Animation> ("Level_3_1").isPlaying);
        Assert.True (Part<Animation> ("Level_4_1").isPlaying);
        Assert.Equal (1f, Part<Image> ("Level_4_1").color.a);
        Assert.Equal (0.5f, Part<Image> ("Level_5_1").color.a);
    }

    [Fact]
    public void With_All_28_Complete_The_Last_Level_Stops_Its_Animation ()
    {
        Progress (27);
        Play ("click Play");
        Assert.True (Part<Animation> ("Level_7_4").isPlaying);
        // Restarts within the test, so the page is built again after all 28 levels are saved.
        Example.Begin ();
        Progress (28);
        Play ("click Play");
        Assert.False (Part<Animation> ("Level_7_4").isPlaying);
    }

    [Fact]
    public void Back_And_Next_Turn_The_Page ()
    {
        // With 7 complete, level 8 is the first on page 2. Back shows the full page 1 with Next_B,
        // and Next_B returns to page 2.
        Progress (7);
        Assert.Equal ("controls: Menu_B Level_Name_2 Level_1_2 Back_B", Controls (Play ("click Play")));
        Assert.Equal ("controls: Menu_B Level_Name_1 Level_1_1 Level_2_1 Level_3_1 Level_4_1 Level_5_1 Level_6_1 Level_7_1 Next_B",
            Controls (Play ("click Back_B")));
        Assert.Equal ("controls: Menu_B Level_Name_2 Level_1_2 Back_B", Controls (Play ("click Next_B")));
    }

    [Fact]
    public void Menu_B_Goes_Back_To_The_Main_Menu ()
    {
        Assert.Equal (Main, Controls (Play ("click Play", "click Menu_B")));
    }

    [Fact]
    public void An_Unlocked_Level_Starts_And_A_Locked_One_Does_Not ()
    {
        Progress (1);
        // Progress(1) unlocks levels 1 and 2 only. The locked level is refused, with a notice
        // ahead of the unchanged scene 1 screen.
        Assert.StartsWith ("Level_3_1 does not answer\nscene 1", Play ("click Play", "click Level_3_1"));
        Assert.StartsWith ("scene 2", Play ("click Level_2_1"));
        Assert.Equal (2, PlayerPrefs.GetInt ("Level_Number"));
        Assert.NotNull (GameObject.Find ("2_Level(Clone)"));
    }

    [Fact]
    public void Settings_Changed_In_The_Options_Reach_The_Game ()
    {
        // Every toggle shows off before anything is saved.
        Assert.Equal ("controls: Animation Background_M Sound_Effects Music Hard_Mode FPS Back_L3 Animation_T[off] Background_T[off] Sound_Effects_T[off] Music_T[off] Hard_Mode_T[off]",
            Controls (Play ("click Options")));
        // Turning on sound effects and hard mode in the options unmutes the level and player audio
        // and enables the wind.
        Play ("click Sound_Effects_T", "click Hard_Mode_T", "click Back_L3", "click Play", "click Level_1_1", "wait 0.1");
        Assert.False (Part<AudioSource> ("Level_Manager").mute);
        Assert.False (Part<AudioSource> ("Player").mute);
        Assert.True (Part<Wind_Control> ("Wind_Control").enabled);
    }

    [Fact]
    public void Saved_Settings_Show_When_The_Menu_Starts_And_Off_Saves_Zero ()
    {
        // The setting survives a trip through a level and the pause menu back to the main menu.
        Play ("click Options", "click Sound_Effects_T", "click Back_L3", "click Play", "click Level_1_1", "click Pause", "click Main_Menu", "wait 1");
        Assert.Contains ("Sound_Effects_T[on] Music_T[off] Hard_Mode_T[off]", Play ("click Options"));
        Play ("click Sound_Effects_T");
        Assert.Equal (0, PlayerPrefs.GetInt ("Sound_Effects_Trigger"));
    }

    [Fact]
    public void The_Credits_Panel_Opens_And_Closes ()
    {
        // The logo opens the credits panel, and Back_L4 returns to the main menu's controls.
        Assert.Equal ("controls: Credits Copyright Reserved Mail Rate Other_Games Back_L4", Controls (Play ("click Logo")));
        Assert.Equal (Main, Controls (Play ("click Back_L4")));
    }

    [Fact]
    public void The_Store_Links_Open_Their_Pages ()
    {
        // Each store button ends its screen with the page it opened.
        Assert.EndsWith ("opened: market://details?id=com.samplestudio.Equinox", Play ("click Logo", "click Rate"));
        Assert.EndsWith ("opened: market://search?q=pub:Sample+Studio", Play ("click Other_Games"));
    }
}
