/*
 * Shows RusText or EngText on the attached Text, depending on the "language" PlayerPrefs value.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextLanguage : MonoBehaviour {

    private Text text;

    public string RusText;
    public string EngText;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        // A value of 0, which is also GetInt's default when the key is unset, selects RusText; any
        // other value selects EngText.
        if (PlayerPrefs.GetInt("language") == 0)
        {
            text.text = RusText;
        }
        else{
            text.text = EngText;
        }
    }
    /// <summary>
    /// Repeats the choice every physics step so that a later change to the setting shows up without
    /// reloading.
    /// </summary>
    private void FixedUpdate() {
    	if (PlayerPrefs.GetInt("language") == 0)
    	        {
    	            text.text = RusText;
    	        }
    	        else{
    	            text.text = EngText;
    			}
    }
}
