using UnityEngine;

public class PojacajZvuke : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
