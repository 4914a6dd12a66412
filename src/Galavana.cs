/*
 * Runs one round of a four-slot code-breaking game. Start fixes a secret combination of values
 * 0–5, taken either from stored challenge values or at random, and shows it as pieces under
 * TatkoZaKombinaciju. Update turns clicks into placing or removing pieces in the current row. The
 * OK button calls KrajLinije, which counts exact and colour-only matches, draws black and white
 * markers and scores a win. The row arrays boje, postavljeno and Zabrisanje are shared between
 * these steps, and the kraj flag lets only one of Won or Lost start.
 */
using UnityEngine;
using System.Collections;
public class Galavana : MonoBehaviour {
	/// <summary>
	/// Colour index chosen for each of the four slots of the current row; KrajLinije overwrites
	/// matched entries with 200 while scoring.
	/// </summary>
	private int[] boje = new int[4];
	private int[] kombinacija = new int[4]; // nasumicna kombinacija
	/// <summary>
	/// Working copy of kombinacija that scoring uses up. A matched entry becomes 100, so one secret
	/// value is never counted twice.
	/// </summary>
	private int[] temp = new int[4]; // temp kombinacija za proveru
	
	public TextMesh ScoreText;
	public TextMesh HighScoreText;
	public Transform Tatko;
	public Transform[] TatkoLinija;
	public Transform ParentZaTackice;
	
    public GameObject[] dugmiciboje = new GameObject[6];
    public GameObject[] prefabovi = new GameObject[6];
	
	bool kraj = true;
	GameObject tackica;
	/// <summary>
	/// Local x offsets of the four slots inside a row object.
	/// </summary>
	private Vector3[] pozicije = new Vector3[] {new Vector3(-1.72f, 0.0f,0.0f),new Vector3(-0.14f,0.0f,0.0f),new Vector3(1.43f,0.0f,0.0f),new Vector3(3.0f,0.0f,0.0f) }  ;
	float tackica1y = -6.6f; // vrednosti za poziciju tackice
	float razlikamalay = 0.75f;//razlika u y koord
	float tackica1x = -3.24f;
	float razlikavelikay = 1.98f;//razlika u y koordinati u zavisnosti od skor koordinate
	float razlikamalax = 0.77f;//razlika u x koordinati
	
	/// <summary>
	/// Pieces placed in the current row, indexed by slot; removing one deactivates it rather than
	/// destroying it.
	/// </summary>
	GameObject[] Zabrisanje = new GameObject[4];
	int indekslinija = 0;
	/// <summary>
	/// Exact matches and colour-only matches for the row being scored, reset to zero at the end of
	/// KrajLinije.
	/// </summary>
	int iznakipoz = 0,samoznak = 0;
	/// <summary>
	/// Whether each slot of the current row holds a piece; all four must be true before the row can
	/// be scored.
	/// </summary>
	private bool[] postavljeno = new bool[4];
	
	public TextMesh namestu;
	public TextMesh vanmesta;
	public TextMesh skor;
	private int poeni;
	
	public GameObject CrnaTackaPrefab;
	public GameObject BelaTackaPrefab;
	
	int brtackica;
	public GameObject TatkoZaKombinaciju;
	GameObject LopticaKomb;
	
	public GameObject YouWon;
	public GameObject YouLost;
	public TextMesh poeniLost;
	public GameObject Tabla;
	public GameObject UkljucenaS;
	public GameObject IskljucenaS;
	
	public GameObject Provera;
	
	int g = 0;
	
	
	public GameObject KrajHolder;   
	public GameObject KrajHolder2;
	public GameObject ChallengeHolder;
	public GameObject DugmeOK;
	public GameObject DugmePauza;
	public GameObject HolderPauza;
	/// <summary>
	/// Lets one click on a colour button fill only the first free slot instead of every free slot.
	/// </summary>
	bool jednom = false;
	/// <summary>
	/// Becomes true once the first guess is submitted, and is saved as "klik" whenever the pause
	/// panel opens.
	/// </summary>
	bool Kliknuto = false;
	
	public GameObject HolderRate;
	public GameObject HolderSubmitScore;

	public AudioSource Muzika;

	bool onAppPause = false;

