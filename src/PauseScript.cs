/*
 * Drives the pause screen. Escape or Resume restores timeScale and the HUD and hides this object,
 * unless the Chartboost flag is set. Restart reloads the scene and Quit loads scene 1. Each resets
 * timeScale first, because it is global and would otherwise stay at 0 in the next scene.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
		public AudioSource KlikZvuk;
		string rez = string.Empty;
		public GameObject HUD;
		public bool JesteGravitu;
		public bool landscape;
		public GameObject loaderGame;
		public GameObject Crno;
		
		// Use this for initialization
		void    Start    ()
		{
		}
		
		// Update is called once per frame
		void    Update    ()
		{
				if (Input.GetKeyUp (KeyCode.Escape)) {
						if (!Komunikacija.Chartboost) {
								Time.timeScale=1.0f;
								HUD.SetActive (true);
								gameObject.SetActive (false);
						} else {
								GameObject.Find ("Komunikacija").SendMessage ("SkloniChartboost");
						}
				}
				if (Input.GetMouseButtonDown (0)) {
						rez = RaycastFunct (Input.mousePosition);
						if (rez != string.Empty) {
								AnimateButton (GameObject.Find (rez), 1);
						}
				} else if (Input.GetMouseButtonUp (0)) {
						if (rez != string.Empty) {
								AnimateButton (GameObject.Find (rez), 2);
						}
						
						string	rez2 = RaycastFunct (Input.mousePosition);	
						// Press and release must hit the same named object for a button to act.
						if (rez == rez2) {
								if (rez2 == "Restart") {
										KlikZvuk.Play ();
										Time.timeScale=1.0f;
										Application.LoadLevel (Application.loadedLevel);
								} else if (rez2 == "Quit") {
										KlikZvuk.Play ();
										kontrolaEkrana.izIgrica=true;
										// The black cover is shown only for landscape games before
										// the loader.
										if (landscape) {
												Crno.SetActive (true);
										}
										Time.timeScale=1.0f;
										kontrolaEkrana.izIgrica=true;
										loaderGame.SetActive (true);
										Application.LoadLevel (1);	
								} else if (rez2 == "Resume") {
										KlikZvuk.Play ();
										Time.timeScale=1.0f;
										HUD.SetActive (true);
										gameObject.SetActive (false);
								}
						}
				}
		}
		
		void    AnimateButton    (GameObject btn, int Onoff)
		{
		}
		
		string RaycastFunct (Vector3 tach)
		{
				RaycastHit hit;
				Ray ray;
				ray = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
				if (Physics.Raycast (ray, out hit, 30f)) {
						return hit.transform.name;
				}	
				return string.Empty;
		}
}
