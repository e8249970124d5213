using UnityEngine;

public class TagTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Sets this object's tag at runtime; the tag "Car" must exist in the project's tag list.
        this.gameObject.tag = "Car";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
