/*
 * Grows the start-line particle size while on and shrinks it while off, by the step time each
 * physics step.
 */
using UnityEngine;

public class Platform_Start : MonoBehaviour {

	GameObject Start_Line;
	ParticleSystem Start_Line_PS;
	bool Platform_Start_On = true;

	void Start () {
		Start_Line = GameObject.Find ("Start_Line");
		Start_Line_PS = Start_Line.GetComponentInChildren<ParticleSystem> ();
	}

	void FixedUpdate () {
		// Growth stops once the size passes 0.5, so the last step can land just above it.
		if (Platform_Start_On && Start_Line_PS.startSize <= 0.5f) {
			Start_Line_PS.startSize += Time.deltaTime;
		}
		if (!Platform_Start_On && Start_Line_PS.startSize >= 0) {
			Start_Line_PS.startSize -= Time.deltaTime;
		}
	}

	public void PlatformStartOn () {
		Platform_Start_On = true;
	}

	public void PlatformStartOff () {
		Platform_Start_On = false;
	}
}
