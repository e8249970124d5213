/*
 * Fades a splash image and its text out when the scene starts, then later fades them back in and
 * loads another scene. Start runs White1, which lowers the shared alpha i by 0.02 each frame until
 * the image is hidden. This class never sets the static startTimer or LoadedScene. Once startTimer
 * is true, Update counts timeToSplash seconds and then starts White, which raises i until the
 * image is nearly opaque and then loads LoadedScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashUpDown : MonoBehaviour
{

    public GameObject img;
    public GameObject txt;
    public float i;
    public static string LoadedScene;
    public float time;
    public float timeToSplash;
    public static bool startTimer;

	// Use this for initialization
    void Start()
    {
        img.SetActive(true);
        // i must start at 1 so the first White1 step gives alpha 0.98. After about 50 steps it is
        // near 0, and White continues from that value.
        i = 1;
        StartCoroutine(White1());
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (startTimer)
        {
           
                time += 1 * Time.deltaTime;
                if (time > timeToSplash)
                {
                    time = 0;
                    img.SetActive(true);
                    // Both alphas are zeroed as the image is reactivated, so White fades in from
                    // transparent instead of showing the image at full strength.
                    img.GetComponent<Image>().color = new Color(img.GetComponent<Image>().color.r, img.GetComponent<Image>().color.g, img.GetComponent<Image>().color.b, 0);
                    txt.GetComponent<Text>().color = new Color(txt.GetComponent<Text>().color.r, txt.GetComponent<Text>().color.g, txt.GetComponent<Text>().color.b, 0); 
                    StartCoroutine(White());
                    // Clearing the flag starts the fade-in only once per trigger.
                    startTimer = false;
                }
           
        }
                

	}
    IEnumerator White()
    {
        while (img.GetComponent<Image>().color.a < 1)
        {
            yield return new WaitForEndOfFrame();
            i += 0.02f;
            img.GetComponent<Image>().color = new Color(img.GetComponent<Image>().color.r, img.GetComponent<Image>().color.g, img.GetComponent<Image>().color.b, i);
            txt.GetComponent<Text>().color = new Color(txt.GetComponent<Text>().color.r, txt.GetComponent<Text>().color.g, txt.GetComponent<Text>().color.b, i); 

            // This is checked after the new alpha is set, so the scene loads on the frame the
            // alpha passes 0.99. Starting from near 0, that takes about 50 frames.
            if(img.GetComponent<Image>().color.a > 0.99f)
            {
                SceneManager.LoadScene(LoadedScene);
                yield break;
            }
        }
    }
    IEnumerator White1()
    {
        while (img.GetComponent<Image>().color.a > 0)
        {
            yield return new WaitForEndOfFrame();
            i -= 0.02f;
            img.GetComponent<Image>().color = new Color(img.GetComponent<Image>().color.r, img.GetComponent<Image>().color.g, img.GetComponent<Image>().color.b, i);
            txt.GetComponent<Text>().color = new Color(txt.GetComponent<Text>().color.r, txt.GetComponent<Text>().color.g, txt.GetComponent<Text>().color.b, i);
            
            // Deactivating the image once it is almost transparent ends the fade-out.
            if (img.GetComponent<Image>().color.a < 0.01f)
            {
                img.SetActive(false);
                yield break;
            }
        }
    }

}
