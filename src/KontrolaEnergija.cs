/*
 * Keeps five percentage meters, reloads them from PlayerPrefs in Awake, and applies time elapsed
 * since the last saved timestamp in Start, on resume and in PodesiEnergijePrviPut. Update
 * accumulates one shared timer and moves four of the meters by one point on each matching whole
 * second, in a direction set by static KontrolaMacke flags. Each change is mirrored into a
 * TextMesh label, a material's _Cutoff, a two-icon pair, PlayerPrefs and KontrolaMacke mood flags.
 * On pause or on an Escape quit it stamps the current time and schedules Android notifications
 * whose delays come from the meter values.
 */
using System;
using System.Xml;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using ArabicSupport;

public class KontrolaEnergija : MonoBehaviour {

	/// <summary>
	/// Only ever grows. Update rounds it to whole seconds and tests it modulo each Stepen rate, so
	/// every meter shares this one clock.
	/// </summary>
	public float timerSpavacaSoba; //Glavni tajmer za sva desavanja u aplikaciji
	/// <summary>
	/// The jednom flags are per-second latches. A step sets its latch false, and the latch is
	/// re-armed only when the rounded timer leaves a matching second, so a step fires once per
	/// matching second however many frames it spans.
	/// </summary>
	bool jednom;  //Agresija kad macka ustaje
	bool jednom1=true;
	bool jednom2=true; //Zaigranost
	bool jednom3; //Agresija kad macka igra
	bool jednom4; //Notifikacije
	bool jednom5; //Notif kuhinja
	bool jednom6; //Notif Kupatilo

	bool jednom7=true;


	/// <summary>
	/// Holds the most recently loaded notification text asset. Each scheduling method reloads it
	/// before use.
	/// </summary>
	private TextAsset aset;

	/// <summary>
	/// Makes "UpaliSvetlo" go to "Glavni" only once when the sleep meter reaches 100. It is
	/// re-armed when the meter is below 100 again.
	/// </summary>
	bool jednomPosaljiporuku = true;

	/// <summary>
	/// Makes "PodesiDaLiJePrljava" go only once when energijaKupatilo falls to 10 or less in the
	/// falling step. It is re-armed whenever the meter is above 10.
	/// </summary>
	bool porukaTraziDaKupa = true; //Da li da posalje poruku o kupanju GLOBALNA
	/// <summary>
	/// Set at the end of Start. OnApplicationPause(false) recomputes elapsed-time drift only when
	/// this is true, so a resume delivered before Start has run reloads nothing.
	/// </summary>
	bool blokadaPriUlasku; //Da bi se sacuvala vrednost posle suspenda

	/// <summary>
	/// pomKupatilo and staraEnergija fix where a rising energijaKupatilo step stops: at
	/// staraEnergija + pomKupatilo/2, which is halfway to 100. For example, a meter at 40 gives 40
	/// + 60/2 = 70.
	/// </summary>
	int pomKupatilo;
	int staraEnergija;

	/// <summary>
	/// Kept as a float so the Lerp paths can add fractions. PlayerPrefs stores (int) casts, so
	/// fractions are dropped on save. energijaSobaDress and energijaKupatilo are ints and move only
	/// in whole points.
	/// </summary>
	float energijaSpavacaSoba=20f; //Energlja za glavne sobe
	public TextMesh energijaSpavacaSobaText;
	/// <summary>
	/// Each Stepen value is a period in seconds. A step fires when RoundToInt(timer) % period == 0,
	/// so a period of 6 fires at seconds 6, 12, 18 and so on. An int % 0f gives NaN, which never
	/// equals 0, so a period of 0 never fires.
	/// </summary>
	public float StepenSmanjivanjaEnergije;
	public float StepenPovecanjaEnergije;
	public Material spavacaSobaCutof;
	public GameObject[] ikoniceSpavaca;
	/// <summary>
	/// Set on the first resume and never cleared. After that, PodesiKadPalisIgricuSpavacaSoba no
	/// longer starts ZakasniSaPrikazivanjem.
	/// </summary>
	bool onResume=false;
	
	float energijaSobaIgra=25f; //Energlja za glavne sobe
	public TextMesh energijaSobazaIgranjeText;
	public float StepenSmanjivanjaEnergijeSobaIgra;
	public float StepenPovecanjaEnergijeSobaIgra;
	public Material sobaZaIgruCutof;
	public GameObject[] ikoniceSobaZaIgru;
	int brojacZaNotif;

	int energijaSobaDress =25; //Energlja za glavne sobe
	public TextMesh energijaSobaDressText;
	public float StepenSmanjivanjaEnergijeSobaDress;
	public float StepenPovecanjaEnergijeSobaDress;
	public Material sobaZaDressCutof;
	public GameObject[] ikoniceDressUpSoba;
	
	float energijaKuhinja=35f; //Energlja za glavne sobe
	public TextMesh energijaKuhinjaText;
	public float StepenSmanjivanjaEnergijeKuhinja;
	public float StepenPovecanjaEnergijeKuhinja;
	public Material kuhinjaCutof;
	public GameObject[] ikoniceKuhinja;

	int energijaKupatilo = 67;
	public TextMesh energijaKupatiloText;
	public float StepenSmanjivanjaEnergijeKupatilo;
	public float StepenPovecanjaEnergijeKupatilo;
	public Material kupatiloCutof;
	public GameObject[] ikoniceKupatilo;

	/// <summary>
	/// Set by PopioPotion. While it is true, Update's sleep section runs every frame instead of
	/// once per matching second.
	/// </summary>
	bool popioPotion;

	public GameObject efekatPotion; 
	
	/// <summary>
	/// Static. While it is true, several Update paths fill a meter on every frame without the
	/// per-second latch, and OnApplicationPause skips its reload. PodesiEnergijePrviPut clears it.
	/// </summary>
	public static bool tutorijalUklj = false;

	/// <summary>
	/// Loads the raw saved ints with no elapsed time applied. PlayerPrefs.GetInt returns 0 for a
	/// missing key, so on a first run these overwrite the field initializers with 0%. Start applies
	/// the drift after this.
	/// </summary>
	void Awake(){
		int ProslaEnergija = PlayerPrefs.GetInt("EnergijaSpavacaSoba");
		energijaSpavacaSobaText.text=ProslaEnergija.ToString()+"%";
		energijaSpavacaSoba = ProslaEnergija;
		
		int ProslaEnergijaSobaIgra = PlayerPrefs.GetInt("EnergijaSobaIgra");
		energijaSobazaIgranjeText.text=ProslaEnergijaSobaIgra.ToString()+"%";
		energijaSobaIgra = ProslaEnergijaSobaIgra;

		int ProslaEnergijaSobaDress = PlayerPrefs.GetInt("EnergijaSobaDress");
		energijaSobaDressText.text=ProslaEnergijaSobaDress.ToString()+"%";
		energijaSobaDress = ProslaEnergijaSobaDress;

		int ProslaEnergijaKuhinja = PlayerPrefs.GetInt("EnergijaKuhinja");
		energijaKuhinjaText.text=ProslaEnergijaKuhinja.ToString()+"%";
		energijaKuhinja = ProslaEnergijaKuhinja;

		int ProslaEnergijaKupatilo = PlayerPrefs.GetInt("EnergijaKupatilo");
		energijaKupatiloText.text=ProslaEnergijaKupatilo.ToString()+"%";
		energijaKupatilo = ProslaEnergijaKupatilo;
	}

	/// <summary>
	/// Public reset that repeats Awake's load and Start's drift in a single call, recomputes
	/// DaliHoceDaSeIgra, clears tutorijalUklj and rebases the energijaKupatilo halfway stop point
	/// on the fresh value.
	/// </summary>
	public void PodesiEnergijePrviPut(){
		int ProslaEnergija = PlayerPrefs.GetInt("EnergijaSpavacaSoba");
		energijaSpavacaSobaText.text=ProslaEnergija.ToString()+"%";
		energijaSpavacaSoba = ProslaEnergija;
		
		int ProslaEnergijaSobaIgra = PlayerPrefs.GetInt("EnergijaSobaIgra");
		energijaSobazaIgranjeText.text=ProslaEnergijaSobaIgra.ToString()+"%";
		energijaSobaIgra = ProslaEnergijaSobaIgra;
		
		int ProslaEnergijaSobaDress = PlayerPrefs.GetInt("EnergijaSobaDress");
		energijaSobaDressText.text=ProslaEnergijaSobaDress.ToString()+"%";
		energijaSobaDress = ProslaEnergijaSobaDress;
		
		int ProslaEnergijaKuhinja = PlayerPrefs.GetInt("EnergijaKuhinja");
		energijaKuhinjaText.text=ProslaEnergijaKuhinja.ToString()+"%";
		energijaKuhinja = ProslaEnergijaKuhinja;
		
		int ProslaEnergijaKupatilo = PlayerPrefs.GetInt("EnergijaKupatilo");
		energijaKupatiloText.text=ProslaEnergijaKupatilo.ToString()+"%";
		energijaKupatilo = ProslaEnergijaKupatilo;

		PodesiKadPalisIgricuKuhinja();
		PodesiKadPalisIgricuSpavacaSoba();
		PodesiKadPalisIgricuKupatilo();
		PodesiKadPalisIgriSobaIgra();
		PodesiKadPalisIgricuDressSoba();

		// Any of the three meters strictly below 10 turns DaliHoceDaSeIgra off. A value of exactly
		// 10 counts as high here.
		if(energijaSpavacaSoba<10 || energijaKuhinja<10 || energijaKupatilo<10){
			KontrolaMacke.DaliHoceDaSeIgra = false;
		}else{
			KontrolaMacke.DaliHoceDaSeIgra = true;
		}
		tutorijalUklj = false;
		pomKupatilo = 100-energijaKupatilo;
		staraEnergija = energijaKupatilo;
	}

