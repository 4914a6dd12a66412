/*
 * Applies the sorting layer name and order set in the inspector to this object's renderer at
 * start.
 */
using UnityEngine;

public class maska : MonoBehaviour {

	public string imeLayera;
	public int no_sortingLayer;
	
	void Start () {
		
		GetComponent<Renderer>().sortingLayerName = imeLayera;
		GetComponent<Renderer>().sortingOrder = no_sortingLayer;
	}
	

}
