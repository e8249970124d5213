/*
 * Shows normalsaw at start and switches to bloodsaw on a collision with an object tagged Player or
 * Parts. The sprite never reverts. The sound plays only while the stored BGM value is 0.
 */
using UnityEngine;

public class SawExp : MonoBehaviour
{
    public AudioSource Sound;
    public AudioClip sawsound;

    public Sprite bloodsaw, normalsaw;

    void Start()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = normalsaw;
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        if(coll.gameObject.tag == "Player" || coll.gameObject.tag == "Parts")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = bloodsaw;
            // Uses the same BGM key and 0-means-on rule as the menu's sound toggle.
            if (PlayerPrefs.GetInt("BGM") == 0)
            {
                Sound.clip = sawsound;
                Sound.Play();
            }
        }
    }
}
