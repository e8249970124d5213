/*
 * Switches the scene between play view and editor view through the static isRedactor flag. Update
 * reads the flag every frame and enables one camera-and-canvas pair while disabling the other. In
 * editor view a left click raycasts at the cursor and selects an object tagged RedObj into SetObj.
 * The single-delete flow acts on SetObj: DeleteObj opens the panel, then YesDeleteObj or
 * NoDeleteObj closes it. The delete-all flow gathers every RedObj into AllObj before asking for
 * confirmation. isDestroy freezes the selection while a single-delete confirmation is open.
 */
using UnityEngine;
using UnityEngine.UI;

public class RedactorController : MonoBehaviour
{
    /// <summary>
    /// Static so that other components, such as RedactorObject, can read the editor state without
    /// holding a reference.
    /// </summary>
    public static bool isRedactor = false;

    public GameObject RedactorCamera, RedactorCanvas, GameCamera, GameCanvas;

    public GameObject PanelDelAll, PanelDelOne, ImgObj;

    public GameObject PanelTutorial;

    public static bool isFindObj = false;
    public GameObject SetObj;
    public GameObject[] AllObj;

    /// <summary>
    /// True while PanelDelOne is waiting for an answer; Update ignores clicks during that time.
    /// </summary>
    private bool isDestroy = false;

    void Start()
    {
        // isRedactor is forced to false here, so the first branch below never runs. The
        // scene always starts in play view.
        isRedactor = false;
        isFindObj = false;
        isDestroy = false;
        // Both confirmation panels start hidden in either view.
        PanelDelAll.SetActive(false);
        PanelDelOne.SetActive(false);

        if(isRedactor == true)
        {
            RedactorCamera.SetActive(true);
            RedactorCanvas.SetActive(true);
            GameCamera.SetActive(false);
            GameCanvas.SetActive(false);
        }
        else
        {
            RedactorCamera.SetActive(false);
            RedactorCanvas.SetActive(false);
            // The tutorial panel is only hidden here. Update never touches it, so only
            // OpenRedactor can bring it back.
            PanelTutorial.SetActive(false);
            GameCamera.SetActive(true);
            GameCanvas.SetActive(true);
        }
    }

    void Update()
    {
        // The view is reapplied every frame, so setting isRedactor from anywhere takes effect on
        // the next Update.
        if (isRedactor == true)
        {
            RedactorCamera.SetActive(true);
            RedactorCanvas.SetActive(true);
            GameCamera.SetActive(false);
            GameCanvas.SetActive(false);
        }
        else
        {
            RedactorCamera.SetActive(false);
            RedactorCanvas.SetActive(false);
            GameCamera.SetActive(true);
            GameCanvas.SetActive(true);
        }

        if (isRedactor == true)
        {
            // Camera.main resolves to the active camera tagged MainCamera, so the click is
            // converted through whichever camera is currently active and tagged.
            Vector2 ClickPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (Input.GetMouseButtonDown(0))
            {
                // A zero-direction raycast acts as a point test: hit has a collider only when the
                // click lands on a 2D collider.
                RaycastHit2D hit = Physics2D.Raycast(ClickPos, Vector2.zero);

                // While a delete confirmation is pending, clicks leave SetObj alone, so
                // YesDeleteObj destroys the object shown in ImgObj.
                if(isDestroy == false)
                {
                    if (isFindObj == false)
                    {
                        // With no current selection, a click on a BTNRedactor collider counts as
                        // empty space and clears SetObj.
                        if (hit.collider != null && hit.collider.tag != "BTNRedactor")
                        {
                            if (hit.collider.tag == "RedObj")
                            {
                                isFindObj = true;
                                SetObj = hit.collider.gameObject;
                            }
                            else
                            {
                                isFindObj = false;
                                SetObj = null;
                            }
                        }
                        else
                        {
                            isFindObj = false;
                            SetObj = null;
                        }
                    }
                    else
                    {
                        // With a selection already made, a click on a BTNRedactor collider keeps
                        // both SetObj and isFindObj, so editor buttons act on the current object.
                        // A click on empty space clears isFindObj but leaves SetObj set.
                        if (hit.collider != null && hit.collider.tag != "BTNRedactor")
                        {
                            if (hit.collider.tag == "RedObj")
                            {
                                isFindObj = true;
                                SetObj = hit.collider.gameObject;
                            }
                            else
                            {
                                isFindObj = false;
                                SetObj = null;
                            }
                        }
                        else if (hit.collider == null)
                        {
                            isFindObj = false;
                        }
                    }
                }               
            }
        }
    }

    public void GoMenu()
    {
        SplashUpDown.LoadedScene = "MainMenu";
        SplashUpDown.startTimer = true;
    }

    public void GoTutor()
    {
        PanelTutorial.SetActive(false);
        // Stores Tutor = 1 so OpenRedactor stops showing the tutorial. NonTutor only hides it, so
        // it returns on the next open.
        PlayerPrefs.SetInt("Tutor", 1);
    }

    public void NonTutor()
    {
        PanelTutorial.SetActive(false);
    }

    public void OpenRedactor()
    {
        isRedactor = true;
        // A missing Tutor key reads as 0, so the tutorial shows on every open until GoTutor runs.
        if (PlayerPrefs.GetInt("Tutor") == 0)
        {
            PanelTutorial.SetActive(true);
        }
    }

    public void CloseRedactor()
    {
        isRedactor = false;
    }

    public void DeleteObj()
    {
        // With no selection, no panel opens and isDestroy stays false, so clicks keep selecting.
        // The preview needs SetObj to carry a SpriteRenderer.
        if(SetObj != null)
        {
            isDestroy = true;
            PanelDelOne.SetActive(true);
            ImgObj.GetComponent<Image>().sprite = SetObj.GetComponent<SpriteRenderer>().sprite;
        }
        else
        {
            isDestroy = false;

        }
    }

    public void YesDeleteObj()
    {
        // SetObj is not cleared here. After the destroy completes, Unity's null comparison treats
        // it as null, so a later DeleteObj finds no selection.
        Destroy(SetObj);
        isDestroy = false;
        PanelDelOne.SetActive(false);
    }

    public void NoDeleteObj()
    {
        isFindObj = false;
        SetObj = null;
        isDestroy = false;
        PanelDelOne.SetActive(false);
    }

    public void DeleteAllObj()
    {
        // AllObj is a snapshot taken when the panel opens, so objects spawned afterwards survive
        // YesDeleteAllObj.
        GetAllObj();
        PanelDelAll.SetActive(true);
    }

    public void YesDeleteAllObj()
    {
        for (int i = 0; i < AllObj.Length; i++)
        {
            Destroy(AllObj[i]);
        }
        PanelDelAll.SetActive(false);
    }

    public void NoDeleteAllObj()
    {
        PanelDelAll.SetActive(false);
        NullAllObj();
    }

    void GetAllObj()
    {
        AllObj = GameObject.FindGameObjectsWithTag("RedObj");
    }

    void NullAllObj()
    {
        AllObj = null;
    }
}