	// Use this for initialization
	void Start(){

		// A saved "skor" carries points over from a previous won game; otherwise the key is
		// created at zero.
		if (PlayerPrefs.HasKey ("skor")) {
			poeni = PlayerPrefs.GetInt ("skor");

						skor.text = poeni.ToString ();
				} else {
						PlayerPrefs.SetInt ("skor", 0);
						skor.text = "0";
				}
		
		if (PlayerPrefs.HasKey ("challenge")) {
						// A pending challenge uses the stored values once, clears the flag and
						// stores fresh random values for a later challenge.
						if (PlayerPrefs.GetInt ("challenge") == 1) {
								kombinacija [0] = PlayerPrefs.GetInt ("boja1");
								kombinacija [1] = PlayerPrefs.GetInt ("boja2");
								kombinacija [2] = PlayerPrefs.GetInt ("boja3");
								kombinacija [3] = PlayerPrefs.GetInt ("boja4");

								PlayerPrefs.SetInt ("challenge", 0);
			
								// Random.Range with integers excludes the upper bound, giving 0 to
								// 5, one value per entry of prefabovi.
								PlayerPrefs.SetInt ("boja1", Random.Range (0, 6));
								PlayerPrefs.SetInt ("boja2", Random.Range (0, 6));
								PlayerPrefs.SetInt ("boja3", Random.Range (0, 6));
								PlayerPrefs.SetInt ("boja4", Random.Range (0, 6));		
						} else {
								for (int a = 0; a < 4; a++) {
										kombinacija [a] = Random.Range (0, 6);		
								}
						}
				} else {
						for (int a = 0; a < 4; a++) {
							kombinacija [a] = Random.Range (0, 6);		
						}
				}
		
		for (int a = 0; a<4; a++){
			// Secret pieces sit 1.588 apart starting from x = -0.526, so the fourth one lands at
			// 4.238.
			LopticaKomb = Instantiate(prefabovi[kombinacija[a]],new Vector3(-0.526f + a*1.588f,9.808f,0.0f),Quaternion.identity);
			LopticaKomb.transform.parent = TatkoZaKombinaciju.transform;
		}
		
				//izdruge
				PlayerPrefs.SetInt ("izdruge", 1);

		}
	
	private void Reklame2 (string odakle) {

	}


	private void SkloniReklame () {
		
	}

	/// <summary>
	/// While neither end holder is up, losing or regaining focus saves "klik" and opens the pause
	/// panel. After the game has ended, only a pause calls SkloniReklame.
	/// </summary>
	void OnApplicationPause(bool status) {
		if (KrajHolder.activeSelf == false && KrajHolder2.activeSelf == false) {
						if (Kliknuto) {
								PlayerPrefs.SetInt ("klik", 1);
						} else {
								PlayerPrefs.SetInt ("klik", 0);
						}

						HolderPauza.SetActive (true);
				} else if (status) {
						SkloniReklame ();
				}
	}
	// Update is called once per frame
	void Update(){
		
		// Escape pauses by freezing Time.timeScale, but only while no win or loss panel and no end
		// holder is showing.
		if (Input.GetKeyUp (KeyCode.Escape) && YouWon.activeSelf == false && YouLost.activeSelf == false) {
			if (onAppPause == false){
				if (KrajHolder.activeInHierarchy == false && KrajHolder2.activeInHierarchy == false) {
					Time.timeScale = 0;
					if (Kliknuto) {
						PlayerPrefs.SetInt ("klik", 1);
					} else {
						PlayerPrefs.SetInt ("klik", 0);
					}
				
					HolderPauza.SetActive (true);
				}	
			}
			else {
				onAppPause = false;
			}
		}

		if (Input.GetMouseButtonUp(0)){
		
			Ray ray;
			RaycastHit hit;
		
			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		
			if (Physics.Raycast (ray, out hit)) {

				for (int a=0; a<6; a++){
					// A click on colour button a places prefab a in the lowest-numbered free slot.
					// For example, with slots 0 and 2 filled, the piece goes to slot 1.
					if (hit.transform == dugmiciboje[a].transform){
						jednom = true;
						for (int b=0;b<4;b++){
							if (postavljeno[b] == false && jednom == true){
								jednom = false;
								postavljeno[b] = true;
								Zabrisanje[b] = Instantiate(prefabovi[a]);
								Zabrisanje[b].transform.parent = TatkoLinija[indekslinija].transform;
								Zabrisanje[b].transform.localPosition = new Vector3(pozicije[b].x,0.0f,0.0f);
								boje[b] = a; 
								GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 2);
							}
						}
					}
				}

				for (int a=0; a<4; a++){

					// postavljeno is tested first, so the entry of a slot that was never filled is
					// not read. Removing any piece hides OK because the row is no longer complete.
					if (postavljeno[a] == true && hit.transform == Zabrisanje[a].transform){
							DugmeOK.SetActive(false);
						postavljeno[a] = false;	
						Zabrisanje[a].SetActive (false);
						GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 2);
					}	
				}
				
				// OK reappears only when all four slots are filled again.
				if ((postavljeno[0] == true) && postavljeno[1] == true && postavljeno[2] == true && postavljeno[3] == true){
					DugmeOK.SetActive(true);
				}
				
				if (hit.transform == DugmeOK.transform){
							Kliknuto = true;
					
					DugmeOK.SetActive(false);
					// OK moves up to the next row before KrajLinije increments indekslinija. After
					// the first row, y = -1.3 + 1.98 × 1 = 0.68.
					DugmeOK.transform.localPosition = new Vector3(-3.06f,-1.3f + razlikavelikay*(indekslinija+1),0.0f);
					
					KrajLinije();	
					GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 3);
				}
				
