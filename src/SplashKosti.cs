/*
 * Plays the Ush clip on audUsh three times, as the elapsed time i passes 2, 2.3 and 2.8 seconds.
 */
using UnityEngine;

public class SplashKosti : MonoBehaviour {

    public AudioSource audUsh;
    public AudioClip Ush;

    public float i;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        i += 1 * Time.deltaTime;

        // Subtracting this frame's deltaTime checks that the threshold was crossed on this frame,
        // so each sound plays only once.
        if(i>2 && i - Time.deltaTime <= 2)
        {
            audUsh.clip = Ush;
            audUsh.Play();
        }
        if (i > 2.3f && i - Time.deltaTime <= 2.3f)
        {
            audUsh.clip = Ush;
            audUsh.Play();
        }
        if (i > 2.8f && i - Time.deltaTime <= 2.8f)
        {
            audUsh.clip = Ush;
            audUsh.Play();
        }
    }
}
