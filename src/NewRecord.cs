/*
 * While the static isNewRecord flag is true, three independent timers each instantiate a random
 * Salut prefab at a random local position under this object, on cycles of 1.5, 2 and 2.5 seconds.
 * Start clears the flag, so it must be set after this Start runs for anything to appear.
 */
using UnityEngine;

public class NewRecord : MonoBehaviour
{
    public Transform[] Salut;

    public static bool isNewRecord = false;

    public float Timer1, Timer2, Timer3;

    void Start()
    {
        isNewRecord = false;
        // Starting all timers at 1.5 means Timer1 fires on the first active frame, Timer2 after
        // about 0.5 s and Timer3 after about 1 s.
        Timer1 = Timer2 = Timer3 = 1.5f;
    }

    void Update()
    {
        if (isNewRecord)
        {
            Timer1 += 1 * Time.deltaTime;
            Timer2 += 1 * Time.deltaTime;
            Timer3 += 1 * Time.deltaTime;

            if (Timer1 > 1.5f)
            {
                Timer1 = 0;

                // Integer Random.Range excludes its upper bound, so the index is 0 to 2 and Salut
                // needs at least three entries. Positions are whole units, x from -7 to 6 and y
                // from -3 to 2.
                Transform Go = Instantiate(Salut[Random.Range(0, 3)], transform);
                Go.localPosition = new Vector3(Random.Range(-7, 7), Random.Range(-3, 3), 0);
            }
            if (Timer2 > 2)
            {
                Timer2 = 0;

                Transform Go = Instantiate(Salut[Random.Range(0, 3)], transform);
                Go.localPosition = new Vector3(Random.Range(-7, 7), Random.Range(-3, 3), 0);
            }
            if (Timer3 > 2.5f)
            {
                Timer3 = 0;

                Transform Go = Instantiate(Salut[Random.Range(0, 3)], transform);
                Go.localPosition = new Vector3(Random.Range(-7, 7), Random.Range(-3, 3), 0);
            }
        }
    }
}
