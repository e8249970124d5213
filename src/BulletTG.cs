/*
 * Pushes the bullet once along its right axis and destroys it on its first collision.
 */
using UnityEngine;

public class BulletTG : MonoBehaviour 
{
	public float speed;
	private Rigidbody2D rb;
	
		
	
	void Start () 
	{
		rb = GetComponent<Rigidbody2D>();
		
		rb.AddForce(transform.right * speed);
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		
		Destroy(gameObject);
		
	}
}
