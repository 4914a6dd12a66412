/*
 * Sets the static TryAktivan flag when enabled; disabling clears it.
 */
using UnityEngine; 
 

public class TryEkran : MonoBehaviour { 
	
	public static bool TryAktivan = false;

	void OnEnable(){
		TryAktivan = true;
	}

	void OnDisable(){
		TryAktivan = false;
	}

}
