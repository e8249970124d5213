/*
 * Plays one-shot sounds requested through the static flags isUs and isPer. Each physics step, a
 * raised flag plays its clip on the shared source if the source is idle and "BGM" is 0.
 */
using UnityEngine;

public class FXPL : MonoBehaviour {
	public AudioSource audUsh;
	public AudioClip Ush, Per;
	public static bool isUs;
	public static bool isPer;
	void Start () {
		isUs = isPer = false;
	}
	
	void FixedUpdate () {
		if (isUs)
		{
			if (!audUsh.isPlaying)
			{
				if (PlayerPrefs.GetInt ("BGM") == 0) {
					audUsh.clip = Ush;
					audUsh.Play ();
				}
			}
			// The flag is cleared even when nothing played, so a request made during playback is
			// dropped.
			isUs = false;
		}
		
		if (isPer)
		{
			if (!audUsh.isPlaying)
			{
				if (PlayerPrefs.GetInt ("BGM") == 0) {
					audUsh.clip = Per;
					audUsh.Play ();
				}
			}
			isPer = false;
		}
	}
}
