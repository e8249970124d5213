/*
 * Dresses a stickman's eleven body-part renderers with sprites from the set at index StickmanScin.
 * Outside the "Splash" scene, the index follows the saved "Skin" preference. Awake adopts it, and
 * FixedUpdate checks it again on every physics step, so a changed skin is applied while the scene
 * is running. In "Splash", the index given on the component is kept. Paired limbs share one sprite
 * array, so every array needs an entry at each index used.
 */
using UnityEngine;

public class StickmanController : MonoBehaviour
{
    public int StickmanScin;

    public GameObject PlayerHead;
    public GameObject PlayerBodyUp;
    public GameObject PlayerBobyDown;
    public GameObject PlayerHendUp1;
    public GameObject PlayerHendUp2;
    public GameObject PlayerHendDown1;
    public GameObject PlayerHendDown2;
    public GameObject PlayerLegUp1;
    public GameObject PlayerLegUp2;
    public GameObject PlayerLegDown1;
    public GameObject PlayerLegDown2;

    public Sprite[] Heads;
    public Sprite[] BodyUp;
    public Sprite[] BobyDown;
    public Sprite[] HendUp;
    public Sprite[] HendDown;
    public Sprite[] LegUp;
    public Sprite[] LegDown;
	// Use this for initialization
	void Awake () 
    {
        if (Application.loadedLevelName != "Splash" && PlayerPrefs.GetInt("Skin") != StickmanScin)
        {
            StickmanScin = PlayerPrefs.GetInt("Skin");
            ResetDMG();
        }
        // This runs in every case, so the sprites are applied even when the index is unchanged or
        // the scene is "Splash".
        ResetDMG();
	}
	 void FixedUpdate ()
     {

         if (Application.loadedLevelName != "Splash" && PlayerPrefs.GetInt("Skin") != StickmanScin)
         {
             StickmanScin = PlayerPrefs.GetInt("Skin");
             ResetDMG();
         }
	}
     void ResetDMG()
     {
         // Every array is read at the same StickmanScin. For example, skin 2 takes element 2 of
         // each array.
         PlayerHead.GetComponent<SpriteRenderer>().sprite = Heads[StickmanScin];
         PlayerBodyUp.GetComponent<SpriteRenderer>().sprite = BodyUp[StickmanScin];
         PlayerBobyDown.GetComponent<SpriteRenderer>().sprite = BobyDown[StickmanScin];
         // Both upper arms get the same sprite, and each limb pair below works the same way.
         PlayerHendUp1.GetComponent<SpriteRenderer>().sprite = HendUp[StickmanScin];
         PlayerHendUp2.GetComponent<SpriteRenderer>().sprite = HendUp[StickmanScin];
         PlayerHendDown1.GetComponent<SpriteRenderer>().sprite = HendDown[StickmanScin];
          PlayerHendDown2.GetComponent<SpriteRenderer>().sprite = HendDown[StickmanScin];
         PlayerLegUp1.GetComponent<SpriteRenderer>().sprite = LegUp[StickmanScin];
         PlayerLegUp2.GetComponent<SpriteRenderer>().sprite = LegUp[StickmanScin];
         PlayerLegDown1.GetComponent<SpriteRenderer>().sprite = LegDown[StickmanScin];
         PlayerLegDown2.GetComponent<SpriteRenderer>().sprite = LegDown[StickmanScin];

     }
}
