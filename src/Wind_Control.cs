using UnityEngine;

/// <summary>
/// Hard mode: Level_Manager enables it, and from then on it pushes the ball sideways every physics
/// step.
/// </summary>
public class Wind_Control : MonoBehaviour {

	public float Force;
	Rigidbody2D Player;

	void Start () {
		Player = GameObject.Find ("Player").GetComponent<Rigidbody2D> ();
	}

	void FixedUpdate () {
		Player.AddForce (new Vector2 (Force, 0));
	}
}
