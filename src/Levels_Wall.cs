using UnityEngine;

/// <summary>
/// Holds the level's side walls, which the camera stays between.
/// </summary>
public class Levels_Wall : MonoBehaviour {

	public GameObject Wall_Left, Wall_Right;

	public void Search_Wall () {
		Wall_Left = GameObject.Find ("Wall_Left");
		Wall_Right = GameObject.Find ("Wall_Right");
	}
}
