/*
 * Shifts this transform one frame's step opposite to the main camera's horizontal motion. It only
 * reacts once the camera has moved more than one unit away from the last x recorded in
 * cameraOffset.
 */
using UnityEngine;

public class Parallaax : MonoBehaviour {
	
	public float speed;
	public float cameraOffset;
	
	void Start ()
	{
		
	}

    void Update()
    {
        if (cameraOffset != Camera.main.transform.position.x)
        {
            // This is a one-unit dead zone. With cameraOffset at 0, a camera at 0.8 changes
            // nothing, while a camera at 1.2 moves the layer left by speed*deltaTime and records
            // 1.2. Each trigger moves the layer by one step, however far the camera went.
            if (cameraOffset + 1 < Camera.main.transform.position.x || cameraOffset - 1 > Camera.main.transform.position.x)
            {
                if (Camera.main.transform.position.x > cameraOffset)
                {
                    transform.Translate(Vector3.left * speed * Time.deltaTime);
                    cameraOffset = Camera.main.transform.position.x;
                }

                // If the first branch ran, cameraOffset now equals the camera x, so this test
                // fails and at most one branch runs per frame.
                if (Camera.main.transform.position.x < cameraOffset)
                {
                    transform.Translate(Vector3.right * speed * Time.deltaTime);
                    cameraOffset = Camera.main.transform.position.x;
                }
            }
        }
    }
}
