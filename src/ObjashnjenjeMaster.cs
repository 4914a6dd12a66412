/*
 * Deactivates this object as soon as the primary mouse button or touch is released.
 */
using UnityEngine;

public class ObjashnjenjeMaster : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetMouseButtonUp(0)){
			this.gameObject.SetActive(false);
		}
	}
}
