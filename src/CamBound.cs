/*
 * Each frame after movement, clamps the camera so its view stays inside a mapX by mapY rectangle
 * centred on the world origin. The limits come from orthographic size and screen aspect.
 */
using UnityEngine;

public class CamBound : MonoBehaviour {

    public float minX;
    public float maxX;
    public float minY;
    public float maxY;
    public float mapX = 100f;
    public float mapY = 100f;

    void Start()
    {
        float vertExtent = Camera.main.orthographicSize;
        float horzExtent = vertExtent * Screen.width / Screen.height ;
    }

    void LateUpdate () 
    {
        float vertExtent = Camera.main.orthographicSize;

        float horzExtent = vertExtent * Screen.width / Screen.height;

        // For example, size 5 on a 1920 by 1080 screen gives horzExtent of about 8.89, so with
        // mapX 100 x is held between -41.11 and 41.11.
        minX = horzExtent - mapX / 2.0f;
        maxX = mapX / 2.0f - horzExtent;

        minY = vertExtent - mapY / 2.0f;
        maxY = mapY / 2.0f - vertExtent;

        Vector3 viewPos = transform.position;

        viewPos = new Vector3(Mathf.Clamp(viewPos.x, minX,  maxX), Mathf.Clamp(viewPos.y, minY, maxY), viewPos.z);

        transform.position = viewPos;
    }
}
