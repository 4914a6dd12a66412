/*
 * Destroys its own GameObject as soon as any particle hits it.
 */
using UnityEngine;

public class proveraKolizijePena : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnParticleCollision(GameObject other) {
		Destroy (gameObject);
	}

}
