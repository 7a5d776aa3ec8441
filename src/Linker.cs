/*
 * Opens one of two store pages by trigger number; other numbers do nothing.
 */
using UnityEngine;

public class Linker : MonoBehaviour {

	public void Link_Id (int Trigger) {
		if (Trigger == 1)
		{
			Application.OpenURL ("market://details?id=com.samplestudio.Equinox");
		}
		if (Trigger == 2)
		{
			Application.OpenURL ("market://search?q=pub:Sample+Studio");
		}
	}
}
