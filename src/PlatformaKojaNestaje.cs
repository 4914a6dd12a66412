/*
 * UgasiSeSkocio fires the animator's UgasiSe trigger; Nestajem deactivates the platform object.
 */
using UnityEngine;

public class PlatformaKojaNestaje : MonoBehaviour {

	public void Nestajem(){
		gameObject.SetActive(false);
	}

	public void UgasiSeSkocio(){
		//Change Animator state
		GetComponent<Animator>().SetTrigger("UgasiSe");
	}

}
