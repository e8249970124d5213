/*
 * On every physics step, enables Porshen's BoxCollider2D only while UIControllerGame.isGameStart
 * is true and disables it otherwise, so Porshen takes no collisions before the game starts.
 */
using UnityEngine;

public class PorshenControll : MonoBehaviour
{
    public GameObject Porshen;

    void FixedUpdate()
    {
        if (UIControllerGame.isGameStart == true)
        {
            Porshen.GetComponent<BoxCollider2D>().enabled = true;
        }
        else
        {
            Porshen.GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
