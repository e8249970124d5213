/*
 * When a body with a Rigidbody2D moving faster than 2 (its own speed, not relative) hits it while
 * the game is not stopped, it spawns Explosive here and destroys itself.
 */
using UnityEngine;

public class TNT : MonoBehaviour
{
    public GameObject Explosive;
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (UIControllerGame.isGameStop == false && coll.gameObject.GetComponent<Rigidbody2D>() != null)
        {
            Debug.Log(coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude);
            if (coll.gameObject.GetComponent<Rigidbody2D>().velocity.magnitude > 2)
            {
                Instantiate(Explosive, transform.position, Quaternion.identity);

                Destroy(gameObject);

            }
        }
    }
}
