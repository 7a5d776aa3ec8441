/*
 * Drives a main menu that has a paged level selector and two side panels. It controls what can be
 * pressed by switching the Button and Toggle interactable flags. Start looks up every fixed object
 * by name and shows the saved settings. Opening the selector takes three steps: Pre_Load_Menu sums
 * saved completion values into all_Complete, Load_Menu picks a page and binds the Level_* fields
 * to that page's objects, and Play_LvL unlocks slots against all_Complete. Next_Page and Back_Page
 * change Page_Shift and rerun the last two steps, while Load_Level and the two save methods write
 * PlayerPrefs values used in scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Menu : MonoBehaviour {

	/// <summary>
	/// Each of these is looked up once in Start by its exact object name. GameObject.Find returns
	/// only active objects, so each must exist and be active when Start runs, or later GetComponent
	/// calls on the null field throw.
	/// </summary>
	private GameObject Equinox;
	private GameObject Anger;
	private GameObject Play;
	private GameObject Options;
	private GameObject Logo;
	private GameObject Credits;
	private GameObject Copyright;
	private GameObject Reserved;
	private GameObject Mail;
	private GameObject Rate;
	private GameObject Other_Games;
	private GameObject Back_L4;
	private GameObject Animation;
	private GameObject Background_M;
	private GameObject Sound_Effects;
	private GameObject Music;
	private GameObject Hard_Mode;
	private GameObject Animation_T;
	private GameObject Background_T;
	private GameObject Sound_Effects_T;
	private GameObject Music_T;
	private GameObject Hard_Mode_T;
	private GameObject FPS;
	private GameObject Back_L3;

	/// <summary>
	/// Every Load_Menu call rebinds these to the objects whose names end in the current page
	/// number, so they refer to one page at a time. Play_LvL, Back_Play, Next_Page and Back_Page
	/// all act on whichever page was bound last.
	/// </summary>
	private GameObject Level_Name;
	private GameObject Level_1;
	private GameObject Level_2;
	private GameObject Level_3;
	private GameObject Level_4;
	private GameObject Level_5;
	private GameObject Level_6;
	private GameObject Level_7;
	private GameObject Next_B;
	private GameObject Back_B;
	private GameObject Menu_B;

	/// <summary>
	/// Pre_Load_Menu fills this from PlayerPrefs, reading only indices 0 to 29. all_Complete is the
	/// sum of those values, and it decides both the page shown and how many slots are unlocked.
	/// </summary>
	private int[] lvl_Complete;
	private int all_Complete;

	/// <summary>
	/// Load_Menu recomputes Page_Number, Levels_Before_Page and Next_Extra on every call.
	/// Page_Shift is kept across calls and changes only in Next_Page and Back_Page.
	/// </summary>
	private int Page_Number;
	private int Levels_Before_Page;
	private int Page_Shift;
	private int Next_Extra;
	private int Animation_Trigger;

	/// <summary>
	/// Runs once before the first frame. The Find calls must come before the toggle lines, which
	/// read Sound_Effects_T and Hard_Mode_T. A missing key reads as 0, so on a first run both
	/// toggles show off.
	/// </summary>
	void Start () {
		Equinox = GameObject.Find ("Equinox");
		Anger = GameObject.Find ("Anger");
		Play = GameObject.Find ("Play");
		Options = GameObject.Find ("Options");
		Logo = GameObject.Find ("Logo");
		Next_B = GameObject.Find ("Next_B");
		Back_B = GameObject.Find ("Back_B");
		Menu_B = GameObject.Find ("Menu_B");
		Credits = GameObject.Find ("Credits");
		Copyright = GameObject.Find ("Copyright");
		Reserved = GameObject.Find ("Reserved");
		Mail = GameObject.Find ("Mail");
		Rate = GameObject.Find ("Rate");
		Other_Games = GameObject.Find ("Other_Games");
		Back_L4 = GameObject.Find ("Back_L4");
		Animation = GameObject.Find ("Animation");
		Background_M = GameObject.Find ("Background_M");
		Sound_Effects = GameObject.Find ("Sound_Effects");
		Music = GameObject.Find ("Music");
		Hard_Mode = GameObject.Find ("Hard_Mode");
		Animation_T = GameObject.Find ("Animation_T");
		Background_T = GameObject.Find ("Background_T");
		Sound_Effects_T = GameObject.Find ("Sound_Effects_T");
		Music_T = GameObject.Find ("Music_T");
		Hard_Mode_T = GameObject.Find ("Hard_Mode_T");
		FPS = GameObject.Find ("FPS");
		Back_L3 = GameObject.Find ("Back_L3");

		// The toggles show the saved settings, which Control and Level_Manager read in scene 2.
		Sound_Effects_T.GetComponent <Toggle> ().isOn = PlayerPrefs.GetInt ("Sound_Effects_Trigger") == 1;
		Hard_Mode_T.GetComponent <Toggle> ().isOn = PlayerPrefs.GetInt ("Hard_Mode_Trigger") == 1;
	}

	/// <summary>
	/// Level_k_p passes 7 * (p - 1) + k. Level_Manager loads the level of the saved number in scene 2.
	/// </summary>
	public void Load_Level (int Level_Number) {
		// The number is saved before the scene change so that it is already in PlayerPrefs when
		// scene 2 starts.
		PlayerPrefs.SetInt ("Level_Number", Level_Number);
		SceneManager.LoadScene (2);
	}

	/// <summary>
	/// Stores the bool as 1 or 0, the same form Start compares against 1 when it restores the
	/// toggle.
	/// </summary>
	public void Sound_Effects_Save (bool On) {
		PlayerPrefs.SetInt ("Sound_Effects_Trigger", On ? 1 : 0);
	}

	/// <summary>
	/// Uses the same 1 or 0 encoding as Sound_Effects_Save, under the key that Start reads for
	/// Hard_Mode_T.
	/// </summary>
	public void Hard_Mode_Save (bool On) {
		PlayerPrefs.SetInt ("Hard_Mode_Trigger", On ? 1 : 0);
	}

	/// <summary>
	/// First step of opening the level selector. It locks the five main buttons and rebuilds
	/// all_Complete from zero, so it must run before Load_Menu reads that value.
	/// </summary>
	public void Pre_Load_Menu(){
		Equinox.GetComponent <Button> ().interactable = false;
		Anger.GetComponent <Button> ().interactable = false;
		Play.GetComponent <Button> ().interactable = false;
		Options.GetComponent <Button> ().interactable = false;
		Logo.GetComponent <Button> ().interactable = false;

		lvl_Complete = new int[50];
		all_Complete = 0;
		for (int x = 0; x < 30; x++) {
			// The custom numeric format puts the digits of x in front of the literal text, so x 12
			// gives the key "12_lvl_Complete". Absent keys read as 0 and add nothing to the sum.
			lvl_Complete [x] = PlayerPrefs.GetInt (x.ToString ("0_lvl_Complete"));
			all_Complete = all_Complete + lvl_Complete [x];
		}
	}

	public void Load_Menu(){
		// Below 28 this picks the page that holds the newest unlocked level. For example,
		// all_Complete 7 gives page 2, whose first slot has just been unlocked.
		if (all_Complete < 28) {
			// The division is integer. For example, all_Complete 10 gives 10 / 7 = 1, so this is
			// page 2 and Levels_Before_Page is 7. Page_Shift is the number of pages that
			// Next_Page and Back_Page have turned.
			Page_Number = 1 + all_Complete / 7 + Page_Shift;
			Levels_Before_Page = (Page_Number - 1) * 7;
			// Next_Extra is added to the Next threshold in Play_LvL. It is 1 only in the
			// 28-or-more branch.
			Next_Extra = 0;
		} else {
			// From 28 on, subtracting 1 keeps exact multiples of 7 on the earlier page.
			// All_Complete 28 gives 1 + 27 / 7 = 4 rather than 5, with Levels_Before_Page 21.
			Page_Number = 1 + (all_Complete - 1) / 7 + Page_Shift;
			Levels_Before_Page = (Page_Number - 1) * 7;
			Next_Extra = 1;
		}

		// Names are built from the page number, so page 2 looks up "Level_3_2" for the third slot.
		// If no active object has that name the field becomes null, so every page that progress or
		// Page_Shift can reach needs its objects in the scene.
		Level_Name = GameObject.Find ("Level_Name_" + Page_Number);
		Level_1 = GameObject.Find ("Level_1_" + Page_Number);
		Level_2 = GameObject.Find ("Level_2_" + Page_Number);
		Level_3 = GameObject.Find ("Level_3_" + Page_Number);
		Level_4 = GameObject.Find ("Level_4_" + Page_Number);
		Level_5 = GameObject.Find ("Level_5_" + Page_Number);
		Level_6 = GameObject.Find ("Level_6_" + Page_Number);
		Level_7 = GameObject.Find ("Level_7_" + Page_Number);
	}

	/// <summary>
	/// Makes the bound page's buttons interactable, then gates each slot. Slot k is enabled when
	/// all_Complete is at least k - 1 + Levels_Before_Page. Each newly unlocked slot stops the
	/// previous slot's animation, so only the newest unlocked slot keeps playing. Example:
	/// all_Complete 10 on page 2 (Levels_Before_Page 7) passes slots 1 to 4 (thresholds 7 to 10),
	/// so slot 4 animates and slots 5 to 7 are disabled and dimmed. Next needs 14, so it stays
	/// disabled.
	/// </summary>
	public void Play_LvL(){
		Level_Name.GetComponent <Button> ().interactable = true;
		Level_1.GetComponent <Button> ().interactable = true;
		Level_2.GetComponent <Button> ().interactable = true;
		Level_3.GetComponent <Button> ().interactable = true;
		Level_4.GetComponent <Button> ().interactable = true;
		Level_5.GetComponent <Button> ().interactable = true;
		Level_6.GetComponent <Button> ().interactable = true;
		Level_7.GetComponent <Button> ().interactable = true;

		Next_B.GetComponent <Button> ().interactable = true;
		Back_B.GetComponent <Button> ().interactable = true;
		Menu_B.GetComponent <Button> ().interactable = true;

		if (all_Complete >= 0 + Levels_Before_Page) {
			Level_1.GetComponent <Button> ().enabled = true;
			Level_1.GetComponent <EventTrigger> ().enabled = true;
			Level_1.GetComponent<Animation>().Play();
		} else {
			Level_1.GetComponent <Button> ().enabled = false;
			Level_1.GetComponent <EventTrigger> ().enabled = false;
			// A zero duration applies the half-alpha tint at once, and the last argument makes the
			// fade act on alpha.
			Level_1.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,0.5f), 0.0f, false, true);
		}
		if (all_Complete >= 1 + Levels_Before_Page) {
			Level_1.GetComponent<Animation>().Stop();
			Level_2.GetComponent <Button> ().enabled = true;
			Level_2.GetComponent <EventTrigger> ().enabled = true;
			Level_2.GetComponent<Animation>().Play();
		} else {
			Level_2.GetComponent <Button> ().enabled = false;
			Level_2.GetComponent <EventTrigger> ().enabled = false;
			Level_2.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,0.5f), 0.0f, false, true);
		}
		if (all_Complete >= 2 + Levels_Before_Page) {
			Level_2.GetComponent<Animation>().Stop();
			Level_3.GetComponent <Button> ().enabled = true;
			Level_3.GetComponent <EventTrigger> ().enabled = true;
			Level_3.GetComponent<Animation>().Play();
		} else {
			Level_3.GetComponent <Button> ().enabled = false;
			Level_3.GetComponent <EventTrigger> ().enabled = false;
			Level_3.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,0.5f), 0.0f, false, true);
		}
		if (all_Complete >= 3 + Levels_Before_Page) {
			Level_3.GetComponent<Animation>().Stop();
			Level_4.GetComponent <Button> ().enabled = true;
			Level_4.GetComponent <EventTrigger> ().enabled = true;
			Level_4.GetComponent<Animation>().Play();
		} else {
			Level_4.GetComponent <Button> ().enabled = false;
			Level_4.GetComponent <EventTrigger> ().enabled = false;
			Level_4.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,0.5f), 0.0f, false, true);
		}
		if (all_Complete >= 4 + Levels_Before_Page) {
			Level_4.GetComponent<Animation>().Stop();
			Level_5.GetComponent <Button> ().enabled = true;
			Level_5.GetComponent <EventTrigger> ().enabled = true;
			Level_5.GetComponent<Animation>().Play();
		} else {
			Level_5.GetComponent <Button> ().enabled = false;
			Level_5.GetComponent <EventTrigger> ().enabled = false;
			Level_5.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,0.5f), 0.0f, false, true);
		}
		if (all_Complete >= 5 + Levels_Before_Page) {
			Level_5.GetComponent<Animation>().Stop();
			Level_6.GetComponent <Button> ().enabled = true;
			Level_6.GetComponent <EventTrigger> ().enabled = true;
			Level_6.GetComponent<Animation>().Play();
		} else {
			Level_6.GetComponent <Button> ().enabled = false;
			Level_6.GetComponent <EventTrigger> ().enabled = false;
			Level_6.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,0.5f), 0.0f, false, true);
		}
		if (all_Complete >= 6 + Levels_Before_Page) {
			Level_6.GetComponent<Animation>().Stop();
			Level_7.GetComponent <Button> ().enabled = true;
			Level_7.GetComponent <EventTrigger> ().enabled = true;
			Level_7.GetComponent<Animation>().Play();
		} else {
			Level_7.GetComponent <Button> ().enabled = false;
			Level_7.GetComponent <EventTrigger> ().enabled = false;
			Level_7.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,0.5f), 0.0f, false, true);
		}

		// Next opens when all_Complete reaches the first level of the following page. In the
		// 28-or-more branch it needs one more: at 28 on page 4 the threshold is 29, so Next stays
		// off.
		if (all_Complete >= 7 + Levels_Before_Page + Next_Extra) {
			Level_7.GetComponent<Animation>().Stop();
			Next_B.GetComponent <Button> ().enabled = true;
			Next_B.GetComponent <EventTrigger> ().enabled = true;
			Next_B.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,1f), 0.0f, false, true);
		} else {
			Next_B.GetComponent <Button> ().enabled = false;
			Next_B.GetComponent <EventTrigger> ().enabled = false;
			Next_B.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,0.5f), 0.0f, false, true);
		}
		// In that branch slot 7's animation is stopped whether or not Next opened. As a result, at
		// 28 completed no slot on page 4 keeps animating.
		if (Next_Extra == 1) {
			Level_7.GetComponent<Animation>().Stop();
		}
		// Back depends only on the page number, not on progress. Both Next and Back get full alpha
		// back when enabled, since an earlier page may have dimmed them.
		if (Page_Number > 1) {
			Back_B.GetComponent <Button> ().enabled = true;
			Back_B.GetComponent <EventTrigger> ().enabled = true;
			Back_B.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,1f), 0.0f, false, true);
		} else {
			Back_B.GetComponent <Button> ().enabled = false;
			Back_B.GetComponent <EventTrigger> ().enabled = false;
			Back_B.GetComponent<Image>().CrossFadeColor(new Color(1f,1f,1f,0.5f), 0.0f, false, true);
		}
	}

	/// <summary>
	/// Closes the selector. It stops the page's animations, re-enables the Button components that
	/// Play_LvL may have disabled, and gives input back to the five main buttons. EventTrigger
	/// components are left as Play_LvL set them. Page_Shift is not reset, so the next Load_Menu
	/// keeps the last page offset.
	/// </summary>
	public void Back_Play(){
		Level_1.GetComponent<Animation>().Stop();
		Level_2.GetComponent<Animation>().Stop();
		Level_3.GetComponent<Animation>().Stop();
		Level_4.GetComponent<Animation>().Stop();
		Level_5.GetComponent<Animation>().Stop();
		Level_6.GetComponent<Animation>().Stop();
		Level_7.GetComponent<Animation>().Stop();
		Level_1.GetComponent <Button> ().enabled = true;
		Level_2.GetComponent <Button> ().enabled = true;
		Level_3.GetComponent <Button> ().enabled = true;
		Level_4.GetComponent <Button> ().enabled = true;
		Level_5.GetComponent <Button> ().enabled = true;
		Level_6.GetComponent <Button> ().enabled = true;
		Level_7.GetComponent <Button> ().enabled = true;
		Next_B.GetComponent <Button> ().enabled = true;
		Back_B.GetComponent <Button> ().enabled = true;

		Equinox.GetComponent <Button> ().interactable = true;
		Anger.GetComponent <Button> ().interactable = true;
		Play.GetComponent <Button> ().interactable = true;
		Options.GetComponent <Button> ().interactable = true;
		Logo.GetComponent <Button> ().interactable = true;

		Level_Name.GetComponent <Button> ().interactable = false;
		Level_1.GetComponent <Button> ().interactable = false;
		Level_2.GetComponent <Button> ().interactable = false;
		Level_3.GetComponent <Button> ().interactable = false;
		Level_4.GetComponent <Button> ().interactable = false;
		Level_5.GetComponent <Button> ().interactable = false;
		Level_6.GetComponent <Button> ().interactable = false;
		Level_7.GetComponent <Button> ().interactable = false;

		Next_B.GetComponent <Button> ().interactable = false;
		Back_B.GetComponent <Button> ().interactable = false;
		Menu_B.GetComponent <Button> ().interactable = false;
	}

	/// <summary>
	/// Tears down the current page before Page_Shift changes, because Load_Menu then rebinds the
	/// Level_* fields to the new page's objects. The old page is left non-interactable, and
	/// Play_LvL sets up the new one.
	/// </summary>
	public void Next_Page(){
		Level_1.GetComponent<Animation>().Stop();
		Level_2.GetComponent<Animation>().Stop();
		Level_3.GetComponent<Animation>().Stop();
		Level_4.GetComponent<Animation>().Stop();
		Level_5.GetComponent<Animation>().Stop();
		Level_6.GetComponent<Animation>().Stop();
		Level_7.GetComponent<Animation>().Stop();

		// Button components disabled by Play_LvL are switched back on here, while the fields still
		// point at the old page.
		Level_1.GetComponent <Button> ().enabled = true;
		Level_2.GetComponent <Button> ().enabled = true;
		Level_3.GetComponent <Button> ().enabled = true;
		Level_4.GetComponent <Button> ().enabled = true;
		Level_5.GetComponent <Button> ().enabled = true;
		Level_6.GetComponent <Button> ().enabled = true;
		Level_7.GetComponent <Button> ().enabled = true;
		Next_B.GetComponent <Button> ().enabled = true;
		Back_B.GetComponent <Button> ().enabled = true;

		Next_B.GetComponent <Button> ().interactable = false;
		Back_B.GetComponent <Button> ().interactable = false;
		Menu_B.GetComponent <Button> ().interactable = false;

		Level_Name.GetComponent <Button> ().interactable = false;
		Level_1.GetComponent <Button> ().interactable = false;
		Level_2.GetComponent <Button> ().interactable = false;
		Level_3.GetComponent <Button> ().interactable = false;
		Level_4.GetComponent <Button> ().interactable = false;
		Level_5.GetComponent <Button> ().interactable = false;
		Level_6.GetComponent <Button> ().interactable = false;
		Level_7.GetComponent <Button> ().interactable = false;

		// The shift persists between calls. Load_Menu adds it to the progress-based page every
		// time it runs.
		Page_Shift = Page_Shift + 1;
		Load_Menu ();
		Play_LvL ();
	}

	/// <summary>
	/// Teardown must come before the shift for the same reason as in Next_Page. Example: at
	/// all_Complete 10 with shift 0 the page is 2; one call sets the shift to -1, and Load_Menu
	/// then picks page 1.
	/// </summary>
	public void Back_Page(){
		Level_1.GetComponent<Animation>().Stop();
		Level_2.GetComponent<Animation>().Stop();
		Level_3.GetComponent<Animation>().Stop();
		Level_4.GetComponent<Animation>().Stop();
		Level_5.GetComponent<Animation>().Stop();
		Level_6.GetComponent<Animation>().Stop();
		Level_7.GetComponent<Animation>().Stop();

		Level_1.GetComponent <Button> ().enabled = true;
		Level_2.GetComponent <Button> ().enabled = true;
		Level_3.GetComponent <Button> ().enabled = true;
		Level_4.GetComponent <Button> ().enabled = true;
		Level_5.GetComponent <Button> ().enabled = true;
		Level_6.GetComponent <Button> ().enabled = true;
		Level_7.GetComponent <Button> ().enabled = true;
		Next_B.GetComponent <Button> ().enabled = true;
		Back_B.GetComponent <Button> ().enabled = true;

		Next_B.GetComponent <Button> ().interactable = false;
		Back_B.GetComponent <Button> ().interactable = false;
		Menu_B.GetComponent <Button> ().interactable = false;

		Level_Name.GetComponent <Button> ().interactable = false;
		Level_1.GetComponent <Button> ().interactable = false;
		Level_2.GetComponent <Button> ().interactable = false;
		Level_3.GetComponent <Button> ().interactable = false;
		Level_4.GetComponent <Button> ().interactable = false;
		Level_5.GetComponent <Button> ().interactable = false;
		Level_6.GetComponent <Button> ().interactable = false;
		Level_7.GetComponent <Button> ().interactable = false;

		// This mirrors Next_Page. Nothing here limits the shift; the only guard is that Play_LvL
		// disables Back on page 1.
		Page_Shift = Page_Shift - 1;
		Load_Menu ();
		Play_LvL ();
	}

	/// <summary>
	/// Locks the five main buttons and makes the second group interactable: Animation,
	/// Background_M, Sound_Effects, Music, Hard_Mode, their toggles, FPS and Back_L3. Level_3_Off
	/// sets each of the same flags the other way.
	/// </summary>
	public void Level_3_On(){
		Equinox.GetComponent <Button> ().interactable = false;
		Anger.GetComponent <Button> ().interactable = false;
		Play.GetComponent <Button> ().interactable = false;
		Options.GetComponent <Button> ().interactable = false;
		Logo.GetComponent <Button> ().interactable = false;
		Animation.GetComponent <Button> ().interactable = true;
		Background_M.GetComponent <Button> ().interactable = true;
		Sound_Effects.GetComponent <Button> ().interactable = true;
		Music.GetComponent <Button> ().interactable = true;
		Hard_Mode.GetComponent <Button> ().interactable = true;
		Animation_T.GetComponent <Toggle> ().interactable = true;
		Background_T.GetComponent <Toggle> ().interactable = true;
		Sound_Effects_T.GetComponent <Toggle> ().interactable = true;
		Music_T.GetComponent <Toggle> ().interactable = true;
		Hard_Mode_T.GetComponent <Toggle> ().interactable = true;
		FPS.GetComponent <Button> ().interactable = true;
		Back_L3.GetComponent <Button> ().interactable = true;
	}

	/// <summary>
	/// Sets the five main buttons interactable regardless of their state before Level_3_On ran.
	/// </summary>
	public void Level_3_Off(){
		Equinox.GetComponent <Button> ().interactable = true;
		Anger.GetComponent <Button> ().interactable = true;
		Play.GetComponent <Button> ().interactable = true;
		Options.GetComponent <Button> ().interactable = true;
		Logo.GetComponent <Button> ().interactable = true;
		Animation.GetComponent <Button> ().interactable = false;
		Background_M.GetComponent <Button> ().interactable = false;
		Sound_Effects.GetComponent <Button> ().interactable = false;
		Music.GetComponent <Button> ().interactable = false;
		Hard_Mode.GetComponent <Button> ().interactable = false;
		Animation_T.GetComponent <Toggle> ().interactable = false;
		Background_T.GetComponent <Toggle> ().interactable = false;
		Sound_Effects_T.GetComponent <Toggle> ().interactable = false;
		Music_T.GetComponent <Toggle> ().interactable = false;
		Hard_Mode_T.GetComponent <Toggle> ().interactable = false;
		FPS.GetComponent <Button> ().interactable = false;
		Back_L3.GetComponent <Button> ().interactable = false;
	}

	public void Level_4_On(){
		Equinox.GetComponent <Button> ().interactable = false;
		Anger.GetComponent <Button> ().interactable = false;
		Play.GetComponent <Button> ().interactable = false;
		Options.GetComponent <Button> ().interactable = false;
		Logo.GetComponent <Button> ().interactable = false;
		Credits.GetComponent <Button> ().interactable = true;
		Copyright.GetComponent <Button> ().interactable = true;
		Reserved.GetComponent <Button> ().interactable = true;
		Mail.GetComponent <Button> ().interactable = true;
		Rate.GetComponent <Button> ().interactable = true;
		Other_Games.GetComponent <Button> ().interactable = true;
		Back_L4.GetComponent <Button> ().interactable = true;
	}

	/// <summary>
	/// Reverses Level_4_On flag by flag and returns input to the five main buttons.
	/// </summary>
	public void Level_4_Off(){
		Equinox.GetComponent <Button> ().interactable = true;
		Anger.GetComponent <Button> ().interactable = true;
		Play.GetComponent <Button> ().interactable = true;
		Options.GetComponent <Button> ().interactable = true;
		Logo.GetComponent <Button> ().interactable = true;
		Credits.GetComponent <Button> ().interactable = false;
		Copyright.GetComponent <Button> ().interactable = false;
		Reserved.GetComponent <Button> ().interactable = false;
		Mail.GetComponent <Button> ().interactable = false;
		Rate.GetComponent <Button> ().interactable = false;
		Other_Games.GetComponent <Button> ().interactable = false;
		Back_L4.GetComponent <Button> ().interactable = false;
	}
}
