using UnityEngine;

public class CameraSize : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        GetComponent<Camera>().orthographicSize = PlayerPrefs.GetFloat("Camsize");
    }
}
