/*
 * Holds an array of slot objects and logs the plate name passed to KojiTanjir.
 */
using UnityEngine;

public class slotoviHrana : MonoBehaviour {
	
	public GameObject[] slotovi;
		// Use this for initialization
	void Start () {
	
	}
	public void KojiTanjir(string arg){
		Debug.Log ("Koji tanjir je pojeden " + arg);
	}	
}
