/*
 * Runs a two-sided tap-timing minigame. Each round shows one large and one small piece, picked at
 * random, and slides Levo toward positive x and Desno toward negative x at Brzina per frame. The
 * player may tap each screen half once per round, which plays a jump animation. The first tap of a
 * round starts ProveriSkok, which scores a point a second later unless the game has ended. Other
 * scripts call KrajJedne to schedule the next round and Poginuo to end the game. Pausing stops the
 * motion by checking PauzaEkran rather than relying on timeScale.
 */
using UnityEngine;
using System.Collections;

public class KontrolaWatchOut : MonoBehaviour
{
		public AudioSource GameOver, Jump;
		public SpriteRenderer Belo, Sivo, Belo2, Sivo2;
		public GameObject PrvaPozadina, DrugaPozadina;
		/// <summary>
		/// Indexed by BojaPoRedu, which cycles 0 to 7, so it needs at least eight entries.
		/// </summary>
		public Color[] Boje;	
		public TextMesh Brojka;
		private int broj;
		public Transform Levo, Desno;
		/// <summary>
		/// Maximum distance per frame passed to MoveTowards; it is not scaled by Time.deltaTime, so
		/// the speed follows the frame rate.
		/// </summary>
		float Brzina=0.06f;
		public GameObject[] Delovi;
		/// <summary>
		/// Taps on each side in the current round, 0 or 1; Nova and PocniOpet reset them.
		/// </summary>
		int BrojKlikaLevo,BrojKlikaDesno;
		/// <summary>
		/// LevoVeliki is true when Delovi[0] and Delovi[3] are the active pair, and false when
		/// Delovi[1] and Delovi[2] are; Kraj marks game over.
		/// </summary>
		bool LevoVeliki, Kraj;
		public GameObject KrajEkran;
		public TextMesh ScoreText, HighscoreText;
		/// <summary>
		/// Tracks which background is shown; it flips once per full colour cycle.
		/// </summary>
		bool prva=true;
		int BojaPoRedu;
		string rez;
		bool Pauza;
		public GameObject PauzaEkran, HUD;
		// Use this for initialization
		void    Start    ()
		{
				// A 50/50 pick decides which side gets the large piece in the first round.
				if (Random.Range (0, 100) < 50) {
						PustiLevoVeliki ();
				} else {
						PustiDesnoVeliki ();
				}
				KontrolaMacke.UsaoUMiniIgricu=true;
		}
		
		/// <summary>
		/// Advances the colour index modulo 8 and applies it to all four sprites. With points
		/// scored at 5, 10 and so on, the eighth call at score 40 wraps to 0 and swaps the
		/// backgrounds.
		/// </summary>
		public void    PromeniBoju    ()
		{
				BojaPoRedu++;
				if (BojaPoRedu == 8) {
						BojaPoRedu = 0;
				}
				Belo.color = Boje [BojaPoRedu];
				Sivo.color = Boje [BojaPoRedu];
				
				Belo2.color = Boje [BojaPoRedu];
				Sivo2.color = Boje [BojaPoRedu];
				if (BojaPoRedu == 0) {
						if (prva) {
								prva = false;
								PrvaPozadina.SetActive (false);
								DrugaPozadina.SetActive (true);
						} else {
								prva = true;
								PrvaPozadina.SetActive (true);
								DrugaPozadina.SetActive (false);
						}
				}
		}
		
