/*
 * At start, sets this renderer's sorting layer name to layer and its order within that layer to
 * red_broj.
 */
using UnityEngine;

public class LayerForParticle : MonoBehaviour {
	public string layer;
	public int red_broj;

	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().sortingLayerName = layer;
		GetComponent<Renderer>().sortingOrder = red_broj;
	}
	
	 
}
