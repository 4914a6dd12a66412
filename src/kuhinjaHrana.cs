/*
 * When enabled, picks a random child and one second later moves it to a fixed local position,
 * plays a sound, and shows efekat and that child before disabling this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class kuhinjaHrana : MonoBehaviour {
	private int kojaHrana;
	public GameObject efekat;
	
	void OnEnable (){
		Debug.Log (" Usao Ovde");
		
		// Random.Range(0,17) gives 0 to 16, and 1 is turned into 2, so child 1 is never shown.
		kojaHrana = Random.Range(0,17);
		if (kojaHrana == 1){
			kojaHrana =2;
		}
		StartCoroutine("UpaliHranu");
	}
	
	IEnumerator UpaliHranu(){
		yield return new WaitForSeconds(1f);
		Transform dete = this.transform.GetChild(kojaHrana);
		// EKSTRA HRANA
		dete.localPosition = new Vector3(0, 0.489f, -0.5f);
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",1);
		efekat.SetActive(true);
		
		dete.gameObject.SetActive(true);
		this.gameObject.GetComponent<kuhinjaHrana>().enabled = false;
		
	}
	
	
	void OnDisable () {
		this.gameObject.GetComponent<kuhinjaHrana>().enabled = false;
	
	}
}
