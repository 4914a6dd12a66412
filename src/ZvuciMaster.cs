/*
 * Plays the AudioSource at the given index, logging its volume first.
 */
using UnityEngine;

public class ZvuciMaster : MonoBehaviour {

	public AudioSource[] Zvuci;

	void Start () {
	
	}

	public void PustiZvuk(int zvuk){
		Debug.Log ("pushtazvuk"+zvuk.ToString()+" a volume je : "+Zvuci[zvuk].volume.ToString());
		Zvuci [zvuk].Play ();

	}


}
