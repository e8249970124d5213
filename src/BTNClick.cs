/*
 * Plays the click sound only while the saved "BGM" value is 0.
 */
using UnityEngine;

public class BTNClick : MonoBehaviour {
	public AudioSource aud;
	public void Click() {
		if (PlayerPrefs.GetInt ("BGM") == 0) {
			aud.Play();
		}
	}
}