	/// <summary>
	/// Runs after Awake has loaded the raw values, so the drift methods below subtract elapsed time
	/// from the saved numbers rather than from the field initializers.
	/// </summary>
	void Start(){

		PodesiKadPalisIgricuKuhinja();
		PodesiKadPalisIgricuSpavacaSoba();
		PodesiKadPalisIgricuKupatilo();
		PodesiKadPalisIgriSobaIgra();
		PodesiKadPalisIgricuDressSoba();

		if(energijaSpavacaSoba<10 || energijaKuhinja<10 || energijaKupatilo<10){
			KontrolaMacke.DaliHoceDaSeIgra = false;
		}else{
			KontrolaMacke.DaliHoceDaSeIgra = true;
		}

		// hoceDaseIgra has the opposite sense from DaliHoceDaSeIgra: it is true when
		// energijaSobaIgra is low.
		if(energijaSobaIgra<10){
			KontrolaMacke.hoceDaseIgra = true;
		}else{
			KontrolaMacke.hoceDaseIgra = false;
		}

		blokadaPriUlasku = true;
		// Arms the falling-step latches after a delay, and then Update takes over.
		StartCoroutine ("PodesiNaPocetku");
	}

	/// <summary>
	/// At timer 0 every period divides the rounded second, so jednom, jednom3, jednom5 and jednom6
	/// start false to block a step at second 0. They are armed either here after 3 seconds or
	/// earlier by the else branches once the rounded timer leaves a matching second.
	/// </summary>
	IEnumerator PodesiNaPocetku(){
		yield return new WaitForSeconds(3f); 
		jednom5=true;
		jednom3=true;
		jednom4=true;
		jednom=true;
		jednom6=true;
	}

	/// <summary>
	/// Public rebase of the energijaKupatilo halfway stop point. At 30 it gives pomKupatilo 70 and
	/// staraEnergija 30, so a bath stops at 30 + 35 = 65.
	/// </summary>
	public void IzracnajEnergijuKupatila(){
		pomKupatilo = 100-energijaKupatilo;
		Debug.Log("***************************************  "+pomKupatilo);
		staraEnergija = energijaKupatilo;
	}

	/// <summary>
	/// Also rebases the stop point each time the component is enabled. That happens after Awake's
	/// load and before Start's drift is applied.
	/// </summary>
	void OnEnable(){
		pomKupatilo = 100-energijaKupatilo;
		staraEnergija = energijaKupatilo;
	}

