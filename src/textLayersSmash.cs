/*
 * Applies the sorting layer name and order set in the inspector to this renderer at start.
 */
using UnityEngine;

public class textLayersSmash : MonoBehaviour 
{

	public int sortingLayer;
	public string sortingID="Default";


	// Use this for initialization
	void Start () 
	{
		GetComponent<Renderer>().sortingLayerName=sortingID;
		GetComponent<Renderer>().sortingOrder=sortingLayer;
	}

}
