using UnityEngine;

public class StickmanHendController : MonoBehaviour
{
    public HingeJoint2D jpint;
	// Update is called once per frame
	void Update ()
    {
        // Above 5 units per second the joint is dropped; nothing here re-enables it.
        if (this.GetComponent<Rigidbody2D>().velocity.magnitude > 5)
        {
            jpint.enabled = false;
        }
	}
}
