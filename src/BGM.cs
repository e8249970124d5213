/*
 * Plays or stops the attached audio from the saved BGM preference, where 0 (also the unset
 * default) means play.
 */
using UnityEngine;

public class BGM : MonoBehaviour
{
    public AudioSource aud;

    private void Start()
    {
        PlayStop();
    }

    public void PlayStop()
    {
        if (PlayerPrefs.GetInt("BGM") == 0)
        {
            aud.Play();
        }
        else
        {
            aud.Stop();
        }
    }
}
