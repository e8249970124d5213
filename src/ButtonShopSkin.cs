/*
 * Shop button for a skin stored under "Skin" plus MyId in PlayerPrefs. Priced skins show a lock
 * until bought, and free ones are marked owned at start. Clicking an owned skin stores its id
 * under "Skin" as the selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonShopSkin : MonoBehaviour {

	public int MyCost, MyId;
	public GameObject Loock;
	public Text costText;
	void Start () 
	{
		if (MyCost >0)
		{
			costText.text = MyCost.ToString ();
			if (PlayerPrefs.GetInt ("Skin" + MyId) == 0)
			{
				Loock.SetActive (true);
			}
			else
			{
				Loock.SetActive (false);
			}		
		} 

		else
		{
			if (PlayerPrefs.GetInt("Skin" + MyId) == 0)
			{
				PlayerPrefs.SetInt("Skin" + MyId,1);
			}
		
		
		}
	}
	
	
	public void BuyThisObj()
	{
		if (PlayerPrefs.GetInt ("Skin" + MyId) == 0)
		{
			if (PlayerPrefs.GetInt("Money") >= MyCost)
			{
				PlayerPrefs.SetInt("Skin" + MyId,1);
				
				// Money is read again after the check, so 80 with MyCost 30 leaves 50.
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money") - MyCost);
				
				Loock.SetActive(false);
			}
		}
		else
		{
			PlayerPrefs.SetInt("Skin",MyId);
		}
	}
} 
