/*
 * Moves up to six units below Kamera, never down, while Pudla.Mrtav is false.
 */
using UnityEngine;

public class PratiKameruEnd : MonoBehaviour {
	public Transform Kamera;

	void Update () {
		if(Kamera.position.y - 6.0f > transform.position.y && !Pudla.Mrtav)
			transform.position = new Vector3(0,Kamera.position.y-6.0f,0);
	}
}
