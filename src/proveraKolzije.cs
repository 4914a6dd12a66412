/*
 * Receives particle collision messages without reacting and exposes a particle system and splash
 * object for the inspector.
 */
using UnityEngine;

public class proveraKolzije : MonoBehaviour {
	public ParticleSystem Par;
	public GameObject splash;
	Vector3 pozDole;
	ParticleCollisionEvent[] collisionEvents = new ParticleCollisionEvent[16];

	// Use this for initialization
	void Start () {
	
	}

	void OnParticleCollision(GameObject other) {
	}
	 
}
