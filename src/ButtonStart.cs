/*
 * Charge meter for the launch. While held, Counter swings up to about 1 and back down at 1.5 per
 * second, the button grows and shrinks, and its fill follows Counter. The last value is published
 * as the static Force, and releasing the button starts the game.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonStart : MonoBehaviour {
	public Image BTNStart;
	public bool isPressed, Hight, Low;
	public float Counter;
	public static float Force;
	void Start () {
	
		isPressed = Low = false;
		Hight = true;
		
	}

	void Update () {
	
		if (isPressed)
		{
			if (Hight)
			{
				if (Counter < 1f)
				{
					// A rise from 0 takes about 0.67 seconds, and scale grows by 0.3 per second,
					// so the button ends up about 0.2 larger at the peak.
					Counter += 1.5f * Time.deltaTime;
					BTNStart.transform.localScale = new Vector3(BTNStart.transform.localScale.x + 0.3f * Time.deltaTime, BTNStart.transform.localScale.y + 0.3f * Time.deltaTime, 1);
				}
				else
				{
					Hight = false;
					Low = true;
				}
			}
			
			if (Low)
			{
				if (Counter >= 0)
				{
					Counter -= 1.5f * Time.deltaTime;
					BTNStart.transform.localScale = new Vector3(BTNStart.transform.localScale.x - 0.3f * Time.deltaTime, BTNStart.transform.localScale.y - 0.3f *Time.deltaTime, 1);
				}
				else
				{
					Hight = true;
					Low = false;
				}
			}
			
			if (Counter >= 0f || Counter <= 1f)
			{
				BTNStart.fillAmount = Counter;
				// After release Force keeps its last value, which Cars and IgnoreCollision read as
				// launch strength.
				Force = Counter;
			}
		}
	}
	
	public void PressedTrue() {
		isPressed = true;
		// Resets scale and meter so each press starts from the same size and an empty bar.
		BTNStart.transform.localScale = new Vector3(1,1,1);
		Counter = 0;
	}
	
	public void PressedFalse() {
		isPressed = false;
		UIControllerGame.isGameStart = true;
	}
}
