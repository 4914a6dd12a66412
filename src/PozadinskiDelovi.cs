/*
 * When this piece stops being rendered while below the main camera, it sends IdiGore to its
 * parent.
 */
using UnityEngine;

public class PozadinskiDelovi : MonoBehaviour {
	
	void OnBecameInvisible()
	{
	
	if (transform.position.y<Camera.main.transform.position.y)
	{
		transform.parent.SendMessage("IdiGore");
	}
   
	}
}
