/*
 * Keeps a seven-slot list of chosen object ids. Mass holds each slot's prefab index, or -1 when
 * empty, and each Cells image shows the matching Obj sprite. To add an id, other code writes the
 * static Ids and sets IsReading, and the next FixedUpdate consumes the request. Each BtnSets
 * method removes its slot and compacts the list when UIRedactor.isBottomOpened is true; otherwise
 * it spawns Prefabs[Mass[n]] at the main camera's x and y. Obj and Prefabs share Mass's index
 * space, and Cells and Mass need at least seven entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class RedactorPanelCells : MonoBehaviour
{
    public GameObject[] Cells;
    public Sprite[] Obj;
    public GameObject[] Prefabs;

    public int[] Mass = new int[7];

    public static bool IsReading = false;
    public static int Ids;

	void Start()
	{
        IsReading = false;

        // Every slot is cleared in Start, so choices don't carry over a scene load. The second
        // loop then blanks every cell image.
        for (int i = 0; i < 7; i++)
        {
            Mass[i] = -1;
        }

        for (int i = 0; i < 7; i++)
        {
            if (Mass[i] < 0)
            {
                Cells[i].GetComponent<Image>().sprite = null;
            }
        }
    }

    void FixedUpdate()
    {
        if(IsReading == true)
        {
            // The flag is cleared before SetCell so each request is handled once. If two requests
            // arrive before one physics step, the later Ids overwrites the earlier and only the
            // last id is added.
            IsReading = false;

            SetCell(Ids);
        }
    }

    /// <summary>
    /// Scans the slots in order. The first empty slot takes the id, but an earlier slot already
    /// holding it ends the call. For example, with Mass = [3,5,-1,...], SetCell(5) stops at slot 1
    /// and SetCell(7) fills slot 2. When all seven slots hold other ids, the new id is dropped.
    /// </summary>
    void SetCell(int IdObj)
    {
        for(int i = 0; i < 7; i++)
        {
            if(Mass[i] < 0)
            {
                Mass[i] = IdObj;
                Cells[i].GetComponent<Image>().sprite = Obj[IdObj];
                return;
            }
            else
            {
                if(Mass[i] == IdObj)
                {
                    return;
                }
            }
        }
    }

    void Refresh()
    { 
        for(int i = 0; i < 7; i++)
        {
            // A single forward pass moves each item into an empty cell just before it. For
            // example, clearing slot 1 of [3,5,8,-1,...] gives [3,-1,8,...] and then [3,8,-1,...].
            // Each removal opens only one gap, so one pass keeps the filled slots packed at the
            // front, which SetCell's duplicate check relies on. The i < 6 test keeps i + 1 inside
            // the array.
            if(Cells[i].GetComponent<Image>().sprite == null && i < 6)
            {
                if(Cells[i + 1].GetComponent<Image>().sprite != null)
                {
                    Cells[i].GetComponent<Image>().sprite = Cells[i + 1].GetComponent<Image>().sprite;
                    Cells[i + 1].GetComponent<Image>().sprite = null;
                    Mass[i] = Mass[i + 1];
                    Mass[i + 1] = -1;
                }               
            }
        }
    }

    /// <summary>
    /// BtnSets0 to BtnSets6 differ only in the slot index they use.
    /// </summary>
    public void BtnSets0()
    {
        if(UIRedactor.isBottomOpened)
        {
            Mass[0] = -1;
            Cells[0].GetComponent<Image>().sprite = null;
            Refresh();
        }
        else
        {
            if (Mass[0] > -1)
            {
                // Spawns at the camera's centre with z 0 and no rotation. Nothing spawns from an
                // empty slot.
                Instantiate(Prefabs[Mass[0]], new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity);
            }
        }       
    }

    public void BtnSets1()
    {
        if (UIRedactor.isBottomOpened)
        {
            Mass[1] = -1;
            Cells[1].GetComponent<Image>().sprite = null;
            Refresh();
        }
        else
        {
            if (Mass[1] > -1)
            {
                Instantiate(Prefabs[Mass[1]], new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity);
            }
        }        
    }

    public void BtnSets2()
    {
        if (UIRedactor.isBottomOpened)
        {
            Mass[2] = -1;
            Cells[2].GetComponent<Image>().sprite = null;
            Refresh();
        }
        else
        {
            if (Mass[2] > -1)
            {
                Instantiate(Prefabs[Mass[2]], new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity);
            }
        }        
    }

    public void BtnSets3()
    {
        if (UIRedactor.isBottomOpened)
        {
            Mass[3] = -1;
            Cells[3].GetComponent<Image>().sprite = null;
            Refresh();
        }
        else
        {
            if (Mass[3] > -1)
            {
                Instantiate(Prefabs[Mass[3]], new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity);
            }
        }        
    }

    public void BtnSets4()
    {
        if (UIRedactor.isBottomOpened)
        {
            Mass[4] = -1;
            Cells[4].GetComponent<Image>().sprite = null;
            Refresh();
        }
        else
        {
            if (Mass[4] > -1)
            {
                Instantiate(Prefabs[Mass[4]], new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity);
            }
        }
    }

    public void BtnSets5()
    {
        if (UIRedactor.isBottomOpened)
        {
            Mass[5] = -1;
            Cells[5].GetComponent<Image>().sprite = null;
            Refresh();
        }
        else
        {
            if (Mass[5] > -1)
            {
                Instantiate(Prefabs[Mass[5]], new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity);
            }
        }
    }

    public void BtnSets6()
    {
        if (UIRedactor.isBottomOpened)
        {
            Mass[6] = -1;
            Cells[6].GetComponent<Image>().sprite = null;
            Refresh();
        }
        else
        {
            if (Mass[6] > -1)
            {
                Instantiate(Prefabs[Mass[6]], new Vector3(Camera.main.transform.position.x, Camera.main.transform.position.y, 0), Quaternion.identity);
            }
        }
    }
}
