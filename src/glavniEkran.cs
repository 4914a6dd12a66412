/*
 * Runs the main screen of a virtual-pet game. It switches rooms, handles taps on the HUD buttons,
 * and drives the first-run tutorial, the bedroom lights-off sleep state, a music room with a
 * looping song list, and screen recording. A tap is resolved by raycasting from HudCamera on press
 * and again on release, and an action fires only when both casts hit an object with the same name.
 * Most actions end in UkljuciSobu, which shows one room's background, button panel and state
 * object and hides the others. Persistent flags live in PlayerPrefs, and other scripts share state
 * through static fields of KontrolaMacke and SendMessage calls to named scene objects.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class glavniEkran : MonoBehaviour {

	/// <summary>
	/// Name of the object hit when the mouse went down. Release handling compares against it, and
	/// an empty string means the press hit nothing.
	/// </summary>
	string 	rez = string.Empty;


	public GameObject ZatamniSpavanje;
	public GameObject SvetloEfekat;
	public GameObject[] DugmiciZaDress;
	public Transform CelaMacka;
	public GameObject buyEkran, zakljucanoKlupko, zakljucanaIgra;
	public xmlParser xml;
	public ZvuciSve kontrolaZvuka;
	public GameObject splash;
	public Animator MackaAnim;
	public GameObject[] Pokloni, SijalicaOnOFF;
	public GameObject PetMe, RateEkran, OblacicGladnaMacka, Poljubac;

	public GameObject[] rukaPokazivac;
	public GameObject dugmeSkipTutorijal;
	public GameObject poklonKutija;

	public GameObject DressUpEkran;
		
	public Transform MackaCela;
	public GameObject SpavanjeGame;

	public KontrolaMacke SkriptaMacka;
	
	/// <summary>
	/// These are parallel arrays. UkljuciSobu indexes SobePozadine, AktivnaStanja and
	/// SobeDugmiciEkrani with the same room index, so the last two need at least as many entries as
	/// SobePozadine. DugmiciDole and DugmiciDoleIznad are also walked together with one index.
	/// </summary>
	public GameObject[] SobePozadine, SobeDugmiciEkrani, AktivnaStanja, DugmiciDole, DugmiciDoleIznad, DugmiciLevo, DugmiciDesno, SobeTutorijali;
	/// <summary>
	/// prethodnaSoba is the room that Escape, Close and Back return to. UkljuciSobu never sets it;
	/// each click branch assigns it after switching rooms.
	/// </summary>
	int trenutnaSoba, prethodnaSoba;
	/// <summary>
	/// Tracks the song drop-down. Every toggle keeps it in step with the animator bool "JesteGore"
	/// and the arrow scale: y = 2 when true, y = -2 when false.
	/// </summary>
	bool MeniCarolsGore = true;
	
	/// <summary>
	/// Set to true whenever the darkening overlay ZatamniSpavanje is turned on and SvetloEfekat
	/// turned off, and to false when they are swapped back.
	/// </summary>
	bool Svetlo;
	
	public Camera HudCamera;
	
	public Color Tamna;
	bool snima = false;
	public GameObject ikonicaKamera;
	
	float time;
	/// <summary>
	/// -1 means no song is playing. PustiPesmu reloads the title and restarts audio only when the
	/// requested index differs from this value.
	/// </summary>
	int trenutnaPesma = -1;
	
	/// <summary>
	/// One flag per tutorial step. Each becomes true on the first visit to its room, so a second
	/// visit shows the follow-up bubble instead.
	/// </summary>
	bool nijeTutorijal, kupatiloTutorijal, kuhinjaTutorijal, dressUpTutorijal, prvaSobaTutorijal, spavacasobaTutorijal, aktivantutorijal;
	/// <summary>
	/// Set on the second bedroom visit during the tutorial. The next UkljuciSobu call then writes
	/// the "tutorijal" key and ends the tutorial.
	/// </summary>
	bool krajTutorijala;
	
	/// <summary>
	/// Static, so it survives scene reloads. Start restarts the blinking camera icon when it is
	/// still true.
	/// </summary>
	public static bool DaLiSnimaKamkorde;
	public Transform StrelicaPadajuci;
	public Animator PadajuciAnim;
	public TextMesh ImePesme;
	public AudioSource[] Pesmica;
	int randPesme;
	
	/// <summary>
	/// Whether recording is supported, decided in PodesiDugmice. When false, DugmiciDesno[2] and
	/// [4] are hidden again after every panel reset.
	/// </summary>
	bool kamcorde = false;
	/// <summary>
	/// Child-node indexes of the song titles in the localization XML, indexed by song number 0–5.
	/// </summary>
	int[] brojkeZaPesme = new int[]{51,52,53,54,55,56};
	string[] NaziviKlipova = new string[]{
		"This is one cute little puppy! #virtual pet #puppy #talking_dog",
		"My Talking Dog Charlie - awesome talking game! #virtual pet #dog #talking_dog",
		"I LOVE this cute puppy dog! He's got some awesome moves! #virtual pet #talking_dog",
		"Playing with this cute dog is awesome! #virtual pet #talking_dog",
		"My Talking dog - a virtual pet for the whole family! #virtual pet #talking_dog"
	};
	
	public GameObject[] naocare;
	public Material Odelo;
	/// <summary>
	/// Set when the cat wakes with full energy or through UpaliSvetlo. The next lamp tap that turns
	/// the lights on plays animation 47 once and clears it.
	/// </summary>
	bool vracaSeSaSpavanja;
	
	/// <summary>
	/// Reports whether the tutorial is currently running. The flag is set in ProveriTutorijal and
	/// cleared in KrajTutorijala.
	/// </summary>
	public bool ProveriDaLiJeTutorijal(){
		return aktivantutorijal;
	}
	public GameObject IkonicaOff;
	/// <summary>
	/// Mirrors AudioListener.volume, 1 or 0, and is persisted under "ZvukUkjucen".
	/// </summary>
	bool ZvukUkjucen = true;
	
	public GameObject loaderGame, watchDijalog, watchedDijalog;
	public KontrolaEnergija kontrolaEner;
	public GameObject Leptir, NewItem, RukaLampa, RukaSundjer;
	public TextMesh potionsText;
	public GameObject TryEkranGame, PumpEkranGame;

	/// <summary>
	/// Runs only on the first Start in an app session, because PrviPutVolume is static and cleared
	/// here. Rate 4 opens the rating screen. Any rate above 1 opens PumpEkranGame only if
	/// "volumeEkran" equals 1. Example: rate 3 with no "volumeEkran" key reads the default 2, so
	/// nothing is shown, but the flag is still cleared.
	/// </summary>
	void PodesiRate() {
		int rateItem = PlayerPrefs.GetInt("rate");

		if (rateItem == 4 && PrviPutVolume) {
			PrviPutVolume = false;
			RateEkran.SetActive(true);
		} else if (rateItem > 1 && PrviPutVolume) {
			PrviPutVolume = false;
			if (PlayerPrefs.GetInt("volumeEkran", 2) == 1) {
				PumpEkranGame.SetActive(true);
			}
		}
	}
	public static bool PrviPutVolume = true;
	
	/// <summary>
	/// Once the tutorial is finished, buttons are laid out at once. Otherwise all bottom buttons
	/// start hidden so the tutorial can reveal them one at a time.
	/// </summary>
	void Awake(){
		if(PlayerPrefs.HasKey("tutorijal")){
			PodesiDugmice();
		}else{
			for(int i=0;i<DugmiciDole.Length;i++){
				DugmiciDole[i].SetActive(false);
				DugmiciDoleIznad[i].SetActive(false);
			}
		}

		PodesiZakljucniDugmici();
	}
	/// <summary>
	/// The lock overlays stay visible until a "kupljeno" key exists, whatever its value.
	/// </summary>
	void PodesiZakljucniDugmici(){
		if(PlayerPrefs.HasKey("kupljeno")){
			zakljucanaIgra.SetActive(false);
			zakljucanoKlupko.SetActive(false);
		}else{
			zakljucanaIgra.SetActive(true);
			zakljucanoKlupko.SetActive(true);
		}
	}

	/// <summary>
	/// Called after a purchase completes. If the purchase started in the dress-up room, the
	/// previewed glasses and outfit stored under the temp keys are applied and saved as the real
	/// choice. A negative "tempnaocare" means no glasses. A missing key reads as 0, which selects
	/// glasses 0 and outfit texture 0.
	/// </summary>
	public void PodesiPosleKupovine() {
		if (KontrolaMacke.kupovinaIzDressUpSobe) {
			KontrolaMacke.kupovinaIzDressUpSobe = false;
			int tempNaoCare = PlayerPrefs.GetInt("tempnaocare");

			if (tempNaoCare >= 0) {
				naocare[tempNaoCare].SetActive(true);
			}

			int tempOdelo = PlayerPrefs.GetInt("tempodelo");
			// Loads the outfit texture from Resources by number, for example "Odela/Textura3" for
			// outfit 3. If no such texture exists, the `as` cast leaves mainTexture null.
			Odelo.mainTexture = Resources.Load("Odela/Textura" + tempOdelo.ToString()) as Texture;
			
			PlayerPrefs.SetInt("naocare", tempNaoCare);
			PlayerPrefs.SetInt("odelo", tempOdelo);
			
			// GameObject.Find returns only active objects, so the "DressUp" object must be active
			// here or SendMessage is called on null.
			GameObject.Find("DressUp").SendMessage("PodesiDajeDugmeSelektovano");
		}
		buyEkran.SetActive(false);
		PodesiZakljucniDugmici();
	}
	
	void Start () {
		PodesiRate();

		// The default of 1 means a fresh install starts with sound on. Any other stored value,
		// including the 3 written by the mute button, starts muted.
		if(PlayerPrefs.GetInt("ZvukUkjucen",1) == 1){
			AudioListener.volume = 1;
			IkonicaOff.SetActive(false);
			ZvukUkjucen = true;
		}else{
			AudioListener.volume = 0;
			IkonicaOff.SetActive(true);
			ZvukUkjucen = false;
		}
		// Coming back from the mini-games always lands in the main room.
		if(kontrolaEkrana.izIgrica){
			UkljuciSobu(0);
		}
		
		// On first run the cat is forced into its dirty state. Afterwards PodesiDaLiJePrljava
		// decides.
		if(PlayerPrefs.HasKey("tutorijal")){
			SkriptaMacka.PodesiDaLiJePrljava();
		}else{
			SkriptaMacka.UkljuciPrljavo();
		}
		if (DaLiSnimaKamkorde) {
			StartCoroutine("MenjajBoje");
		}
	}
	/// <summary>
	/// Chooses which screen to open from the "rate" counter. At 4 it shows the rating screen,
	/// unless "upaliorejt" exists, and bumps the counter to 5 so this branch runs only once. At 1
	/// it opens screen 12. Otherwise arg "ima" opens screen 5 and any other arg opens screen 12.
	/// </summary>
	public void NemaMikrofon(string arg){
		int ratePom = PlayerPrefs.GetInt("rate");
		if(ratePom == 4){
			if(!PlayerPrefs.HasKey("upaliorejt")){
				RateEkran.SetActive(true);	
			}
			PlayerPrefs.SetInt("rate",5);
		}else if(ratePom == 1){
			GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 12);
		}else if(arg == "ima"){
			GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 5);
		}else{
			GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 12);
		}
	}
	
	/// <summary>
	/// Splits a horizontal band into five equal columns and snaps the HUD buttons to them. In
	/// landscape the band is a centred square as wide as the screen height. In portrait it is the
	/// full width. Example: at 1920×1080 the band spans pixels 420–1500, so each column covers 216
	/// pixels, converted to world units by HudCamera.
	/// </summary>
	public void PodesiDugmice(){
		float sirinaLeva,sirinaDesna,sirina;
		if(Screen.width > Screen.height){
			sirinaLeva = HudCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 - Screen.height/2,0,0)).x;
			sirinaDesna= HudCamera.ScreenToWorldPoint(new Vector3(Screen.width/2 + Screen.height/2,0,0)).x;
		}else{
			sirinaLeva = HudCamera.ScreenToWorldPoint(new Vector3(0,0,0)).x;
			sirinaDesna= HudCamera.ScreenToWorldPoint(new Vector3(Screen.width,0,0)).x;
		}
		
		// Column width in world units. Bottom button i is centred in column i, so any entries past
		// the fifth would sit beyond the band.
		sirina = (sirinaDesna - sirinaLeva)/5f;
		for(int i=0;i<DugmiciDole.Length;i++){

			DugmiciDole[i].transform.position = new Vector3(sirinaLeva + sirina/2 + i*sirina,DugmiciDole[i].transform.position.y,DugmiciDole[i].transform.position.z);
			DugmiciDoleIznad[i].transform.position = new Vector3(sirinaLeva + sirina/2 + i*sirina,DugmiciDoleIznad[i].transform.position.y,DugmiciDoleIznad[i].transform.position.z);
		}
		for(int i=0;i<DugmiciLevo.Length;i++){
			// Left buttons all sit in column 0, and right buttons in column 4.
			DugmiciLevo[i].transform.position = new Vector3(sirinaLeva + sirina/2,DugmiciLevo[i].transform.position.y,DugmiciLevo[i].transform.position.z);
		}
		for(int i=0;i<DugmiciDesno.Length;i++){
			DugmiciDesno[i].transform.position = new Vector3(sirinaLeva + sirina/2 + 4*sirina,DugmiciDesno[i].transform.position.y,DugmiciDesno[i].transform.position.z);
		}
		// DugmiciDesno[4] is shifted one world unit left of column 4. The array therefore needs at
		// least five entries.
		DugmiciDesno[4].transform.position = new Vector3(sirinaLeva + sirina/2 + 4*sirina - 1,DugmiciDesno[4].transform.position.y,DugmiciDesno[4].transform.position.z);
		
		// Everyplay must both be supported and allow recording. Only then are the record and
		// playback buttons, right slots 2 and 4, shown.
		if(Everyplay.IsSupported() && Everyplay.IsRecordingSupported()){
			kamcorde = true;
			DugmiciDesno[2].SetActive(true);
			DugmiciDesno[4].SetActive(true);
		}else{
			kamcorde = false;
			DugmiciDesno[2].SetActive(false);
			DugmiciDesno[4].SetActive(false);
		}


		for (int i=0; i<DugmiciZaDress.Length; i++) {
			DugmiciZaDress[i].SetActive(true);
		}
	}
	void OnEnable(){
	}
	/// <summary>
	/// Called with the stored bedroom energy at start-up. When "OstavljenDaSpava" is "da", the
	/// bedroom opens behind the splash. Energy below 100 keeps the cat asleep: animation 42, loop
	/// 12, the ZZZ coroutine, and clicks disabled. Energy of 100 or more wakes it and marks
	/// vracaSeSaSpavanja. In both cases Svetlo stays true with the overlay on. Any other value
	/// opens the main room. The splash is always hidden one second later.
	/// </summary>
	public void EnergijaSpavacaSobaNaPocetku(int energijaSpavacaSoba){
		
		if(PlayerPrefs.GetString("OstavljenDaSpava","ne") == "da"){
			splash.SetActive(true);
			UkljuciSobu(1);
			if(energijaSpavacaSoba < 100){
				SkriptaMacka.PremiumAnimacije(42);
				Svetlo = true;
				KontrolaMacke.DaliSpava = true;
				StartCoroutine("UpaliZZZ");
				SkriptaMacka.OnemoguciKlik();
				kontrolaZvuka.PustiLoop(12);
				ZatamniSpavanje.SetActive(true);
				SvetloEfekat.SetActive(false);
				SijalicaOnOFF[0].SetActive(false);
				SijalicaOnOFF[1].SetActive(true);
				vracaSeSaSpavanja = false;
			}else{
				Svetlo = true;
				KontrolaMacke.DaliSpava = false;
				StopCoroutine("UpaliZZZ");
				SkriptaMacka.OmoguciKlik();
				SpavanjeGame.SetActive(false);
				ZatamniSpavanje.SetActive(true);
				SvetloEfekat.SetActive(false);
				SobeTutorijali[9].SetActive(false);
				StartCoroutine("PoslePaljenjaSvetla");
				SijalicaOnOFF[0].SetActive(false);
				SijalicaOnOFF[1].SetActive(true);
				kontrolaZvuka.ZaustaviLoop(12);
				splash.SetActive(false);
				vracaSeSaSpavanja = true;
				SkriptaMacka.PremiumAnimacije(1);
			}
		}else{
			UkljuciSobu(0);
		}
		StartCoroutine("UgasiSplash");
	}
	IEnumerator UgasiSplash(){
		yield return new WaitForSeconds(1f);
		splash.SetActive(false);
	}
	public void UkljuciPrethodnu(){
		UkljuciSobu(prethodnaSoba);
	}
	
	/// <summary>
	/// Escape is checked in priority order: the settings screen first (only with no extra dialogs
	/// open), then the Try/Pump dialogs, then room back-navigation, which is blocked while
	/// NoviLevel.OtvorenLevel is set.
	/// </summary>
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)){
			if(KontrolaMacke.AktivanSettingsEkran && !KontrolaMacke.aktivnidodatniekrani){
				UkljuciSobu(prethodnaSoba);
			}else if (TryEkran.TryAktivan) {
				TryEkranGame.SetActive(false);
				PumpEkranGame.SetActive(false);
			}else if(!NoviLevel.OtvorenLevel){
				if(KontrolaMacke.MuzickaSoba){
					UgasiCarols();
					UkljuciSobu(prethodnaSoba);
				}else if(KontrolaMacke.DaLiJeUDressUPSoba){
					UkljuciSobu(prethodnaSoba);
				}else if(SobePozadine[7].activeInHierarchy){
					UkljuciSobu(prethodnaSoba);
				}else if(SobePozadine[8].activeInHierarchy){
					UkljuciSobu(prethodnaSoba);
				}
				
			}	
		}
		if(Input.GetMouseButtonDown(0)) {
			// Any press cancels the pending 13-second hint checks and hides hint hands already
			// showing. This way a hint appears only if the player does nothing after entering the
			// room.
			proveriSpavacu = false;
			proveriKupatilo = false;

			if (RukaLampa.activeInHierarchy) {
				RukaLampa.SetActive(false);
			}
			if (RukaSundjer.activeInHierarchy) {
				RukaSundjer.SetActive(false);
			}
			rez = RaycastFunct(Input.mousePosition);
			if (rez != string.Empty) {
				// The pressed object is looked up again by name to play its click animation. If
				// several objects share that name, Find may return a different one.
				AnimateButton(GameObject.Find(rez), 1);
			}
		} else if (Input.GetMouseButtonUp(0)) {
			if (rez != string.Empty) {
				string tempRes = RaycastFunct(Input.mousePosition);
				if (rez == tempRes) {
					if (tempRes == "DugmeSobaIgra") {
						kontrolaZvuka.ZaustaviZvuk ();
						kontrolaZvuka.PustiZvuk (0);
						UkljuciSobu (0);
						prethodnaSoba = 0;
					}else if (tempRes == "TryColl") {
						TryEkranGame.SetActive(false);
						PumpEkranGame.SetActive(false);
						UkljuciSobu (0);
						prethodnaSoba = 0;
						kontrolaZvuka.PustiZvuk (0);
					}else if (tempRes == "PumpColl") {
						TryEkranGame.SetActive(false);
						PumpEkranGame.SetActive(false);
						UkljuciSobu (0);
						prethodnaSoba = 0;
						kontrolaZvuka.PustiZvuk (0);
					}else if(tempRes == "DugmeDress1"){
						kontrolaZvuka.ZaustaviZvuk();
						kontrolaZvuka.PustiZvuk(0);
						StartCoroutine(upalisakasnjenjem(tempRes));
						
						prethodnaSoba = 0;
					}else if(tempRes == "DugmeDress3"){
						kontrolaZvuka.ZaustaviZvuk();
						kontrolaZvuka.PustiZvuk(0);
						StartCoroutine(upalisakasnjenjem(tempRes));

						prethodnaSoba = 4;
					}else if(tempRes == "DugmeDress4"){
						kontrolaZvuka.ZaustaviZvuk();
						kontrolaZvuka.PustiZvuk(0);
						StartCoroutine(upalisakasnjenjem(tempRes));

						prethodnaSoba = 3;
					}else if(tempRes == "DugmeDress2"){
						kontrolaZvuka.ZaustaviZvuk();
						kontrolaZvuka.PustiZvuk(0);
						StartCoroutine(upalisakasnjenjem(tempRes));

						prethodnaSoba = 1;
					}else if(tempRes == "DugmeSpavacaSoba"){
						// Other sounds are stopped only while the room is not darkened.
						if(!Svetlo){
							kontrolaZvuka.ZaustaviZvuk();
						}
						kontrolaZvuka.PustiZvuk(0);
						UkljuciSobu(1);
						
						prethodnaSoba = 1;
					}else if(tempRes == "DugmeDressUp"){
						kontrolaZvuka.ZaustaviZvuk();
						kontrolaZvuka.PustiZvuk(0);
						UkljuciSobu(2);
						
						prethodnaSoba = 0;
					}else if(tempRes == "DugmeKuhinja"){
						kontrolaZvuka.ZaustaviZvuk();
						kontrolaZvuka.PustiZvuk(0);
						UkljuciSobu(3);
						prethodnaSoba = 3;
					}else if(tempRes == "DugmeKupatilo"){
						kontrolaZvuka.ZaustaviZvuk();
						kontrolaZvuka.PustiZvuk(0);
						UkljuciSobu(4);
						
						prethodnaSoba = 4;
					}else if(tempRes == "PlayMusicDugme"){
						// PlayMusicDugme checks DaliHoceDaSeIgra now and again after the 0.4 s
						// delay in upalisakasnjenjem. The cat can refuse at either point.
						SkriptaMacka.PremiumAnimacije(1);
						kontrolaZvuka.ZaustaviZvuk();
						if(KontrolaMacke.DaliHoceDaSeIgra){
							kontrolaZvuka.PustiZvuk(0);
							StartCoroutine(upalisakasnjenjem(tempRes));
						}else{
							SkriptaMacka.PustiAnimacijuKadNeceDaSeIgra();
						}
					}else if(tempRes == "DugmeBackCarols"){
						kontrolaZvuka.PustiZvuk(0);
						StartCoroutine(upalisakasnjenjem(tempRes));
					}else if(tempRes == "DugmeBackPKM"){
						kontrolaZvuka.PustiZvuk(0);
						StartCoroutine(upalisakasnjenjem(tempRes));
					}else if(tempRes == "ColCarrols"){
						// Toggles the song drop-down between open and closed, keeping the animator
						// bool and the arrow flip in step.
						if(MeniCarolsGore){
							MeniCarolsGore = false;
							PadajuciAnim.SetBool("JesteGore",false);
							StrelicaPadajuci.localScale = new Vector3(2,-2,2);
						}else{
							MeniCarolsGore = true;
							PadajuciAnim.SetBool("JesteGore",true);
							StrelicaPadajuci.localScale = new Vector3(2,2,2);
						}
					}else if(tempRes == "DugggmePesmaAktivna"){
						GameObject.Find("ZvuciSve").SendMessage("PustiZvuk",18);
						kontrolaZvuka.PustiZvuk(0);
						if(MeniCarolsGore){
							MeniCarolsGore = false;
							PadajuciAnim.SetBool("JesteGore",false);
							StrelicaPadajuci.localScale = new Vector3(2,-2,2);
						}else{
							MeniCarolsGore = true;
							PadajuciAnim.SetBool("JesteGore",true);
							StrelicaPadajuci.localScale = new Vector3(2,2,2);
						}
					}else if(tempRes == "DugmePesma1"){
						kontrolaZvuka.PustiZvuk(0);
						PustiPesmu(0,"dsad");
					}else if(tempRes == "DugmePesma2"){
						kontrolaZvuka.PustiZvuk(0);
						PustiPesmu(1,"dsad");
					}else if(tempRes == "DugmePesma3"){
						kontrolaZvuka.PustiZvuk(0);
						PustiPesmu(2,"dsad");
					}else if(tempRes == "DugmePesma4"){
						kontrolaZvuka.PustiZvuk(0);
						PustiPesmu(3,"dsad");
					}else if(tempRes == "DugmePesma5"){
						kontrolaZvuka.PustiZvuk(0);
						PustiPesmu(4,"dsad");
					}else if(tempRes == "DugmePesma6"){
						kontrolaZvuka.PustiZvuk(0);
						PustiPesmu(5,"dsad");
					}else if(tempRes == "DuggmeSpavanje"){
						if(Svetlo){
							if(aktivantutorijal){
								PlayerPrefs.SetString("tutorijal","sadsadasdsad");
								KrajTutorijala();
							}else{
								Svetlo = false;
								KontrolaMacke.DaliSpava = false;
								kontrolaZvuka.ZaustaviLoop(12);
								StopCoroutine("UpaliZZZ");
								SkriptaMacka.OmoguciKlik();
								SpavanjeGame.SetActive(false);
								ZatamniSpavanje.SetActive(false);
								SvetloEfekat.SetActive(true);
								
								int EnergijaSpavacaSoba = PlayerPrefs.GetInt("EnergijaSpavacaSoba");
								// A tired cat (energy under 100) with no "Muve" object in the
								// scene gets animation 8 and sound 32. Otherwise a cat returning
								// from sleep plays 47 once, and anything else plays 1.
								if(EnergijaSpavacaSoba < 100 && GameObject.Find("Muve") == null){
									SkriptaMacka.PremiumAnimacije(8);
									kontrolaZvuka.PustiZvuk(32);
								}else if(vracaSeSaSpavanja){
									vracaSeSaSpavanja = false;
									SkriptaMacka.PremiumAnimacije(47);
								}else{
									SkriptaMacka.PremiumAnimacije(1);
								}
								SobeTutorijali[13].SetActive(false);
							}
							// Both darkened paths end with the light-on sound and the lamp icon
							// switched to its on state.
							kontrolaZvuka.PustiZvuk(17);
							SijalicaOnOFF[0].SetActive(true);
							SijalicaOnOFF[1].SetActive(false);
						}else if(!KontrolaMacke.DaLiHoceDaSpava){
							SobeTutorijali[13].SetActive(false);
							if(KontrolaMacke.TraziDaSeKupa){
								SkriptaMacka.PremiumAnimacije(15);
								if(Svetlo){
									Svetlo = false;
									KontrolaMacke.DaliSpava = false;
									StopCoroutine("UpaliZZZ");
									SkriptaMacka.OmoguciKlik();
									SpavanjeGame.SetActive(false);
									ZatamniSpavanje.SetActive(false);
									SvetloEfekat.SetActive(true);
									SkriptaMacka.PremiumAnimacije(1);
									SijalicaOnOFF[0].SetActive(true);
									SijalicaOnOFF[1].SetActive(false);
								}else{
									Svetlo = true;
									ZatamniSpavanje.SetActive(true);
									SvetloEfekat.SetActive(false);
									SijalicaOnOFF[0].SetActive(false);
									SijalicaOnOFF[1].SetActive(true);
									kontrolaZvuka.PustiZvuk(18);
								}
							}else if(KontrolaMacke.GladnaMacka){
								SkriptaMacka.PremiumAnimacije(14);
								if(PlayerPrefs.HasKey("tutorijal"))
								OblacicGladnaMacka.SetActive(true);
								StartCoroutine("UgasiOblak");
								if(Svetlo){
									Svetlo = false;
									KontrolaMacke.DaliSpava = false;
									StopCoroutine("UpaliZZZ");
									SkriptaMacka.OmoguciKlik();
									SpavanjeGame.SetActive(false);
									ZatamniSpavanje.SetActive(false);
									SvetloEfekat.SetActive(true);
									SkriptaMacka.PremiumAnimacije(1);
								}else{
									Svetlo = true;
									ZatamniSpavanje.SetActive(true);
									SvetloEfekat.SetActive(false);
									kontrolaZvuka.PustiZvuk(18);
								}
							}else if(Svetlo){
								Svetlo = false;
								KontrolaMacke.DaliSpava = false;
								StopCoroutine("UpaliZZZ");
								SkriptaMacka.OmoguciKlik();
								SpavanjeGame.SetActive(false);
								ZatamniSpavanje.SetActive(false);
								SvetloEfekat.SetActive(true);
								SkriptaMacka.PremiumAnimacije(1);
								kontrolaZvuka.PustiZvuk(17);
							}else{
								Svetlo = true;
								ZatamniSpavanje.SetActive(true);
								SvetloEfekat.SetActive(false);
								kontrolaZvuka.PustiZvuk(18);
								SkriptaMacka.PremiumAnimacije(13);
								kontrolaZvuka.PustiZvuk(22);
							}
						}else{
							// Sleep path: hides the bedroom hint, starts the sleep loop, shows ZZZ
							// after 2 s, and requests an ad 2.3 s later. The ad is skipped while
							// the tutorial runs.
							SobeTutorijali[9].SetActive(false);
							rukaPokazivac[5].SetActive(false);
							Svetlo = true;
							KontrolaMacke.DaliSpava = true;
							kontrolaZvuka.PustiLoop(12);
							if(Svetlo){
								SkriptaMacka.OnemoguciKlik();
								StartCoroutine("UpaliZZZ");
							}else{
								SpavanjeGame.SetActive(false);
							}
							ZatamniSpavanje.SetActive(true);
							SvetloEfekat.SetActive(false);
							// The sleep animation plays only when a "SpavanjeRoom" object is
							// active in the scene.
							if(GameObject.Find("SpavanjeRoom") != null){
								SkriptaMacka.PremiumAnimacije(7);
							}
							kontrolaZvuka.PustiZvuk(18);
//							reklama spavanje posle uspesnog spavanja
							StartCoroutine(ReklameSpavanje());
						}
					}else if(tempRes == "MoreGamesDugme"){
						if(KontrolaMacke.DaliHoceDaSeIgra){
							kontrolaZvuka.PustiZvuk(0);
							StartCoroutine(upalisakasnjenjem(tempRes));
						}else{
							SkriptaMacka.PustiAnimacijuKadNeceDaSeIgra();
						}
					}else if(tempRes == "KlupkoDugme"){
						// Ball and game buttons check the purchase after a 0.4 s delay and open
						// the buy screen when "kupljeno" is missing.
						if(KontrolaMacke.DaliHoceDaSeIgra){
							kontrolaZvuka.PustiZvuk(0);
							StartCoroutine(DugmeZaZakasnjenjem(tempRes));
						}else{
							SkriptaMacka.PustiAnimacijuKadNeceDaSeIgra();
						}
					}else if(tempRes == "IgraDugme"){
						StartCoroutine(DugmeZaZakasnjenjem(tempRes));
					}else if(tempRes == "PoljubacDugme"){
						SkriptaMacka.PremiumAnimacije(1);
						kontrolaZvuka.ZaustaviZvuk();
						if(KontrolaMacke.DaliHoceDaSeIgra){
							kontrolaZvuka.PustiZvuk(0);
							StartCoroutine(upalisakasnjenjem(tempRes));
						}else{
							SkriptaMacka.PustiAnimacijuKadNeceDaSeIgra();
						}
					}else if(tempRes == "PoklonDugme"){
						// Gift button: the return room is always the main room. Animation 31
						// starts after 0.05 s, and room 8 opens 3.5 s later.
						prethodnaSoba = 0;
						if(KontrolaMacke.DaliHoceDaSeIgra){
							kontrolaZvuka.ZaustaviZvuk();
							SkriptaMacka.PremiumAnimacije(1);
							StartCoroutine(PrekiniPaPustiAnim(31));
							StartCoroutine("Soba8");
						}else{
							SkriptaMacka.PustiAnimacijuKadNeceDaSeIgra();
						}
					}else if(tempRes == "DugmeSettings"){
						kontrolaZvuka.PustiZvuk(0);
						GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 7);
					}else if(tempRes == "DugmmeSound"){
						if(ZvukUkjucen){
							AudioListener.volume = 0;
							IkonicaOff.SetActive(true);
							ZvukUkjucen = false;
							PlayerPrefs.SetInt("ZvukUkjucen",3);
						}else{
							AudioListener.volume = 1;
							IkonicaOff.SetActive(false);
							ZvukUkjucen = true;
							PlayerPrefs.SetInt("ZvukUkjucen",1);
						}
					}else if(tempRes == "DugmmeSnimanje"){
						kontrolaZvuka.PustiZvuk(0);
						if (DaLiSnimaKamkorde == false) {
							snima = true;
							DaLiSnimaKamkorde = true;
							GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
							Everyplay.StartRecording();
							
							ikonicaKamera.GetComponent<SpriteRenderer>().color = Color.red;
							StartCoroutine("MenjajBoje");
						} else {
							snima = false;
							DaLiSnimaKamkorde = false;
							// MenjajBoje and Promeni restart each other every 0.5 s. Either one
							// may be the coroutine waiting, so both names must be stopped.
							StopCoroutine("MenjajBoje");
							StopCoroutine("Promeni");
							ikonicaKamera.GetComponent<SpriteRenderer>().color = Color.black;
							GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
							Everyplay.StopRecording();
							
							Everyplay.SetMetadata("MyTalkingDog",xml.VratiTekst().ToString());
							Everyplay.ShowSharingModal();
							int pom = Random.Range(0,5);
							
						}
					}else if(tempRes == "DugmmePlay"){
						kontrolaZvuka.PustiZvuk(0);
						GameObject.Find("Komunikacija").SendMessage("OnemoguciResume");
						Everyplay.Show();
					}else if(tempRes == "DugmmeSkip"){
						kontrolaZvuka.PustiZvuk(0);
						PlayerPrefs.SetString("tutorijal","sadsadasdsad");
						KrajTutorijala();
					}else if(tempRes == "DuugmmeClose"){
						kontrolaZvuka.PustiZvuk(0);
						UkljuciSobu(prethodnaSoba);
					}else if(tempRes == "Krevet"){
						kontrolaZvuka.PustiZvuk(24);
					}else if(tempRes == "PapirDugme"){
						PKMFunkcija(1);
					}else if(tempRes == "KamenDugme"){
						PKMFunkcija(2);
					}else if(tempRes == "MakazeDugme"){
						PKMFunkcija(3);
					}else if(tempRes == "KovcegDuggme"){
						kontrolaZvuka.ZaustaviZvuk();
						kontrolaZvuka.PustiZvuk(0);
						watchDijalog.SetActive(true);
					}else if(tempRes == "DugmePotion"){
						kontrolaZvuka.ZaustaviZvuk();
						kontrolaZvuka.PustiZvuk(0);
						int brPomoc = PlayerPrefs.GetInt("BrojPotions", 0);
						
						if (brPomoc > 0) {
							brPomoc--;
							kontrolaEner.PopioPotion();
						}
						PlayerPrefs.SetInt("BrojPotions", brPomoc);
						potionsText.text = PlayerPrefs.GetInt("BrojPotions").ToString();
					}
				}
			}else if(SobePozadine[6].activeInHierarchy){
				MeniCarolsGore = true;
				PadajuciAnim.SetBool("JesteGore",true);
				StrelicaPadajuci.localScale = new Vector3(2,2,2);
				
			}
		}
	}
	/// <summary>
	/// The string argument is not read; the call only shows the watched dialog.
	/// </summary>
	public void OdgledaoVideo(string pom){
		watchedDijalog.SetActive(true);
	}

	/// <summary>
	/// Waits 2.3 s after the cat falls asleep and requests the sleep ad, unless the tutorial is
	/// active at that moment.
	/// </summary>
	IEnumerator ReklameSpavanje(){
		

		yield return new WaitForSeconds(2.3f);

		if (!aktivantutorijal) {
			GameObject.Find("Komunikacija").SendMessage("Reklame","Spavanje");
		}
	}
	IEnumerator Soba8(){
		yield return new WaitForSeconds(3.5f);
		UkljuciSobu(8);
	}
	void NotaKliknuta(int nota){
		GameObject.Find("SviranjeSoba").SendMessage("PustiNotu",nota);
	}
	void PKMFunkcija(int pom){
		GameObject.Find("PapirKamenMakaze").SendMessage("Odabir",pom);
	}
	/// <summary>
	/// Shared by the ball and game buttons. After 0.4 s a purchased copy plays animation 34 or 33,
	/// and an unpurchased one opens the buy screen.
	/// </summary>
	IEnumerator DugmeZaZakasnjenjem(string arg){
		yield return new WaitForSeconds(0.4f);
		if(arg == "KlupkoDugme"){
			if(PlayerPrefs.HasKey("kupljeno")){
				kontrolaZvuka.ZaustaviZvuk();
				StartCoroutine(PrekiniPaPustiAnim(34));
			}else{
				buyEkran.SetActive(true);
			}
		}else if(arg == "IgraDugme"){
			if(PlayerPrefs.HasKey("kupljeno")){
				kontrolaZvuka.ZaustaviZvuk();
				StartCoroutine(PrekiniPaPustiAnim(33));
			}else{
				buyEkran.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Hides the butterfly, kiss, gift box and tutorial bubble 12, then requests the animation 0.05
	/// s later.
	/// </summary>
	IEnumerator PrekiniPaPustiAnim(int arg){
		Leptir.SetActive(false);
		Poljubac.SetActive(false);
		poklonKutija.SetActive(false);
		SobeTutorijali[12].SetActive(false);
		yield return new WaitForSeconds(0.05f);
		SkriptaMacka.PremiumAnimacije(arg);
	}
	/// <summary>
	/// Runs the delayed part of many buttons 0.4 s after release. Play-dependent actions re-check
	/// DaliHoceDaSeIgra, because it can change during the wait.
	/// </summary>
	IEnumerator upalisakasnjenjem(string arg){
		yield return new WaitForSeconds(0.4f);
		if(arg == "MoreGamesDugme"){
			if(KontrolaMacke.DaliHoceDaSeIgra){
				KontrolaMacke.paliMiniGamesizLevoMenija = true;
				GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 4);
			}else{
				SkriptaMacka.PustiAnimacijuKadNeceDaSeIgra();
			}
		}else if(arg == "PlayMusicDugme"){
			if(KontrolaMacke.DaliHoceDaSeIgra){
				UkljuciSobu(6);
				PokreniCarols();
			}else{
				SkriptaMacka.PustiAnimacijuKadNeceDaSeIgra();
			}
		}else if(arg == "DugmeBackCarols"){
			// Leaving the music room returns to the stored room and then stops the playlist and
			// dance.
			UkljuciSobu(prethodnaSoba);
			UgasiCarols();
		}else if(arg == "DugmeBackPKM"){
			UkljuciSobu(prethodnaSoba);
		}else if(arg == "PoljubacDugme"){
			if(KontrolaMacke.DaliHoceDaSeIgra){
				Leptir.SetActive(false);
				UkljuciSobu(7);
			}else{
				SkriptaMacka.PustiAnimacijuKadNeceDaSeIgra();
			}
		}else if(arg == "DugmeDress1"){
			UkljuciSobu(9);
		}else if(arg == "DugmeDress3"){
			UkljuciSobu(10);
		}else if(arg == "DugmeDress4"){
			UkljuciSobu(11);
		}else if(arg == "DugmeDress2"){
			UkljuciSobu(12);
		}
		
	}
	
	/// <summary>
	/// Shows the kiss 0.5 s after the call and hides it 2 s after that.
	/// </summary>
	IEnumerator PosaljiPoljubac(){
		yield return new WaitForSeconds(0.5f);
		Poljubac.SetActive(true);
		StartCoroutine("UgasiPoljubac");
	}
	IEnumerator UgasiPoljubac(){
		yield return new WaitForSeconds(2f);
		Poljubac.SetActive(false);
	}
	
	IEnumerator UgasiOblak(){
		yield return new WaitForSeconds(2f);
		OblacicGladnaMacka.SetActive(false);
	}
	IEnumerator RukaNaKutiju(){
		yield return new WaitForSeconds(1f);
		SobeTutorijali[12].SetActive(true);
	}
	/// <summary>
	/// Each blink half waits 0.5 s and starts the other, so the camera icon alternates black and
	/// red once per second while recording.
	/// </summary>
	IEnumerator MenjajBoje(){
		yield return new WaitForSeconds(.5f);
		ikonicaKamera.GetComponent<SpriteRenderer>().color = Color.black;
		StartCoroutine("Promeni");
	}
	IEnumerator Promeni(){
		yield return new WaitForSeconds(.5f);
		ikonicaKamera.GetComponent<SpriteRenderer>().color = Color.red;
		StartCoroutine("MenjajBoje");
	}
	/// <summary>
	/// After 2 s the ZZZ effect appears only if the bedroom object is still active and the cat is
	/// still asleep. A tap that wakes the cat before then leaves the effect off.
	/// </summary>
	IEnumerator UpaliZZZ(){
		yield return new WaitForSeconds(2);
		if(GameObject.Find("SpavanjeRoom")!= null && KontrolaMacke.DaliSpava){
			SpavanjeGame.SetActive(true);
		}
		yield return new WaitForSeconds(2);
	}
	
	/// <summary>
	/// Music started from the how-to-play screen works only while the main room is active.
	/// </summary>
	public void UpaliCarolsizHowToPlay(){
		if(KontrolaMacke.DaliHoceDaSeIgra && KontrolaMacke.GlavnaSoba){
			UkljuciSobu(6);
			PokreniCarols();
		}else if(KontrolaMacke.GlavnaSoba){
			SkriptaMacka.PustiAnimacijuKadNeceDaSeIgra();
		}
	}
	/// <summary>
	/// Same sequence as the gift button: animation 31, then room 8 after 3.5 s.
	/// </summary>
	public void UpaliPianoHow(){
		if(KontrolaMacke.DaliHoceDaSeIgra && KontrolaMacke.GlavnaSoba){
			kontrolaZvuka.ZaustaviZvuk();
			SkriptaMacka.PremiumAnimacije(1);
			StartCoroutine(PrekiniPaPustiAnim(31));
			StartCoroutine("Soba8");
		}else if(KontrolaMacke.GlavnaSoba){
			SkriptaMacka.PustiAnimacijuKadNeceDaSeIgra();
		}
	}
	

	/// <summary>
	/// Armed on entering the bedroom and cleared by any press. If 13 s pass with no press and the
	/// tutorial is finished, the lamp hint hand appears.
	/// </summary>
	bool proveriSpavacu;

	void ProveriSpavacuSobu() {
		if (PlayerPrefs.HasKey("tutorijal") && proveriSpavacu) {
			RukaLampa.SetActive(true);
		}
	}

	/// <summary>
	/// Same rule as proveriSpavacu for the bathroom sponge hint.
	/// </summary>
	bool proveriKupatilo;

	void ProveriSobuKupatilo() {
		if (PlayerPrefs.HasKey("tutorijal") && proveriKupatilo) {
			RukaSundjer.SetActive(true);
		}
	}

	/// <summary>
	/// Switches to room sobiche. It positions the cat, runs the tutorial step or restores the full
	/// HUD, highlights the matching bottom button, sets the lighting state, and finally shows only
	/// that room's background, button panel and state object.
	/// </summary>
	public void UkljuciSobu(int sobiche){
		NewItem.SetActive(false);

		// prethodnaSoba still holds the value from before this switch, because click handlers
		// assign it only after calling here.
		if (prethodnaSoba == 4) {
			SkriptaMacka.ZaustaviPisanje();
		}

		// Left button 7 is hidden in rooms 6, 7 and 9.
		if (sobiche == 6 || sobiche == 7 || sobiche == 9) {
			DugmiciLevo[7].SetActive(false);
		}else{
			DugmiciLevo[7].SetActive(true);
		}

		// Cat placement: rooms 4 and 10 share one spot, rooms 1 and 12 another, and every other
		// room uses the default.
		if(sobiche == 4 || sobiche == 10){
			CelaMacka.position = new Vector3(-.18f,.21f,-1.02f);
		}else if(sobiche == 1 || sobiche == 12 ){
			CelaMacka.position = new Vector3(.13f,-.04f,1.34f);
		}else{
			CelaMacka.position = new Vector3(0, .2f, 0);
		}
		
		trenutnaSoba = sobiche;
		// While the tutorial key is missing, each switch advances the tutorial. Once
		// krajTutorijala is set, the key is written first, so ProveriTutorijal does nothing and
		// KrajTutorijala closes the tutorial.
		if(!PlayerPrefs.HasKey("tutorijal")){
			if(!krajTutorijala){
				ProveriTutorijal(sobiche);	
			}else{
				PlayerPrefs.SetString("tutorijal","sad");
				ProveriTutorijal(sobiche);
				KrajTutorijala();
			}
		}else{
			// After the tutorial every switch restores all bottom and right buttons. The loop
			// indexes DugmiciDesno with DugmiciDole's length, so it needs at least as many
			// entries.
			for(int i=0;i<SobeTutorijali.Length;i++){
				SobeTutorijali[i].SetActive(false);
			}
			for(int i=0;i<DugmiciDole.Length;i++){
				DugmiciDole[i].SetActive(true);
				DugmiciDoleIznad[i].SetActive(false);
				DugmiciDesno[i].SetActive(true);
			}
		}

		// Highlights the bottom button of the current room: room 0→0, 1→3, 2→2, 3→1, 4→2.
		if (sobiche == 0 && PlayerPrefs.HasKey("tutorijal")) {
			for (int i=0;i<DugmiciDoleIznad.Length;i++) {
				DugmiciDoleIznad[i].SetActive(false);
			}
			DugmiciDoleIznad[0].SetActive(true);
		} else if (sobiche == 1) {
			potionsText.text = PlayerPrefs.GetInt("BrojPotions").ToString();

			// Cancelling first means re-entering the room restarts the 13 s timer instead of
			// queuing a second hint check.
			CancelInvoke("ProveriSpavacuSobu");

			proveriSpavacu = true;
			Invoke("ProveriSpavacuSobu", 13);
			for (int i=0;i<DugmiciDoleIznad.Length;i++) {
				DugmiciDoleIznad[i].SetActive(false);
			}
			DugmiciDoleIznad[3].SetActive(true);
		} else if (sobiche == 2) {
			for (int i=0;i<DugmiciDoleIznad.Length;i++) {
				DugmiciDoleIznad[i].SetActive(false);
			}
			DugmiciDoleIznad[2].SetActive(true);
		} else if (sobiche == 3) {
			for (int i=0;i<DugmiciDoleIznad.Length;i++) {
				DugmiciDoleIznad[i].SetActive(false);
			}
			DugmiciDoleIznad[1].SetActive(true);
		} else if (sobiche == 4) {
			CancelInvoke("ProveriSobuKupatilo");

			proveriKupatilo = true;
			Invoke("ProveriSobuKupatilo", 13);
			for (int i=0;i<DugmiciDoleIznad.Length;i++) {
				DugmiciDoleIznad[i].SetActive(false);
			}
			DugmiciDoleIznad[2].SetActive(true);
		}
		
		// The restore loop above shows every right button, so the recording slots must be hidden
		// again when recording is unsupported.
		if(!kamcorde){
			DugmiciDesno[2].SetActive(false);
			DugmiciDesno[4].SetActive(false);
		}
		
		if(sobiche == 0){
			GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 5);
		}
		// The bedroom keeps its darkness when Svetlo is true and otherwise resets to lit. Rooms 6
		// and 7 hide the bottom and right buttons. Every other room forces the lit, awake state.
		if(sobiche == 1){
			if(!Svetlo){
				MackaCela.localPosition = new Vector3(0,.16f,0);
				SpavanjeGame.SetActive(false);
				Svetlo = false;
				SkriptaMacka.PremiumAnimacije(1);
				ZatamniSpavanje.SetActive(false);
				SvetloEfekat.SetActive(true);
				MackaCela.localPosition = Vector3.zero;
			}
			OblacicGladnaMacka.SetActive(false);
		}else if(sobiche == 6 || sobiche == 7){
			for(int i=0;i<DugmiciDole.Length;i++){
				DugmiciDole[i].SetActive(false);
				DugmiciDesno[i].SetActive(false);
			}
			kontrolaZvuka.ZaustaviLoop(12);
		}else{
			GameObject.Find("ZvuciSve").SendMessage("ZaustaviLoop",15);
			SpavanjeGame.SetActive(false);
			Svetlo = false;
			SkriptaMacka.PremiumAnimacije(1);
			ZatamniSpavanje.SetActive(false);
			SvetloEfekat.SetActive(true);
			MackaCela.localPosition = Vector3.zero;
			OblacicGladnaMacka.SetActive(false);
			kontrolaZvuka.ZaustaviLoop(12);
		}

		// On the first switch after app start only rooms 0–8 are touched. Rooms 9 and above keep
		// their scene state until a later switch.
		for(int i=0;i<SobePozadine.Length;i++){
			if(PrvoPaljenjeSoba && i > 8){
				continue;
			}
			if(i == sobiche){
				AktivnaStanja[i].SetActive(true);
				SobePozadine[i].SetActive(true);
				SobeDugmiciEkrani[i].SetActive(true);
			}else{
				AktivnaStanja[i].SetActive(false);
				SobePozadine[i].SetActive(false);
				SobeDugmiciEkrani[i].SetActive(false);
			}
		}
		// Clicks on the cat are disabled in the bedroom and enabled everywhere else.
		if(sobiche == 1){
			SkriptaMacka.OnemoguciKlik();
		}else{
			SkriptaMacka.OmoguciKlik();
		}
		PrvoPaljenjeSoba = false;
	}
	/// <summary>
	/// Static, so only the very first switch in the app's lifetime is limited to rooms 0–8.
	/// </summary>
	public static bool PrvoPaljenjeSoba = true;
	public void UpaliOblacicPrviTut(){
		StartCoroutine("UpaliOblakTutorijalPRVI");
	}
	/// <summary>
	/// Shows the first tutorial bubble 2 s after the request.
	/// </summary>
	IEnumerator UpaliOblakTutorijalPRVI(){
		yield return new WaitForSeconds(2);
		SobeTutorijali[0].SetActive(true);
	}
	
	/// <summary>
	/// Hides every tutorial bubble 4 s after the mini-game hint was shown.
	/// </summary>
	IEnumerator UgasiTutzaMiniGames(){
		yield return new WaitForSeconds(4);
		int j=0;
		while(j<SobeTutorijali.Length){
			SobeTutorijali[j].SetActive(false);
			j++;
		}
	}
	public void HoceDaIgraMiniIgrice(){
		for(int i=0;i<SobeTutorijali.Length;i++){
			SobeTutorijali[i].SetActive(false);
		}
		SobeTutorijali[10].SetActive(true);
		SobeTutorijali[11].SetActive(true);
		StartCoroutine("UgasiTutzaMiniGames");
	}
	/// <summary>
	/// Wakes the cat without changing Svetlo. The overlay stays as it is, and the next lamp tap
	/// plays animation 47.
	/// </summary>
	public void UpaliSvetlo(){
		for(int i=0;i<SobeTutorijali.Length;i++){
			SobeTutorijali[i].SetActive(false);
		}
		SobeTutorijali[13].SetActive(true);
		SpavanjeGame.SetActive(false);
		StopCoroutine("UpaliZZZ");
		SkriptaMacka.OmoguciKlik();
		kontrolaZvuka.ZaustaviLoop(12);
		vracaSeSaSpavanja = true;
		SkriptaMacka.PremiumAnimacije(1);
	}
	/// <summary>
	/// One second after waking, a hungry cat shows its thought bubble with animation 14 for 2 s.
	/// </summary>
	IEnumerator PoslePaljenjaSvetla(){
		yield return new WaitForSeconds(1);
		if(KontrolaMacke.GladnaMacka){
			OblacicGladnaMacka.SetActive(true);
			SkriptaMacka.PremiumAnimacije(14);
			yield return new WaitForSeconds(2);
			OblacicGladnaMacka.SetActive(false);
		}
	}
	/// <summary>
	/// Does anything only while the "tutorijal" key is missing. Each room branch first hides all
	/// side buttons, bubbles and hands, then reveals just the ones for the current step. In the
	/// main room, the first visit shows bubble 0 with hand 2, the second shows bubble 6 with hand
	/// 3, and later visits show bubble 7 and PetMe.
	/// </summary>
	public void ProveriTutorijal(int BrojSoba){
		if(!PlayerPrefs.HasKey("tutorijal")){
			dugmeSkipTutorijal.SetActive(true);
			aktivantutorijal = true;
			if(BrojSoba == 0){
				for(int i=0;i<DugmiciLevo.Length;i++){
					DugmiciLevo[i].SetActive(false);
				}
				for(int i=0;i<DugmiciDesno.Length;i++){
					DugmiciDesno[i].SetActive(false);
				}
				for(int i=0;i<SobeTutorijali.Length;i++){
					SobeTutorijali[i].SetActive(false);
				}
				for(int i=0;i<rukaPokazivac.Length;i++){
					rukaPokazivac[i].SetActive(false);
				}
				
				
				if(!nijeTutorijal){
					nijeTutorijal = true;
					DugmiciDole[1].SetActive(true);
					DugmiciDoleIznad[1].SetActive(true);
					SobeTutorijali[BrojSoba].SetActive(true);
					rukaPokazivac[2].SetActive(true);
					DugmiciDoleIznad[0].SetActive(false);
				}else if(!prvaSobaTutorijal){
					prvaSobaTutorijal = true;
					DugmiciLevo[5].SetActive(true);
					DugmiciDesno[0].SetActive(true);
					DugmiciDole[0].SetActive(true);
					DugmiciDoleIznad[2].SetActive(false);
					DugmiciDoleIznad[0].SetActive(true);
					SobeTutorijali[6].SetActive(true);
					rukaPokazivac[3].SetActive(true);
				}else{
					KontrolaMacke.stomakZaTutorijal = true;
					prvaSobaTutorijal = true;
					DugmiciLevo[5].SetActive(true);
					DugmiciDesno[0].SetActive(true);
					DugmiciDole[0].SetActive(true);
					DugmiciDoleIznad[0].SetActive(true);
					SobeTutorijali[7].SetActive(true);
					PetMe.SetActive(true);
					KontrolaMacke.SpavaJojSe = false;
				}
				
			} else if(BrojSoba == 3){
				// Kitchen step: only the kitchen button is shown, and KontrolaMacke prepares the
				// kitchen for the tutorial.
				for(int i=0;i<DugmiciLevo.Length;i++){
					DugmiciLevo[i].SetActive(false);
				}
				for(int i=0;i<DugmiciDesno.Length;i++){
					DugmiciDesno[i].SetActive(false);
				}
				for(int i=0;i<SobeTutorijali.Length;i++){
					SobeTutorijali[i].SetActive(false);
				}
				for(int i=0;i<rukaPokazivac.Length;i++){
					rukaPokazivac[i].SetActive(false);
				}
				DugmiciDole[1].SetActive(true);
				DugmiciDoleIznad[1].SetActive(true);
				SobeTutorijali[1].SetActive(true);
				GameObject.Find("KontrolaMacke").SendMessage("PodesiKuhinjuZaTutorijal");
			}else if(BrojSoba == 4){
				
				for(int i=0;i<DugmiciLevo.Length;i++){
					DugmiciLevo[i].SetActive(false);
				}
				for(int i=0;i<DugmiciDesno.Length;i++){
					DugmiciDesno[i].SetActive(false);
				}
				for(int i=0;i<SobeTutorijali.Length;i++){
					SobeTutorijali[i].SetActive(false);
				}
				for(int i=0;i<rukaPokazivac.Length;i++){
					rukaPokazivac[i].SetActive(false);
				}
				DugmiciDole[2].SetActive(true);
				DugmiciDoleIznad[2].SetActive(true);
				// Bathroom: the first visit shows bubble 2 with hand 0, and any later visit shows
				// bubble 3.
				if(!kupatiloTutorijal){
					kupatiloTutorijal = true;
					
					SobeTutorijali[2].SetActive(true);
					rukaPokazivac[0].SetActive(true);
				}else{
					
					SobeTutorijali[3].SetActive(true);
				}
				
			}else if(BrojSoba == 2){
				for(int i=0;i<DugmiciLevo.Length;i++){
					DugmiciLevo[i].SetActive(false);
				}
				for(int i=0;i<DugmiciDesno.Length;i++){
					DugmiciDesno[i].SetActive(false);
				}
				for(int i=0;i<SobeTutorijali.Length;i++){
					SobeTutorijali[i].SetActive(false);
				}
				for(int i=0;i<rukaPokazivac.Length;i++){
					rukaPokazivac[i].SetActive(false);
				}
				DugmiciDole[1].SetActive(true);
				DugmiciDoleIznad[1].SetActive(true);
				// Dress-up: the first visit shows bubble 4 with hand 2, and later visits show
				// bubble 5.
				if(!dressUpTutorijal){
					dressUpTutorijal = true;
					SobeTutorijali[4].SetActive(true);
					rukaPokazivac[2].SetActive(true);
				}else{
					SobeTutorijali[5].SetActive(true);
				}
				DugmiciLevo[5].SetActive(true);
				DugmiciDesno[0].SetActive(true);
			}else if(BrojSoba == 1){
				for(int i=0;i<DugmiciLevo.Length;i++){
					DugmiciLevo[i].SetActive(false);
				}
				for(int i=0;i<DugmiciDesno.Length;i++){
					DugmiciDesno[i].SetActive(false);
				}
				for(int i=0;i<SobeTutorijali.Length;i++){
					SobeTutorijali[i].SetActive(false);
				}
				for(int i=0;i<rukaPokazivac.Length;i++){
					rukaPokazivac[i].SetActive(false);
				}
				DugmiciLevo[5].SetActive(true);
				DugmiciDesno[0].SetActive(true);
				DugmiciDesno[3].SetActive(true);
				DugmiciDole[3].SetActive(true);
				DugmiciDoleIznad[3].SetActive(true);
				PetMe.SetActive(false);
				// Bedroom: the first visit shows bubble 8 with hand 1 and makes the cat sleepy.
				// The second shows bubble 9 with hand 5 and arms krajTutorijala.
				if(!spavacasobaTutorijal){
					spavacasobaTutorijal = true;
					SobeTutorijali[8].SetActive(true);
					
					rukaPokazivac[1].SetActive(true);
					KontrolaMacke.SpavaJojSe = true;
				}else{
					SobeTutorijali[9].SetActive(true);
					rukaPokazivac[5].SetActive(true);
					krajTutorijala = true;
				}
				
			}
			// Switching to room 10 during the tutorial ends it at once.
			if(BrojSoba == 10){
				KrajTutorijala();
			}
		}
	}
	/// <summary>
	/// Finishes the tutorial. It marks completion, shows every HUD button, hides every room and
	/// bubble, then shows the main room with fresh layout and starting energies. Writing the
	/// "tutorijal" key makes Awake, Start and UkljuciSobu use the normal path from then on. The Try
	/// screen appears 1 s later.
	/// </summary>
	void KrajTutorijala(){
		PlayerPrefs.SetString("zavrsioCeoTut","aaa");
		aktivantutorijal = false;
		PetMe.SetActive(false);
		for(int i=0;i<DugmiciDoleIznad.Length;i++){
			DugmiciDoleIznad[i].SetActive(true);
		}
		for(int i=0;i<DugmiciLevo.Length;i++){
			DugmiciLevo[i].SetActive(true);
		}
		for(int i=0;i<DugmiciDole.Length;i++){
			DugmiciDole[i].SetActive(true);
		}
		for(int i=0;i<DugmiciDesno.Length;i++){
			DugmiciDesno[i].SetActive(true);
		}
		for(int i=0;i<SobeTutorijali.Length;i++){
			SobeTutorijali[i].SetActive(false);
		}
		for(int i=0;i<AktivnaStanja.Length;i++){
			AktivnaStanja[i].SetActive(false);
		}
		for(int i=0;i<SobePozadine.Length;i++){
			SobePozadine[i].SetActive(false);
		}
		for(int i=0;i<SobeDugmiciEkrani.Length;i++){
			SobeDugmiciEkrani[i].SetActive(false);
		}
		for(int i=0;i<rukaPokazivac.Length;i++){
			rukaPokazivac[i].SetActive(false);
		}
		
		if(!kamcorde){
			DugmiciDesno[2].SetActive(false);
			DugmiciDesno[4].SetActive(false);
		}
		
		dugmeSkipTutorijal.SetActive(false);
		// If the tutorial ended with the room darkened, the cat is woken and the light restored.
		if(Svetlo){
			Svetlo = false;
			KontrolaMacke.DaliSpava = false;
			StopCoroutine("UpaliZZZ");
			SkriptaMacka.OmoguciKlik();
			SpavanjeGame.SetActive(false);
			ZatamniSpavanje.SetActive(false);
			SvetloEfekat.SetActive(true);
			SkriptaMacka.PremiumAnimacije(8);
		}
		AktivnaStanja[0].SetActive(true);
		SobePozadine[0].SetActive(true);
		SobeDugmiciEkrani[0].SetActive(true);
		prethodnaSoba = 0;
		PodesiDugmice();
		// Starting energy per room, written before "Dugmici" is told to apply them. "Dugmici" must
		// be active for GameObject.Find to reach it.
		PlayerPrefs.SetInt("EnergijaSpavacaSoba",85);
		
		PlayerPrefs.SetInt("EnergijaSobaIgra",25);
		PlayerPrefs.SetInt("EnergijaSobaDress",40);
		PlayerPrefs.SetInt("EnergijaKuhinja",45);
		PlayerPrefs.SetInt("EnergijaKupatilo",65);
		
		GameObject.Find("Dugmici").SendMessage("PodesiEnergijePrviPut");
		
		SkriptaMacka.PremiumAnimacije(1);
		PlayerPrefs.SetString("tutorijal","sadsadasdsad");
		SkriptaMacka.TrakaSahranom();
		
		SkriptaMacka.PodesiDaLiJePrljava();
		KontrolaMacke.DaLiJeOkupana = false;
		KontrolaMacke.PojeoHranu = false;

		for (int i=0; i<DugmiciZaDress.Length; i++) {
			DugmiciZaDress[i].SetActive(true);
		}
		StartCoroutine("TryKasnije");
	}

	IEnumerator TryKasnije() {
		yield return new WaitForSeconds(1);
		TryEkranGame.SetActive(true);
	}

	/// <summary>
	/// Waits for the clip to end plus 0.5 s and then plays the next song. After the last song,
	/// index 5, it wraps to 1, not 0. Example: song 2 is followed by 3, and song 5 by 1.
	/// </summary>
	IEnumerator ZakaziPesmu(float vreme){
		yield return new WaitForSeconds(vreme+0.5f);
		if(trenutnaPesma == 5){
			PustiPesmu(1,"dsad");
		}else{
			PustiPesmu(trenutnaPesma+1,"dsad");	
		}
	}
	/// <summary>
	/// If the requested song differs from the current one, it loads the localization XML named by
	/// "jezik" from Resources, takes the title from the first node's child at brojkeZaPesme[pesma],
	/// reshapes it for Arabic, plays that AudioSource, stops the rest and schedules the next.
	/// "prviput" skips the dance. The drop-down is always closed.
	/// </summary>
	public void PustiPesmu(int pesma,string arg){
		if(trenutnaPesma != pesma){
			TextAsset textAsset;
			string jezik = PlayerPrefs.GetString("jezik");
			textAsset = (TextAsset)Resources.Load("Lokalizacija/"+jezik);

			System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
			xmlDoc.LoadXml(textAsset.ToString());
			System.Xml.XmlNode xmlNode = xmlDoc.FirstChild;
			ImePesme.text = xmlNode.ChildNodes[brojkeZaPesme[pesma]].InnerText;
			
			if (jezik == "Arapski") {
				ImePesme.text = ArabicSupport.ArabicFixer.Fix(ImePesme.text);
			}
			// Cancels any pending auto-advance, so only one scheduled chain exists at a time.
			StopCoroutine("ZakaziPesmu");
			trenutnaPesma = pesma;
			for(int i=0;i<Pesmica.Length;i++){
				if(i == trenutnaPesma){
					Pesmica[i].Play();
					// Started by name so that StopCoroutine("ZakaziPesmu") here and in UgasiCarols
					// can cancel it.
					StartCoroutine("ZakaziPesmu",Pesmica[i].clip.length);
				}else{
					Pesmica[i].Stop();
				}
			}
		}
		
		if(arg != "prviput"){
			Igraj();
		}
		MeniCarolsGore = true;
		PadajuciAnim.SetBool("JesteGore",true);
		StrelicaPadajuci.localScale = new Vector3(2,2,2);
	}
	
	/// <summary>
	/// Remembers the last random pick, so the same pick twice in a row gives a different animation.
	/// Example: pick 0 then 0 gives 100 then 101. Pick 1 after 1 gives 102, and pick 2 after 2
	/// gives 100.
	/// </summary>
	int kojaAnimPesme=-1;
	void Igraj(){
		randPesme = Random.Range(0,3);	
		int tempanim = 0;
		if(randPesme == 0){
			if(kojaAnimPesme == 0){
				tempanim = 101;
			}else{
				tempanim = 100;
			}
			kojaAnimPesme = 0;
		}else if(randPesme == 1){
			if(kojaAnimPesme == 1){
				tempanim = 102;
			}else{
				tempanim = 101;
			}
			kojaAnimPesme = 1;
		}else{
			if(kojaAnimPesme == 2){
				tempanim = 100;
			}else{
				tempanim = 102;
			}
			kojaAnimPesme = 2;
		}
		
		MackaAnim.SetInteger("MackaAnimacija",tempanim);	
	}
	
	/// <summary>
	/// Resetting trenutnaPesma to -1 makes PustiPesmu(1) always reload and restart song 1.
	/// "prviput" skips Igraj because IGRAJMO picks the first dance 0.01 s later.
	/// </summary>
	public void PokreniCarols(){
		StrelicaPadajuci.localScale = new Vector3(2,2,2);
		MeniCarolsGore = true;
		trenutnaPesma = -1;
		StartCoroutine("IGRAJMO");
		PustiPesmu(1,"prviput");

	}
	/// <summary>
	/// Random pick 1 maps to 100, pick 2 to 101, and pick 0 to 102.
	/// </summary>
	IEnumerator IGRAJMO(){
		yield return new WaitForSeconds(0.01f);
		int anim = 0;
		randPesme = Random.Range(0,3);	
		if(randPesme == 1){
			anim = 100;
		}else if(randPesme == 2){
			anim = 101;
		}else{
			anim = 102;
		}
		MackaAnim.SetInteger("MackaAnimacija",anim);
	}
	/// <summary>
	/// Stops the playlist chain and dance, returns the cat to animation 1, and clears MuzickaSoba
	/// 0.2 s later.
	/// </summary>
	public void UgasiCarols(){
		StopCoroutine("ZakaziPesmu");
		StopCoroutine("IGRAJMO");
		MeniCarolsGore = true;
		
		MackaAnim.SetInteger("MackaAnimacija",1);
		StartCoroutine("ZakasniMusic");
	}
	IEnumerator ZakasniMusic(){
		yield return new WaitForSeconds(0.2f);
		KontrolaMacke.MuzickaSoba = false;
	}
	
	void PodesiKamcord(){
	}
	
	/// <summary>
	/// Only Onoff 1 plays anything. Names containing "Dugme" play "click_Button" at double speed,
	/// except song buttons. Names containing "Dugmme" play "click_Button1" at 2.5×. Example:
	/// "DugmeKuhinja" plays click_Button, "DugmmeSound" plays click_Button1, and "DugmePesma3" and
	/// "DuugmmeClose" play nothing.
	/// </summary>
	void AnimateButton(GameObject btn, int Onoff){
		if (Onoff == 1) {
			if(btn.name.Contains("Dugme")){
				if(!btn.name.Contains("DugmePesma")){
					if (btn.GetComponent<Animation>() != null) {
						btn.GetComponent<Animation>()["click_Button"].speed = 2;
						btn.GetComponent<Animation>().Play("click_Button");	
					}
				}
			}else if(btn.name.Contains("Dugmme")){
				if (btn.GetComponent<Animation>() != null) {
					btn.GetComponent<Animation>()["click_Button1"].speed = 2.5f;
					btn.GetComponent<Animation>().Play("click_Button1");
				}
			}else if(btn.name.Contains("Duugmme")){
			}
		} else {
			if(btn.name.Contains("Dugme")){
			}else if(btn.name.Contains("Dugmme")){
			}
		}	
	}
	/// <summary>
	/// Casts a ray from HudCamera through the screen point, up to 30 units, and returns the name of
	/// the first collider hit, or an empty string when nothing is hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach) {
		RaycastHit hit;
		Ray Paljba = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
		if(Physics.Raycast(Paljba,out hit,30)) {
			return hit.transform.name;
		}
		return string.Empty;
	}
}
