/*
 * On each particle collision, emits a small col-coloured particle from Par at some of the reported
 * collision points, jittered in depth.
 */
using UnityEngine;

public class TusPar : MonoBehaviour {
	public ParticleSystem Par;
	public Color col;

	ParticleCollisionEvent[] collisionEvents = new ParticleCollisionEvent[2];

	// Use this for initialization
	void Start () {
	
	}

	void OnParticleCollision(GameObject other) {
		int safeLength = GetComponent<ParticleSystem>().GetSafeCollisionEventSize();
		// Grows the buffer to the safe size so all events fit.
		if (collisionEvents.Length < safeLength)
			collisionEvents = new ParticleCollisionEvent[safeLength]; 

		int numCollisionEvents = GetComponent<ParticleSystem>().GetCollisionEvents(other, collisionEvents);
		int i = 0;		
		while (i < numCollisionEvents) {
			Vector3 pos = collisionEvents[i].intersection;
			Vector3 pozicija =  new Vector3 (pos.x,pos.y,pos.z + Random.Range(-0.3f,0.3f));
			// Integer Range excludes 100, so only 0 to 9 pass: a one-in-ten chance per point.
			if(Random.Range (0,100)<10) Par.Emit(pozicija, Vector3.zero, 0.06f, 0.05f, col);

			i++; 
		}
	}
}
