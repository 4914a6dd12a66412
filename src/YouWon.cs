/*
 * End-of-game panel used by objects named "YouWon" and "YouLost". On enable, unless "inapp" is 1,
 * it starts an Android call and shows the "sijalice" count; otherwise it hides that area and
 * clears its texts. The close button returns to scene 0 with the score reset. Continue on the win
 * panel loads scene 1 while kontrola is true, and on the loss panel it goes to scene 0. Buy
 * records which panel opened HolderBuy.
 */
using UnityEngine;
using System.Collections;
using System;

public class YouWon : MonoBehaviour {
	
	public GameObject iksic;
	public GameObject DugmeContinue;

	public TextMesh Vreme;
	public TextMesh BrojSijalica;
	public TextMesh VremeThai;

	public GameObject Score;

	private DateTime vremereseta;
	private TimeSpan razlika;

	private bool ukljucentajmer = false;

	bool kontrola = true;

	public GameObject UkljucenaSijalica;
	public GameObject DugmeBuy;

	public GameObject HolderBuy;

	public GameObject PozadinaZaVremeISijalice;

	int stanje = 1;
	
	// Use this for initialization
	void OnEnable () {
		if (PlayerPrefs.GetInt ("inapp") != 1) {
						StartCoroutine ("Reklame2", "na you won");
				}
		ZaOnEnable ();
	}
	
	public void ZaOnEnable () {
		
		if (PlayerPrefs.GetInt ("inapp") != 1) {
						if (PlayerPrefs.GetInt ("sijalice") < 5) {
								ukljucentajmer = true;

								// "vreme" is read as a 64-bit number and turned back into a
								// DateTime with DateTime.FromBinary.
								long a = Convert.ToInt64 (PlayerPrefs.GetString ("vreme"));
								vremereseta = DateTime.FromBinary (a);

								if (PlayerPrefs.GetInt ("sijalice") < 1) {
										// With fewer than one "sijalice" left, kontrola turns
										// false, and Continue on the win panel starts over at
										// scene 0 instead of scene 1.
										kontrola = false;
								}
						} else
								ukljucentajmer = false;

						BrojSijalica.text = "x" + PlayerPrefs.GetInt ("sijalice");

				} else {
						
						PozadinaZaVremeISijalice.SetActive (false);
						Debug.Log ("pomeri pozadinu za score");
						Score.transform.localPosition = new Vector3 (Score.transform.position.x, 8.37f, Score.transform.position.z);

						BrojSijalica.text = string.Empty;
						Vreme.text = string.Empty;
						VremeThai.text = string.Empty;
				}

	
	}

	void Update () {

		// When "inapp" is 1, the texts and the Buy button are cleared every frame.
		if (PlayerPrefs.GetInt ("inapp") != 1) {

				} else {
						BrojSijalica.text = string.Empty;
						Vreme.text = string.Empty;
						VremeThai.text = string.Empty;
						DugmeBuy.SetActive (false);
				}




	
		if (Input.GetMouseButtonUp (0)) {

						Ray ray;
						RaycastHit hit;
			
						ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			
						if (Physics.Raycast (ray, out hit)) {
								if (hit.transform == iksic.transform) {
					
					
										// Time.timeScale is restored because a pause may have left
										// it at 0.
										Time.timeScale = 1;
										PlayerPrefs.SetInt ("skor", 0);
										Application.LoadLevel (0);
					
									
								} else if (hit.transform == DugmeContinue.transform) {
					
										if (gameObject.name != "YouLost") {
												Time.timeScale = 1;
						
												if (kontrola) {

														GameObject.Find ("Kupi").SendMessage ("Obustavi");
							
														Application.LoadLevel (1);
								
												} else {
														PlayerPrefs.SetInt ("skor", 0);
														Application.LoadLevel (0);
												}
						
										} else {

												GameObject.Find ("Kupi").SendMessage ("Obustavi");
												PlayerPrefs.SetInt ("skor", 0);
												Application.LoadLevel (0);
										}
				
				
								} else if (hit.transform == DugmeBuy.transform) {

										if (gameObject.name == "YouWon") {
												// "flurikupovina" records which panel the purchase
												// screen was opened from.
												PlayerPrefs.SetString ("flurikupovina", "You_Won_ekrana");
										} else if (gameObject.name == "YouLost") {
												PlayerPrefs.SetString ("flurikupovina", "You_Lost_ekrana");
										}


										HolderBuy.SetActive (true);
								}
						}
				}


		if (Input.GetKeyUp (KeyCode.Escape)) {
						// The first Escape only sends Obustavi to Kupi; a later one resets the
						// score and loads scene 0.
						if (stanje == 1) {
								stanje = 0;
								GameObject.Find ("Kupi").SendMessage ("Obustavi");
						} else {
								Time.timeScale = 1;
								PlayerPrefs.SetInt ("skor", 0);
								Application.LoadLevel (0);
						}
				}


	}
	
	/// <summary>
	/// Started by name from OnEnable. It calls "reklame2" on the current Android activity through
	/// JNI, and the using blocks release the Java references.
	/// </summary>
	IEnumerator Reklame2 (string odakle) {
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity")) {
					obj_Activity.Call ("reklame2");
				}
		}

						yield return null;

		}
}
