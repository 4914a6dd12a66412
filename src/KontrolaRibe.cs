/*
 * Plays a tap-to-flap round in which the fish bounces between two side walls. The first click
 * turns on physics and starts it moving, and each later click gives an upward impulse. Hitting the
 * wall named levo or desno reverses horizontal speed, adds a point, sends a new obstacle count to
 * Prepreke and schedules a coin. Touching an obstacle, the top or the bottom ends the round
 * through Krajigre, which saves the best score and shows the end screen. Other scripts are reached
 * through static flags and SendMessage to objects found by name.
 */
using UnityEngine;
using System.Collections;

public class KontrolaRibe : MonoBehaviour
{

		public AudioSource ZidZvuk;
		public AudioSource TapZvuk;
		public AudioSource BombonicaZvuk;
		public AudioSource GameOverZvuk;
		public GameObject Prepreke;
		public GameObject progres;
		public GameObject[] mehurici;
		public Transform rep;
		public Camera glavnaKamera;
		/// <summary>
		/// Signed sideways speed. The wall handlers set velocity to its negation before the
		/// PodesiPrepreke methods overwrite it, so the sign alternates on every bounce.
		/// </summary>
		private float brzXosa;
		private float brzYosa;
		/// <summary>
		/// False until the first click; while it is false, a click starts the round instead of
		/// flapping.
		/// </summary>
		private bool pocniIgru = false;
		public Animator anim;
		public TextMesh ProgressTxt;
		/// <summary>
		/// progress is the displayed score; it rises on each wall bounce and coin pickup and
		/// selects the difficulty.
		/// </summary>
		int score, progress = 0;
		public GameObject pomoc;
		int koliko;
		bool izgubio = false;
		/// <summary>
		/// Static so other scripts can read it. Start resets it and Krajigre sets it; while it is
		/// set, flaps, wall scoring and coin spawns are blocked.
		/// </summary>
		public static bool KrajIgre = false;
		GameObject kojiMehuric;
		public GameObject tekstposleSkupljenogNovcica;
		Vector3 zadnjaPozNovcica;

		string rez = "";
		bool prviPutIgramDuel = true;
		bool pokreniRibuKadOdigra = true;
		/// <summary>
		/// Cleared on pickup and set again by unistiTekst about 1.2 s later, so one coin can't be
		/// counted twice.
		/// </summary>
		bool uzmiNovcic = true;
		public GameObject Objashnjenje;
		public GameObject KrajEkran;
		public TextMesh Score;
		public TextMesh HighScore;

		void Awake ()
		{
		




				// This is a global setting, so it also applies to every other rigidbody in the
				// scene.
				Physics.gravity = new Vector3 (0, -12, 0);
				PodesiIzaRibe ();
		}
	
		void Start ()
		{
				KrajIgre = false;
				ProgressTxt.text = progress.ToString ();
				brzXosa = 3;
				brzYosa = 5;
				GetComponent<Rigidbody> ().isKinematic = true;
				anim.SetBool ("Idle", true);
				KontrolaMacke.UsaoUMiniIgricu = true;

		}

		public void PodesiIzaRibe ()
		{
				// Index of the chosen fish, defaulting to 2; it must be a valid index into
				// mehurici.
				int izabrana = PlayerPrefs.GetInt ("kojaRibicaIzabrana", 2);
				kojiMehuric = mehurici [izabrana];

		}
	
		void Update ()
		{

	
				if (Input.GetMouseButtonDown (0)) {
						rez = RaycastFunct (Input.mousePosition);

						if (!KrajIgre && pocniIgru) {
								TapZvuk.Play ();	
								anim.SetBool ("Idle", false);
								// Vertical velocity is zeroed before the impulse, so every flap
								// gives the same upward speed however fast the fish was falling.
								GetComponent<Rigidbody> ().velocity = new Vector3 (GetComponent<Rigidbody> ().velocity.x, 0, 0);
								GetComponent<Rigidbody> ().AddForce (new Vector3 (0, brzYosa, 0), ForceMode.Impulse);
								// emituj is true only if the most recent DestroyEffect change was
								// a disable, so taps made while such an object is enabled add no
								// trail.
								if (DestroyEffect.emituj)
										Trag ();
						} else if (!pocniIgru) {
								GameObject.Find ("AchCounter").SendMessage ("PovecajSpikes");
								PodesiPrviPut ();
								Objashnjenje.SetActive (false);
						
						}



				}

				if (Input.GetKeyDown (KeyCode.R))
						Application.LoadLevel ("glavna");
	  
		}

