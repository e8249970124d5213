/*
 * Engine sound that plays only when "BGM" is 0, with pitch rising with the speed of the
 * Player-tagged body.
 */
using UnityEngine;

public class CarSound : MonoBehaviour {

	private AudioSource carSound;
	
	void Start () 
	{
		carSound = GetComponent<AudioSource>();	
		
		carSound.playOnAwake = false;
		
		carSound.Stop();
		if (PlayerPrefs.GetInt("BGM") == 0) {	
		carSound.Play();
		}
	}
	
	void Update () 
	{
		if (PlayerPrefs.GetInt ("BGM") == 0) {
			// A speed of 10 gives pitch 1, and the result is kept between 0.1 and 3.
			carSound.pitch = Mathf.Clamp(GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody2D>().velocity.magnitude / 10, 0.1f, 3f);
		}
	}
}
