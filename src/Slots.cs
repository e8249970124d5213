/*
 * Runs a three-reel slot prize. The prize is drawn before the player spins, Spin starts the reel
 * animation, and Update shows the digits and stops the reels one at a time on a timer. Collect
 * then adds the prize to "Money" in PlayerPrefs. Update shares the timer and the isStartSlot and
 * isSlotRand flags with Spin and Reset, so a round runs Reset, Spin, the timed stops, then
 * Collect, which resets and hides the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slots : MonoBehaviour {

    public GameObject Slot1;
    public GameObject Slot2;
    public GameObject Slot3;

    public GameObject Slot1txt;
    public GameObject Slot2txt;
    public GameObject Slot3txt;

    public GameObject collectBtn;
    public GameObject SpinBtn;

    public Text TxtWinSlot1;
    public Text TxtWinSlot2;
    public Text TxtWinSlot3;

    public Text Money;

    /// <summary>
    /// Prize in coins, built from the digits Xc, Yc and Zc; it runs from 1 to 999 because Zc is
    /// never 0.
    /// </summary>
    public int WinCoins;

    public int Xc;

    public int Yc;

    public int Zc;

    public string textWinCoins;

    public AudioSource aud;

    public float timer;

    private bool isStartSlot;

    private bool isSlotRand;

	
	void Start () {
        Reset();
	}

    void Reset()
    {
        isStartSlot = isSlotRand = false;
        Slot1.SetActive(false);
        Slot2.SetActive(false);
        Slot3.SetActive(false);
        collectBtn.SetActive(false);
        Slot1txt.SetActive(true);
        Slot2txt.SetActive(true);
        Slot3txt.SetActive(true);
        timer = 0;

        Xc = Random.Range(0, 10);
        Yc = Random.Range(0, 10);
        Zc = Random.Range(0, 10);
        // Zc of 0 becomes 9, so the prize is never zero; for example, digits 0, 4 and 7 give
        // "047", which int.Parse reads as 47.
        if (Zc == 0)
        {
            Zc = 9;
        }

        textWinCoins = Xc.ToString() + Yc.ToString() + Zc.ToString();
        
        WinCoins = int.Parse(textWinCoins);
    }
	
	// Update is called once per frame
	void Update () {
        Money.text = PlayerPrefs.GetInt("Money").ToString();

        if(isStartSlot)
        {
            timer += 1 * Time.deltaTime;

            if(timer > 0.2f)
            {
                SpinBtn.GetComponent<Animator>().SetBool("IsSpin", false);
            }

            if(!isSlotRand)
            {
                // Each column shows the digit above, the drawn digit and the digit below, wrapping
                // around: 0 gives 9,0,1 and 9 gives 8,9,0. isSlotRand makes this run once per
                // spin.
                if(Xc == 0)
                {
                    TxtWinSlot1.text = "9" + "\n" + Xc.ToString() + "\n" + (Xc + 1).ToString();
                }
                else if(Xc == 9)
                {
                    TxtWinSlot1.text = (Xc - 1).ToString() + "\n" + Xc.ToString() + "\n" + "0";
                }
                else
                {
                    TxtWinSlot1.text = (Xc-1).ToString() + "\n" + Xc.ToString() + "\n" + (Xc + 1).ToString();
                }
                if (Yc == 0)
                {
                    TxtWinSlot2.text = "9" + "\n" + Yc.ToString() + "\n" + (Yc + 1).ToString();
                }
                else if (Yc == 9)
                {
                    TxtWinSlot2.text = (Yc - 1).ToString() + "\n" + Yc.ToString() + "\n" + "0";
                }
                else
                {
                    TxtWinSlot2.text = (Yc - 1).ToString() + "\n" + Yc.ToString() + "\n" + (Yc + 1).ToString();
                }

                if (Zc == 0)
                {
                    TxtWinSlot3.text = "9" + "\n" + Zc.ToString() + "\n" + (Zc + 1).ToString();
                }
                else if (Zc == 9)
                {
                    TxtWinSlot3.text = (Zc - 1).ToString() + "\n" + Zc.ToString() + "\n" + "0";
                }
                else
                {
                    TxtWinSlot3.text = (Zc - 1).ToString() + "\n" + Zc.ToString() + "\n" + (Zc + 1).ToString();
                }
                isSlotRand = true;
            }
        }

        // The reels stop in turn: the first between 1.6 and 1.8 seconds, the second between 1.8
        // and 2.0, and the third, with the collect button, between 2.4 and 2.7. Repeating these
        // settings on several frames in one window changes nothing.
        if(timer > 1.6f && timer < 1.8f)
        {
            Slot1.SetActive(false);
            Slot1txt.SetActive(true);
        }
        if (timer > 1.8f && timer < 2.0f)
        {
            Slot2.SetActive(false);
            Slot2txt.SetActive(true);
        }
        if (timer > 2.4f && timer < 2.7f)
        {
            Slot3.SetActive(false);
            Slot3txt.SetActive(true);
            collectBtn.SetActive(true);
        }

	}

    public void Spin()
    {
        // Presses during or after a spin are ignored until Collect calls Reset.
        if(!isStartSlot)
        {
            SpinBtn.GetComponent<Animator>().SetBool("IsSpin", true);
            Slot1.SetActive(true);
            Slot2.SetActive(true);
            Slot3.SetActive(true);
            Slot1txt.SetActive(false);
            Slot2txt.SetActive(false);
            Slot3txt.SetActive(false);
            isStartSlot = true;
            aud.Play();
        }
    }

    public void Collect()
    {
        PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + WinCoins);
        
        // Start runs once per component, so this Reset is what clears the flags and timer and
        // draws the next prize before the object is hidden.
        Reset();
        
        this.gameObject.SetActive(false);
    }

}
