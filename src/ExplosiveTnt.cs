/*
 * Explosion that plays its sound when "BGM" is 0, keeps its collider for the first 0.2 seconds and
 * destroys itself after MaxTime.
 */
using UnityEngine;

public class ExplosiveTnt : MonoBehaviour {

	public float time, MaxTime;
	public CircleCollider2D cl;
	public AudioSource aud;

	void Start () 
	{
		if (PlayerPrefs.GetInt ("BGM") == 0) 
		{
			aud.Play ();
		}
	}
	
	void Update () 
	{
		time +=Time.deltaTime;
	
		if (time > MaxTime) {
			Destroy (this.gameObject);
		}
		
		if (time > 0.2f)
		{
			cl.enabled = false;
		}
	}
}
