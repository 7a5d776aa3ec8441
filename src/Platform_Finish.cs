/*
 * When any 2D collider enters this trigger, the next physics step sets the finish-line particles
 * to a constant 100 per second, with long lifetime and small size.
 */
using UnityEngine;

public class Platform_Finish : MonoBehaviour {

	bool Platform_Finish_On;
	GameObject Finish_Line;
	ParticleSystem Finish_Line_PS;
	ParticleSystem.EmissionModule Finish_Line_PS_EM;
	ParticleSystem.MinMaxCurve Rate = new ParticleSystem.MinMaxCurve (100f);

	void Start () {
		Finish_Line = GameObject.Find ("Finish_Line");
		Finish_Line_PS = Finish_Line.GetComponent<ParticleSystem> ();
		Finish_Line_PS_EM = Finish_Line_PS.emission;
	}

	void FixedUpdate () {
		if (Platform_Finish_On) {
			Finish_Line_PS_EM.rate = Rate;
			Finish_Line_PS.startLifetime = 10f;
			Finish_Line_PS.startSize = 0.25f;
			Platform_Finish_On = false;
		}
	}

	/// <summary>
	/// Only raises the flag; FixedUpdate applies the change once and then clears it.
	/// </summary>
	void OnTriggerEnter2D (Collider2D collider) {
		Platform_Finish_On = true;
	}
}
