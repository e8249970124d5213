/*
 * Destroys its game object lifeTime seconds after it starts (5 by default), because Start runs as
 * a coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DecalDestroyer : MonoBehaviour
{
    public float lifeTime = 5;
    
	// Use this for initialization
	IEnumerator Start ()
	{
        yield return new WaitForSeconds(lifeTime);
        Destroy(this.gameObject);
	}
}
