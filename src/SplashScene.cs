/*
 * Fades a splash image and its text out when the scene starts, then after timeToSplash seconds
 * fades them back in and loads the scene named by LoadedScene. Both fades run as coroutines that
 * step the shared alpha value i by 0.02 once per frame, so the fade-in starts from wherever the
 * fade-out left i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SplashScene : MonoBehaviour {

    public GameObject img;
    public GameObject txt;

    public float i;

    public string LoadedScene;

    public float time;

    public float timeToSplash;

	// Use this for initialization
	void Start () 
    {
        img.SetActive(true);
        
        i = 1.0f;

        StartCoroutine(White1());
	}
	
	// Update is called once per frame
	void Update () 
    {
        time += 1 * Time.deltaTime;
        if(time > timeToSplash)
        {
            // Resetting time keeps this branch from starting another fade on every following
            // frame.
            time = 0;
            
            img.SetActive(true);
            
            img.GetComponent<Image>().color = new Color(img.GetComponent<Image>().color.r, img.GetComponent<Image>().color.g, img.GetComponent<Image>().color.b, 0.0f);
            
            txt.GetComponent<Text>().color = new Color(txt.GetComponent<Text>().color.r, txt.GetComponent<Text>().color.g, txt.GetComponent<Text>().color.b, 0.0f);
            
            StartCoroutine(White());
        }
	}

    IEnumerator White()
    {
        while(img.GetComponent<Image>().color.a < 1.0f)
        {
            yield return new WaitForEndOfFrame();

            i += 0.02f;

            img.GetComponent<Image>().color = new Color(img.GetComponent<Image>().color.r, img.GetComponent<Image>().color.g, img.GetComponent<Image>().color.b, i);
            txt.GetComponent<Text>().color = new Color(txt.GetComponent<Text>().color.r, txt.GetComponent<Text>().color.g, txt.GetComponent<Text>().color.b, i);

            // Compared with 0.99 rather than 1 because repeated float steps of 0.02 need not land
            // exactly on 1.
            if (img.GetComponent<Image>().color.a > 0.99f)
            {
                SceneManager.LoadScene(LoadedScene);
                break;
            }
        }
    }

    IEnumerator White1()
    {
        while (img.GetComponent<Image>().color.a > 0.0f)
        {
            yield return new WaitForEndOfFrame();

            i -= 0.02f;

            img.GetComponent<Image>().color = new Color(img.GetComponent<Image>().color.r, img.GetComponent<Image>().color.g, img.GetComponent<Image>().color.b, i);
            txt.GetComponent<Text>().color = new Color(txt.GetComponent<Text>().color.r, txt.GetComponent<Text>().color.g, txt.GetComponent<Text>().color.b, i);

            // Starting from i = 1, about 50 steps of 0.02 bring alpha below 0.01, and then the
            // image is deactivated.
            if (img.GetComponent<Image>().color.a < 0.01f)
            {
                img.SetActive(false);
                break;
            }
        }
    }
}
