/*
 * Shop button for a car stored under "Car" plus MyId in PlayerPrefs. Priced cars stay locked until
 * bought, and free ones are marked owned at start. Clicking an owned car saves its id as the
 * selected "Car".
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonShopCar : MonoBehaviour {

	public int MyCost, MyId;
	public GameObject Loock;
	public Text costText;
	
	void Start () 
	{
	
		// Replaces the inspector value, so Loock must have a child named "Text" that has a Text
		// component.
		costText = Loock.transform.Find ("Text").GetComponent<Text> ();
		
		if (MyCost >0)
		{
			costText.text = MyCost.ToString ();
			if (PlayerPrefs.GetInt ("Car" + MyId) == 0)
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
			if (PlayerPrefs.GetInt("Car" + MyId) == 0)
			{
				PlayerPrefs.SetInt("Car" + MyId,1);
			}
		
		
		}
	}
	
	
	public void BuyThisObj()
	{
		if (PlayerPrefs.GetInt ("Car" + MyId) == 0)
		{
			if (PlayerPrefs.GetInt("Money") >= MyCost)
			{
				PlayerPrefs.SetInt("Car" + MyId,1);
				
				// If Money is exactly MyCost, the balance becomes 0.
				PlayerPrefs.SetInt("Money",PlayerPrefs.GetInt("Money") - MyCost);
				
				Loock.SetActive(false);
			}
		}
		else
		{
			PlayerPrefs.SetInt("Car",MyId);
		}
	}
} 
