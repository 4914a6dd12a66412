/*
 * Opens the statistics screen when StatsDugme is tapped. A press records the name under the
 * pointer, and the release must hit the same object, so a press that slides off the button opens
 * nothing.
 */
using UnityEngine;

// The GLAVNI object of the tic-tac-toe: screen "1" is the game, screen "2" the statistics over it.
public class IksOksEkrani : MonoBehaviour {

	public GameObject Statistika;
	public AudioSource DugmeZvuk;

	private string rez = string.Empty;

	void UkljuciEkran (string ekran) {
		DugmeZvuk.Play ();
		Statistika.SetActive (ekran == "2");
	}

	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			rez = RaycastFunct (Input.mousePosition);
		}
		if (Input.GetMouseButtonUp (0) && rez == "StatsDugme" && RaycastFunct (Input.mousePosition) == rez) {
			UkljuciEkran ("2");
		}
	}

	private string RaycastFunct (Vector3 tach) {
		RaycastHit hit;
		Ray ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
		if (Physics.Raycast (ray, out hit, 30.0f)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
