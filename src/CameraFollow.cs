using UnityEngine;

/// <summary>
/// Follows the ball from StartGame on, keeping the camera's depth and holding it between the
/// level's walls that Levels_Wall found.
/// </summary>
public class CameraFollow : MonoBehaviour {

	GameObject Player;
	Levels_Wall Walls;

	public void StartGame () {
		Player = GameObject.Find ("Player");
		Walls = GameObject.Find ("Parameters").GetComponent<Levels_Wall> ();
	}

	void Update () {
		if (Player != null) {
			transform.position = new Vector3 (Mathf.Clamp (Player.transform.position.x, Walls.Wall_Left.transform.position.x, Walls.Wall_Right.transform.position.x),
				Player.transform.position.y, transform.position.z);
		}
	}
}
