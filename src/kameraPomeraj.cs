/*
 * On each physics step, moves this object 20% of the way toward igrac's x plus 1.5, keeping its
 * own y and z.
 */
using UnityEngine;

public class kameraPomeraj : MonoBehaviour 
{
	public Transform igrac;
	
	
	private Transform kamera;
	
	void Start()
	{
		kamera=transform;
	}
	
	void FixedUpdate()
	{
		
		
	
		
		
		kamera.position=Vector3.Lerp(transform.position,new Vector3(igrac.position.x+1.5f,transform.position.y,transform.position.z),0.2f);
	}
}
