using UnityEngine;

/// <summary>
/// Plays the same clip three times at set moments after the scene starts.
/// </summary>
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

        // Each window is 0.01 s wide, so a long frame can skip a sound, and a short one could play
        // it twice.
        if(i>2 && i<2.01f)
        {
            audUsh.clip = Ush;
            audUsh.Play();
        }
        if (i > 2.3f && i < 2.31f)
        {
            audUsh.clip = Ush;
            audUsh.Play();
        }
        if (i > 2.8f && i < 2.81f)
        {
            audUsh.clip = Ush;
            audUsh.Play();
        }
    }
}
