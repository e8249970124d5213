using UnityEngine;

public class Solut : MonoBehaviour
{
    float time = 0;
    private AudioSource aud;
	// Use this for initialization
    void Start()
    {
        aud = this.GetComponent<AudioSource>();
        // Plays only when the BGM pref is 0, which is also its unset value.
        if (PlayerPrefs.GetInt("BGM")==0)
        {
            aud.Play();
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        time += 1 * Time.deltaTime;
        // Removes itself after 2.5 seconds whether or not the sound played.
        if (time > 2.5f)
        {
            Destroy(this.gameObject);
        }
	}
}
