/*
 * On start, applies the sorting layer name and order set in the inspector to the renderer.
 */
using UnityEngine;

public class TextLayer : MonoBehaviour {

	public int sortingOrder;
	public string NazivLayera = "Default";
	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().sortingLayerName = NazivLayera;
		GetComponent<Renderer>().sortingOrder = sortingOrder;
	}
}
