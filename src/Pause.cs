/*
 * Toggles a pause menu over the level by switching which UI buttons accept input, and freezes or
 * restores time. Start finds every button by name, so it must run before any public method.
 * PauseGameOn and PauseGameOff mirror each other. Hide_Control and Open_Control switch only the
 * movement controls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour {

	GameObject Skip, Background_Pause, Continue, Main_Menu;
	GameObject Jump, Color, J_Left, J_Right, Pause_B;

	void Start () {
		Skip = GameObject.Find ("Skip");
		Background_Pause = GameObject.Find ("Background_Pause");
		Continue = GameObject.Find ("Continue");
		Main_Menu = GameObject.Find ("Main_Menu");
		Jump = GameObject.Find ("Jump");
		Color = GameObject.Find ("Color");
		J_Left = GameObject.Find ("J_Left");
		J_Right = GameObject.Find ("J_Right");
		Pause_B = GameObject.Find ("Pause");
	}

	public void PauseGameOn () {
		Hide_Control ();
		Skip.GetComponent<Button> ().interactable = false;
		Background_Pause.GetComponent<Button> ().interactable = true;
		Continue.GetComponent<Button> ().interactable = true;
		Main_Menu.GetComponent<Button> ().interactable = true;
		Pause_B.GetComponent<Button> ().interactable = false;
		// A time scale of 0 stops physics and scaled-time updates until PauseGameOff restores 1.
		Time.timeScale = 0f;
	}

	public void PauseGameOff () {
		Open_Control ();
		Skip.GetComponent<Button> ().interactable = true;
		Background_Pause.GetComponent<Button> ().interactable = false;
		Continue.GetComponent<Button> ().interactable = false;
		Main_Menu.GetComponent<Button> ().interactable = false;
		Pause_B.GetComponent<Button> ().interactable = true;
		Time.timeScale = 1f;
	}

	public void Hide_Control () {
		Jump.GetComponent<Button> ().interactable = false;
		Color.GetComponent<Button> ().interactable = false;
		J_Left.GetComponent<Button> ().interactable = false;
		J_Right.GetComponent<Button> ().interactable = false;
	}

	public void Open_Control () {
		Jump.GetComponent<Button> ().interactable = true;
		Color.GetComponent<Button> ().interactable = true;
		J_Left.GetComponent<Button> ().interactable = true;
		J_Right.GetComponent<Button> ().interactable = true;
	}

	/// <summary>
	/// Disables only the skip and pause buttons, leaving the movement controls and menu buttons as
	/// they are.
	/// </summary>
	public void Pause_Hide () {
		Skip.GetComponent<Button> ().interactable = false;
		Pause_B.GetComponent<Button> ().interactable = false;
	}
}
