/*
 * Vehicle driven by two wheel joints. Body and wheels stay static until
 * UIControllerGame.isGameStart is set, then turn dynamic. From then on each frame sets motor speed
 * from maxSpeed plus ButtonStart.Force times 1000. Hard hits cost health, and at zero the wheel
 * joints are disabled.
 */
using UnityEngine;

public class Cars : MonoBehaviour {

	public float maxSpeed;

	public WheelJoint2D wheel;
	public WheelJoint2D wheel2;

	public JointMotor2D m;
	public JointMotor2D m2;

	public bool Is2Wheel;

	public int Health = 100;
	public Rigidbody2D w1, w2;
	void Start () 
	{
		
		gameObject.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Static;
		
		w1 = wheel.connectedBody;		
		w2 = wheel2.connectedBody;	
		
		w1.bodyType = RigidbodyType2D.Static;	
		w2.bodyType = RigidbodyType2D.Static;
	}
	
	void Update () 
	{		
		if (UIControllerGame.isGameStart)
		{
			gameObject.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
			
			w1.bodyType = RigidbodyType2D.Dynamic;	
			w2.bodyType = RigidbodyType2D.Dynamic;	
			if (Is2Wheel) {
				
				// For example, maxSpeed 500 and Force 0.5 give motorSpeed -1000 with torque capped
				// at 10000.
				m.motorSpeed = -(maxSpeed+ButtonStart.Force *1000);
				
				m.maxMotorTorque = 10000;
				
				wheel.motor = m;
				wheel2.motor = m;
			} 
			else 
			{
				m.motorSpeed = -(maxSpeed+ButtonStart.Force *1000);
				
				m.maxMotorTorque = 10000;
				
				wheel.motor = m;
				// In this branch only the first wheel gets the computed motor, and the second uses
				// m2 as set in the inspector.
				wheel2.motor = m2;
			}
		}
		
		if (Health <= 0)
		{
			// Disabled joints no longer hold or drive the wheels.
			wheel.enabled = false;
			wheel2.enabled = false;
			
		}
	}
	
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (!UIControllerGame.isGameStop && UIControllerGame.isGameStart)
		{
			if (coll.gameObject.tag != "Player" && coll.gameObject.tag != "Parts")
			{
				// Only impacts faster than 10 against objects not tagged Player or Parts count, so
				// two such hits take the default 100 down to 0.
				if (coll.relativeVelocity.magnitude > 10f)
				{
					Health -=50;
				}
			}
		}
	}
	
	
}