	/// <summary>
	/// Writes the same "now" to all five StaroVreme keys so the next drift is measured from this
	/// moment. DateTime.ToBinary gives a long, and it is stored as a string because PlayerPrefs has
	/// no long setter.
	/// </summary>
	void OnDisable(){
		PlayerPrefs.SetString("StaroVremeSpavacaSoba",System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetString("StaroVremeSobaIgra",System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetString("StaroVremeSobaDress",System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetString("StaroVremeKuhinja",System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetString("StaroVremeKupatilo",System.DateTime.Now.ToBinary().ToString());
	}


	/// <summary>
	/// Each frame first derives KontrolaMacke flags, then handles Escape, advances the timer, and
	/// then runs the play, sleep, kitchen and bath sections in that order. Each section reads the
	/// latest flags set by the code above it.
	/// </summary>
	void Update () {

		// Priority order: energijaKupatilo below 10 wins, then energijaKuhinja, then
		// energijaSpavacaSoba. The tests mix < and >, so a meter at exactly 10 can match no branch
		// and leave these flags as they were. For example, energijaKupatilo = 10 skips all four
		// branches.
		if(energijaKupatilo<10){
			KontrolaMacke.DaliHoceDaSeIgra = false;
			KontrolaMacke.DaLiHoceDaSpava =false;
			KontrolaMacke.TraziDaSeKupa = true;
			KontrolaMacke.GladnaMacka = false;
		}else     
			if(energijaKuhinja<10 && energijaKupatilo>10){
			KontrolaMacke.DaliHoceDaSeIgra = false;
			KontrolaMacke.DaLiHoceDaSpava =false;
			KontrolaMacke.GladnaMacka = true;
		}else
			if(energijaKuhinja>10 && energijaKupatilo>10 && energijaSpavacaSoba<10){
			KontrolaMacke.DaliHoceDaSeIgra = false;
			KontrolaMacke.SpavaJojSe = true;
			KontrolaMacke.DaLiHoceDaSpava =true;
		}else     
			if(energijaKuhinja>10 && energijaKupatilo>10 && energijaSpavacaSoba>10){
			KontrolaMacke.DaliHoceDaSeIgra = true;
		}

		// Exactly 10 counts as low here, so hoceDaseIgra becomes true.
		if(energijaSobaIgra>10){
			KontrolaMacke.hoceDaseIgra = false;
		}else{
			KontrolaMacke.hoceDaseIgra = true;
		}

		// With the Komunikacija.Chartboost flag set, Escape only sends "SkloniChartboost".
		// Otherwise it quits only when no settings screen, extra screen, MuzickaSoba or NoviLevel
		// level is open.
		if(Input.GetKeyUp(KeyCode.Escape)){
			Debug.Log("********** "+KontrolaMacke.AktivanSettingsEkran+KontrolaMacke.aktivnidodatniekrani+KontrolaMacke.GlavnaSoba+KontrolaMacke.MuzickaSoba);
			if(Komunikacija.Chartboost){
				GameObject.Find("Komunikacija").SendMessage("SkloniChartboost");
			}else{
				if(!KontrolaMacke.AktivanSettingsEkran && !KontrolaMacke.aktivnidodatniekrani && !KontrolaMacke.MuzickaSoba && !NoviLevel.OtvorenLevel){
					// Records whether the app was left while DaliSpava was true.
					// PodesiKadPalisIgricuSpavacaSoba reads this key on the next launch to choose
					// between falling and rising sleep drift.
					if(KontrolaMacke.DaliSpava) {
						PlayerPrefs.SetString("OstavljenDaSpava", "da");
					}else{
						PlayerPrefs.SetString("OstavljenDaSpava", "ne");
					}
					Debug.Log(" Izalimz iz Igre osavljen da spava  "+PlayerPrefs.GetString("OstavljenDaSpava")+ " energija je "+PlayerPrefs.GetInt("EnergijaSpavacaSoba"));
					// Stamps the time before scheduling so the next launch measures drift from
					// this quit.
					PlayerPrefs.SetString("StaroVremeSpavacaSoba",System.DateTime.Now.ToBinary().ToString());
					PlayerPrefs.SetString("StaroVremeSobaIgra",System.DateTime.Now.ToBinary().ToString());
					PlayerPrefs.SetString("StaroVremeSobaDress",System.DateTime.Now.ToBinary().ToString());
					PlayerPrefs.SetString("StaroVremeKuhinja",System.DateTime.Now.ToBinary().ToString());
					PlayerPrefs.SetString("StaroVremeKupatilo",System.DateTime.Now.ToBinary().ToString());

					// A sleeping state schedules only the sleep notification. Otherwise the first
					// low meter wins in the order energijaKuhinja, energijaKupatilo,
					// energijaSpavacaSoba; if none is low, the energijaSobaIgra one is used. Here
					// a value of exactly 10 counts as low (<=), whereas OnApplicationPause uses
					// strict <.
					if(PlayerPrefs.GetString("OstavljenDaSpava") == "da"){
						GameObject.Find("Komunikacija").SendMessage("ObrisiStareNotif");
						ZakaziNotifikacijuSpavacaSoba();
					}else{
						if(energijaKuhinja<=10){
							ZakaziNotifikacijuKuhinja();
						}else if(energijaKuhinja>10 && energijaKupatilo<=10){
							ZakaziNotifikacijuKupatilo();
						}else if(energijaKuhinja>10 && energijaKupatilo>10 && energijaSpavacaSoba<=10){
							ZakaziNotifikacijuSpavacaSoba();
						}else if(energijaKuhinja>10 && energijaKupatilo>10 && energijaSpavacaSoba>10 && energijaSobaIgra<=10){
							ZakaziNotifikacijuSobaZaIgru();
						}else if(energijaKuhinja>10 && energijaKupatilo>10 && energijaSpavacaSoba>10 && energijaSobaIgra>10){
							ZakaziNotifikacijuSobaZaIgru();
						}
					}
					// Scheduled on every Escape quit, whichever branch ran above.
					ZakaziNotifikacijuNekolikoDana();
					Debug.Log("Gasi Aplikaciju");
					PlayerPrefs.SetString("tutorijal", "sadsadasdsad");
					Application.Quit();
				}else if(KontrolaMacke.AktivanSettingsEkran){
					Debug.Log("aktivan je settings");
				}else if(TryEkran.TryAktivan){
					Debug.Log("aktivan je try");
					TryEkran.TryAktivan = false;
				}
			}
		}





		// Every step below compares Mathf.RoundToInt of this timer, so a second boundary sits at
		// .5. For example, 5.6 rounds to 6, and with a period of 3 the test 6 % 3 == 0 fires.
		timerSpavacaSoba+=Time.deltaTime; //Kreiranje glavnog tajmera
////////////////////SOBA ZA IGRU///////////////////////////
		if(KontrolaMacke.SobaZaIgruiKadJeMazis){ //agresiven je
			if(tutorijalUklj && KontrolaMacke.stomakZaTutorijal){
				// Tutorial path: on every frame it moves a fraction of the gap toward 101 and does
				// not save to PlayerPrefs. At 50 with deltaTime 0.02 it moves by 51 × 0.04,
				// reaching 52.04.
				energijaSobaIgra = Mathf.Lerp(energijaSobaIgra, 101f, Time.deltaTime*2);
				if(energijaSobaIgra<=100){
					float PomEnergijaSobaIgra = energijaSobaIgra;
					// The material cutoff is 1 − energy/100, so 60 gives 0.4. Values of 0.01 or
					// less are raised to 0.02, so a meter at 100 writes 0.02 rather than 0. Every
					// meter in this file uses the same mapping.
					PomEnergijaSobaIgra = 1-PomEnergijaSobaIgra/100;
					
					if(PomEnergijaSobaIgra <=0.01f){
						PomEnergijaSobaIgra =0.02f;
					}
					sobaZaIgruCutof.SetFloat("_Cutoff",  PomEnergijaSobaIgra);
				}
				
				PodesiIkonicuSobaZaIgru();
				
				energijaSobazaIgranjeText.text=(int)energijaSobaIgra+"%";
			}else
			if(Mathf.RoundToInt(timerSpavacaSoba)%StepenPovecanjaEnergijeSobaIgra==0){ //Ako je zaigran povecava mu se igra
				if(jednom2){
					jednom2=false;
					energijaSobaIgra++;
					// Tested after the increment, so going from 99 to 100 awards no point.
					if(energijaSobaIgra<100){
						GameObject.Find("LevelKontroler").SendMessage("PovecajPoene",1);
					}
					if(energijaSobaIgra>=100){
						energijaSobaIgra=100;
						
					}
					
					if(energijaSobaIgra>10){
						KontrolaMacke.hoceDaseIgra = false;
					}else{
						KontrolaMacke.hoceDaseIgra = true;
					}
					
					// Every step in every section recomputes DaLiHoceDaSpava from the sleep meter,
					// so the flag follows energijaSpavacaSoba whichever meter moved.
					if(energijaSpavacaSoba > 99){
						KontrolaMacke.DaLiHoceDaSpava = false;
					}else{
						KontrolaMacke.DaLiHoceDaSpava = true;
					}
					
					if(energijaSobaIgra<=100){
						float PomEnergijaSobaIgra = energijaSobaIgra;
						PomEnergijaSobaIgra = 1-PomEnergijaSobaIgra/100;
						
						if(PomEnergijaSobaIgra <=0.01f){
							PomEnergijaSobaIgra =0.02f;
						}
						sobaZaIgruCutof.SetFloat("_Cutoff",  PomEnergijaSobaIgra);
					}
					
					PodesiIkonicuSobaZaIgru();
					
					energijaSobazaIgranjeText.text=(int)energijaSobaIgra+"%";
					PlayerPrefs.SetInt("EnergijaSobaIgra",(int)energijaSobaIgra);
				}	
			}else{
				// Re-arms the rising latch once the rounded timer is off a multiple of the period.
				jednom2= true;
			}
		}else
			if(!KontrolaMacke.SobaZaIgruiKadJeMazis){ //Da li je macka zntajna da ako nije zaigrana da je ona sama gasi
			// Falling step: −1 once per matching second, clamped at 0.
			if(Mathf.RoundToInt(timerSpavacaSoba)%StepenSmanjivanjaEnergijeSobaIgra==0){
				if(jednom3){
					jednom3=false;
					energijaSobaIgra--;
					if(energijaSobaIgra<=0){
						energijaSobaIgra=0;
					}
					
					if(energijaSobaIgra>10){
						KontrolaMacke.hoceDaseIgra = false;
					}else{
						KontrolaMacke.hoceDaseIgra = true;
					}
					
					if(energijaSpavacaSoba > 99){
						KontrolaMacke.DaLiHoceDaSpava = false;
					}else{
						KontrolaMacke.DaLiHoceDaSpava = true;
					}
					
					if(energijaSobaIgra>=0){
						float PomEnergijaSobaIgra = energijaSobaIgra;
						PomEnergijaSobaIgra = 1-PomEnergijaSobaIgra/100;
						
						if(PomEnergijaSobaIgra <=0.01f){
							PomEnergijaSobaIgra =0.02f;
						}
						sobaZaIgruCutof.SetFloat("_Cutoff",  PomEnergijaSobaIgra);
					}
					
					PodesiIkonicuSobaZaIgru();
					energijaSobazaIgranjeText.text=(int)energijaSobaIgra+"%";
					PlayerPrefs.SetInt("EnergijaSobaIgra",(int)energijaSobaIgra);
				}
			}else{
				jednom3= true;
			}
		}
//////////////////////////////////////////////////////////////
		
///////////////// SPAVACA SOBA////////////////////
		if(!KontrolaMacke.DaliSpava || popioPotion){ //Agresivan je zbog spavanja kad ne mogne da spava
			// The popioPotion term makes this block run every frame, ignoring the period, until
			// the potion ends.
			if(Mathf.RoundToInt(timerSpavacaSoba)%StepenSmanjivanjaEnergije==0 || popioPotion){
				if(popioPotion){
					// Eases toward 101 at rate deltaTime × 2. Once it passes 100.01 it snaps to
					// 101, clears the potion and arms jednom. The step below then subtracts 1 in
					// the same frame, leaving exactly 100.
					energijaSpavacaSoba = Mathf.Lerp(energijaSpavacaSoba, 101f, Time.deltaTime*2);
					if(energijaSpavacaSoba-100>0.01f){	
						popioPotion = false;
						energijaSpavacaSoba = 101f;
						jednom = true;
					}
				}
				if(jednom){
					// While the potion is active there is no decrement and the latch stays as it
					// was. If jednom was already false when the potion started, this block is
					// skipped until the potion ends, so the label and cutoff change only then.
					if(!popioPotion)
						jednom=false;
					if(!popioPotion)
						energijaSpavacaSoba--;
					if(energijaSpavacaSoba<=0){
						energijaSpavacaSoba=0;
					}

					// This path turns SpavaJojSe on below 50, while the rising and drift paths use
					// a threshold of 10.
					if(energijaSpavacaSoba>49){
						KontrolaMacke.SpavaJojSe = false;
					}else{
						KontrolaMacke.SpavaJojSe = true;
					}
					
					if(energijaSpavacaSoba > 99){
						KontrolaMacke.DaLiHoceDaSpava = false;
					}else{
						KontrolaMacke.DaLiHoceDaSpava = true;
					}

					// In this branch DaliSpava can be true only during a potion, so the light
					// message here follows a potion reaching 100.
					if(energijaSpavacaSoba>=100 && KontrolaMacke.DaliSpava){
						GameObject.Find("Glavni").SendMessage("UpaliSvetlo");
					}

					
					if(energijaSpavacaSoba>=0){
						float PomEnergijaSpavaca=energijaSpavacaSoba;
						PomEnergijaSpavaca=1-PomEnergijaSpavaca/100;
						
						if(PomEnergijaSpavaca <=0.01f){
							PomEnergijaSpavaca =0.02f;
						}
						
						spavacaSobaCutof.SetFloat("_Cutoff",  PomEnergijaSpavaca );
					}
					
					PodesiIkonicuSpavacaSoba();
					
					energijaSpavacaSobaText.text=(int)energijaSpavacaSoba+"%";
					PlayerPrefs.SetInt("EnergijaSpavacaSoba",(int)energijaSpavacaSoba);
				}
			}else{
				jednom=true;
			}
		}else if(KontrolaMacke.DaliSpava){
			// Tutorial sleep path: eases toward 101 at rate deltaTime × 0.8 on every frame and
			// does not save. The message latch is re-armed on each frame while the value is still
			// ≤100.
			if(tutorijalUklj){
				energijaSpavacaSoba = Mathf.Lerp(energijaSpavacaSoba, 101f, Time.deltaTime*0.8f);
				if(energijaSpavacaSoba>=100 && jednomPosaljiporuku){
					jednomPosaljiporuku = false;	
					GameObject.Find("Glavni").SendMessage("UpaliSvetlo");
				}
				if(energijaSpavacaSoba>10){
					KontrolaMacke.SpavaJojSe = false;
				}else{
					KontrolaMacke.SpavaJojSe = true;
				}
				if(energijaSpavacaSoba<=100){
					float PomEnergijaSpavaca=energijaSpavacaSoba;
					PomEnergijaSpavaca=1-PomEnergijaSpavaca/100;
					
					if(PomEnergijaSpavaca <=0.01f){
						PomEnergijaSpavaca =0.02f;
					}
					
					spavacaSobaCutof.SetFloat("_Cutoff",  PomEnergijaSpavaca );
					jednomPosaljiporuku = true;
				}
				PodesiIkonicuSpavacaSoba();
				energijaSpavacaSobaText.text=(int)energijaSpavacaSoba+"%";
			}else
			if(Mathf.RoundToInt(timerSpavacaSoba)%StepenPovecanjaEnergije==0){ //Agresivan je zbog spavanja kad ne mogne da spava
				if(jednom1){
					jednom1=false;
					energijaSpavacaSoba++;
					// Tested after the increment, so reaching 100 from 99 awards no point.
					if(energijaSpavacaSoba<100){
						GameObject.Find("LevelKontroler").SendMessage("PovecajPoene",1);
					}
					if(energijaSpavacaSoba>=100 && jednomPosaljiporuku){	
						jednomPosaljiporuku = false;
						GameObject.Find("Glavni").SendMessage("UpaliSvetlo");
					}

					if(energijaSpavacaSoba>10){
						KontrolaMacke.SpavaJojSe = false;
					}else{
						KontrolaMacke.SpavaJojSe = true;
					}

					if(energijaSpavacaSoba > 99){
						KontrolaMacke.DaLiHoceDaSpava = false;
					}else{
						KontrolaMacke.DaLiHoceDaSpava = true;
					}
					
					
					if(energijaSpavacaSoba>=100){
						energijaSpavacaSoba=100;
						
						
					}
					if(energijaSpavacaSoba<100){
						jednomPosaljiporuku = true;
					}
					
					
					if(energijaSpavacaSoba<=100){
						float PomEnergijaSpavaca=energijaSpavacaSoba;
						PomEnergijaSpavaca=1-PomEnergijaSpavaca/100;
						
						if(PomEnergijaSpavaca <=0.01f){
							PomEnergijaSpavaca =0.02f;
						}
						
						spavacaSobaCutof.SetFloat("_Cutoff",  PomEnergijaSpavaca );
					}
					
					PodesiIkonicuSpavacaSoba();
					
					energijaSpavacaSobaText.text=(int)energijaSpavacaSoba+"%";
					PlayerPrefs.SetInt("EnergijaSpavacaSoba",(int)energijaSpavacaSoba);
				}	
			}else{
				jednom1= true;
			}	
		}
///////////////// SPAVACA SOBA////////////////////
		
///////////////// KUHINJA ////////////////////
		if(KontrolaMacke.Kuhinja){
			if(KontrolaMacke.PojeoHranu){//Povecavanje energije u kuhinji jeo je - Dok ne popuvaj pojede
				// This block has no latch, so it repeats on every frame whose rounded timer
				// matches the period.
				if(Mathf.RoundToInt(timerSpavacaSoba)%StepenPovecanjaEnergijeKuhinja==0){
					if(tutorijalUklj){
						// During the tutorial, each such frame adds a whole point.
						energijaKuhinja++;
					}else{
						// Each frame moves 15 × deltaTime × 0.8, which is about 12 points per
						// second of matching frames. Filling stops when the integer part hits 14,
						// 29, 44, 60, 75 or 90; PojeoHranu is then cleared and the value is set
						// just past that mark (16, 31, 46, 61, 76, 91). A frame that moves more
						// than one whole point can pass a mark without stopping.
						energijaKuhinja = Mathf.Lerp(energijaKuhinja, energijaKuhinja+15, Time.deltaTime*0.8f);
							if((int)energijaKuhinja>=14 &&(int)energijaKuhinja<15){
							KontrolaMacke.PojeoHranu = false;
							energijaKuhinja = 16;
							}else if((int)energijaKuhinja>=29 &&(int)energijaKuhinja<30){
							KontrolaMacke.PojeoHranu = false;
							energijaKuhinja = 31;
							}else if((int)energijaKuhinja>=44 &&(int)energijaKuhinja<45){
							KontrolaMacke.PojeoHranu = false;
							energijaKuhinja = 46;
							}else if((int)energijaKuhinja>59 &&(int)energijaKuhinja<=60){
							KontrolaMacke.PojeoHranu = false;
							energijaKuhinja = 61;
							}else if((int)energijaKuhinja>74 &&(int)energijaKuhinja<=75){
							KontrolaMacke.PojeoHranu = false;
							energijaKuhinja = 76;
							}else if((int)energijaKuhinja>89 &&(int)energijaKuhinja<=90){
							KontrolaMacke.PojeoHranu = false;
							energijaKuhinja = 91;
							}else if((int)energijaKuhinja>99 &&(int)energijaKuhinja<=130){
							KontrolaMacke.PojeoHranu = false;
							}
					}
					if(energijaKuhinja>100){
						energijaKuhinja=100;
					}
					
					if(energijaKuhinja>10){
						KontrolaMacke.GladnaMacka = false;
						// kolikoDaJede = (int)((114.5 − energy)/15). An energy of 16 gives 98.5/15
						// = 6.57, stored as 6; 100 gives 0; 0 gives 7.
						KontrolaMacke.kolikoDaJede =(int)((114.5f - energijaKuhinja)/15);
					}else{
						KontrolaMacke.kolikoDaJede =(int)((114.5f - energijaKuhinja)/15);
						KontrolaMacke.GladnaMacka = true;
					}
					
					if(energijaSpavacaSoba > 99){
						KontrolaMacke.DaLiHoceDaSpava = false;
					}else{
						KontrolaMacke.DaLiHoceDaSpava = true;
					}
					
					if(energijaKuhinja<=100){
						float PomEnergijaKuhinja =energijaKuhinja;
						PomEnergijaKuhinja =1-PomEnergijaKuhinja /100;
						
						if(PomEnergijaKuhinja <=0.01f){
							PomEnergijaKuhinja =0.02f;
						}
						
						kuhinjaCutof.SetFloat("_Cutoff",  PomEnergijaKuhinja );
					}
					
					PodesiIkonicuKuhinja();
					energijaKuhinjaText.text=(int)energijaKuhinja+"%";
					PlayerPrefs.SetInt("EnergijaKuhinja",(int)energijaKuhinja);	
				}
			}
		}

		else if(!KontrolaMacke.Kuhinja){				
			// Recomputed on every frame outside Kuhinja, not only on steps.
			KontrolaMacke.kolikoDaJede =(int)((114.5f - energijaKuhinja)/15);				
			// Falling step: −1 once per matching second, clamped at 0.
			if(Mathf.RoundToInt(timerSpavacaSoba)%StepenSmanjivanjaEnergijeKuhinja==0){
				if(jednom5){
					jednom5=false;
					energijaKuhinja--;
					if(energijaKuhinja<=0){
						energijaKuhinja=0;
					}
					
					if(energijaKuhinja>10){
						KontrolaMacke.GladnaMacka = false;
					}else{
						KontrolaMacke.GladnaMacka = true;
					}
					
					if(energijaSpavacaSoba > 99){
						KontrolaMacke.DaLiHoceDaSpava = false;
					}else{
						KontrolaMacke.DaLiHoceDaSpava = true;
					}
					
					if(energijaKuhinja>=0){
						float PomEnergijaKuhinja =energijaKuhinja;
						PomEnergijaKuhinja =1-PomEnergijaKuhinja /100;
						
						if(PomEnergijaKuhinja <=0.01f){
							PomEnergijaKuhinja =0.02f;
						}
						
						kuhinjaCutof.SetFloat("_Cutoff",  PomEnergijaKuhinja );
					}
					
					PodesiIkonicuKuhinja();
					energijaKuhinjaText.text=(int)energijaKuhinja+"%";
					PlayerPrefs.SetInt("EnergijaKuhinja",(int)energijaKuhinja);	
				}	
			}else{
				jednom5 = true;
			}
		}
///////////////// KUHINJA ////////////////////
		
///////////////// KUPATILO ////////////////////
		if(KontrolaMacke.DaLiJeUKupatilo){ //Agresivnost zbog kupanja ako je u kupatilu dok je agresivna 
			if(KontrolaMacke.DaLiJeOkupana){ //Povecavanje energije kupatila dokle god se koupa
				// There is no latch, so an int point is added on every frame whose rounded timer
				// matches the period.
				if(Mathf.RoundToInt(timerSpavacaSoba)%StepenPovecanjaEnergijeKupatilo==0){
					if(tutorijalUklj){
						energijaKupatilo ++;
					}else{
						energijaKupatilo ++;
					
					// The int test is true only when energijaKupatilo equals staraEnergija +
					// pomKupatilo/2 (integer division), which ends the bath. The new values become
					// twice the current level and its gap to 100: stopping at 70 gives 140 and 30,
					// a next target of 155. The next bath then ends only at 100 unless
					// IzracnajEnergijuKupatila or OnEnable rebases first.
					if(energijaKupatilo>=staraEnergija+pomKupatilo/2 && energijaKupatilo<staraEnergija+pomKupatilo/2+1){
						KontrolaMacke.DaLiJeOkupana = false;
						staraEnergija = energijaKupatilo*2;
						pomKupatilo = 100-energijaKupatilo;
					}
					}
					// At 100 the bath ends on every path, the tutorial included.
					if(energijaKupatilo>=100){
						energijaKupatilo=100;
						
						KontrolaMacke.DaLiJeOkupana = false;
					}
					
					// Above 10, porukaTraziDaKupa is re-armed so a later drop to 10 sends
					// PodesiDaLiJePrljava again.
					if(energijaKupatilo>10){
						porukaTraziDaKupa = true;
						KontrolaMacke.TraziDaSeKupa = false;
					}else{
						KontrolaMacke.TraziDaSeKupa = true;

					}
					
					if(energijaSpavacaSoba > 99){
						KontrolaMacke.DaLiHoceDaSpava = false;
					}else{
						KontrolaMacke.DaLiHoceDaSpava = true;
					}
					
					if(energijaKupatilo<=100){
						float PomEnergijaKupatilo=energijaKupatilo;
						PomEnergijaKupatilo=1-PomEnergijaKupatilo/100;
						
						if(PomEnergijaKupatilo <=0.01f){
							PomEnergijaKupatilo =0.02f;
						}
						
						kupatiloCutof.SetFloat("_Cutoff",  PomEnergijaKupatilo );
					}
					
					PodesiIkonicuKupatilo();
					
					energijaKupatiloText.text=energijaKupatilo+"%";
					PlayerPrefs.SetInt("EnergijaKupatilo",energijaKupatilo);
				}
			}
		}else if(!KontrolaMacke.DaLiJeUKupatilo){									//Agresivnost zbog kupanja ako je u kupatilu dok je agresivna 		
			// Falling step: −1 once per matching second, clamped at 0.
			if(Mathf.RoundToInt(timerSpavacaSoba)%StepenSmanjivanjaEnergijeKupatilo==0){
				if(jednom6){
					jednom6 = false;
					energijaKupatilo--;
					if(energijaKupatilo<=0){
						energijaKupatilo=0;
						
						
					}
					// Above 10, PodesiDaLiJePrljava is sent on every falling step. At 10 or below
					// it is sent once until the meter rises above 10 again. Both cases are skipped
					// when no KontrolaMacke object exists.
					if(energijaKupatilo>10){
						KontrolaMacke.TraziDaSeKupa = false;
						porukaTraziDaKupa = true;
						if(GameObject.Find("KontrolaMacke") != null)
						GameObject.Find("KontrolaMacke").SendMessage("PodesiDaLiJePrljava");
					}else {
						KontrolaMacke.TraziDaSeKupa = true;
						if(porukaTraziDaKupa && GameObject.Find("KontrolaMacke") != null){
							porukaTraziDaKupa=false;
							GameObject.Find("KontrolaMacke").SendMessage("PodesiDaLiJePrljava");
						}
					}
					if(energijaSpavacaSoba > 99){
						KontrolaMacke.DaLiHoceDaSpava = false;
					}else{
						KontrolaMacke.DaLiHoceDaSpava = true;
					}
					
					if(energijaKupatilo>=0){
						float PomEnergijaKupatilo=energijaKupatilo;
						PomEnergijaKupatilo=1-PomEnergijaKupatilo/100;
						
						if(PomEnergijaKupatilo <=0.01f){
							PomEnergijaKupatilo =0.02f;
						}
						
						kupatiloCutof.SetFloat("_Cutoff",  PomEnergijaKupatilo );
					}
					
					PodesiIkonicuKupatilo();
					
					energijaKupatiloText.text=energijaKupatilo+"%";
					PlayerPrefs.SetInt("EnergijaKupatilo",energijaKupatilo);
				}	
			}else{
				jednom6 = true;
			}
		}
	}

	/// <summary>
	/// Public. Lowers the bath meter by 2, clamps it, and refreshes the flag, cutoff, label, save
	/// and icons in one call. For example, 11 becomes 9, which sets TraziDaSeKupa.
	/// porukaTraziDaKupa is left untouched.
	/// </summary>
	public void SmanjiKupatiloZa2(){
		energijaKupatilo = energijaKupatilo-2;
		if(energijaKupatilo<=0){
			energijaKupatilo=0;
		} 
		if(energijaKupatilo>=100){
			energijaKupatilo=100;
		}
		if(energijaKupatilo>10){
			    KontrolaMacke.TraziDaSeKupa = false;
			}else{
				KontrolaMacke.TraziDaSeKupa = true;
			}

			float PomEnergijaKupatilo=energijaKupatilo;
			PomEnergijaKupatilo=1-PomEnergijaKupatilo/100;
			
			if(PomEnergijaKupatilo <=0.01f){
				PomEnergijaKupatilo =0.02f;
			}
			
			kupatiloCutof.SetFloat("_Cutoff",  PomEnergijaKupatilo );
			
			
			
			energijaKupatiloText.text=energijaKupatilo.ToString()+"%";
			PlayerPrefs.SetInt("EnergijaKupatilo",energijaKupatilo);	
		PodesiIkonicuKupatilo();
	}

	void PodesiKadPalisIgricuKupatilo(){
		
		// Elapsed time is read from the StaroVremeSpavacaSoba stamp. If the key is missing, the
		// default is "now", so the elapsed time is 0. Convert.ToInt64 throws if the stored string
		// is not a number.
		System.DateTime CurrentTime = System.DateTime.Now; //reference a variable and store current time
		long tempTime0 = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeSpavacaSoba", System.DateTime.Now.ToBinary().ToString()));
		System.DateTime temptime1 = System.DateTime.FromBinary(tempTime0);
		System.TimeSpan difference = CurrentTime.Subtract(temptime1);
		int totalminutes = (int)difference.TotalMinutes;
		
		// Offline drift of one point per 3 whole minutes, using integer division, so 100 minutes
		// take off 33. A negative span (clock moved back) raises the meter, and the clamp below
		// limits it to 100.
		energijaKupatilo =energijaKupatilo- totalminutes/3;
		if(energijaKupatilo<=0){
			energijaKupatilo=0;
		}
		if(energijaKupatilo>=100){
			energijaKupatilo=100;
		}
		
		if(energijaKupatilo>10){
			KontrolaMacke.TraziDaSeKupa = false;
		}else{
			KontrolaMacke.TraziDaSeKupa = true;
		}
		
		float PomEnergijaKupatiloZaIkonicu=energijaKupatilo;
		PomEnergijaKupatiloZaIkonicu=1-PomEnergijaKupatiloZaIkonicu/100;
		
		if(PomEnergijaKupatiloZaIkonicu <=0.01f){
			PomEnergijaKupatiloZaIkonicu =0.02f;
		}
		
		kupatiloCutof.SetFloat("_Cutoff", PomEnergijaKupatiloZaIkonicu );
		
		
		
		energijaKupatiloText.text=energijaKupatilo.ToString()+"%";
		PlayerPrefs.SetInt("EnergijaKupatilo",energijaKupatilo);
		
		PodesiIkonicuKupatilo();
	}

	/// <summary>
	/// Public recomputation of TraziDaSeKupa alone. A meter at exactly 10 sets it false.
	/// </summary>
	public void KupatiloUgasheno(){
		if(energijaKupatilo<10){
			KontrolaMacke.TraziDaSeKupa = true;
		}else{
			KontrolaMacke.TraziDaSeKupa = false;
		}
	}


	/// <summary>
	/// Index 0 is shown above 10 and index 1 otherwise, so each icon array needs at least two
	/// elements. The same holds for every PodesiIkonicu method.
	/// </summary>
	void PodesiIkonicuKupatilo(){
		if(energijaKupatilo>10){
			ikoniceKupatilo[0].SetActive(true);
			ikoniceKupatilo[1].SetActive(false);
		}else{
			ikoniceKupatilo[1].SetActive(true);
			ikoniceKupatilo[0].SetActive(false);
		}
	}

///////////////// KUPATILO KRAJ////////////////////

      void PodesiKadPalisIgricuKuhinja(){
		
		// Offline drift for energijaKuhinja from the same stamp: one point per 2 whole minutes,
		// plus 5 more when PoceoDaIgraMiniIgricu is set. Thirty minutes with that flag take off 15
		// + 5 = 20.
		System.DateTime CurrentTime = System.DateTime.Now; //reference a variable and store current time
		long tempTime0 = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeSpavacaSoba", System.DateTime.Now.ToBinary().ToString()));
		System.DateTime temptime1 = System.DateTime.FromBinary(tempTime0);
		System.TimeSpan difference = CurrentTime.Subtract(temptime1);
		int totalminutes = (int)difference.TotalMinutes;
		float smanjenjeZbogIgrice=0;
		if(KontrolaMacke.PoceoDaIgraMiniIgricu){
			smanjenjeZbogIgrice=5f;
		}
		
		energijaKuhinja =energijaKuhinja- totalminutes/2-smanjenjeZbogIgrice;
		if(energijaKuhinja<=0){
			energijaKuhinja=0;
			KontrolaMacke.kolikoDaJede =7;
		}
		if(energijaKuhinja>100){
			energijaKuhinja=100;
		}
		
		if(energijaKuhinja>10){
			KontrolaMacke.GladnaMacka = false;
		}else{
			KontrolaMacke.GladnaMacka = true;
		}
		
		// A different formula from Update's: (int)((114 − energy)/15 + 1). Energy 0 gives 8.6,
		// stored as 8, and 100 gives 1.93, stored as 1.
		KontrolaMacke.kolikoDaJede =(int)((114f - energijaKuhinja)/15f+1);


		float PomEnergijaKuhinja =energijaKuhinja;
		PomEnergijaKuhinja =1-PomEnergijaKuhinja /100;
		
		if(PomEnergijaKuhinja <=0.01f){
			PomEnergijaKuhinja =0.02f;
		}
		
		kuhinjaCutof.SetFloat("_Cutoff",  PomEnergijaKuhinja );
		
		
		// energijaKuhinja is a float here, so the label can show a fractional value, while
		// Update's labels cast to int.
		energijaKuhinjaText.text=energijaKuhinja.ToString()+"%";
		PlayerPrefs.SetInt("EnergijaKuhinja",(int) energijaKuhinja);
		
		PodesiIkonicuKuhinja();
	}

	void PodesiIkonicuKuhinja(){
		// The icons switch at 35 for energijaKuhinja, energijaSobaDress and energijaSpavacaSoba,
		// and at 10 for energijaKupatilo and energijaSobaIgra.
		if(energijaKuhinja>35){
			ikoniceKuhinja[0].SetActive(true);
			ikoniceKuhinja[1].SetActive(false);
		}else{
			ikoniceKuhinja[1].SetActive(true);
			ikoniceKuhinja[0].SetActive(false);
		}
	}
/////////////////KUHINJA KRAJ////////////////////

/////////////////DRESS UP SOBA////////////////////
	void PodesiKadPalisIgricuDressSoba(){
	}

	void PodesiIkonicuDressUpSoba(){
		if(energijaSobaDress>35){
			ikoniceDressUpSoba[0].SetActive(true);
			ikoniceDressUpSoba[1].SetActive(false);
		}else{
			ikoniceDressUpSoba[1].SetActive(true);
			ikoniceDressUpSoba[0].SetActive(false);
		}
	}
/////////////////DRESS UP SOBA KRAJ////////////////////

/////////////////SPAVACA SOBA////////////////////
	void PodesiKadPalisIgricuSpavacaSoba(){
		
		// Elapsed time is again read from the StaroVremeSpavacaSoba stamp, defaulting to "now".
		System.DateTime CurrentTime = System.DateTime.Now; //reference a variable and store current time
		long tempTime0 = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeSpavacaSoba", System.DateTime.Now.ToBinary().ToString()));
		System.DateTime temptime1 = System.DateTime.FromBinary(tempTime0);
		System.TimeSpan difference = CurrentTime.Subtract(temptime1);
		// The default "ne" covers a missing key. Any value other than "ne" or "da" leaves the
		// meter unchanged but still refreshes the cutoff, flags and icons below.
		string DaLiJeSpavala = PlayerPrefs.GetString("OstavljenDaSpava", "ne");
		if(DaLiJeSpavala=="ne"){
			float smanjenjeZbogIgrice=0;
			if(KontrolaMacke.PoceoDaIgraMiniIgricu){
				Debug.Log("Smanjuje spavacu zbog igrice");
				smanjenjeZbogIgrice = 5f;
			}
			int totalminutes = (int)difference.TotalMinutes;
			// Awake: one point per whole minute, plus 5 more when PoceoDaIgraMiniIgricu is set.
			energijaSpavacaSoba =energijaSpavacaSoba- totalminutes-smanjenjeZbogIgrice;
			if(energijaSpavacaSoba>10){
				KontrolaMacke.SpavaJojSe = false;
			}else{
				KontrolaMacke.SpavaJojSe = true;
			}
			if(energijaSpavacaSoba<=0){
				energijaSpavacaSoba=0;
			}
			if(energijaSpavacaSoba>=100){
				energijaSpavacaSoba=100;
			}
			
			energijaSpavacaSobaText.text=(int)energijaSpavacaSoba+"%";
			PlayerPrefs.SetInt("EnergijaSpavacaSoba",(int)energijaSpavacaSoba);
		}else if (DaLiJeSpavala == "da"){
			// Asleep: one point per 18 seconds. Points are awarded only for the part that fits
			// below 100. For example, 900 seconds at 60 gives 50 steps and min(50, 40) = 40
			// points, and the meter is clamped from 110 to 100.
			int totalminutes = (int)(difference.TotalSeconds/18);
			int EnergijaZaPoene = Mathf.Min(totalminutes,(100 - (int)energijaSpavacaSoba));
			GameObject.Find("LevelKontroler").SendMessage("PovecajPoene", EnergijaZaPoene);
			energijaSpavacaSoba = energijaSpavacaSoba + totalminutes;//AKo je spavala
			if(energijaSpavacaSoba>10){
				KontrolaMacke.SpavaJojSe = false;
			}else{
				KontrolaMacke.SpavaJojSe = true;
			}
			if(energijaSpavacaSoba<=0){
				energijaSpavacaSoba=0;
			}
			if(energijaSpavacaSoba>=100){
				energijaSpavacaSoba=100;
			}
			
			energijaSpavacaSobaText.text=(int)energijaSpavacaSoba+"%";
			PlayerPrefs.SetInt("EnergijaSpavacaSoba",(int)energijaSpavacaSoba);
			
		}
		float PomEnergijaSpavaca=energijaSpavacaSoba;
		PomEnergijaSpavaca=1-PomEnergijaSpavaca/100;
		
		if(PomEnergijaSpavaca <=0.01f){
			PomEnergijaSpavaca =0.02f;
		}
		
		spavacaSobaCutof.SetFloat("_Cutoff",  PomEnergijaSpavaca );

		if(energijaSpavacaSoba==0){
			KontrolaMacke.SpavaJojSe = true;
		}
		if(energijaSpavacaSoba > 99){
			KontrolaMacke.DaLiHoceDaSpava = false;
		}else{
			KontrolaMacke.DaLiHoceDaSpava = true;
		}
		PodesiIkonicuSpavacaSoba();
		// The start-of-session message is sent only before the first resume and only when
		// kontrolaEkrana.izIgrica is false.
		if(!kontrolaEkrana.izIgrica && !onResume){
			StartCoroutine("ZakasniSaPrikazivanjem");
		}
	}

/// <summary>
/// Sends the sleep meter as an int to "Glavni" after 0.5 seconds.
/// </summary>
IEnumerator ZakasniSaPrikazivanjem(){
		yield return new WaitForSeconds(0.5f); 
		GameObject.Find("Glavni").SendMessage("EnergijaSpavacaSobaNaPocetku",(int)energijaSpavacaSoba);
	}
	
	void PodesiIkonicuSpavacaSoba(){
		if(energijaSpavacaSoba>35){
			ikoniceSpavaca[0].SetActive(true);
			ikoniceSpavaca[1].SetActive(false);
		}else{
			ikoniceSpavaca[1].SetActive(true);
			ikoniceSpavaca[0].SetActive(false);
		}
	}
/////////////////SPAVACA SOBA KRAJ////////////////////

/////////////////SOBA ZA IGRU////////////////////
	public void PodesiKadPalisIgriSobaIgra(){

		// Three mutually exclusive cases. Entering the minigame without playing gives +30.
		// Starting it gives +100, clamped to 100. Otherwise the offline drift is one point per 4
		// whole minutes from StaroVremeSobaIgra, so 100 minutes take off 25. The minigame flags
		// are cleared so each bonus applies once.
		if(KontrolaMacke.UsaoUMiniIgricu && !KontrolaMacke.PoceoDaIgraMiniIgricu){

			KontrolaMacke.UsaoUMiniIgricu = false;
		
			energijaSobaIgra =energijaSobaIgra+30;
		// Tested after adding 30, so 75 → 105 awards no points.
		if(energijaSobaIgra<100){
			GameObject.Find("LevelKontroler").SendMessage("PovecajPoene",30);
		}
			if(energijaSobaIgra<=0){
				energijaSobaIgra=0;
			}
			if(energijaSobaIgra>=100){
				energijaSobaIgra=100;
			}
			
			energijaSobazaIgranjeText.text=(int)energijaSobaIgra+"%";
			PlayerPrefs.SetInt("EnergijaSobaIgra",(int)energijaSobaIgra);

		}else if(KontrolaMacke.PoceoDaIgraMiniIgricu){
		
			KontrolaMacke.PoceoDaIgraMiniIgricu = false;
		// Tested before adding, so any value below 100 awards the 40 points.
		if(energijaSobaIgra<100){
			GameObject.Find("LevelKontroler").SendMessage("PovecajPoene",40);
		}
			energijaSobaIgra =energijaSobaIgra+100;
			if(energijaSobaIgra<=0){
				energijaSobaIgra=0;
			}
			if(energijaSobaIgra>100){
				energijaSobaIgra=100;
			}
			
			energijaSobazaIgranjeText.text=(int)energijaSobaIgra+"%";
			PlayerPrefs.SetInt("EnergijaSobaIgra",(int)energijaSobaIgra);
		}else{
			System.DateTime CurrentTime = System.DateTime.Now; //reference a variable and store current time
			long tempTime0 = System.Convert.ToInt64(PlayerPrefs.GetString("StaroVremeSobaIgra", System.DateTime.Now.ToBinary().ToString()));
			System.DateTime temptime1 = System.DateTime.FromBinary(tempTime0);
			System.TimeSpan difference = CurrentTime.Subtract(temptime1);
			int totalminutes = (int)difference.TotalMinutes;

			energijaSobaIgra =energijaSobaIgra- totalminutes/4;
			if(energijaSobaIgra<=0){
				energijaSobaIgra=0;
			}
			if(energijaSobaIgra>=100){
				energijaSobaIgra=100;
			}
			
			energijaSobazaIgranjeText.text=(int)energijaSobaIgra+"%";
			PlayerPrefs.SetInt("EnergijaSobaIgra",(int)energijaSobaIgra);
		}

		float PomEnergijaSobaIgra = energijaSobaIgra;
		PomEnergijaSobaIgra = 1-PomEnergijaSobaIgra/100;

		if(PomEnergijaSobaIgra <=0.01f){
			PomEnergijaSobaIgra =0.02f;
		}

		sobaZaIgruCutof.SetFloat("_Cutoff",  PomEnergijaSobaIgra);
		PodesiIkonicuSobaZaIgru();
	}
	
	/// <summary>
	/// Threshold 10, matching the hoceDaseIgra test.
	/// </summary>
	void PodesiIkonicuSobaZaIgru(){
		if(energijaSobaIgra>10){
			ikoniceSobaZaIgru[0].SetActive(true);
			ikoniceSobaZaIgru[1].SetActive(false);
		}else{
			ikoniceSobaZaIgru[1].SetActive(true);
			ikoniceSobaZaIgru[0].SetActive(false);
		}
	}
/////////////////SOBA ZA IGRU KRAJ////////////////////


	void ZakaziNotifikacijuDressUp(){
	}

	void ZakaziNotifikacijuNekolikoDana(){

		string StaraPoruka;
		string PomJezi = PlayerPrefs.GetString("jezik");
		// Loads Notifikacije/<jezik> from Resources. If that asset is missing, aset is null and
		// aset.ToString() throws. The message is the text of child 7 of the document's first node,
		// and Arabic text is not passed through ArabicFixer here.
		aset = (TextAsset)Resources.Load("Notifikacije/" + PomJezi);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		XmlNode Poruke = doc.FirstChild;
		StaraPoruka = Poruke.ChildNodes[7].InnerText;

		// Calls the Android activity method NotifzaNekolikoDana through JNI with the message text
		// only, and no delay argument.
		using(AndroidJavaClass unityclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){			
			using (AndroidJavaObject currentactivity = unityclass.GetStatic<AndroidJavaObject>("currentActivity")) {
				currentactivity.Call("NotifzaNekolikoDana", StaraPoruka);
			}
		} 
	}

	void ZakaziNotifikacijuKupatilo(){
		
		// The delay is 3 minutes per point (energy × 180 seconds), matching the offline rate of
		// one point per 3 minutes.
		int CekajDoIteracije =energijaKupatilo * 3 * 60;
		int TrenutniSat = System.DateTime.Now.Hour;
		// Only whole hours are compared. If the current hour plus the delay's whole hours is ≥21
		// or <9, the notification moves to 9:00 instead (32400 s is 9 hours). Before 9 it waits
		// until 9:00 today; otherwise it waits until midnight and then 9 more hours. At 22:30:00
		// that gives 86400 − 81000 + 32400 = 37800 seconds, landing on 9:00 the next day.
		if(TrenutniSat+CekajDoIteracije/3600>=21 || TrenutniSat+CekajDoIteracije/3600<9){
			if(TrenutniSat<9){
				CekajDoIteracije = 32400 - (TrenutniSat * 3600 + System.DateTime.Now.Minute * 60 +System.DateTime.Now.Second);
				}else{
			CekajDoIteracije = 32400 + (86400 - (TrenutniSat * 3600 + System.DateTime.Now.Minute * 60 +System.DateTime.Now.Second));
				}
		}else{
			// Adds one second. For example, energy 20 at 14:00 gives 3601 seconds.
			CekajDoIteracije=energijaKupatilo*3*60+(1);
		}
		Debug.Log(" Notifikacija trazi da se kupa"+CekajDoIteracije+ " sec. ");
		
		string StaraPoruka;
		string PomJezi = PlayerPrefs.GetString("jezik");
		aset = (TextAsset)Resources.Load("Notifikacije/" + PomJezi);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		XmlNode Poruke = doc.FirstChild;
		StaraPoruka = Poruke.ChildNodes[9].InnerText;
		
		if(PomJezi=="Arapski"){
			StaraPoruka = ArabicFixer.Fix(StaraPoruka);
		}

		using(AndroidJavaClass unityclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){			
			using (AndroidJavaObject currentactivity = unityclass.GetStatic<AndroidJavaObject>("currentActivity")) {
				currentactivity.Call("NotifKupatilo", StaraPoruka, CekajDoIteracije);
			}
		}
	}

	void ZakaziNotifikacijuSpavacaSoba(){

		// GetString returns "" for a missing key, which matches neither branch, so nothing is
		// scheduled.
		string DaLiJeSpavala = PlayerPrefs.GetString("OstavljenDaSpava");
		if(DaLiJeSpavala == "ne"){
			// Awake: one second per point per minute of drift (energy × 60 seconds), using the
			// same 21-to-9 window as the other meters.
			int CekajDoIteracije = ((int)energijaSpavacaSoba * 60); //Pocetna vrednost za notif dok se previse brzo ukljucuje
			int TrenutniSat = System.DateTime.Now.Hour;
		if(TrenutniSat+CekajDoIteracije/3600>=21 || TrenutniSat+CekajDoIteracije/3600<9){
			if(TrenutniSat<9){
				CekajDoIteracije = 32400 - (TrenutniSat * 3600 + System.DateTime.Now.Minute * 60 +System.DateTime.Now.Second);
			}else{
				CekajDoIteracije = 32400 + (86400 - (TrenutniSat * 3600 + System.DateTime.Now.Minute * 60 +System.DateTime.Now.Second));
			}
		}else{
			CekajDoIteracije=(int)energijaSpavacaSoba*1*60;
		}
			Debug.Log(" Notifikacija trazi da spava za "+CekajDoIteracije+ " sec. ");

			string StaraPoruka;
			string PomJezi = PlayerPrefs.GetString("jezik");
			aset = (TextAsset)Resources.Load("Notifikacije/" + PomJezi);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(aset.ToString());
			XmlNode Poruke = doc.FirstChild;
			StaraPoruka = Poruke.ChildNodes[6].InnerText;

			if(PomJezi=="Arapski"){
				StaraPoruka = ArabicFixer.Fix(StaraPoruka);
			}

			using(AndroidJavaClass unityclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){			
				using (AndroidJavaObject currentactivity = unityclass.GetStatic<AndroidJavaObject>("currentActivity")) {
					currentactivity.Call("NotifSpavacaSobaDaSpava", StaraPoruka, CekajDoIteracije);
				}
			}  

		}else if (DaLiJeSpavala == "da"){
			// Asleep: 18 seconds per point still missing to 100, matching the offline rise. This
			// branch uses a window of ≥22 or ≤8, and the reset goes to 9:00.
			int CekajDoIteracije = ((100 - (int)energijaSpavacaSoba)*18); //Pocetna vrednost za notif dok se previse brzo ukljucuje

			int TrenutniSat = System.DateTime.Now.Hour;
			if(TrenutniSat+CekajDoIteracije/3600>=22 || TrenutniSat+CekajDoIteracije/3600<=8){
				if(TrenutniSat<9){
					CekajDoIteracije = 32400 - (TrenutniSat * 3600 + System.DateTime.Now.Minute * 60 +System.DateTime.Now.Second);
				}else{
				CekajDoIteracije = 32400 + (86400 - (TrenutniSat * 3600 + System.DateTime.Now.Minute * 60 +System.DateTime.Now.Second));
				}
			}else{
				// The +1 sits inside the parentheses, adding 18 seconds. Energy 40 gives (100 − 40
				// + 1) × 18 = 1098.
				CekajDoIteracije=((100 - (int)energijaSpavacaSoba+1) * 18);
			}
			Debug.Log(" Notifikacija trazi da se probudi za "+CekajDoIteracije+ " sec. ");



			string StaraPoruka;
			string PomJezi = PlayerPrefs.GetString("jezik");
			aset = (TextAsset)Resources.Load("Notifikacije/" + PomJezi);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(aset.ToString());
			XmlNode Poruke = doc.FirstChild;
			StaraPoruka = Poruke.ChildNodes[5].InnerText;
			
			if(PomJezi=="Arapski"){
				StaraPoruka = ArabicFixer.Fix(StaraPoruka);
			}

			using(AndroidJavaClass unityclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){			
				using (AndroidJavaObject currentactivity = unityclass.GetStatic<AndroidJavaObject>("currentActivity")) {
					currentactivity.Call("NotifSpavacaSobaDaUstane", StaraPoruka, CekajDoIteracije);
				}
			}  
			
		}
	}

	void ZakaziNotifikacijuSobaZaIgru(){
		
		// Ten minutes per point (energy × 600 seconds), with the same 21-to-9 window.
		int CekajDoIteracije = ((int)energijaSobaIgra * 600);
		int TrenutniSat = System.DateTime.Now.Hour;
		if(TrenutniSat+CekajDoIteracije/3600>=21 || TrenutniSat+CekajDoIteracije/3600<9){
			if(TrenutniSat<9){
				CekajDoIteracije = 32400 - (TrenutniSat * 3600 + System.DateTime.Now.Minute * 60 +System.DateTime.Now.Second);
			}else{
			CekajDoIteracije = 32400 + (86400 - (TrenutniSat * 3600 + System.DateTime.Now.Minute * 60 +System.DateTime.Now.Second));
			}
		}else{
			CekajDoIteracije=(int)energijaSobaIgra*10*60+(1);
		}
		Debug.Log(" Notifikacija trazi da se igra "+CekajDoIteracije+ " sec. ");

		string StaraPoruka;
		string PomJezi = PlayerPrefs.GetString("jezik");
		aset = (TextAsset)Resources.Load("Notifikacije/" + PomJezi);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		XmlNode Poruke = doc.FirstChild;
		// The integer Range excludes its maximum, so the result is 0, 1 or 2. A 1 picks child 0, a
		// 2 picks child 2, and a 0 picks child 1.
		int random = UnityEngine.Random.Range(0, 3);
		if(random == 1){
			StaraPoruka = Poruke.ChildNodes[0].InnerText;
		}else if(random == 2){
			StaraPoruka = Poruke.ChildNodes[2].InnerText;
		}else{
			StaraPoruka = Poruke.ChildNodes[1].InnerText;
		}
		
		if(PomJezi=="Arapski"){
			StaraPoruka = ArabicFixer.Fix(StaraPoruka);
		}
		
		using(AndroidJavaClass unityclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){			
			using (AndroidJavaObject currentactivity = unityclass.GetStatic<AndroidJavaObject>("currentActivity")) {
				currentactivity.Call("NotifSobaZaIgru", StaraPoruka, CekajDoIteracije);	
				
			}
		} 
	}

	void ZakaziNotifikacijuKuhinja(){
		
		// Two minutes per point (energy × 120 seconds), matching the offline rate of one point per
		// 2 minutes.
		int CekajDoIteracije =(int)energijaKuhinja * 120;
		int TrenutniSat = System.DateTime.Now.Hour;
		if(TrenutniSat+CekajDoIteracije/3600>=21 || TrenutniSat+CekajDoIteracije/3600<9){
			if(TrenutniSat<9){
				CekajDoIteracije = 32400 - (TrenutniSat * 3600 + System.DateTime.Now.Minute * 60 +System.DateTime.Now.Second);
			}else{
			CekajDoIteracije = 32400 + (86400 - (TrenutniSat * 3600 + System.DateTime.Now.Minute * 60 +System.DateTime.Now.Second));
			}
		}else{
			CekajDoIteracije=(int)energijaKuhinja*2*60+(1);
		}
		Debug.Log(" Notifikacija trazi da jede "+CekajDoIteracije+ " sec. ");

		string StaraPoruka;
		string PomJezi = PlayerPrefs.GetString("jezik");
		aset = (TextAsset)Resources.Load("Notifikacije/" + PomJezi);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		XmlNode Poruke = doc.FirstChild;
		// Yields 0 or 1. A 1 picks child 8; a 0 picks child 4.
		int random = UnityEngine.Random.Range(0, 2);
		if(random == 1){
			StaraPoruka = Poruke.ChildNodes[8].InnerText;
		}else{
			StaraPoruka = Poruke.ChildNodes[4].InnerText;
		}
		
		if(PomJezi=="Arapski"){
			StaraPoruka = ArabicFixer.Fix(StaraPoruka);
		}

		using(AndroidJavaClass unityclass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){			
			using (AndroidJavaObject currentactivity = unityclass.GetStatic<AndroidJavaObject>("currentActivity")) {
				currentactivity.Call("NotifKuhinja", StaraPoruka, CekajDoIteracije);	
			}
		} 
	}
	
	/// <summary>
	/// Clears pending notifications on both pause and resume. Pausing saves the sleep state and the
	/// time stamps, then schedules the same priority choice as Escape, but with strict &lt;10. A
	/// meter at exactly 10 can therefore match no branch, so no meter-based notification is
	/// scheduled for it.
	/// </summary>
	void OnApplicationPause(bool arg){
		GameObject.Find("Komunikacija").SendMessage("ObrisiStareNotif");
		if(arg){
			if(KontrolaMacke.DaliSpava) {
				PlayerPrefs.SetString("OstavljenDaSpava", "da");
			}else{
				PlayerPrefs.SetString("OstavljenDaSpava", "ne");
			}
			
			PlayerPrefs.SetString("StaroVremeSpavacaSoba",System.DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetString("StaroVremeSobaIgra",System.DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetString("StaroVremeSobaDress",System.DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetString("StaroVremeKuhinja",System.DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetString("StaroVremeKupatilo",System.DateTime.Now.ToBinary().ToString());
			
			// While Komunikacija.zoveSeReklama is set, the meter-based notification is skipped.
			// The multi-day one below is still scheduled.
			if(!Komunikacija.zoveSeReklama){
				if(PlayerPrefs.GetString("OstavljenDaSpava") == "da"){
					GameObject.Find("Komunikacija").SendMessage("ObrisiStareNotif");
					ZakaziNotifikacijuSpavacaSoba();
				}else{
					if(energijaKuhinja<10){
						ZakaziNotifikacijuKuhinja();
					}else if(energijaKuhinja>10 && energijaKupatilo<10){
						ZakaziNotifikacijuKupatilo();
					}else if(energijaKuhinja>10 && energijaKupatilo>10 && energijaSpavacaSoba<10){
						ZakaziNotifikacijuSpavacaSoba();
					}else if(energijaKuhinja>10 && energijaKupatilo>10 && energijaSpavacaSoba>10 && energijaSobaIgra<10){
						ZakaziNotifikacijuSobaZaIgru();
					}else if(energijaKuhinja>10 && energijaKupatilo>10 && energijaSpavacaSoba>10 && energijaSobaIgra>10){
						ZakaziNotifikacijuSobaZaIgru();
					}
				}

			}
			ZakaziNotifikacijuNekolikoDana();
		}
	       
		// On resume the saved ints replace the in-memory meters, dropping Update's fractions, and
		// drift is reapplied in the order sleep, kitchen, bath, play. energijaSobaDress is
		// reloaded without any drift.
		if(! arg) {
			onResume = true; 
			if(blokadaPriUlasku && !tutorijalUklj){
				int ProslaEnergija = PlayerPrefs.GetInt("EnergijaSpavacaSoba");
				energijaSpavacaSoba = ProslaEnergija;
				PodesiKadPalisIgricuSpavacaSoba();
				
				int ProslaEnergijaSobaDress = PlayerPrefs.GetInt("EnergijaSobaDress");
				energijaSobaDress =ProslaEnergijaSobaDress;

				int ProslaEnergijaKuhinja = PlayerPrefs.GetInt("EnergijaKuhinja");
				energijaKuhinja = ProslaEnergijaKuhinja;
				PodesiKadPalisIgricuKuhinja();
				
				int ProslaEnergijaKupatilo = PlayerPrefs.GetInt("EnergijaKupatilo");
				energijaKupatilo = ProslaEnergijaKupatilo;
				PodesiKadPalisIgricuKupatilo();
				
				int ProslaEnergijaSobaIgra = PlayerPrefs.GetInt("EnergijaSobaIgra");
				energijaSobaIgra =ProslaEnergijaSobaIgra;
				
				PodesiKadPalisIgriSobaIgra();
			}

			// Cleared on every resume so the next pause schedules normally.
			Komunikacija.zoveSeReklama = false;
		}
	}

	/// <summary>
	/// Public. Plays sound 48 through "ZvuciSve", shows efekatPotion and sets the flag that
	/// Update's sleep section consumes. The effect object is not hidden again here.
	/// </summary>
	public void PopioPotion(){
		GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 48);
		efekatPotion.SetActive(true); 
		popioPotion = true;
	}
}
