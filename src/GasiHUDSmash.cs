/*
 * Hides hudPauza while this object is active and shows it again when this object is disabled.
 */
using UnityEngine;

public class GasiHUDSmash : MonoBehaviour {

	public GameObject hudPauza;

	void OnEnable(){
		hudPauza.SetActive (false);
	}
	void OnDisable(){
		hudPauza.SetActive (true);
	}
}
