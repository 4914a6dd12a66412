/*
 * Drives the end screen. On start it logs the event and counts deaths in a static field that
 * persists across scene loads, then requests ads after a delay. Escape returns to scene 1, or
 * dismisses Chartboost while that flag is set. A button acts only when press and release hit the
 * same object.
 */
using UnityEngine;
using System.Collections;

public class KrajIgrice : MonoBehaviour
{
		public AudioSource KlikZvuk;
		string rez = string.Empty;
		public int KojaIgrica;
		public GameObject Crno;
		public GameObject loaderGame;
		/// <summary>
		/// Starts at 1, and each Start increments it before the checks. For a non-zero KojaIgrica,
		/// ads play on the 1st, 3rd, 5th… end screens. For KojaIgrica 0, they play on the 2nd, 5th,
		/// 8th…
		/// </summary>
		public static  int BrojSmrti=1;
		// Use this for initialization
		void    Start    ()
		{
				GameObject.Find ("Komunikacija").SendMessage ("LogujDogadjaj", "KrajIgrice:" + Application.loadedLevelName);
				BrojSmrti++;
				if (BrojSmrti % 2 == 0 && KojaIgrica != 0) {
						StartCoroutine ("PustiReklame");	
				}
				else if (BrojSmrti % 3 == 0 && KojaIgrica == 0) {
						StartCoroutine ("PustiReklame");	
				}
		}
		
		IEnumerator    PustiReklame    ()
		{
				yield return new WaitForSeconds (1.5f);
				// The ad placement string carries the game index.
				GameObject.Find ("Komunikacija").SendMessage ("Reklame", "KrajMiniIgrice"+KojaIgrica.ToString());
		}
		// Update is called once per frame
		void    Update    ()
		{
				if (Input.GetKeyUp (KeyCode.Escape)) {
						if (!Komunikacija.Chartboost) {
								kontrolaEkrana.izIgrica=true;
								loaderGame.SetActive (true);
								Application.LoadLevel (1);	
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
						// Release must land on the object that was pressed.
						if (rez == rez2) {
								if (rez2 == "LeaderBoardSve") {
										KlikZvuk.Play ();
										Debug.Log ("Otvori leaderboard za ovu igicu");
										GameObject.Find ("GooglePlay").GetComponent<GPlaySkripta> ().ShowLeaderBoard (KojaIgrica);
								} else if (rez2 == "Restart") {
										KlikZvuk.Play ();
										Application.LoadLevel (Application.loadedLevel);
								} else if (rez2 == "Quit") {
										KlikZvuk.Play ();
										kontrolaEkrana.izIgrica=true;
										loaderGame.SetActive (true);
										Application.LoadLevel (1);	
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
