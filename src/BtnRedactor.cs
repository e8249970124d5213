/*
 * Shop button for an item stored under "Obj" plus MyId in PlayerPrefs. A paid item shows its lock
 * until bought, and a free item is marked owned at start. Clicking an owned item hands its id to
 * RedactorPanelCells for reading.
 */
using UnityEngine;
using UnityEngine.UI;

public class BtnRedactor : MonoBehaviour {
	public int MyCost, MyId;
	public GameObject Loock;
	public Text costText;
	void Start () 
	{
		if (MyCost >0)
		{
			costText.text = MyCost.ToString ();
			if (PlayerPrefs.GetInt ("Obj" + MyId) == 0)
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
			if (PlayerPrefs.GetInt("Obj" + MyId) == 0)
			{
				PlayerPrefs.SetInt("Obj" + MyId,1);
			}
		
		
		}
	}
	
	
	public void BuyThisObj()
	{
		if (PlayerPrefs.GetInt ("Obj" + MyId) == 0)
		{
			if (PlayerPrefs.GetInt("Money") >= MyCost)
			{
				PlayerPrefs.SetInt("Obj" + MyId,1);
				
				// Money is read again after the check, so 150 with MyCost 100 leaves 50.
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money") - MyCost);
				
				Loock.SetActive(false);
			}
		}
		else
		{
			RedactorPanelCells.Ids = MyId;
			RedactorPanelCells.IsReading = true;
		}
	}
} 
