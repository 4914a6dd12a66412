/*
 * On start, sets the particle system renderer's sorting order to Brojka.
 */
using UnityEngine;

public class ParticleSorting : MonoBehaviour {
		public int Brojka = 9;

		void Start () {
		GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder = Brojka;
	}
}
