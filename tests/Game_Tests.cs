/*
 * Drives level play through the shared Playing helpers. Each test feeds scripted clicks, holds and
 * waits to Play, then checks the returned screen text along with component state looked up by
 * object name. Start and Jump are reusable step sequences: Start opens the first level and waits,
 * and Jump takes the ball from the start platform into the air. Tests that depend on sound or hard
 * mode set PlayerPrefs before their first Play, so the level starts with those values.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Game_Tests : Playing
{
    /// <summary>
    /// Controls line expected while a level runs. The finish tests append the finish panel's
    /// controls to it, so its order must match the screen exactly.
    /// </summary>
    const string Game_Controls = "controls: Jump Color J_Left J_Right Pause Skip";
    /// <summary>
    /// Waits a full second after opening the level, so the first press is not lost to the jump
    /// cooldown seen in the cooldown test.
    /// </summary>
    static readonly string [] Start = { "click Play", "click Level_1_1", "wait 1" };
    /// <summary>
    /// Takes two clicks because the first only lowers the start platform and leaves the ball held;
    /// only the second launches it.
    /// </summary>
    static readonly string [] Jump = { "click Jump", "click Jump" };

    /// <summary>
    /// Looked up by name on every read rather than cached, so each access finds the Player object
    /// in the current scene.
    /// </summary>
    static Rigidbody2D Ball { get { return Part<Rigidbody2D> ("Player"); } }

    /// <summary>
    /// The platform's state is read from its particle size: above 0.5 means raised, below 0.1 means
    /// lowered.
    /// </summary>
    static ParticleSystem Start_Platform { get { return GameObject.Find ("Start_Line").GetComponentInChildren<ParticleSystem> (); } }

    [Fact]
    public void Level_One_Loads_With_Walls_Camera_Light_And_Sound_Setting ()
    {
        // Waits only 0.1 s, so this checks the state straight after loading.
        string screen = Play ("click Play", "click Level_1_1", "wait 0.1");
        Assert.StartsWith ("scene 2\n" + Game_Controls, screen);
        Assert.NotNull (GameObject.Find ("1_Level(Clone)"));
        // The ball starts held at (0, -3) with the camera on it, in the White world with no
        // negative.
        Assert.Contains ("ball (0.00, -3.00) held, trail off, camera (0.00, -3.00)\nworld White, negative 0.00", screen);
        Assert.Equal (-10f, Part<Transform> ("Main_Camera").position.z);
        Assert.Equal ("Wall_Right", Part<Levels_Wall> ("Parameters").Wall_Right.name);
        // No sound setting is saved here, so the level's audio starts muted.
        Assert.True (Part<AudioSource> ("Level_Manager").mute);
    }

    [Fact]
    public void The_Ball_Rolls_With_The_Touch_Buttons_Trails_And_The_Camera_Follows_Between_The_Walls ()
    {
        Assert.Contains ("trail off", Play (Start));
        // After both jump clicks the ball is free and its trail turns on; holding right for one
        // second brings its x speed to about 5.
        Assert.Contains ("free, trail on", Play (Jump.Concat (new [] { "wait 2", "hold J_Right", "wait 1" }).ToArray ()));
        Assert.Equal (5f, Ball.velocity.x, 0.2f);
        // Between the walls the camera's x matches the ball's x exactly.
        Assert.Equal (Ball.transform.position.x, Part<Transform> ("Main_Camera").position.x);
        float right = Ball.velocity.x;
        // With both buttons held, left does not cancel right, so the speed stays unchanged.
        Play ("hold J_Left", "wait 0.5");
        Assert.Equal (right, Ball.velocity.x);
        // Left alone slows the ball gradually: from about 5 it drops by about 2 in 0.4 s, to
        // roughly 3, and is still moving right.
        Play ("release J_Right", "wait 0.4");
        Assert.Equal (right - 2f, Ball.velocity.x, 0.2f);
        Play ("release J_Left", "wait 2");
        // The ball passes x 6 while the camera stops at 6; the camera still follows the ball's y.
        Assert.True (Ball.transform.position.x > 6);
        Assert.Equal (6f, Part<Transform> ("Main_Camera").position.x);
        Assert.Equal (Ball.transform.position.y, Part<Transform> ("Main_Camera").position.y);
    }

    [Fact]
    public void The_First_Press_Lowers_The_Start_Platform_And_The_Next_Jumps ()
    {
        // Sound effects are turned on so the screen's sounds line reports the jump sound.
        PlayerPrefs.SetInt ("Sound_Effects_Trigger", 1);
        Play (Start);
        Assert.True (Start_Platform.startSize > 0.5f);
        // The first click lowers the platform within 0.6 s, but the ball stays held at the start.
        Assert.Contains ("ball (0.00, -3.00) held", Play ("click Jump", "wait 0.6"));
        Assert.True (Start_Platform.startSize < 0.1f);
        Assert.EndsWith ("sounds: Jump_S", Play ("click Jump"));
        Play ("wait 0.1");
        // 0.1 s after the second click the upward speed is 2.
        Assert.Equal (2f, Ball.velocity.y, 0.01f);
    }

    [Fact]
    public void A_Jump_Needs_Its_Cooldown_And_Comes_Back_Only_On_A_Jump_On_Surface ()
    {
        PlayerPrefs.SetInt ("Sound_Effects_Trigger", 1);
        // This first click comes only 0.5 s after loading, so it is too early and the platform
        // stays raised.
        Play ("click Play", "click Level_1_1", "wait 0.5", "click Jump");
        Assert.True (Start_Platform.startSize > 0.5f);
        Play ("wait 0.5", "click Jump", "click Jump", "wait 1.5", "click Jump");
        Assert.Equal (2f, Ball.velocity.y, 0.01f);
        // Holding left for 0.6 s ends with the Down_S sound.
        Assert.EndsWith ("sounds: Down_S", Play ("hold J_Left", "wait 0.6"));
        // The next jump after Down_S gives vertical speed 4, twice the 2 seen before.
        Play ("release J_Left", "click Jump", "wait 0.1");
        Assert.Equal (4f, Ball.velocity.y, 0.01f);
    }

    [Fact]
    public void Color_Fades_The_Negative_And_Swaps_The_Worlds_At_The_Midpoint_Both_Ways ()
    {
        Play (Start);
        // The negative fades over about 0.8 s. At 0.2 s it reads 0.43 and the world is still
        // White; at 0.3 s it reads 0.63 and the world is Black. The swap therefore falls between
        // the two, at the midpoint.
        Assert.Contains ("world White, negative 0.43", Play ("click Color", "wait 0.2"));
        Assert.Contains ("world Black, negative 0.63", Play ("wait 0.1"));
        Assert.Contains ("world Black, negative 1.00", Play ("wait 0.5"));
        // A second click runs the fade backwards: 0.57 stays Black, 0.37 is White again, and it
        // ends at 0.00.
        Assert.Contains ("world Black, negative 0.57", Play ("click Color", "wait 0.2"));
        Assert.Contains ("world White, negative 0.37", Play ("wait 0.1"));
        Assert.Contains ("world White, negative 0.00", Play ("wait 0.5"));
    }

    [Theory]
    [InlineData (false)]
    [InlineData (true)]
    public void A_Hazard_Explodes_The_Ball_Once_And_It_Respawns_On_The_Raised_Platform (bool trigger)
    {
        PlayerPrefs.SetInt ("Sound_Effects_Trigger", 1);
        Play (Start);
        // Runs once with the hazard collider as a trigger and once as solid, so both kinds of
        // contact must explode the ball.
        Part<Collider2D> ("Player_Dead").isTrigger = trigger;
        // Rolling left for 1.5 s after the jump reaches the hazard. The ball then ends back at the
        // start, held, with its trail off.
        string screen = Play (Jump.Concat (new [] { "hold J_Left", "wait 1.5", "release J_Left" }).ToArray ());
        Assert.Contains ("ball (0.00, -3.00) held, trail off", screen);
        // Exactly one explosion must exist, so the hit is handled once even though contact may
        // last several frames.
        Assert.Single (Host.Objects, o => o.name == "Explosion(Clone)");
        Assert.True (Start_Platform.startSize > 0.5f);
        // The platform is raised again, so respawn repeats the two-click start: the first click
        // keeps the ball held and the second frees it.
        Assert.Contains ("held", Play ("click Jump"));
        Assert.Contains ("free", Play ("click Jump"));
    }

    [Fact]
    public void The_Finish_Platform_Finishes_The_Level ()
    {
        Play (Start);
        // Jumping and holding right for 2.5 s reaches the finish platform from the start.
        string screen = Play (Jump.Concat (new [] { "hold J_Right", "wait 2.5" }).ToArray ());
        Assert.Equal (Game_Controls + " Next_Level Level_Complete Main_Menu_F", Controls (screen));
        Assert.Contains ("held", screen);
        // The finish line's particles change on arrival, to a lifetime of 10 and an emission rate
        // of 100.
        Assert.Equal (10f, Part<ParticleSystem> ("Finish_Line").startLifetime);
        Assert.Equal (100f, Part<ParticleSystem> ("Finish_Line").emission.rate.constant);
    }

    [Fact]
    public void After_Level_28_Only_Game_Complete_Answers_And_It_Leads_To_The_Menu ()
    {
        // The keys are zero-based, so Progress(27) saves keys 0 to 26 and the 28th level,
        // Level_7_4, is the furthest unlocked.
        Progress (27);
        string screen = Play (new [] { "click Play", "click Level_7_4", "wait 1" }.Concat (Jump).Concat (new [] { "hold J_Right", "wait 2.5" }).ToArray ());
        Assert.Equal (Game_Controls + " Game_Complete_B", Controls (screen));
        Assert.StartsWith ("scene 1", Play ("click Game_Complete_B", "wait 1"));
        // Finishing it saves key 27, the 28th level.
        Assert.Equal (1, PlayerPrefs.GetInt ("27_lvl_Complete"));
    }

    [Fact]
    public void Next_Level_And_The_Menu_Save_The_Level_As_Complete ()
    {
        // Finishing level 1 and pressing Next_Level loads the second level's prefab.
        Play (Start.Concat (Jump).Concat (new [] { "hold J_Right", "wait 2.5", "release J_Right", "click Next_Level", "wait 1" }).ToArray ());
        Assert.NotNull (GameObject.Find ("2_Level(Clone)"));
        Play (new [] { "wait 1" }.Concat (Jump).Concat (new [] { "hold J_Right", "wait 2.5", "release J_Right", "click Main_Menu_F", "wait 1" }).ToArray ());
        // After level 2 is finished through Main_Menu_F, the page shows levels 1 to 3, so both
        // exits saved their level as complete.
        Assert.Equal ("controls: Menu_B Level_Name_1 Level_1_1 Level_2_1 Level_3_1", Controls (Play ("click Play")));
    }

    [Fact]
    public void Pause_Stops_The_Ball_And_Continue_Brings_Everything_Back ()
    {
        Play (Start.Concat (Jump).ToArray ());
        string paused = Play ("click Pause");
        Assert.Equal ("controls: Background_Pause Continue Main_Menu", Controls (paused));
        // One second of waiting returns an identical screen, so nothing moves while paused.
        Assert.Equal (paused, Play ("wait 1"));
        string resumed = Play ("click Continue", "wait 0.5");
        Assert.Equal (Game_Controls, Controls (resumed));
        // Continue restores the game controls, and the third screen line changes within 0.5 s, so
        // play has resumed.
        Assert.NotEqual (paused.Split ('\n') [2], resumed.Split ('\n') [2]);
    }

    [Theory]
    [InlineData (1, 1f)]
    [InlineData (0, 0f)]
    public void In_Hard_Mode_The_Wind_Moves_The_Ball (int hard_Mode, float x)
    {
        // With hard mode on, the wind pushes the airborne ball to x of about 1 within a second;
        // with it off, the ball stays at x 0.
        PlayerPrefs.SetInt ("Hard_Mode_Trigger", hard_Mode);
        Play (Start.Concat (Jump).Concat (new [] { "wait 1" }).ToArray ());
        Assert.Equal (x, Ball.transform.position.x, 0.1f);
    }
}
