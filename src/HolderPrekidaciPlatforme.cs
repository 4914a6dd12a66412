using UnityEngine;

public class HolderPrekidaciPlatforme : MonoBehaviour {

	public static int StanjePrekidaci = 0;	//0-2, sve platforme prekidaci idu na svoju poziciju za ovo stanje

	void Start () {
		StanjePrekidaci = 0;
	}

	public void PromeniStanje(){
		StanjePrekidaci = (StanjePrekidaci + 1) % 3;
	}
}
