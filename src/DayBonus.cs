/*
 * Daily bonus panel: the player opens one of five boxes, which reveals a random reward from 500 to
 * 2500 coins. Collect then adds that reward to saved Money, moves the saved day count forward and
 * hides the panel. The five SetBonus methods differ only in which box (B1–B5) they hide and which
 * label (T1–T5) shows the amount. Once a box is opened, isCollect blocks the others, so one reward
 * is drawn per panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DayBonus : MonoBehaviour
{
    public Text T1;
    public Text T2;
    public Text T3;
    public Text T4;
    public Text T5;

    public Text Day;

    public GameObject B1;
    public GameObject B2;
    public GameObject B3;
    public GameObject B4;
    public GameObject B5;
    public GameObject ButtonCollect;

    /// <summary>
    /// Set by the first SetBonus method that runs and read by Collect.
    /// </summary>
    public int WinMoney;
    /// <summary>
    /// Becomes true when the first box opens and is never cleared here, so later SetBonus calls do
    /// nothing.
    /// </summary>
    public bool isCollect;

    // Start is called before the first frame update
    private void Start()
    {
        // Keeps the claim button hidden until a reward has been drawn.
        ButtonCollect.SetActive(false);
        // Appends the saved day number to the label's own text, so "Day" becomes "Day 3"; an unset
        // Day shows 0.
        Day.text = Day.text + " " + PlayerPrefs.GetInt("Day").ToString();
    }

    public void SetBonus1()
    {
        if (isCollect == false)
        {
            // The integer Random.Range excludes its maximum, so rand is 1 to 5 and the reward is
            // 500 times rand; for example, 3 gives 1500.
            int rand = Random.Range(1, 6);

            if (rand == 1)
            {
                WinMoney = 500;
            }
            if (rand == 2)
            {
                WinMoney = 1000;
            }
            if (rand == 3)
            {
                WinMoney = 1500;
            }
            if (rand == 4)
            {
                WinMoney = 2000;
            }
            if (rand == 5)
            {
                WinMoney = 2500;
            }

            // Hides the opened box, shows its amount, reveals Collect and locks out the other
            // boxes.
            B1.SetActive(false);
            T1.text = WinMoney.ToString();
            ButtonCollect.SetActive(true);
            isCollect = true;
        }
    }

    public void SetBonus2()
    {
        if (isCollect == false)
        {
            // Same draw as SetBonus1, using B2 and T2.
            int rand = Random.Range(1, 6);

            if (rand == 1)
            {
                WinMoney = 500;
            }
            if (rand == 2)
            {
                WinMoney = 1000;
            }
            if (rand == 3)
            {
                WinMoney = 1500;
            }
            if (rand == 4)
            {
                WinMoney = 2000;
            }
            if (rand == 5)
            {
                WinMoney = 2500;
            }

            B2.SetActive(false);
            T2.text = WinMoney.ToString();
            ButtonCollect.SetActive(true);
            isCollect = true;
        }
    }

    public void SetBonus3()
    {
        if (isCollect == false)
        {
            // Same draw as SetBonus1, using B3 and T3.
            int rand = Random.Range(1, 6);

            if (rand == 1)
            {
                WinMoney = 500;
            }
            if (rand == 2)
            {
                WinMoney = 1000;
            }
            if (rand == 3)
            {
                WinMoney = 1500;
            }
            if (rand == 4)
            {
                WinMoney = 2000;
            }
            if (rand == 5)
            {
                WinMoney = 2500;
            }

            B3.SetActive(false);
            T3.text = WinMoney.ToString();
            ButtonCollect.SetActive(true);
            isCollect = true;
        }
    }

    public void SetBonus4()
    {
        if (isCollect == false)
        {
            // Same draw as SetBonus1, using B4 and T4.
            int rand = Random.Range(1, 6);

            if (rand == 1)
            {
                WinMoney = 500;
            }
            if (rand == 2)
            {
                WinMoney = 1000;
            }
            if (rand == 3)
            {
                WinMoney = 1500;
            }
            if (rand == 4)
            {
                WinMoney = 2000;
            }
            if (rand == 5)
            {
                WinMoney = 2500;
            }
            B4.SetActive(false);
            T4.text = WinMoney.ToString();
            ButtonCollect.SetActive(true);
            isCollect = true;
        }
    }

    public void SetBonus5()
    {
        if (isCollect == false)
        {
            // Same draw as SetBonus1, using B5 and T5.
            int rand = Random.Range(1, 6);

            if (rand == 1)
            {
                WinMoney = 500;
            }
            if (rand == 2)
            {
                WinMoney = 1000;
            }
            if (rand == 3)
            {
                WinMoney = 1500;
            }
            if (rand == 4)
            {
                WinMoney = 2000;
            }
            if (rand == 5)
            {
                WinMoney = 2500;
            }
            B5.SetActive(false);
            T5.text = WinMoney.ToString();
            ButtonCollect.SetActive(true);
            isCollect = true;
        }
    }

    public void Collect()
    {
        // Adds the drawn reward to Money and raises the saved day by one, which Start shows on the
        // next panel.
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + WinMoney);
        PlayerPrefs.SetInt("Day", PlayerPrefs.GetInt("Day") + 1);

        gameObject.SetActive(false);
    }
}
