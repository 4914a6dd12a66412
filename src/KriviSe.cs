/*
 * Tilts this object about z by three times its parent's vertical speed, clamped to ±45 degrees.
 */
using UnityEngine;

public class KriviSe : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	 
	}
	
	void FixedUpdate() 
	{
		float brzina=Mathf.Clamp(transform.parent.GetComponent<Rigidbody>().velocity.y*3f,-45f,45f);
		
		transform.rotation=Quaternion.Euler(0,0,brzina);
	}
}
