/*
 * On Awake, hides every SkinsSet object, shows the one indexed by the saved "Skin" preference,
 * then sets isSetSkin.
 */
using UnityEngine;

public class SetSkins : MonoBehaviour
{
    public GameObject[] SkinsSet;
    public static bool isSetSkin;
    void Awake()
    {
        isSetSkin = false;
        ResetSetSkin();
      
    }
    public void ResetSetSkin()
    {
        for (int i = 0; i < SkinsSet.Length; i++)
		{
            SkinsSet[i].SetActive(false);
		}

        SkinsSet[PlayerPrefs.GetInt("Skin")].SetActive(true);
         
        isSetSkin = true;
    }

}
