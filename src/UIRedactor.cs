/*
 * Toggles two animated panels, top and bottom, so that at most one is open. Each button opens or
 * closes its own panel, and opening one while the other is open closes the other. The open states
 * are static. Each change sets the Animator integer (1 open, 0 closed) and flips the matching
 * UpDown object vertically.
 */
using UnityEngine;

public class UIRedactor : MonoBehaviour
{
    public Animator Top;
    public Animator Bottom;
    public static bool isTopOpened, isBottomOpened;
    public GameObject TopUpDown, BottomUpDown;
    void Start()
    {
        // Statics keep their values across scene loads, so both panels are reset to closed here.
        isTopOpened = isBottomOpened = false;
    }

    public void OpenCloseTop()
    {
        // While the bottom panel is open, this button can only open the top panel, closing the
        // bottom one in the same step.
        if (isBottomOpened == false)
        {
            if (isTopOpened == false)
            {
                isTopOpened = true;
                Top.SetInteger("TopState", 1);
                // A y scale of -1 turns the object upside down while its panel is open; 1 restores
                // it.
                TopUpDown.transform.localScale = new Vector3(1, -1, 1);
            }
            else
            {
                isTopOpened = false;
                Top.SetInteger("TopState", 0);
                TopUpDown.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else
        {
            if (isTopOpened == false)
            {
                isTopOpened = true;
                isBottomOpened = false;
                Bottom.SetInteger("BottomState", 0);
                Top.SetInteger("TopState", 1);
                TopUpDown.transform.localScale = new Vector3(1, -1, 1);
                BottomUpDown.transform.localScale = new Vector3(1, 1, 1);
            }
        }

    }
    public void OpenCloseBottom()
    {
        if (isTopOpened == false)
        {
            if (isBottomOpened == false)
            {
                isBottomOpened = true;
                Bottom.SetInteger("BottomState", 1);
                BottomUpDown.transform.localScale = new Vector3(1, -1, 1);
            }
            else
            {
                isBottomOpened = false;
                Bottom.SetInteger("BottomState", 0);
                BottomUpDown.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        else
        {
            if (isBottomOpened == false)
            {
                isBottomOpened = true;
                isTopOpened = false;
                Bottom.SetInteger("BottomState", 1);
                Top.SetInteger("TopState", 0);
                BottomUpDown.transform.localScale = new Vector3(1, -1, 1);
                TopUpDown.transform.localScale = new Vector3(1, 1, 1);
            }
        }

    }
}
