/*
 * Loads the level prefab chosen in PlayerPrefs, finds its camera, light and two alternative object
 * groups by name, then animates a screen-negative transition. Screen_Negative only flips the Color
 * flag. Update then moves the camera's ZENVAVAN_Negative amount toward 1 or 0 and swaps which
 * object group is active once the amount crosses 0.5.
 */
using UnityEngine;

public class Level_Manager : MonoBehaviour {

	GameObject Main_Camera;
	GameObject White_Object, Black_Object, Parameters, Point_Light;
	int Level_Number, Hard_Mode_Trigger, Sound_Effects_Trigger;
	/// <summary>
	/// SearchComplete stays false until LevelLoad has found the scene objects, so Update never
	/// reads an unset camera. Color true is the white state, with the amount heading toward 0.
	/// </summary>
	bool SearchComplete, Color = true;

	void Start () {
		// Must run first, since the lines below use the fields LevelLoad fills.
		LevelLoad ();
		Hard_Mode_Trigger = PlayerPrefs.GetInt ("Hard_Mode_Trigger");
		if (Hard_Mode_Trigger == 1) {
			GameObject.Find ("Wind_Control").GetComponent<Wind_Control> ().enabled = true;
		}
		White_Object.SetActive (true);
		Black_Object.SetActive (false);
		Point_Light.GetComponent<DynamicLight> ().getAllMeshes ();
		Sound_Effects_Trigger = PlayerPrefs.GetInt ("Sound_Effects_Trigger");
		// A missing key reads as 0, so sound stays muted unless the flag is exactly 1.
		if (Sound_Effects_Trigger == 1) {
			gameObject.GetComponent<AudioSource> ().mute = false;
		} else {
			gameObject.GetComponent<AudioSource> ().mute = true;
		}
	}
	 
	void Update () {
		if (SearchComplete) {
			// The amount grows by twice the frame time, so a full swing from 0 to 1 takes about
			// half a second. On each frame where it passes 0.5, the groups swap and the light
			// meshes are rebuilt.
			if (!Color && Main_Camera.GetComponent<ZENVAVAN_Negative> ().amount < 1.0f) {
				Main_Camera.GetComponent<ZENVAVAN_Negative> ().amount += Time.deltaTime * 2.0f;
				if (Main_Camera.GetComponent<ZENVAVAN_Negative> ().amount > 0.5f) {
					White_Object.SetActive (false);
					Black_Object.SetActive (true);
					Point_Light.GetComponent<DynamicLight> ().getAllMeshes ();
				}
			}
			// Clamps the overshoot of the last step back to the end of the range.
			if (!Color && Main_Camera.GetComponent<ZENVAVAN_Negative> ().amount > 1.0f) {
				Main_Camera.GetComponent<ZENVAVAN_Negative> ().amount = 1.0f;
			}
			if (Color && Main_Camera.GetComponent<ZENVAVAN_Negative> ().amount < 0.0f) {
				Main_Camera.GetComponent<ZENVAVAN_Negative> ().amount = 0.0f;
			}
			if (Color && Main_Camera.GetComponent<ZENVAVAN_Negative> ().amount > 0.0f) {
				Main_Camera.GetComponent<ZENVAVAN_Negative> ().amount -= Time.deltaTime * 2.0f;
				if (Main_Camera.GetComponent<ZENVAVAN_Negative> ().amount < 0.5f) {
					Black_Object.SetActive (false);
					White_Object.SetActive (true);
					Point_Light.GetComponent<DynamicLight> ().getAllMeshes ();
				}
			}
		}
	}

	public void LevelLoad () {
		Level_Number = PlayerPrefs.GetInt ("Level_Number");
		// The custom format puts the number before a literal suffix, so level 3 loads the resource
		// named 3_Level.
		Instantiate (Resources.Load (Level_Number.ToString ("0_Level"), typeof(GameObject)));
		Main_Camera = GameObject.Find ("Main_Camera");
		White_Object = GameObject.Find ("White_Object");
		Black_Object = GameObject.Find ("Black_Object");
		Parameters = GameObject.Find ("Parameters");
		Point_Light = GameObject.Find ("Point_Light");
		Parameters.GetComponent<Levels_Wall> ().Search_Wall ();
		Main_Camera.GetComponent<CameraFollow> ().StartGame ();
		SearchComplete = true;
	}

	/// <summary>
	/// Sets only the target state; Update performs the gradual transition.
	/// </summary>
	public void Screen_Negative () {
		if (Color) {
			Color = false;
		} else {
			Color = true;
		}
	}
}