		/// <summary>
		/// Emits three bubbles from the tail at 0.6, 0.9 and 1.2 times prefab scale, 0.1 s apart,
		/// by chaining drugi and treci.
		/// </summary>
		void Trag ()
		{
				GameObject mehur = Instantiate (kojiMehuric, rep.transform.position, Quaternion.identity);
				mehur.transform.localScale = 0.6f * mehur.transform.localScale;
				mehur.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3);

				StartCoroutine (drugi ());
		}

		IEnumerator drugi ()
		{

				yield return new WaitForSeconds (0.1f);

				GameObject mehur1 = Instantiate (kojiMehuric, rep.transform.position, Quaternion.identity);
				mehur1.transform.localScale = 0.9f * mehur1.transform.localScale;
				mehur1.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3);
				StartCoroutine (treci ());
		}

		IEnumerator treci ()
		{
				yield return new WaitForSeconds (0.1f);

				GameObject mehur2 = Instantiate (kojiMehuric, rep.transform.position, Quaternion.identity);
				mehur2.transform.localScale = 1.2f * mehur2.transform.localScale;
				mehur2.GetComponent<Rigidbody> ().AddForce (Vector3.forward * 3);
		}

		/// <summary>
		/// Enables physics and sets x velocity to brzXosa (3 at start) while keeping the current
		/// vertical speed, then emits a trail.
		/// </summary>
		public void PodesiPrviPut ()
		{
				izgubio = false;
				progres.SetActive (true);
				pocniIgru = true;
				GetComponent<Rigidbody> ().isKinematic = false;
				GetComponent<Rigidbody> ().velocity = new Vector3 (brzXosa, GetComponent<Rigidbody> ().velocity.y, 0);
				anim.speed = 0.8f;
				anim.SetBool ("pticaLevo", true);
				Trag ();
		}

		public void PokreniIgraca ()
		{
				// The first call shows dialog 3 through Dijalozi and launches with impulse
				// (brzXosa, 1). Later calls zero the velocity and apply (brzXosa, brzYosa).
				if (prviPutIgramDuel && !KrajIgre) {
						int tipRec = 3;
						GameObject.Find ("Dijalozi").SendMessage ("KojiDijalog", tipRec);
						prviPutIgramDuel = false;
						GetComponent<Rigidbody> ().isKinematic = false;
						GetComponent<Rigidbody> ().AddForce (new Vector3 (brzXosa, 1, 0), ForceMode.Impulse);
						anim.speed = 0.8f;
						anim.SetBool ("pticaLevo", true);
						Trag ();
		
				} else if (!KrajIgre) {
						GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
						GetComponent<Rigidbody> ().AddForce (new Vector3 (brzXosa, brzYosa, 0), ForceMode.Impulse);
						if (DestroyEffect.emituj)
								Trag ();
				}
		
		}




		void RasporediPomociLevo ()
		{
				StartCoroutine (pomocLevoPrikazi ());
		
		}

		/// <summary>
		/// Waits 0.3 s, then places a coin only if none exists and the round is still on. x lies
		/// between -1.9 and -1.5 and y between -2.5 and 3.5.
		/// </summary>
		IEnumerator pomocLevoPrikazi ()
		{
				yield return new WaitForSeconds (0.3f);
				if (GameObject.Find ("Pomoc(Clone)") == null && !KrajIgre) {
						float pomXLevo = -1.9f;
						float pomXDesno = -1.5f;
						float pomYGore = 3.5f;
						float pomYDole = 2.5f;
						float xposPomoc = Random.Range (pomXLevo, pomXDesno);
						float yposPomoc = Random.Range (-pomYDole, pomYGore);
						GameObject pom = Instantiate (pomoc, new Vector3 (xposPomoc, yposPomoc, 0), Quaternion.identity);
						zadnjaPozNovcica = pom.transform.position;
				}
		}

		void RasporediPomociDesno ()
		{
				StartCoroutine (pomocDesnoPrikazi ());
		
		}

		IEnumerator pomocDesnoPrikazi ()
		{
				yield return new WaitForSeconds (0.3f);
				if (GameObject.Find ("Pomoc(Clone)") == null && !KrajIgre) {
						float pomXLevo = 1.9f;
						float pomXDesno = 1.5f;
						float pomYGore = 3.5f;
						float pomYDole = 2.5f;
						float xposPomoc = Random.Range (pomXLevo, pomXDesno);
						float yposPomoc = Random.Range (-pomYDole, pomYGore);
						GameObject pom = Instantiate (pomoc, new Vector3 (xposPomoc, yposPomoc, 0), Quaternion.identity);
						zadnjaPozNovcica = pom.transform.position;
				}
		}


		/// <summary>
		/// Stores the current score, replaces the saved best when it is beaten, and shows and sends
		/// the higher of the two. For example, with a best of 12, progress 15 saves and reports 15,
		/// while progress 9 reports 12.
		/// </summary>
		void PodesiPomociIScore ()
		{
				int SaveScore = PlayerPrefs.GetInt ("score");
				PlayerPrefs.SetInt ("trenutniSkor", progress);
				Score.text = progress.ToString ();
				if (progress > SaveScore) {
						PlayerPrefs.SetInt ("score", progress);
						HighScore.text = progress.ToString ();
						GameObject.Find ("Komunikacija").SendMessage ("ScorezaCatSpikes", progress);
				
				} else {
						HighScore.text = SaveScore.ToString ();
						GameObject.Find ("Komunikacija").SendMessage ("ScorezaCatSpikes", SaveScore);
				}
		}



		void Krajigre ()
		{
				// The guard makes the ending run once, even though several collisions call this
				// method.
				if (!KrajIgre) {
						GameOverZvuk.Play ();
						if (GameObject.Find ("Pomoc(Clone)") != null)
								Destroy (GameObject.Find ("Pomoc(Clone)"));
						KrajIgre = true;
		

						anim.SetBool ("smrt", true);
						PodesiPomociIScore ();
						// The capsule collider is switched off 1.5 s later; after that, no further
						// collision callbacks reach this object.
						StartCoroutine (UgasiAnimaciju ());
						KrajEkran.SetActive (true);
						KontrolaMacke.PoceoDaIgraMiniIgricu = true;
		
		
				}
		
		}

		IEnumerator UgasiAnimaciju ()
		{
				yield return new WaitForSeconds (1.5f);
				GetComponent<CapsuleCollider> ().enabled = false;
		
		}

		IEnumerator UgasiAnimacijuDuela ()
		{
				yield return new WaitForSeconds (1.5f);
				GetComponent<CapsuleCollider> ().enabled = false;
		}



		void OnCollisionEnter (Collision col)
		{
		
				// Velocity uses brzXosa before PodesiPreprekeLevo changes it. Trace: brzXosa is -3
				// after a desno hit, which gives +3 here; PodesiPreprekeLevo then stores +3, or
				// more at higher scores.
				if (col.gameObject.name == "levo" && !KrajIgre) {
						ZidZvuk.Play ();
						anim.SetBool ("pticaLevo", true);
						GetComponent<Rigidbody> ().velocity = new Vector3 (-brzXosa, GetComponent<Rigidbody> ().velocity.y, 0);

						PodesiPreprekeLevo ();
						RasporediPomociDesno ();

						progress++;
						ProgressTxt.text = progress.ToString ();
						// Every fifth point (5, 10, 15 and so on) asks the camera to change the
						// background colour.
						if (progress % 5 == 0)
								glavnaKamera.SendMessage ("PromeniBojuPozadine", progress);
				}

				// Here progress rises before the obstacle setup, so a desno bounce picks
				// difficulty from the new score, while a levo bounce uses the old one.
				if (col.gameObject.name == "desno" && !KrajIgre) {
						ZidZvuk.Play ();
				
						progress++;
						anim.SetBool ("pticaLevo", false);
						GetComponent<Rigidbody> ().velocity = new Vector3 (-brzXosa, GetComponent<Rigidbody> ().velocity.y, 0);

						PodesiPreprekeDesno ();
						RasporediPomociLevo ();

						ProgressTxt.text = progress.ToString ();
						if (progress % 5 == 0)
								glavnaKamera.SendMessage ("PromeniBojuPozadine", progress);
				}

				// These end checks ignore KrajIgre, so the knockback impulse applies on every hit,
				// while Krajigre itself acts only once.
				if (col.gameObject.tag == "prepreka") {
						GetComponent<Rigidbody> ().AddForce (new Vector3 (-brzXosa * 2, brzYosa, 0), ForceMode.Impulse);
						Krajigre ();
				}
				if (col.gameObject.tag == "gore") {
						Krajigre ();
				}
				if (col.gameObject.tag == "dole") {
						Krajigre ();
						GetComponent<Rigidbody> ().AddForce (new Vector3 (-brzXosa * 2, brzYosa * 1.4f, 0), ForceMode.Impulse);
				}
		}


		/// <summary>
		/// Maps the score to an obstacle count and the next speed. The int Random.Range excludes
		/// its max, so (2,3) gives 2 and (5,7) gives 5 or 6. For example, progress 28 gives 6
		/// obstacles and brzXosa -3.25.
		/// </summary>
		void PodesiPreprekeDesno ()
		{

				if (progress <= 1) {
						koliko = 1;
						brzXosa = -3;
				} else if (progress <= 5) {
						koliko = Random.Range (2, 3);
						brzXosa = -3;
				} else if (progress <= 10) {
						koliko = Random.Range (3, 4);
						brzXosa = -3;
				} else if (progress <= 15) {
						koliko = Random.Range (4, 5);
						brzXosa = -3;
				} else if (progress <= 25) {
						koliko = Random.Range (5, 7);
						brzXosa = -3;
				} else if (progress <= 30) {
						koliko = Random.Range (6, 7);
						brzXosa = -3.25f;
				} else if (progress <= 50) {
						koliko = Random.Range (7, 8);
						brzXosa = -3.5f;
				} else if (progress <= 75) {
						koliko = Random.Range (8, 9);
						brzXosa = -3.75f;
				} else if (progress > 75) {
						koliko = Random.Range (8, 9);
						brzXosa = -4;
				}

				Prepreke.SendMessage ("kolikoPreprekaLevo", koliko);
		}

		/// <summary>
		/// Uses the same thresholds as PodesiPreprekeDesno but positive speeds, so the following
		/// desno hit turns x velocity negative.
		/// </summary>
		void PodesiPreprekeLevo ()
		{

				if (progress <= 1) {
						koliko = 1;
						brzXosa = 3;
				} else if (progress <= 5) {
						koliko = Random.Range (2, 3);
						brzXosa = 3;
				} else if (progress <= 10) {
						koliko = Random.Range (3, 4);
						brzXosa = 3;
				} else if (progress <= 15) {
						koliko = Random.Range (4, 5);
						brzXosa = 3;
				} else if (progress <= 25) {
						koliko = Random.Range (5, 7);
						brzXosa = 3;
				} else if (progress <= 30) {
						koliko = Random.Range (6, 7);
						brzXosa = 3.25f;
				} else if (progress <= 50) {
						koliko = Random.Range (7, 8);
						brzXosa = 3.5f;
				} else if (progress <= 75) {
						koliko = Random.Range (8, 9);
						brzXosa = 3.75f;
				} else if (progress > 75) {
						koliko = Random.Range (8, 9);
						brzXosa = 4;
				}

				Prepreke.SendMessage ("kolikoPreprekaDesno", koliko);
		}


		void OnTriggerEnter (Collider other)
		{ 
				// The tag check together with uzmiNovcic means only the first trigger contact with
				// a coin scores.
				if (other.gameObject.tag == "pomoc" && uzmiNovcic) {
						BombonicaZvuk.Play ();
						uzmiNovcic = false;
						other.GetComponent<Animation> ().Play ("novcicFadeout");		
						progress++;
						ProgressTxt.text = progress.ToString ();
						if (progress % 5 == 0)
								glavnaKamera.SendMessage ("PromeniBojuPozadine", progress);
						StartCoroutine (unistiNovcic ());

				}
		}

		/// <summary>
		/// Waits 0.2 s, then removes the coin by its clone name, so a single Pomoc(Clone) is
		/// expected at a time.
		/// </summary>
		IEnumerator unistiNovcic ()
		{
				yield return new WaitForSeconds (0.2f);
				Destroy (GameObject.Find ("Pomoc(Clone)"));
				UpaliAnimacijuTekst ();
		}

		void UpaliAnimacijuTekst ()
		{
				Instantiate (tekstposleSkupljenogNovcica, new Vector3 (zadnjaPozNovcica.x, zadnjaPozNovcica.y, zadnjaPozNovcica.z), transform.rotation);
				StartCoroutine (unistiTekst ());
		}

		IEnumerator unistiTekst ()
		{
				yield return new WaitForSeconds (1);
				Destroy (GameObject.Find ("Tekst(Clone)"));
				uzmiNovcic = true;
		}

		/// <summary>
		/// Returns the name of the first collider the click ray hits within 30 units, or an empty
		/// string.
		/// </summary>
		string RaycastFunct (Vector3 tach)
		{
				RaycastHit myRayHit;
				Ray myRay = Camera.main.ScreenPointToRay (tach + Vector3.forward * 4.71f);
				
				if (Physics.Raycast (myRay, out myRayHit, 30)) {
						return myRayHit.transform.name;
				} else
						return "";
		}
}
