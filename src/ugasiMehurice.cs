/*
 * Destroys its object vreme seconds after it is enabled.
 */
using UnityEngine;

public class ugasiMehurice : MonoBehaviour {
	
	public float vreme;
	void OnEnable () {
		Destroy(this.gameObject,vreme);
	}
}
