/*
 * Keeps KontrolaMacke.GlavnaSoba true exactly while this component is enabled.
 */
using UnityEngine;

public class glavnaSoba : MonoBehaviour {

	void OnEnable(){
		KontrolaMacke.GlavnaSoba = true;
	}
	void OnDisable(){
		KontrolaMacke.GlavnaSoba = false;
	}
	
}
