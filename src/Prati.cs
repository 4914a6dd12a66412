/*
 * Keeps the object at least 0.5 above Kuche, moving up but never down, and shifts Paralax by half
 * of each frame's movement, the opposite way.
 */
using UnityEngine;

public class Prati : MonoBehaviour {

	public Transform Kuche;
	public Transform Paralax;
	Vector3 GdeParalax;
	float prethodnaPoz;
	bool pomeri = true;
	// Use this for initialization
	void Start () {
		prethodnaPoz = transform.position.y;
	}

	void Update () {
		if(Kuche.position.y +0.5f > transform.position.y){	//Da li kuce iznad
			transform.position = new Vector3(transform.position.x,Kuche.position.y+0.5f,transform.position.z);
		}
		Paralax.Translate(0,(prethodnaPoz-transform.position.y)/2,0);
		prethodnaPoz = transform.position.y;
	}
}
