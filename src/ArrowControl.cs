/*
 * Launches a projectile with one push along its negative right axis. On hitting anything, it
 * spawns b2 at its own position and rotation, parents the copy to the hit object and destroys
 * itself.
 */
using UnityEngine;

public class ArrowControl : MonoBehaviour 
{
	public float speed;
	private Rigidbody2D rb;
	public Transform b2;
	
	void Start () 
	{
		rb = GetComponent<Rigidbody2D>();
		
		rb.AddForce(-transform.right * speed);
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Player" || coll.gameObject.tag == "Parts")
		{
			Transform obj = Instantiate(b2,transform.position,transform.rotation);
	
			// Parenting makes the spawned object move with whatever was hit.
			obj.SetParent(coll.transform);
			
			Destroy(gameObject);
		}
		else
		{
			Transform obj = Instantiate(b2,transform.position,transform.rotation);
	
			obj.SetParent(coll.transform);
			
			Destroy(gameObject);
		}
	}
}
