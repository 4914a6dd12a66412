/*
 * Applies the inspector-set sorting layer name and order to this object's Renderer at start.
 */
using UnityEngine;

public class PodesiLayer : MonoBehaviour {
	
	
	public string NazivLayera;
	
	public int sortingOrder;
	
	// Use this for initialization
	void Start () {
	
		GetComponent<Renderer>().sortingLayerName = NazivLayera;
		
		GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
	
	
}
