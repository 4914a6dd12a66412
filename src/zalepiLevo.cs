/*
 * On Awake, moves the object's x to the world position of the screen's left edge, keeping y and z.
 */
using UnityEngine;

public class zalepiLevo : MonoBehaviour {
	public Camera GlavnaKamera;
	// Use this for initialization
	void Awake () {
		transform.position=new Vector3(GlavnaKamera.ScreenToWorldPoint(new Vector3(0,0,0)).x,transform.position.y,transform.position.z);
	}

}
