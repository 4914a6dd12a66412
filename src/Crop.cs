using UnityEngine;

public class Crop : MonoBehaviour {

	public string pom = "ispred";

	// Use this for initialization
	void Start () {
		GetComponent<Renderer>().sortingLayerName = pom;
	}
}
