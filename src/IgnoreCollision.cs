/*
 * Outside the Splash scene, keeps the listed parts kinematic until the game starts. It then
 * releases them once and, when the selected car is 0, pushes the first part right by 5000 times
 * ButtonStart.Force.
 */
using UnityEngine;

public class IgnoreCollision : MonoBehaviour {

	public Transform[] Parts;
	public static float force;
	public static bool isStart;
	void Start () 
	{
		
		if (Application.loadedLevelName !="Splash") {
			
			isStart = false;
			
			// Bodies on layer 8 stop colliding with each other.
			Physics2D.IgnoreLayerCollision (8, 8);
			
			OnKinematic ();
			
		} else
		{
			Physics2D.IgnoreLayerCollision (8, 8);
			
			NonKinematic();
		}
	}
	
	void  FixedUpdate () 
	{
		if (!isStart)
		{
			if (UIControllerGame.isGameStart)
			{
				NonKinematic();
				
				if (PlayerPrefs.GetInt("Car") == 0)
				{
					Parts[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right*(5000 * ButtonStart.Force));
				}

				// Set so the release and push happen only once per scene.
				isStart = true;
			}
		}
	}
	
	public void OnKinematic() {
		for (int i = 0; i < Parts.Length; i++) 
		{
			Parts[i].GetComponent<Rigidbody2D>().isKinematic = true;
		}
	}
	
	public void NonKinematic() {
		for (int i = 0; i < Parts.Length; i++) 
		{
			Parts[i].GetComponent<Rigidbody2D>().isKinematic = false;
		}
	}
}
