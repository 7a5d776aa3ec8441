// The start: a console program that does the engine's part. It registers the menu scene (1), the
// game scene (2) and the prefabs with the engine stand-in, then reads the player's input a line at a
// time and prints the screen after each. The tests play through the same scenes and input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Prints the opening screen, then for each line read echoes it after "&gt; " and prints the
    /// screen it leads to; the loop ends when ReadLine returns null at the end of input.
    /// </summary>
    public static void Main ()
    {
        Console.WriteLine (Begin ());
        string line;
        while ((line = Console.ReadLine ()) != null) Console.WriteLine ("\n> " + line + "\n" + Input (line));
    }

    // A fresh start in the menu scene, with nothing saved.
    public static string Begin ()
    {
        // Saved values, time scale, held buttons and the next ad result are static and outlive a
        // scene, so each is reset here, and a second call starts as the first did.
        PlayerPrefs.DeleteAll ();
        Time.timeScale = 1;
        JTGInput.SetButtonValue ("J_Left", 0);
        JTGInput.SetButtonValue ("J_Right", 0);
        Advertisement.Next_Result = ShowResult.Finished;
        // Scene builders keyed by build index: Host.Load runs the one for an index, and a load
        // asked for through SceneManager runs it at the next frame.
        Host.Scenes [1] = Menu_Scene;
        Host.Scenes [2] = Game_Scene;
        // Registering takes each prefab out of the scene objects; the 28 level prefabs, 1_Level to
        // 28_Level, are separate trees with the one layout Level builds.
        Host.Prefab ("Explosion", new GameObject ("Explosion"));
        for (int n = 1; n <= 28; n++) Host.Prefab (n + "_Level", Level (n + "_Level"));
        Host.Load (1);
        // One frame after loading runs Start on the menu's behaviours, so the first screen already
        // shows what they set up.
        Host.Frame ();
        return Screen ();
    }

    // One line of input, then a frame for it to take effect; returns the screen.
    public static string Input (string line)
    {
        // At most two parts, the command and the rest as the name, which may hold spaces; "click
        // Level_1_1" gives the name Level_1_1, and an empty line gives the command "" and so the
        // usage text, with no frame.
        string [] words = line.Trim ().Split (' ', 2);
        string name = words.Length > 1 ? words [1].Trim () : "";
        // Looked up for every command but used only by click and hold; a name that is missing,
        // inactive, not interactable or disabled gives null.
        Selectable control = Answering (GameObject.Find (name));
        double seconds;
        switch (words [0]) {
        case "click":
        case "hold":
            if (control == null) return name + " does not answer\n" + Screen ();
            // hold only marks the touch button as held and needs it to answer; release needs no
            // answering control and clears the value for any name. Flipping isOn reaches the
            // onValueChanged listeners because the value changes.
            if (words [0] == "hold") JTGInput.SetButtonValue (name, 1);
            else if (control is Toggle) ((Toggle)control).isOn = !((Toggle)control).isOn;
            else ((Button)control).onClick.Invoke ();
            break;
        case "release":
            JTGInput.SetButtonValue (name, 0);
            break;
        // Waits seconds*60 frames, rounded, counting the frame after the switch: "wait 0.5" runs
        // 29 here plus 1, so 30 frames; 0 or a negative number still gives one frame. A value that
        // does not parse falls to the usage text.
        case "wait" when double.TryParse (name, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
            for (int frame = (int)Math.Round (seconds * 60); frame > 1; frame--) Host.Frame ();
            break;
        case "ad":
            // Anything but skip or fail means Finished; the choice holds only for the next ad
            // shown.
            Advertisement.Next_Result = name == "skip" ? ShowResult.Skipped : name == "fail" ? ShowResult.Failed : ShowResult.Finished;
            break;
        default:
            return "type: click NAME, hold NAME, release NAME, wait SECONDS, ad finish|skip|fail";
        }
        Host.Frame ();
        return Screen ();
    }

    // Only an active, interactable and enabled control answers a tap.
    static Selectable Answering (GameObject control)
    {
        // GameObject.Find already skips inactive objects, but Screen passes every scene object,
        // inactive ones too, so the active check matters there.
        Selectable selectable = control == null || !control.activeInHierarchy ? null : control.GetComponent<Selectable> ();
        return selectable != null && selectable.interactable && selectable.enabled ? selectable : null;
    }

    public static string Screen ()
    {
        // Lines in order: scene index, the controls that answer (toggles with their state), each
        // non-empty Text, the ball line when both Player and Main_Camera are found, then sounds
        // and opened addresses since the last screen.
        List<string> lines = new List<string> { "scene " + Host.Scene };
        lines.Add ("controls: " + string.Join (" ", Host.Objects.Where (o => Answering (o) != null)
            .Select (o => o.GetComponent<Toggle> () == null ? o.name : o.name + (o.GetComponent<Toggle> ().isOn ? "[on]" : "[off]"))));
        foreach (Text text in Host.Objects.Select (o => o.GetComponent<Text> ()).Where (t => t != null && t.text != "")) lines.Add ("text: " + text.text);
        GameObject player = GameObject.Find ("Player");
        GameObject camera = GameObject.Find ("Main_Camera");
        if (player != null && camera != null) {
            // The ball is "held" while its body is kinematic; the trail is the Line_Render
            // emission. Invariant culture and two decimals give, for example, (0.00, -3.00).
            lines.Add (string.Format (CultureInfo.InvariantCulture, "ball ({0:0.00}, {1:0.00}) {2}, trail {3}, camera ({4:0.00}, {5:0.00})",
                player.transform.position.x, player.transform.position.y, player.GetComponent<Rigidbody2D> ().isKinematic ? "held" : "free",
                GameObject.Find ("Line_Render").GetComponent<ParticleSystem> ().emission.enabled ? "on" : "off", camera.transform.position.x, camera.transform.position.y));
            // White while an active White_Object can be found, else Black.
            lines.Add (string.Format (CultureInfo.InvariantCulture, "world {0}, negative {1:0.00}",
                GameObject.Find ("White_Object") != null ? "White" : "Black", camera.GetComponent<ZENVAVAN_Negative> ().amount));
        }
        if (Host.Played.Count > 0) lines.Add ("sounds: " + string.Join (" ", Host.Played));
        if (Host.Opened.Count > 0) lines.Add ("opened: " + string.Join (" ", Host.Opened));
        // Cleared after printing, so each sound or address shows on one screen only.
        Host.Played.Clear ();
        Host.Opened.Clear ();
        return string.Join ("\n", lines);
    }

    /// <summary>
    /// Builds the menu: one object with Menu and Linker, the named buttons and toggles, then the
    /// click and toggle listeners that call into Menu and Linker.
    /// </summary>
    static void Menu_Scene ()
    {
        GameObject menu_Object = new GameObject ("Menu");
        Menu menu = menu_Object.AddComponent<Menu> ();
        Linker linker = menu_Object.AddComponent<Linker> ();
        // Only these five start interactable; the buttons and toggles below start not
        // interactable, and the toggles off, so they answer only once something turns them on.
        foreach (string name in "Equinox Anger Play Options Logo".Split (' ')) Control_Of<Button> (name, true);
        foreach (string name in "Animation Background_M Sound_Effects Music Hard_Mode FPS Back_L3 Credits Copyright Reserved Mail Rate Other_Games Back_L4 Menu_B".Split (' '))
            Control_Of<Button> (name, false);
        foreach (string name in "Animation_T Background_T Sound_Effects_T Music_T Hard_Mode_T".Split (' ')) Control_Of<Toggle> (name, false);
        for (int page = 1; page <= 4; page++) {
            Control_Of<Button> ("Level_Name_" + page, false);
            for (int k = 1; k <= 7; k++) {
                // Pages of seven: page 2, k 3 gives level 10, so the four pages cover 1 to 28, one
                // per level prefab. level is declared inside the loop, so each lambda keeps its
                // own number.
                int level = 7 * (page - 1) + k;
                Page_Button ("Level_" + k + "_" + page).onClick.AddListener (() => menu.Load_Level (level));
                GameObject.Find ("Level_" + k + "_" + page).AddComponent<UnityEngine.Animation> ();
            }
        }
        Page_Button ("Next_B").onClick.AddListener (menu.Next_Page);
        Page_Button ("Back_B").onClick.AddListener (menu.Back_Page);
        // Listeners run in the order added, so one click on Play runs Pre_Load_Menu, Load_Menu,
        // then Play_LvL.
        Wire ("Play", menu.Pre_Load_Menu, menu.Load_Menu, menu.Play_LvL);
        Wire ("Menu_B", menu.Back_Play);
        Wire ("Options", menu.Level_3_On);
        Wire ("Back_L3", menu.Level_3_Off);
        Wire ("Logo", menu.Level_4_On);
        Wire ("Back_L4", menu.Level_4_Off);
        // Rate and Other_Games reach Linker.Link_Id with ids 1 and 2.
        Wire ("Rate", () => linker.Link_Id (1));
        Wire ("Other_Games", () => linker.Link_Id (2));
        // Only these two toggles get a listener here; the other three change value without telling
        // Menu.
        GameObject.Find ("Sound_Effects_T").GetComponent<Toggle> ().onValueChanged.AddListener (menu.Sound_Effects_Save);
        GameObject.Find ("Hard_Mode_T").GetComponent<Toggle> ().onValueChanged.AddListener (menu.Hard_Mode_Save);
    }

    static void Game_Scene ()
    {
        GameObject manager = new GameObject ("Level_Manager");
        Level_Manager level_Manager = manager.AddComponent<Level_Manager> ();
        Pause pause = manager.AddComponent<Pause> ();
        Finish_Level finish = manager.AddComponent<Finish_Level> ();
        Skip_lvl skip = manager.AddComponent<Skip_lvl> ();
        manager.AddComponent<AudioSource> ();
        // Both backgrounds start inactive, where GameObject.Find cannot see them, so Finish_Level
        // is handed them through these fields.
        finish.Background_On = new GameObject ("Background_On");
        finish.Background_On.SetActive (false);
        finish.Background_On_F = new GameObject ("Background_On_F");
        finish.Background_On_F.SetActive (false);

        // The ball starts at (0, -3) with a kinematic body, which the physics step does not move
        // and which the screen shows as "held".
        GameObject player = Part ("Player", null, 0, -3);
        player.AddComponent<Rigidbody2D> ().isKinematic = true;
        player.AddComponent<Collider2D> ();
        player.AddComponent<ParticleSystem> ();
        player.AddComponent<AudioSource> ();
        player.AddComponent<Animator> ();
        Control control = player.AddComponent<Control> ();
        control.Force_Right = 5;
        control.Force_Up = 100;
        control.Down_S = new AudioClip { name = "Down_S" };
        control.Jump_S = new AudioClip { name = "Jump_S" };
        control.Explosion_S = new AudioClip { name = "Explosion_S" };

        Part ("Platform_Start", null, 0, -4).AddComponent<Platform_Start> ().gameObject.tag = "Jump_On";
        // The inner call runs first: Start_Line is placed at (0, -4), and Start_Particles at the
        // same world point gets local position (0, 0).
        Part ("Start_Particles", Part ("Start_Line", null, 0, -4), 0, -4).AddComponent<ParticleSystem> ();
        Part ("Line_Render", null, 0, -3).AddComponent<ParticleSystem> ();
        // Disabled, so the host neither starts it nor sends it FixedUpdate until something enables
        // it.
        Wind_Control wind = Part ("Wind_Control", null, 0, 0).AddComponent<Wind_Control> ();
        wind.Force = 2;
        wind.enabled = false;
        Part ("Unity_ADS", null, 0, 0).AddComponent<Unity_ADS> ().Game_Id = "placeholder";

        // The six play buttons answer at once; the pause, skip and finish buttons start not
        // interactable.
        foreach (string name in "Jump Color J_Left J_Right Pause Skip".Split (' ')) Control_Of<Button> (name, true);
        foreach (string name in "Background_Pause Continue Main_Menu Skip_1 Skip_2 Skip_3 Skip_4 Skip_5 Skip_6 Back Next_Level Level_Complete Main_Menu_F Game_Complete_B".Split (' '))
            Control_Of<Button> (name, false);
        // Starts empty, so Screen lists it only once a script writes to it.
        new GameObject ("Text").AddComponent<Text> ();
        Wire ("Jump", control.PlayerJump);
        Wire ("Color", level_Manager.Screen_Negative);
        Wire ("Pause", pause.PauseGameOn);
        Wire ("Continue", pause.PauseGameOff);
        Wire ("Main_Menu", finish.Load_Menu);
        Wire ("Main_Menu_F", finish.Load_Menu);
        Wire ("Game_Complete_B", finish.Load_Menu);
        Wire ("Next_Level", finish.NextLevels);
        Wire ("Skip", skip.Skip_Open);
        Wire ("Back", skip.Skip_Hide);
        // Unity_ADS was made active above, so this Find gets it.
        Wire ("Skip_5", GameObject.Find ("Unity_ADS").GetComponent<Unity_ADS> ().Show_Rewarded_Video);
    }

    // The placeholder layout of every level: a hazard up left of the start, a Jump_On surface above
    // it, the finish up right, and the walls the camera stays between.
    static GameObject Level (string name)
    {
        GameObject level = new GameObject (name);
        GameObject camera = Part ("Main_Camera", level, 0, 0);
        // z = -10 is the depth CameraFollow keeps while it tracks the ball.
        camera.transform.position = new Vector3 (0, 0, -10);
        camera.AddComponent<ZENVAVAN_Negative> ();
        camera.AddComponent<CameraFollow> ();
        // The inner call runs first; each world child sits at (0, -5), 5 below its parent.
        Part ("White_World", Part ("White_Object", level, 0, 0), 0, -5);
        Part ("Black_World", Part ("Black_Object", level, 0, 0), 0, -5);
        Part ("Parameters", level, 0, 0).AddComponent<Levels_Wall> ();
        Part ("Wall_Left", level, -6, 0);
        Part ("Wall_Right", level, 6, 0);
        Part ("Point_Light", level, 0, 4).AddComponent<DynamicLight> ();
        GameObject hazard = Part ("Player_Dead", level, -3, -1);
        hazard.tag = "Player_Dead";
        hazard.AddComponent<Collider2D> ().radius = 1;
        GameObject surface = Part ("Jump_On", level, -3, 2);
        surface.tag = "Jump_On";
        surface.AddComponent<Collider2D> ().radius = 2;
        GameObject finish = Part ("Platform_Finish", level, 3, -1);
        finish.tag = "Finish";
        finish.AddComponent<Collider2D> ().isTrigger = true;
        finish.AddComponent<Platform_Finish> ();
        Part ("Finish_Line", level, 3, 0).AddComponent<ParticleSystem> ();
        return level;
    }

    /// <summary>
    /// The parent is set before the position, and the position setter works in world space, so x
    /// and y are world coordinates wherever the parent is.
    /// </summary>
    static GameObject Part (string name, GameObject parent, float x, float y)
    {
        GameObject part = new GameObject (name);
        part.transform.parent = parent == null ? null : parent.transform;
        part.transform.position = new Vector3 (x, y, 0);
        return part;
    }

    static T Control_Of<T> (string name, bool interactable) where T : Selectable, new ()
    {
        T control = new GameObject (name).AddComponent<T> ();
        control.interactable = interactable;
        return control;
    }

    /// <summary>
    /// Level page buttons start not interactable and carry an EventTrigger and an Image besides.
    /// </summary>
    static Button Page_Button (string name)
    {
        Button button = Control_Of<Button> (name, false);
        button.gameObject.AddComponent<EventTrigger> ();
        button.gameObject.AddComponent<Image> ();
        return button;
    }

    /// <summary>
    /// Each listener goes on the Button of the named object, looked up anew per call; if no active
    /// object of that name exists, GetComponent on null throws.
    /// </summary>
    static void Wire (string name, params UnityAction [] calls)
    {
        foreach (UnityAction call in calls) GameObject.Find (name).GetComponent<Button> ().onClick.AddListener (call);
    }
}
