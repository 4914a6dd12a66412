/*
 * On Awake, moves the object's x to the world position of the screen's right edge, keeping y and
 * z.
 */
using UnityEngine;

public class zalepiDesno : MonoBehaviour {
	public Camera GlavnaKameran;
	// Use this for initialization
	void Awake () {
		transform.position=new Vector3(GlavnaKameran.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x,transform.position.y,transform.position.z);
	}

}
