using UnityEngine;

public class IspredText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().sortingLayerName = "TextMeni";
	}
}