				else if (hit.transform == DugmePauza.transform){
									Time.timeScale = 0;
					if (Kliknuto) {
							PlayerPrefs.SetInt ("klik", 1);
					} else {
							PlayerPrefs.SetInt ("klik", 0);
					}

					HolderPauza.SetActive(true);
					GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 1);

				}
			}
		}
			
		// Using eight rows without a win ends the game; kraj keeps Lost from starting again every
		// frame.
		if (indekslinija > 7 && YouWon.activeSelf == false ){   
			
			if (kraj) {
				StartCoroutine(Lost());
				kraj = false;
			}
		}
	}
	
	
	/// <summary>
	/// Plays the board animation, waits two seconds of scaled time, then shows the loss holder and
	/// settles the high score.
	/// </summary>
	IEnumerator Lost(){
		Tabla.GetComponent<Animation>().Play("AnimacijaZaTablu");
		yield return new WaitForSeconds(2);
		DugmeOK.SetActive (false);
		KrajHolder2.SetActive (true);

		GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 5);
		
				// The score is capped at 999999 before it is shown or stored.
				if (poeni > 999999) {
						poeni = 999999;
				}

				if (PlayerPrefs.HasKey ("high")) {
						int highscore = PlayerPrefs.GetInt ("high");
		
						// A new best is saved as "high" and sent to Komunikacija. "skor" is reset
						// afterwards in every branch, so the next game starts at zero.
						if (highscore < poeni) {
								HighScoreText.text = poeni.ToString ();
								PlayerPrefs.SetInt ("high", poeni);

								GameObject.Find ("Komunikacija").SendMessage ("SkorZaMastermind",poeni );
							
						} else {
								HighScoreText.text = highscore.ToString ();
								PlayerPrefs.SetInt ("skor", 0);
						}
			
				} else {
						HighScoreText.text = poeni.ToString ();
						PlayerPrefs.SetInt ("high", poeni);

						GameObject.Find ("Komunikacija").SendMessage ("SkorZaMastermind",poeni);
				}
		ScoreText.text = poeni.ToString ();

		PlayerPrefs.SetInt ("skor", 0);


	}

	/// <summary>
	/// Works like Lost, but counts the win in "pobede" and keeps "skor", so Start in the next game
	/// continues from these points.
	/// </summary>
	IEnumerator Won(){
			
			
			Tabla.GetComponent<Animation>().Play("AnimacijaZaTablu");
			yield return new WaitForSeconds(2);

			DugmeOK.SetActive(false);
			KrajHolder.SetActive(true);
			
			GameObject.Find ("ZvuciMaster").SendMessage ("PustiZvuk", 4);	
		
		if (PlayerPrefs.HasKey ("pobede")) {
				int brpob = PlayerPrefs.GetInt ("pobede");
				brpob++;
				PlayerPrefs.SetInt ("pobede", brpob);
		} else {
				PlayerPrefs.SetInt ("pobede", 1);
		}

			if (poeni > 999999) {
				poeni = 999999;
			}
			PlayerPrefs.SetInt("skor",poeni);
				// Here "high" is only read; the larger of it and the current score is shown and
				// sent to Komunikacija.
				int highscore = PlayerPrefs.GetInt ("high",0);
				
				if (highscore < poeni){
						HighScoreText.text = poeni.ToString();
			
						GameObject.Find ("Komunikacija").SendMessage ("SkorZaMastermind",poeni);
				} else {
					HighScoreText.text = highscore.ToString();

					GameObject.Find ("Komunikacija").SendMessage ("SkorZaMastermind",highscore);
				}
			
				ScoreText.text = poeni.ToString();

			yield return null;
	}
	
	/// <summary>
	/// Scores the current row once all four slots are filled. indekslinija is incremented first, so
	/// rows are numbered from 1 in the scoring and marker positions below.
	/// </summary>
	public void KrajLinije(){
		
		if (postavljeno[0] && postavljeno[1] && postavljeno[2] && postavljeno[3]){
			indekslinija++;

			for (int a = 0; a<4;a++){
				temp[a] = kombinacija[a];
			}
			
			// The exact pass marks both sides with different sentinels, 100 and 200, which match
			// neither each other nor any colour 0–5.
			for (int a =0;a<4;a++){// najpre se traze pogodjeni brojevi i mesta
				if (boje[a] == temp[a]){
					iznakipoz++;
					temp[a] = 100;
					boje[a] = 200;
				}
			}
			
			// Colour-only pass. Secret 1,2,2,3 against guess 2,2,1,5 gives one exact match in slot
			// 1. Then guess 2 takes secret slot 2 and guess 1 takes secret slot 0, giving two
			// colour-only matches.
			for (int a = 0;a<4;a++){ // a za druge brojeve....
				for (int b =0;b<4;b++){
					if (boje[a] == temp[b]){
						++samoznak;
						temp[b] = 100;
						boje[a] = 200;
					}
				}
				
				
			}
			
			if (iznakipoz == 4) {// youwon

				int n = 0;
				int vreme = 0;

				// The time bonus uses whole seconds since the scene loaded, as 10000 / (vreme ×
				// vreme) in integer division: 50 s gives 4, and anything over 100 s gives 0.
				vreme = (int) Time.timeSinceLevelLoad;

				n = 10000 / (vreme * vreme);

				// Row points fall from 200 for a first-row solution to 10 for the eighth row.
				switch(indekslinija)
				{
				case 1: poeni += 200; break;
				case 2: poeni += 100; break;
				case 3: poeni += 75; break;
				case 4: poeni += 50; break;
				case 5: poeni += 30; break;
				case 6: poeni += 20; break;
				case 7: poeni += 15; break;
				case 8: poeni += 10; break;
				}


				//dodatni poeni
				poeni += n;
				

				PlayerPrefs.SetInt("skor",poeni);
				
				
							// kraj is shared with the loss check in Update, so only one end
							// sequence runs.
							if (kraj){

					StartCoroutine(Won());

					
					kraj = false;
				}
				
				
			}

			Debug.Log("pogodjenih i mesta i znaka : " + iznakipoz + "    a pogodjenih samo znaka : " + samoznak);
			
			//tacciiiice
			int p =0;
			// Marker index p picks a place in the 2×2 grid: 0 and 1 on the upper line, 2 and 3 on
			// the lower, each left then right.
			for (p = 0; p < iznakipoz; p++){
				if (p == 0){
					tackica = Instantiate(CrnaTackaPrefab, new Vector3(tackica1x,tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay, 0.0f),Quaternion.identity);
				} else if (p == 1){
					tackica = Instantiate(CrnaTackaPrefab,new Vector3(tackica1x+razlikamalax,tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay,0.0f),Quaternion.identity);
				}else if (p == 2){
					tackica = Instantiate(CrnaTackaPrefab,new Vector3(tackica1x,tackica1y+(indekslinija-1)*razlikavelikay,0.0f),Quaternion.identity);
				} else if (p==3){
					tackica = Instantiate (CrnaTackaPrefab,new Vector3(tackica1x+razlikamalax,tackica1y+(indekslinija-1)*razlikavelikay,0.0f),Quaternion.identity);
				}	 
				tackica.transform.parent = ParentZaTackice.transform;
			}
			
			// White markers continue from the index after the black ones. For example, one black
			// and two white fill positions 0, 1 and 2.
			for (p = iznakipoz; p < samoznak+iznakipoz; p++){
				if (p == 0){
					tackica = Instantiate(BelaTackaPrefab,new Vector3(tackica1x,tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay,0.0f),Quaternion.identity);
				} else if (p == 1){
					tackica = Instantiate(BelaTackaPrefab,new Vector3(tackica1x+razlikamalax,tackica1y+razlikamalay+(indekslinija-1)*razlikavelikay,0.0f),Quaternion.identity);
				}else if (p == 2){
					tackica = Instantiate(BelaTackaPrefab,new Vector3(tackica1x,tackica1y+(indekslinija-1)*razlikavelikay,0.0f),Quaternion.identity);
				} else if (p==3){
					tackica = Instantiate (BelaTackaPrefab,new Vector3(tackica1x+razlikamalax,tackica1y+(indekslinija-1)*razlikavelikay,0.0f),Quaternion.identity);
				}	 
				tackica.transform.parent = ParentZaTackice.transform;
			}
			//gotove tacke
			
			
			iznakipoz = 0;
			samoznak = 0;
			for (int a = 0;a<4; a++){
				postavljeno[a] = false;
				
			}
			
		}
	}
	
}
