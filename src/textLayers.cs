/*
 * At start, sets this renderer's sorting layer to sortingID and its order within that layer to
 * sortingLayer.
 */
using UnityEngine;

public class textLayers : MonoBehaviour {
	public int sortingLayer;
	public string sortingID = "Default";
	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().sortingLayerName = sortingID;
		GetComponent<Renderer>().sortingOrder = sortingLayer;
	}

	 
}
