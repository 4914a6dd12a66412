/*
 * Keeps the static SundjerUnutra true while an object named exactly Sundjer is inside this
 * trigger, and clears it on exit or disable.
 */
using UnityEngine;

public class MeshZaKupanje : MonoBehaviour {

		public static bool SundjerUnutra = false;
	void OnTriggerEnter(Collider other){
		Debug.Log ("OnTriggerEnter:" + other.name);
		
		if (other.name == "Sundjer"){
			SundjerUnutra = true;
		}
	}
	
	void OnTriggerExit(Collider other){
		if (other.name == "Sundjer"){
			SundjerUnutra = false;
		}
	}
	
	void OnDisable(){
		SundjerUnutra =false;
	}
	
}
