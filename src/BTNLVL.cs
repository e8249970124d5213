/*
 * Level-select button: free levels unlock themselves on start, priced levels show a lock until
 * bought with saved Money, and unlocked levels start a scene load through SplashUpDown's static
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class BTNLVL : MonoBehaviour
{
    public int MyCost;
    public int MyLVL;
    public GameObject Loock;

    public Text costText;

    // Start is called before the first frame update
    private void Start()
    {
        // A cost of zero or less marks a free level, so its saved LVL flag is set to 1 and no cost
        // or lock is shown.
        if (MyCost > 0)
        {
            costText.text = MyCost.ToString();

            if (PlayerPrefs.GetInt("LVL" + MyLVL) == 0)
            {
                Loock.SetActive(true);
            }
            else
            {
                Loock.SetActive(false);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("LVL" + MyLVL) == 0)
            {
                PlayerPrefs.SetInt("LVL" + MyLVL, 1);
            }
        }
    }

    public void BuyThisObj()
    {
        if (PlayerPrefs.GetInt("LVL" + MyLVL) == 0)
        {
            // If Money is short, nothing changes and the lock stays visible.
            if (PlayerPrefs.GetInt("Money") >= MyCost)
            {
                PlayerPrefs.SetInt("LVL" + MyLVL, 1);
                PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") - MyCost);
                Loock.SetActive(false);
            }
        }
        else
        {
            // The scene name is "LVL" plus the number, so MyLVL 3 loads LVL3.
            SplashUpDown.LoadedScene = "LVL" + MyLVL.ToString();
            SplashUpDown.startTimer = true;
        }
    }
}