		/// <summary>
		/// Shows the score and reports the higher of the score and the stored high score to
		/// Komunikacija, saving it if beaten. The end screen appears one second later.
		/// </summary>
		public void Poginuo ()
		{
				Debug.Log ("Kraj");
				GameOver.Play ();
				Kraj=true;
				ScoreText.text = broj.ToString ();
				if (PlayerPrefs.HasKey ("HighScoreWatch")) {
						int stariskor=PlayerPrefs.GetInt ("HighScoreWatch");
						if (stariskor < broj) {
								HighscoreText.text = broj.ToString ();
								PlayerPrefs.SetInt ("HighScoreWatch", broj);	
								GameObject.Find ("Komunikacija").SendMessage ("WatchOutScore", broj);
						} else {
								HighscoreText.text = stariskor.ToString ();	
								GameObject.Find ("Komunikacija").SendMessage ("WatchOutScore", stariskor);
						}
				} else {
						HighscoreText.text = broj.ToString ();	
						PlayerPrefs.SetInt ("HighScoreWatch", broj);
						GameObject.Find ("Komunikacija").SendMessage ("WatchOutScore", broj);
				}
				// The coroutine is started by name, so the string must match UpaliZadnji.
				StartCoroutine ("UpaliZadnji");
				KontrolaMacke.PoceoDaIgraMiniIgricu=true;
		}
		
		IEnumerator UpaliZadnji ()
		{
				yield return new WaitForSeconds (1);
				KrajEkran.SetActive (true);
		}
		
		
		/// <summary>
		/// Runs one second after a round's first tap. Speed steps come after the increment: points
		/// 1 to 9 add 0.0004 each (0.06 becomes 0.0636), points 10 to 19 add 0.0002 (0.0656), and
		/// later points add 0.0001.
		/// </summary>
		IEnumerator ProveriSkok ()
		{
				yield return new WaitForSeconds (1);
				// A death during the wait earns no point.
				if (!Kraj) {
						broj++;
						if (broj % 5 == 0) {
								PromeniBoju ();
						}
						if (broj < 10) {
								Brzina += 0.0004f;
						} else if (broj < 20) {
								Brzina += 0.0002f;
						} else {
								Brzina += 0.0001f;
						}
						Brojka.text = broj.ToString ();
				}
		}
		
		
		/// <summary>
		/// Backgrounding the app pauses like the pause button, but only during play and when not
		/// already paused.
		/// </summary>
		void OnApplicationPause (bool paused)
		{
				if (paused) {
						if (!Kraj&&!PauzaEkran.activeInHierarchy) {
								Debug.Log ("pauza");
								Pauza=true;
								Time.timeScale=0.0f;
								PauzaEkran.SetActive (true);
								HUD.SetActive (false);
						}
				}
		}
		
		void    Update    ()
		{
				if (Input.GetMouseButtonDown (0)) {
						// Taps are ignored only once both sides have been tapped this round.
						if (BrojKlikaLevo != 1 || BrojKlikaDesno != 1) {
								if (!Kraj && !PauzaEkran.activeInHierarchy) {
										rez = RaycastFunct (Input.mousePosition);
										if (rez == "PauzaDugme") {
												Debug.Log ("pauza");
												Pauza=true;
												Time.timeScale=0.0f;
												PauzaEkran.SetActive (true);
												HUD.SetActive (false);
										} else {	
												// The screen splits at world x = 0 of the main
												// camera.
												if (Camera.main.ScreenToWorldPoint (Input.mousePosition).x < 0.0f) {
														if (BrojKlikaLevo == 0) {
																Jump.Play ();
																KlikLevo ();
																BrojKlikaLevo++;
																// Only a round's first tap starts scoring, so each
																// round scores at most once.
																if (BrojKlikaDesno + BrojKlikaLevo == 1) {
																		StartCoroutine ("ProveriSkok");
																}	
														}
												} else {
														if (BrojKlikaDesno == 0) {
																Jump.Play ();
																KlikDesno ();
																BrojKlikaDesno++;
																if (BrojKlikaDesno + BrojKlikaLevo == 1) {
																		StartCoroutine ("ProveriSkok");
																}
														}
												}
										}
								}
						}
				}
				// After game over, only the large piece's side keeps moving.
				if (!PauzaEkran.activeInHierarchy) {
						if (!Kraj) {	
								Levo.position = Vector3.MoveTowards (Levo.position, new Vector3 (1000, Levo.position.y, 0), Brzina);
								Desno.position = Vector3.MoveTowards (Desno.position, new Vector3 (-1000, Desno.position.y, 0), Brzina);
						} else if (LevoVeliki) {
								Levo.position = Vector3.MoveTowards (Levo.position, new Vector3 (1000, Levo.position.y, 0), Brzina);
						} else {
								Desno.position = Vector3.MoveTowards (Desno.position, new Vector3 (-1000, Desno.position.y, 0), Brzina);
						}
				}
		}
		
