/*
 * Holds the static counter BrojKoske, reset to 0 when an instance starts.
 */
using UnityEngine;

public class SveKoske : MonoBehaviour {

	public static int BrojKoske = 0;

	// Use this for initialization
	void Start () {
		BrojKoske = 0;
	}

	public void PovecajBrojKoski(){
	}

	public void NamestiNaPoziciji(Vector3 Pozicija){
	}

	public TextMesh BrojKoskeText;
}
