using UnityEngine;

public class DestroyAfterTime : MonoBehaviour
{
    public float Maxtimer;
    private float time;	
	// Update is called once per frame
	void Update ()
	{
	    // Counts scaled seconds, so a timeScale of 0 pauses the countdown.
	    time += 1 * Time.deltaTime;

	    if (time >= Maxtimer)
	    {
	        Destroy(gameObject);
            
        }
	}
}