		/// <summary>
		/// Kraj is cleared first because VratiPozicije does nothing while Kraj is set. This does
		/// not start a new round.
		/// </summary>
		public void    PocniOpet    ()
		{
				Kraj=false;
				VratiPozicije ();
				broj = 0;
				Brojka.text = "0";
				BrojKlikaLevo=0;
				BrojKlikaDesno=0;
		}
		
		/// <summary>
		/// The left tap animates whichever left piece is active in this round's layout.
		/// </summary>
		public void    KlikLevo    ()
		{
				Debug.Log ("KlikLevo");
				if (LevoVeliki) {
						Delovi [0].GetComponent<Animation> ().Play ("Skok");
				} else {
						Delovi [1].GetComponent<Animation> ().Play ("Skok");
				}
		}
		
		/// <summary>
		/// Reached by SendMessage from SkriptaOpet and ZavrshioSkok.
		/// </summary>
		public void    KrajJedne    ()
		{
				if (!Kraj) {
						StartCoroutine ("Nova");
				}
		}
		
		/// <summary>
		/// The gap between rounds shrinks with the score: 0.5 s below 5 points, 0.4 s below 10, 0.3
		/// s below 20, then 0.2 s. Kraj is rechecked after the wait because the player may die
		/// during it.
		/// </summary>
		IEnumerator Nova ()
		{
				if (broj < 5) {
						yield return new WaitForSeconds (0.5f);
				} else if (broj < 10) {
						yield return new WaitForSeconds (0.4f);
				} else if (broj < 20) {
						yield return new WaitForSeconds (0.3f);
				} else {
						yield return new WaitForSeconds (0.2f);
				}
				if (!Kraj) {
						BrojKlikaLevo=0;
						BrojKlikaDesno=0;
						if (Random.Range (0, 100) < 50) {
								PustiLevoVeliki ();
						} else {
								PustiDesnoVeliki ();
						}
				}
		}
		
		public void    KlikDesno    ()
		{
				if (LevoVeliki) {
						Delovi [3].GetComponent<Animation> ().Play ("Skok");
				} else {
						Delovi [2].GetComponent<Animation> ().Play ("Skok");
				}
		}
		
		/// <summary>
		/// Skipped after game over, so the final layout stays visible.
		/// </summary>
		public void    VratiPozicije    ()
		{
				if (!Kraj) {
						Delovi [0].transform.localPosition = new Vector3 (-2.55f, 0, 0);	
						Delovi [1].transform.localPosition = new Vector3 (-2.55f, 0, 0);	
						Delovi [2].transform.localPosition = new Vector3 (2.55f, 0, 0);	
						Delovi [3].transform.localPosition = new Vector3 (2.55f, 0, 0);	
						Levo.position = new Vector3 (0, -1.5f, 0);
						Desno.position = new Vector3 (0, -1.5f, 0);
				}
		}
		
		public void    PustiDesnoVeliki    ()
		{
				LevoVeliki=false;
				VratiPozicije ();
				Delovi [0].SetActive (false);
				Delovi [1].SetActive (true);
				Delovi [2].SetActive (true);
				Delovi [3].SetActive (false);
		}
		
		public void    PustiLevoVeliki    ()
		{
				LevoVeliki=true;
				VratiPozicije ();
				Delovi [0].SetActive (true);
				Delovi [1].SetActive (false);
				Delovi [2].SetActive (false);
				Delovi [3].SetActive (true);
		}
		
		/// <summary>
		/// Returns the name of the first collider hit within 30 units, or an empty string; callers
		/// compare names.
		/// </summary>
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
