/*
 * Pushes each colliding body away from the first contact point, scaled by force.
 */
using UnityEngine;

public class Bounce : MonoBehaviour {
	public float force;

	void OnCollisionEnter2D(Collision2D coll)
	{
		Vector2 contact = coll.contacts[0].point;
		
		coll.transform.GetComponent<Rigidbody2D>().AddForce((coll.transform.GetComponent<Rigidbody2D>().position - contact).normalized * force );
	}
}
