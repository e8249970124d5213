/*
 * Makes an editor-placed object selectable and draggable while the scene is in editor view and
 * neither UIRedactor panel flag is set. Each instance raycasts every click itself. A hit on its
 * own collider shows RedactorMy and starts a drag that ends on mouse release; a click on another
 * RedObj or on empty space deselects it. Outside editor view the RedactorMy object is hidden.
 * Objects marked isDynamic are frozen as Static at Start and become Dynamic once
 * UIControllerGame.isGameStart is true. PlusAngle and MinusAngle rotate the object in 30-degree
 * steps.
 */
using UnityEngine;

public class RedactorObject : MonoBehaviour
{
    /// <summary>
    /// isMove allows dragging, and Start overwrites any inspector value with true. onmove marks a
    /// drag in progress. isRedactored marks this instance as the current selection.
    /// </summary>
    public bool isMove;
    public bool onmove;
    public bool isRedactored;
    public bool isDynamic;

    public GameObject RedactorMy;

    void Start()
    {
        isMove = true;
        isRedactored = false;
        RedactorMy.SetActive(false);
        if (isDynamic == true)
        {
            // Dynamic objects stay Static while editing so physics can't move them; only the
            // game-start check below switches them back.
            gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
        }
    }

    void Update()
    {
        // When isBottomOpened is set, the else branch runs: RedactorMy is hidden and, if the game
        // has started, dynamic bodies are released. When only isTopOpened is set, this object does
        // nothing that frame.
        if(RedactorController.isRedactor == true && UIRedactor.isBottomOpened == false)
        {
            if(UIRedactor.isTopOpened == false)
            {
                Vector2 ClickPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

                if (isMove == true)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        RaycastHit2D hit = Physics2D.Raycast(ClickPos, Vector2.zero);

                        if (isRedactored == false)
                        {
                            if (hit.collider != null)
                            {
                                // Clicks on colliders with any other tag leave this object's state
                                // unchanged in both branches.
                                if(hit.collider.tag == "RedObj")
                                {
                                    if(hit.collider.gameObject == this.gameObject)
                                    {         
                                        onmove = true;
                                        RedactorMy.SetActive(true);
                                        isRedactored = true;
                                    }
                                    else
                                    {
                                        RedactorMy.SetActive(false);
                                    }
                                }
                            }
                            else
                            {
                                RedactorMy.SetActive(false);
                            }
                        }
                        else
                        {
                            if (hit.collider != null)
                            {
                                if (hit.collider.tag == "RedObj")
                                {
                                    // Clicking the object that is already selected restarts the
                                    // drag without changing the selection.
                                    if (hit.collider.gameObject == this.gameObject)
                                    {
                                        onmove = true;
                                        RedactorMy.SetActive(true);
                                    }
                                    else
                                    {
                                        onmove = false;
                                        RedactorMy.SetActive(false);
                                        isRedactored = false;
                                    }
                                }                               
                            }
                            else
                            {
                                RedactorMy.SetActive(false);
                                isRedactored = false;
                            }
                        }
                    }
                    // Releasing the button ends the drag but keeps the selection, so RedactorMy
                    // stays visible.
                    if (Input.GetMouseButtonUp(0))
                    {
                        onmove = false;
                    }
                }
                else
                {
                    onmove = false;
                }

                if (onmove == true && isRedactored == true)
                {
                   // The object's centre jumps to the cursor instead of keeping the grab offset,
                   // and z is forced to 0.
                   transform.position = new Vector3(ClickPos.x, ClickPos.y, 0);
                }
            }
        }
        else
        {
            RedactorMy.SetActive(false);
            if(UIControllerGame.isGameStart == true)
            {
                if(isDynamic == true)
                {
                    // Runs on every frame of play view once the game has started. Only Start sets
                    // the body back to Static.
                    gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                }
                
            }
        }
    }

    public void PlusAngle()
    {
        // eulerAngles.z is read as a value from 0 to 360, so for example 350 + 30 gives 380, which
        // Unity accepts as the same angle. Zeroing RedactorMy's world rotation afterwards keeps it
        // upright even if it inherits this rotation.
        float rot = transform.eulerAngles.z;
        rot += 30;
        transform.eulerAngles = new Vector3(0, 0, rot);
        RedactorMy.transform.eulerAngles = new Vector3(0, 0, 0);
    }

    public void MinusAngle()
    {
        float rot = transform.eulerAngles.z;
        rot -= 30;
        transform.eulerAngles = new Vector3(0, 0, rot);
        RedactorMy.transform.eulerAngles = new Vector3(0, 0, 0);
    }
}
