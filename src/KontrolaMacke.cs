/*
 * Turns mouse presses and releases into reactions of an animated cat. Each press raycasts the
 * pointer and keeps the name of the collider it hits. On release, that name and many static mode
 * flags decide whether the gesture becomes a head tap, belly rub, screen swipe, food drag or prop
 * click. PustiAnimaciju sets an integer parameter on the cat's Animator and restarts the named
 * coroutine Cekaj. After the clip's listed length, Cekaj picks an idle state from the bath,
 * hunger, sleep and play flags and may show the listening icon. Other scripts share the static
 * flags and send premium animations through PremiumAnimacije.
 */
using UnityEngine;
using System.Collections;
using ArabicSupport;

public class KontrolaMacke : MonoBehaviour {


    /// <summary>
    /// Its bool "VrataOtvorena" is set false at the start of PiskiMuSePusti and set true again when
    /// that sequence ends or is stopped.
    /// </summary>
    public Animator VrataAnim;
    /// <summary>
    /// PiskiMuSePusti moves this to a fixed position for the sequence and puts back the position it
    /// saved.
    /// </summary>
    public Transform CelaMacka;
	public ZvuciSve ctrlZvuka;
    /// <summary>
    /// Shown when PlayerPrefs "EnergijaKupatilo" is below 21 and whenever the bath request state 15
    /// is played.
    /// </summary>
    public GameObject Muve;
    public GameObject OblacicGladnaMacka;
    //Objekat ikonice slusanja
    public GameObject SlushanjeObjekat;
    //Mackin animator
    public Animator MackaAnim;
    //Duezine
    public float[] DuzineAnimacije;
    //Animator broja, dole 2 deo, je il prica ili se anima
	private int AnimBrojkaPricanje;
    /// <summary>
    /// Hash of the integer parameter "MackaAnimacija" that every reaction writes; besides clip
    /// numbers, the values -10, -15 and -20 are also written.
    /// </summary>
    private int AnimBrojkaAnimacije;
    //Da li moze da ocitava brojac
    private bool MozeSlushanje;
    //PoceoSwipe
    private bool PoceoSwipe;
    /// <summary>
    /// True from the start of a belly hold until release or ZavrsiStomak; ZakasniStomakGlava skips
    /// returning to state 1 while it is set.
    /// </summary>
    private bool PoceoStomak;
    private bool PoceoGlavu;
    /// <summary>
    /// Set true by premium animations 7 and 42; while true, Cekaj chooses no idle state and never
    /// shows the listening icon.
    /// </summary>
    private bool Spavanje;
    private bool PoceoRuka;
    /// <summary>
    /// True while food is held or sliding back to its start position.
    /// </summary>
    public static bool PodigoHranu;
    /// <summary>
    /// True from a belly press until release; ProveriSwipeStomaka reads it after 0.3 s to tell a
    /// hold from a short tap.
    /// </summary>
    private bool drziPristisnuto;
    //Pozicija misa koordinate kada se pritisne
    private Vector3 PozicijaMisPocetna;
    //kad se otpusti
    private Vector3 PozicijaMisKrajnja;
    //Duzina ekrana
    private float Sirina;
    /// <summary>
    /// Counts straight taps on "GlavaKol"; once it reaches 3, the next head release without a hold
    /// runs LJutiSe, which resets it to 0.
    /// </summary>
    private int udaranjeBrojac;
    /// <summary>
    /// When false, taps on the cat and most other colliders play the refusal in
    /// PustiAnimacijuKadNeceDaSeIgra instead of a reaction.
    /// </summary>
    public static bool DaliHoceDaSeIgra = true;
    //Da li spava
    public static bool DaliSpava;
	public static bool DaLiHoceDaSpava = true;
    /// <summary>
    /// This flag, together with TraziDaSeKupa, GladnaMacka and hoceDaseIgra, chooses the idle
    /// state. PustiAnimaciju(1), Cekaj and VratiNaTrue all check them in the same priority: bath,
    /// then hunger, then sleepy, then play.
    /// </summary>
    public static bool SpavaJojSe;
    /// <summary>
    /// Set true when a belly hold starts and cleared on every release.
    /// </summary>
    public static bool SobaZaIgruiKadJeMazis;
    public static bool PoceoDaIgraMiniIgricu;
    public static bool UsaoUMiniIgricu;
    public static bool DaLiJeUDressUPSoba;
	public static bool DaLiJePromenioJednuKombinaciju;
    public static bool Kuhinja;
    public static bool PojeoHranu;
    public static bool GladnaMacka;
    public static bool DaLiJeUKupatilo;
    public static bool TraziDaSeKupa;
    public static bool DaLiJeOkupana;
    public static bool hoceDaseIgra;
	public static bool HoceDaSePreslvlaci;

    public static bool AktivanSettingsEkran;
	public static bool USpavacojSobi;
	public static bool PaliNovuHranu = true;
	public static bool aktivnidodatniekrani;
    public static bool paliMiniGamesizLevoMenija;
    public static bool kupovinaIzDressUpSobe;
    public static bool hocedaIgraMiniIgrice;
    public static bool GlavnaSoba;
    public static bool MuzickaSoba;
    public static bool ImaPenu;
    /// <summary>
    /// Read during every food drag frame; 0 makes the cat refuse the food, and 1 adds the extra
    /// state -15 and sounds 46 and 47 in Jede.
    /// </summary>
    public static int kolikoDaJede;
    /// <summary>
    /// One-shot flag: ZavrsiStomak clears it and, 1 s later, sends ProveriTutorijal 1 to the object
    /// named "Glavni".
    /// </summary>
    public static bool stomakZaTutorijal;
    /// <summary>
    /// Incremented by each PojediHranu and reset to 0 when premium 7 or 42 starts sleep.
    /// </summary>
    private int pojedenaHrana;
    //------------KUHINJA--------------------
    public GameObject efekatPapricica;
    /// <summary>
    /// Its color is lerped a little each frame toward red while KaCrveno is set and toward white
    /// while KaBelo is set.
    /// </summary>
    public Material MackaMat;
    private bool PoceoHrana;
    private bool VratiHranu;
    //Objekat od usta macke
    public GameObject UstaTacka;
    //Trenutna hrana
    private GameObject Hrana1;
    //napreduvanje hrane
    private float OtvaranjeHrana;
    //Pocetna pozicija hrane
    private Vector3 PocetnaPozHrana;
    /// <summary>
    /// Its children 0, 1 and 2 are the food slots that DodajNovuHranu matches to "PrviSlot",
    /// "DrugiSlot" and "TreciSlot".
    /// </summary>
    public Transform HolderHranaSve;
    private bool KaCrveno;
    private bool KaBelo;
    /// <summary>
    /// Recomputed from kolikoDaJede on each drag frame; when true, a release returns the food
    /// instead of eating it.
    /// </summary>
    private bool necevisedaJede;
    private bool hranaZatutorijal;
    /// <summary>
    /// Incremented on each PustiAnimaciju call; when the "tutorijal" key exists, a release with a
    /// value divisible by 5 (0, 5, 10...) sets hocedaIgraMiniIgrice.
    /// </summary>
    private int brojac;
	public GameObject TvEkran;
	public GameObject BeloSve;
	public KontrolaEnergija KonEn;
    //----------------------------
    public Animator SenkaAnim;

    /// <summary>
    /// Counts Cekaj completions while hungry; every third one (3, 6, 9...) plays hungry clip 14
    /// instead of idle.
    /// </summary>
    private int PomGladna;
    public GameObject PrdezEfekat;
    public GameObject Leptir;
    /// <summary>
    /// Cleared by OnemoguciKlik and premium 33, and set again at the end of Cekaj; belly and swipe
    /// starts need it, while a head touch needs it or sleep.
    /// </summary>
    private bool mozeanimacija = true;
    /// <summary>
    /// Name of the collider hit at the last press, or empty when nothing was hit.
    /// </summary>
    private string rez=string.Empty;
    /// <summary>
    /// Guard so the refusal starts only once; VratiNaTrue sets it again 2.5 s later.
    /// </summary>
    private bool jednomPustiDaNecedaSeIgra = true;
    /// <summary>
    /// While true, DodajNovuHranu does not re-enable a slot. Start clears it when the tutorial key
    /// exists, as do TrakaSahranom and the end of Jede.
    /// </summary>
    private bool trakaSaHranom = true;
    /// <summary>
    /// Makes the refusal inside a food drag play only once; ZavrshiHrana re-arms it.
    /// </summary>
    private bool animacijaDaNeceDaJede = true;
    /// <summary>
    /// Toggled by each "TVDugence" click, together with TvEkran and sound 18 (off) or 17 (on).
    /// </summary>
    private bool TVUpaljen = true;
    private bool PiskiMuSe = true;
    // Use this for initialization
    void Start () { 
        //Duzina ekrana
        Sirina = Screen.width;
		//Dohvatanje animacije
		//da se napravu pomocu HASH-a
		AnimBrojkaAnimacije=Animator.StringToHash("MackaAnimacija");
        AnimBrojkaPricanje=Animator.StringToHash("PricanjeFloat");
        // Started by name, so any later StopCoroutine("Cekaj") can cancel it; the first idle
        // choice and icon check come after 2 s.
        StartCoroutine("Cekaj", 2.0f);
        // An existing tutorial key means the food strip is finished, so eaten food slots may be
        // re-enabled and new food is allowed.
        if(PlayerPrefs.HasKey("tutorijal")){
            trakaSaHranom=false;
            PaliNovuHranu=true;
        }
    }
    public void PodesiDaLiJePrljava() {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh save also shows the flies.
        if (PlayerPrefs.GetInt("EnergijaKupatilo") < 21) {
            Muve.SetActive(true);
        }
    }
    public void UkljuciPrljavo(){
        Muve.SetActive(true);
    }
    public void TrakaSahranom(){
        trakaSaHranom=false;
    }
    public void PodesiKuhinjuZaTutorijal() {
        // Leaves only child 1 visible, with its kuhinjaHrana component disabled; the holder needs
        // at least two children.
        for (int i = 0; i < HolderHranaSve.childCount; i++) {
                HolderHranaSve.GetChild(i).gameObject.SetActive(false);
        }
        HolderHranaSve.GetChild(1).gameObject.SetActive(true);

        HolderHranaSve.GetChild(1).GetComponent<kuhinjaHrana>().enabled = false;
        hranaZatutorijal = true;
    }
    public void PodesiKuhinjiNormalno() {
        for (int i = 0; i < 3; i++) {
        }
    }
    // Update is called once per frame
    void Update () {
        //Ukoliko se pritisne dugme misa
        //Hvatanje misa stisnuto ili nije
        if (Input.GetMouseButtonDown(0))
        {
            //hvatanje pozicije misa 
            PozicijaMisPocetna=Input.mousePosition;
            //Da nema ikonica kad je mis pritisnut
            MozeSlushanje = false;
            // Every press hides the listening icon and the effect objects, even if a coroutine is
            // still showing them.
            SlushanjeObjekat.SetActive(false);
            PrdezEfekat.SetActive(false);
            Leptir.SetActive(false);
            // Raycasts once at press; the release later raycasts again and only treats the input
            // as a click when both names are equal.
            rez = RaycastFunct(Input.mousePosition);

            // In play mood, a belly press waits 0.3 s to decide between swipe and hold, a head
            // press is resolved on release, and an empty-screen press starts a swipe. When the cat
            // is asleep, only a head press is taken.
            if (DaliHoceDaSeIgra) {
                if (rez == "StomakKol")
                {
                    if (!DaliSpava && mozeanimacija)
                    {
                        StartCoroutine("ProveriSwipeStomaka");
                        drziPristisnuto = true;
                    }
                }
                else if (rez.Contains("GlavaKol"))
                {
                    // A sleeping cat accepts the head touch even when mozeanimacija is false, and
                    // the release then runs LJutiSe.
                    if (mozeanimacija || DaliSpava)
                    {
                        PoceoGlavu = true;
                    }
                }
                else if (rez == string.Empty&&mozeanimacija && !DaliSpava)
                {
                    PocniSwipe();
                }
            } else if (DaliSpava) {
                if (rez.Contains("GlavaKol")) {
                    PoceoGlavu = true;
                }
            } else {
                //Nece da se igra
            }
            // Checked in any mood, so any collider whose name contains "Hrana" starts a drag.
            if (rez.Contains("Hrana"))
            {
                PocniHrana();
            }  
        }


        else if (Input.GetMouseButtonUp(0))
        {
            SobaZaIgruiKadJeMazis = false;
            drziPristisnuto = false;
            //hvatanje pozicije misa
            PozicijaMisKrajnja = Input.mousePosition;

            // Only the first started gesture, in the order head, swipe, food, belly, is resolved
            // on release; without one, the press and release names are compared as a click.
            if (PoceoGlavu) {
                Glava();
            } else if (PoceoSwipe)
            {
                if (!DaliSpava)
                {
                    ZavrshiSwipe();
			        //ispitivanje da li je swipe veci od 1/5 duzine
                }
            }//Hrana
            else if (PoceoHrana)
            {
                // A refused drag returns the food. Otherwise closeness decides: for example,
                // OtvaranjeHrana 0.4 sends the food back, while 0.6 eats it.
                if (necevisedaJede)
                {
                    ZavrshiHrana();
                    //Nece da jede
                }
                else if (OtvaranjeHrana < 0.5f)
                {
                    ZavrshiHranaKadJeDaleko();
                }
                else//dovoljno je blizu
                {
                    PojediHranu();
                }

            }//Stomak
            else if (PoceoStomak)
            {
                if (!DaliSpava)
                {
                    ZavrsiStomak();
                }
            }else{
                string prazanRez=RaycastFunct(Input.mousePosition);
                if(rez==prazanRez){
                    
                    //Klikovi na krajnje

                    if(DaliHoceDaSeIgra){
                        // Body-part taps log the event, play a clip and start a delayed sound;
                        // prop colliders only play a sound or toggle the TV.
                        if(prazanRez=="NogaKol"){
                            
                            LogujAnimaciju("Animacija:TapPoNozi");
                            PustiAnimaciju(30);
                            StartCoroutine(PustiZvukSakashnjenjem(0.7f,7));
                        
                        }else if (prazanRez=="Toster")
                        {
                            Debug.Log("aaaaa tost");
                            PustiZvuk(41);
                        }else if (prazanRez=="SholjaColl")
                        {
                            Debug.Log("aaaaa tost");
                            PustiZvuk(39);
                        }else if(prazanRez=="TVDugence"){
                            
                            if (TVUpaljen)
                            {
                                PustiZvuk(18);
                                TVUpaljen = false;
                                TvEkran.SetActive(false);
                            }
                            else {
                                PustiZvuk(17);
                                TVUpaljen = true;
                                TvEkran.SetActive(true);
                            }
                        } else if(prazanRez=="LevaRukaKol"){
                            LogujAnimaciju("Animacija:LevaRuka");
                            PustiAnimaciju(28);
                            StartCoroutine(PustiZvukSakashnjenjem(0.2f,27));
                        
                        }else if(prazanRez=="DesnaRukaKol"){

                            LogujAnimaciju("Animacija:DesnaRuka");
                            PustiAnimaciju(29);
                            StartCoroutine(PustiZvukSakashnjenjem(0.2f,27));
                        
                        }else if(prazanRez=="StomakKol"&&!drziPristisnuto&&!DaliSpava){
                            
                            LogujAnimaciju("Animacija:TapPoStomaku");
                            // The int Random.Range excludes its upper bound, so the result is 0 or
                            // 1; 1 picks clip 21 and 0 picks 22.
                            int nasumicno=UnityEngine.Random.Range(0, 2);
                            int animBroj;
                            if(nasumicno==1){
                                animBroj=21;
                            }else{
                                animBroj=22;
                            }
                            // State 1 is written first, and the chosen clip follows 0.01 s later
                            // through AnimacijaStomakZbogPreklapanja, so the Animator gets the two
                            // values in separate frames.
                            PustiAnimaciju(1);
                            
                            
                            StartCoroutine(AnimacijaStomakZbogPreklapanja(animBroj));
                            PoceoStomak=false;

                        
                        }
                    }else if(!prazanRez.Contains("Dugme")&&prazanRez != string.Empty&&!prazanRez.Contains("pod")&&
                    !prazanRez.Contains("Tus")&&!prazanRez.Contains("Sundjer")&&!AktivanSettingsEkran&&!aktivnidodatniekrani&&!prazanRez.Contains("GameObject")&&
                    !prazanRez.Contains("blokada")&&!prazanRez.Contains("Col")&&!prazanRez.Contains("Slavina")&&!prazanRez.Contains("Krevet")&&
                    !prazanRez.Contains("ColCarrols")&&prazanRez!="Pishanje"&& !DaLiJeUDressUPSoba&&prazanRez != "Toster"&& prazanRez != "TVDugence" && prazanRez != "SholjaColl") {
                        PustiAnimacijuKadNeceDaSeIgra();
                    }else if (prazanRez=="Toster")
                    {
                        Debug.Log("aaaaa tost");
                        PustiZvuk(41);
                    }
                    else if (prazanRez=="SholjaColl")
                    {
                        Debug.Log("aaaaa tost");
                        PustiZvuk(39);
                    } else if(prazanRez=="TVDugence"){
                            
                            if (TVUpaljen)
                            {
                                PustiZvuk(18);
                                TVUpaljen = false;
                                TvEkran.SetActive(false);
                            }
                            else {
                                PustiZvuk(17);
                                TVUpaljen = true;
                                TvEkran.SetActive(true);
                            }
                        }
                }
            }

            // This only ever sets the flag true; nothing here clears it.
            if (PlayerPrefs.HasKey("tutorijal") && brojac%5==0)
            {
                hocedaIgraMiniIgrice=true;
            }

        }
        
        //Ukoliko klizi hrana
        if (PoceoHrana)
		{   

            // The food is placed 5.3 units in front of the camera, and its y is held between 0.9
            // and 10 so it cannot sink below the counter height.
            Vector3 posz = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,5.3f));
            float tmpy = Mathf.Clamp(posz.y,0.9f,10f);
            Hrana1.transform.position = new Vector3(posz.x,tmpy,Hrana1.transform.position.z);
            //Prati misa po x i y koordinati
            //se klipuje hrana da ne ode od maksimalne visine

            //Distanca hrane izmedu macke i usta
			float Distanca = Vector2.Distance(new Vector2(Hrana1.transform.position.x,Hrana1.transform.position.y),new Vector2(UstaTacka.transform.position.x,UstaTacka.transform.position.y));
			//Distanca je uvek duza
            Distanca = Mathf.Abs(Distanca);
            // When kolikoDaJede is 0, the drag turns into a refusal and PaliNovuHranu is cleared.
            if ( kolikoDaJede == 0)
            {
                necevisedaJede = true;
                PaliNovuHranu = false;
            }else{
                necevisedaJede=false;
            }
            if (!necevisedaJede){
                //Kada se udaljava od distance
                //smanjuje se odstojanje i povećava se otvaranje
                OtvaranjeHrana=1-Mathf.Clamp(Distanca/0.5f, 0, 1);
                
                // For example, Distanca 0.1 gives 1 - 0.2 = 0.8, and Distanca 0.5 or more gives 0.
                // The release only eats when Distanca is 0.25 or less.
                MackaAnim.SetFloat("JedeFloat", OtvaranjeHrana);
            }else if(animacijaDaNeceDaJede){
                animacijaDaNeceDaJede=false;
                
                StartCoroutine(PustiZvukSakashnjenjem(0.3f,23));
                ctrlZvuka.ZaustaviZvuk();
                
                MackaAnim.SetInteger(AnimBrojkaAnimacije, 1);
                StartCoroutine(PustiPreminum(12));
            }  
        }

        if (VratiHranu)
        {
            // Moves 0.05 units per frame, so the return speed follows the frame rate; it snaps off
            // within 0.001 units and then frees the icon.
            Hrana1.transform.position = Vector3.MoveTowards(Hrana1.transform.position, PocetnaPozHrana, 0.05f);
            if (Vector3.Distance(Hrana1.transform.position, PocetnaPozHrana) < 0.001f)
            {
                VratiHranu = false;
                PodigoHranu = false;
                MozeSlushanje = true;
            }

        }
        if (KaCrveno)
        {
            // A fixed fraction each frame, so the color fades slowly and at a rate tied to the
            // frame rate.
            MackaMat.color = Color.Lerp(MackaMat.color, Color.red, 0.005f);
        }
        else if (KaBelo)
        {
            MackaMat.color = Color.Lerp(MackaMat.color, Color.white, 0.021f);
        }
		}
	//-------------------------------------KUPATILO--------------
	//Pisanje keve i animacija
	//funkcije
	public void ProbajPishanje()
	{
		// Runs only while the cat asks to bathe, and awards 50 points through SendMessage to the
		// object named "LevelKontroler".
		if (TraziDaSeKupa) {
            // Started by name so ZaustaviPisanje can stop it.
            StartCoroutine("PiskiMuSePusti");
            GameObject.Find("LevelKontroler").SendMessage("PovecajPoene",50);
		}
	}
	//
	IEnumerator PiskiMuSePusti()
	{   
        // While this is set, state 15 plays without sound 4.
        Kupatilo.Piski = true;
        
        Vector3 temp = CelaMacka.position;
        CelaMacka.position = new Vector3(0.22f, 0.2f, 0.82f);
        // State 1 is written first and clip 44 follows 0.01 s later, so the Animator gets the two
        // values in separate frames.
        PustiAnimaciju(1);
        
        VrataAnim.SetBool("VrataOtvorena", false);
        PustiZvuk(38);
        yield return new WaitForSeconds(0.01f);
        PustiAnimaciju(44);

        // About 2.8 s in, the bath flags flip. After 1 s more, the white overlay shows, the door
        // opens, state -10 is written and the position is restored. The overlay hides 1 s later.
        yield return new WaitForSeconds(2.8f);
        DaLiJeOkupana =true;
        TraziDaSeKupa=false;
        yield return new WaitForSeconds(1.0f);
        BeloSve.SetActive(true);
        VrataAnim.SetBool("VrataOtvorena", true);
        MackaAnim.SetInteger(AnimBrojkaAnimacije, -10);
        CelaMacka.position = temp;
        PustiZvuk(39);
         ctrlZvuka.PustiZvuk(30);
        yield return new WaitForSeconds(1.0f);
		BeloSve.SetActive(false);
        Kupatilo.Piski = false;
	}
	//
	public void ZaustaviPisanje()
	{
		// Overlay, door and the Piski flag are reset only if the sequence was running; the cat's
		// position is not restored here.
		StopCoroutine ("PiskiMuSePusti");
		if (Kupatilo.Piski) {
			BeloSve.SetActive(false);
			VrataAnim.SetBool("VrataOtvorena", true);
			Kupatilo.Piski = false;
		}
	}
	/// <summary>
	/// Clip 21 gets sound 26 after 0.2 s, and clip 22 gets sound 25 at once.
	/// </summary>
	IEnumerator AnimacijaStomakZbogPreklapanja(int arg){
        
        yield return new WaitForSeconds(0.01f);
        PustiAnimaciju(arg);
        if(arg==21){
            StartCoroutine(PustiZvukSakashnjenjem(0.2f,26));
        }else if (arg==22){
            PustiZvuk(25);
        }
    }
    //------------------------------KUHINJA------------------
    //funkcije
    public void PocniHrana()
    {
        //Da nema ikonice dok nosi hranu
        MozeSlushanje = false;
        //Dohvatanje hrane od koje je selektirana sa pocetka
        Hrana1 = GameObject.Find(rez);
        MozeSlushanje = false;
        PoceoHrana = true;
        PodigoHranu = true;
        // Saved so a rejected or far-away release can slide the food back here.
        PocetnaPozHrana = Hrana1.transform.position;

		// Stops the idle chooser so it cannot overwrite eating state 36 during the drag.
		StopCoroutine ("Cekaj");
        //animatore dole
        //aktiviranje animacije
        if (!necevisedaJede)
        {
            MackaAnim.SetInteger(AnimBrojkaAnimacije, 36);
        }
    }
    /// <summary>
    /// Over about 4.5 s the material turns red for 2.5 s, with sound 24 at 1 s, then fades back
    /// toward white for 2 s while the effect object is shown.
    /// </summary>
    IEnumerator PromeniBoju()
    {
        KaCrveno = true;
        efekatPapricica.SetActive(true);
        yield return new WaitForSeconds(1.0f);
        
        PustiZvuk(24);
        yield return new WaitForSeconds(1.5f);
        KaCrveno = false;
        KaBelo = true;
        yield return new WaitForSeconds(2.0f);
        efekatPapricica.SetActive(false);
        KaBelo = false;
    }
    /// <summary>
    /// Maps the slot word in rez to child index 0, 1 or 2 and re-enables that slot's kuhinjaHrana;
    /// it runs only after the food strip and while the cat still eats.
    /// </summary>
    void DodajNovuHranu()
    {
        if( !trakaSaHranom && !necevisedaJede){
            int brojSlota = 100;
            if (rez.Contains("PrviSlot"))
            {
                brojSlota = 0;
            }
            else if (rez.Contains("DrugiSlot"))
            {
                brojSlota = 1;
            }
            else if (rez.Contains("TreciSlot"))
            {
                brojSlota = 2;
            }
            HolderHranaSve.GetChild(brojSlota).GetComponent<kuhinjaHrana>().enabled = true;
        }
    }
    /// <summary>
    /// Hides the dragged food. Names ending in 777 start the red color effect and are eaten even
    /// when kolikoDaJede is 0; other food at 0 switches the cat to refusing.
    /// </summary>
    public void PojediHranu() {
        int ljutaHrana = 0;
        MozeSlushanje = true;
        PoceoHrana = false;
        //Sakrivanje hrane
        Hrana1.SetActive(false);
        if(Hrana1.name=="HranaTreciSlot777" || Hrana1.name == "HranaPrviSlot777" || Hrana1.name == "HranaDrugiSlot777")
        {
            ljutaHrana = 1;
            StartCoroutine("PromeniBoju");
        }

        PodigoHranu = false;
        pojedenaHrana++;
        if (kolikoDaJede == 0 && ljutaHrana==0)
        {
            necevisedaJede = true;
            PaliNovuHranu = false;
        }else{
            // An eaten item calls KonEn.SmanjiKupatiloZa2, adds 15 points, sets PojeoHranu and
            // starts Jede.
            KonEn.SmanjiKupatiloZa2();
            GameObject.Find("LevelKontroler").SendMessage("PovecajPoene",15);
            PojeoHranu=true;
            StartCoroutine("Jede");
        }
        MozeSlushanje = true;
        DodajNovuHranu();
    }
    /// <summary>
    /// Plays clip 40 and sound 2. When kolikoDaJede is 1, it adds state -15 at 1.9 s and sounds 46
    /// and 47 at 2.3 s and 3.3 s. Then it waits 1.1 s more and sends ProveriTutorijal 4 to
    /// "Glavni".
    /// </summary>
    IEnumerator Jede(){
        Debug.Log("jede");
        PustiAnimaciju(40);

        PustiZvuk(2);
        if (kolikoDaJede == 1) {
            Debug.Log("Nece vishe podrig");
            yield return new WaitForSeconds(1.9f);
            MackaAnim.SetInteger(AnimBrojkaAnimacije, -15);
            yield return new WaitForSeconds(0.4f);
            PustiZvuk(46);
            yield return new WaitForSeconds(1.0f);
            PustiZvuk(47);
        }
        yield return new WaitForSeconds(1.1f);

        GameObject.Find("Glavni").SendMessage("ProveriTutorijal", 4);
        trakaSaHranom = false;
    }
    IEnumerator NeceDaJede() {
        
        if(animacijaDaNeceDaJede){
            animacijaDaNeceDaJede=false;
            PustiAnimaciju(12);
        }
        yield return new WaitForSeconds(0.05f);
    }
    /// <summary>
    /// Writing state 1 undoes eating pose 36, and VratiHranu lets Update slide the food back.
    /// </summary>
    void ZavrshiHranaKadJeDaleko()
    {
        PoceoHrana = false;
        VratiHranu = true;
        MackaAnim.SetInteger(AnimBrojkaAnimacije, 1);
    }
    /// <summary>
    /// Leaves the animator alone and re-arms the drag refusal for the next drag.
    /// </summary>
    public void ZavrshiHrana()
    {
        PoceoHrana = false;
        VratiHranu = true;
        animacijaDaNeceDaJede = true;
    }
    //------------------------------KUHINJA--------------------------
    //----------GLAVNA SOBA---------
    //funkcije
    void PoceoStomak1()
    {
        // Belly hold: state 19 with loop sound 10. Cekaj is stopped so idle cannot replace it
        // until release runs ZavrsiStomak.
        MozeSlushanje = false;
        SobaZaIgruiKadJeMazis = true;
         Debug.Log("Poceo stomak PREDE");
        LogujAnimaciju("Animacija:GolicanjePoStomaku");
        
        PoceoStomak=true;
		
		StopCoroutine ("Cekaj");
        
        MackaAnim.SetInteger(AnimBrojkaAnimacije, 19);
        
        PustiLoop(10);
    }
    void ZavrsiStomak()
    {
        PoceoStomak = false;
          // After 0.5 s, ZakasniStomakGlava returns to state 1, stops loop 10 and restarts Cekaj.
          StartCoroutine("ZakasniStomakGlava");
        if (stomakZaTutorijal) {
            stomakZaTutorijal = false;
            StartCoroutine("TerajDaljeTut");
        }
    }
    IEnumerator TerajDaljeTut()
    {
        yield return new WaitForSeconds(1.0f);
        GameObject.Find("Glavni").SendMessage("ProveriTutorijal", 1);
    }
    /// <summary>
    /// Waits 0.3 s and samples the pointer. Movement past a fifth of the width on either axis is a
    /// swipe reaction, and a still-held press starts the purring hold. A tap released sooner does
    /// neither, which leaves the release click branch to play a tap clip.
    /// </summary>
    IEnumerator ProveriSwipeStomaka(){
       
        yield return new WaitForSeconds(0.3f);
        PozicijaMisKrajnja = Input.mousePosition;
        if(IspitivanjeSvajpa()){
            PocniStomak();
        }else if(drziPristisnuto){
            PoceoStomak1();
        }
    }
    //Glava i svaki postupak
    public void Glava(){
        Debug.Log("glavaaaa");
        if (udaranjeBrojac == 3 && !drziPristisnuto || DaliSpava)
        {   
            StartCoroutine("LJutiSe");

        }
        else if (!IspitivanjeSvajpa()) {
            Debug.Log("Nije SWAJP GLAVE Udarac u glavu");
            LogujAnimaciju("Animacija:UdaracUGlavuPravo");
        if(rez=="GlavaKol")
        {
            PustiAnimaciju(27);
            PustiZvuk(20);
            
                udaranjeBrojac++;
            }
        }else if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x > Sirina/5)
        {
            LogujAnimaciju("Animacija:SwipeLevo");
            PustiAnimaciju(20);
            PustiZvuk(28);
        }
        else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina / 5)
        {
          
            LogujAnimaciju("Animacija:SwipeDesno");
            PustiAnimaciju(45);
            PustiZvuk(28);
        }
        PoceoGlavu=false;
    }
    /// <summary>
    /// After 0.3 s it resets the tap counter and plays clip 24 with sound 9. If asleep, it then
    /// plays clip 42 after 3 s and restarts loop sound 12.
    /// </summary>
    IEnumerator LJutiSe(){
        
        yield return new WaitForSeconds(0.3f);
        udaranjeBrojac=0;
         PustiAnimaciju(24);
         PustiZvuk(9);
        if (DaliSpava) {
            yield return new WaitForSeconds(3.0f);
            PustiAnimaciju(42);
            yield return new WaitForSeconds(0.1f);
            PustiLoop(12);
        }
        
    }
    //Swip
    public void PocniSwipe()
    {
        Debug.Log("Poceo swipe");
        PozicijaMisPocetna = Input.mousePosition;
        PoceoSwipe = true;
    }
    /// <summary>
    /// The x axis is checked before y, so a diagonal swipe past both thresholds counts as
    /// horizontal. A positive start-minus-end y means the pointer moved down, giving clip 46. The
    /// up swipe plays sound 31 only if state 23 is not already set.
    /// </summary>
    public void ZavrshiSwipe()
    {
        PozicijaMisKrajnja = Input.mousePosition;
        
        PoceoSwipe = false;
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
            Debug.Log("SWIPE DESNO PRAZNO "+rez);
            LogujAnimaciju("Animacija:SwipeLevo");
            PustiAnimaciju(20);
            PustiZvuk(28);
        //DESNO
        }else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5)
        {
            Debug.Log("SWIPE Levo PRAZNO "+rez);
            LogujAnimaciju("Animacija:SwipeDesno");
            PustiAnimaciju(45);
            PustiZvuk(28);
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5)
        {
            LogujAnimaciju("Animacija:SwipeDole");
            Debug.Log("SWIPE DOLE");
            PustiAnimaciju(46);
            PustiZvuk(33);
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5)
        {
            LogujAnimaciju("Animacija:SwipeGore");
            Debug.Log("SWIPE GORE");
		        if(MackaAnim.GetInteger(AnimBrojkaAnimacije)!=23)
		        {
                    PustiZvuk(31);
        }

            PustiAnimaciju(23);
        }
        else if(MozeSlushanje){
            
			// Reached without a swipe, and only when MozeSlushanje was set again after the press
			// cleared it, for example by a finished Cekaj.
			StartCoroutine("Cekaj", 1.0f);
            
		}
    }
    //Stomak
    public void PocniStomak()
    {
		MozeSlushanje = false;
        PozicijaMisKrajnja = Input.mousePosition;
        if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x > Sirina/5){
        LogujAnimaciju("Animacija:SwipeLevo");
            //LEVO
            Debug.Log("SWIPE LEVO");
            PustiAnimaciju(20);
            PustiZvuk(28);
        //DESNO
        }else if (PozicijaMisPocetna.x - PozicijaMisKrajnja.x < -Sirina/5)
        {

         LogujAnimaciju("Animacija:SwipeDesno");
            Debug.Log("SWIPE DESNO");
            PustiAnimaciju(45);
            PustiZvuk(28);
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y > Sirina/5)
        {
        LogujAnimaciju("Animacija:SwipeDole");
            Debug.Log("SWIPE DOLE");
            PustiAnimaciju(46);
            PustiZvuk(33);
        }
        else if (PozicijaMisPocetna.y - PozicijaMisKrajnja.y < -Sirina/5)
        {
        LogujAnimaciju("Animacija:SwipeGore");
            Debug.Log("SWIPE GORE");
			if(MackaAnim.GetInteger(AnimBrojkaAnimacije)!=23)
			{
                    PustiZvuk(31);
            }

            PustiAnimaciju(23);
        }
        
    }
    public void ZavrshiStomak()
    {
        PozicijaMisKrajnja = Input.mousePosition;
        PoceoStomak = false;
        //SPRECITI OKRET
        
        
        StartCoroutine("ZakasniStomakGlava");
    }
    /// <summary>
    /// After 0.5 s it returns to state 1 unless a new belly hold or swipe has begun. It always
    /// restarts Cekaj for 0.5 s, stops loop 10 and allows the icon again.
    /// </summary>
    IEnumerator ZakasniStomakGlava()
    {
          yield return new WaitForSeconds(0.5f);
        if(!PoceoStomak&&!PoceoSwipe) {
            
            MackaAnim.SetInteger(AnimBrojkaAnimacije, 1);
        }
        StartCoroutine("Cekaj", 0.5f);
        ZaustaviLoop(10);
        MozeSlushanje = true;
    }
    ///
    private bool IspitivanjeSvajpa(){
        if(PozicijaMisPocetna.x-PozicijaMisKrajnja.x > Sirina/5||PozicijaMisPocetna.x-PozicijaMisKrajnja.x < -Sirina/5||PozicijaMisPocetna.y-PozicijaMisKrajnja.y > Sirina/5||PozicijaMisPocetna.y-PozicijaMisKrajnja.y < -Sirina/5)
        {
            return true;
        }
        return false;
    }
    public void PustiLoop(int zvuk)
    {
		ctrlZvuka.PustiLoop (zvuk);
    }

  public void ZaustaviLoop(int zvuk)
    {
		ctrlZvuka.ZaustaviLoop (zvuk);
    }
    /// <summary>
    /// Request 1 is replaced by the current need: bath 15 (with sound 4 unless Piski), hungry 1,
    /// sleepy 6, play -20, else 1. Other numbers are set directly, and 20 and 45 also trigger the
    /// shadow's move. Cekaj then restarts with DuzineAnimacije[animBroj], and only while the object
    /// is active in the hierarchy.
    /// </summary>
    public void PustiAnimaciju(int animBroj)
    {
        Debug.Log("animacija je: " + animBroj);
        brojac++;
        StopCoroutine("Cekaj");
        if (animBroj == 1) {
            if (TraziDaSeKupa) {
                MackaAnim.SetInteger(AnimBrojkaAnimacije, 15);
                if (!Kupatilo.Piski) {
                    PustiZvuk(4);
                }
                Debug.Log("Za animaciju: TraziDaSeKupa ");
            } else if (GladnaMacka) {
                MackaAnim.SetInteger(AnimBrojkaAnimacije, animBroj);
                Debug.Log("Za animaciju: idle ");
            } else if (SpavaJojSe) {
                MackaAnim.SetInteger(AnimBrojkaAnimacije, 6);
                Debug.Log("Za animaciju: spavamuse ");
            }else if (hoceDaseIgra) {
                Debug.Log("hoce da se igra");
                MackaAnim.SetInteger(AnimBrojkaAnimacije, -20);
            }else{
                MackaAnim.SetInteger(AnimBrojkaAnimacije, animBroj);
                Debug.Log("Za animaciju: idle ");
            }
        } else{
            MackaAnim.SetInteger(AnimBrojkaAnimacije, animBroj);
            if(animBroj==20){
                SenkaAnim.SetTrigger("IdiLevo");
            }else if (animBroj==45)
            {
                SenkaAnim.SetTrigger("IdiDesno");
            }
        }
        StopCoroutine ("Cekaj");
        if (gameObject.activeInHierarchy) {
            StartCoroutine("Cekaj", DuzineAnimacije[animBroj]);
        }
    }
    /// <summary>
    /// Stops the current sound at once and plays the new one after the delay. It is started with an
    /// IEnumerator, so StopCoroutine by name cannot cancel it.
    /// </summary>
    private IEnumerator PustiZvukSakashnjenjem(float time,int zvuk){
        ctrlZvuka.ZaustaviZvuk();
        yield return new WaitForSeconds(time);
        PustiZvuk(zvuk);
    }
	/// <summary>
	/// Stopping first means only one clip plays through this path at a time.
	/// </summary>
	public void PustiZvuk(int zvuk)
	{
        ctrlZvuka.ZaustaviZvuk();
		ctrlZvuka.PustiZvuk (zvuk);
    }
    /// <summary>
    /// Hides the icon, waits the clip length, then picks an idle state unless sleeping. On every
    /// third hungry pass it plays clip 14, which restarts Cekaj for that clip's own length. After
    /// 0.8 s more it shows the icon only if no gesture, screen, foam or bath request is active,
    /// then re-enables animations.
    /// </summary>
    IEnumerator Cekaj(float duzina)
    {
        SlushanjeObjekat.SetActive(false);
        yield return new WaitForSeconds(duzina);
        MozeSlushanje = true;
        if(!Spavanje){
            if(TraziDaSeKupa){
                MackaAnim.SetInteger(AnimBrojkaAnimacije, 15);
                if(!Kupatilo.Piski){
                    PustiZvuk(4);
                }
            }else if(GladnaMacka){
                PomGladna++;
                if(PomGladna % 3 == 0)
                {
                    PustiAnimaciju(14);
                    StartCoroutine(PustiZvukSakashnjenjem(0.1f, 15));
                }
                else
                {
                    MackaAnim.SetInteger(AnimBrojkaAnimacije, 1);
                }
            }else if(SpavaJojSe){
                MackaAnim.SetInteger(AnimBrojkaAnimacije, 6);
            }else if(hoceDaseIgra) {
                    
                    Debug.Log("hoce da se igra");
                    MackaAnim.SetInteger(AnimBrojkaAnimacije, -20);
            }else{
                MackaAnim.SetInteger(AnimBrojkaAnimacije, 1);
            }
        }
        yield return new WaitForSeconds(0.8f);//cakanje za slusanje
        if (!SlushanjeObjekat.activeInHierarchy) {
            if (!PoceoStomak && !PoceoHrana && !PoceoSwipe && MozeSlushanje && !Spavanje
                && !AktivanSettingsEkran && !DaLiJeUDressUPSoba && !aktivnidodatniekrani
                && !MuzickaSoba && !ImaPenu && !TraziDaSeKupa) {
                SlushanjeObjekat.SetActive(true);
            }
        }
        mozeanimacija = true;
    }
    /// <summary>
    /// Delays the clip by 0.01 s so it lands in a later frame than the state 1 just written.
    /// </summary>
    private IEnumerator PustiPreminum(int anim){
        yield return new WaitForSeconds(0.01f);
        PustiAnimaciju(anim);
    }
    /// <summary>
    /// Resets to state 1, plays clip 33 after 0.01 s, and shows the butterfly from 0.2 s for 9 s.
    /// It is started by name, so PremiumAnimacije can stop it, and every press hides the butterfly.
    /// </summary>
    private IEnumerator LeptirLeti(){
        LogujAnimaciju("Animacija:Leptir");
        PustiAnimaciju(1);
        yield return new WaitForSeconds(0.01f);
        PustiAnimaciju(33);
        yield return new WaitForSeconds(0.2f);
        Leptir.SetActive(true);
        yield return new WaitForSeconds(9.0f);
        Leptir.SetActive(false);
    }
     /// <summary>
     /// Resets to state 1 and plays clip 34 after 0.01 s. At 0.5 s it plays sound 5 and shows the
     /// effect object for 0.8 s.
     /// </summary>
     private IEnumerator Prdez(){
        LogujAnimaciju("Animacija:Prdez");
        PustiAnimaciju(1);
        yield return new WaitForSeconds(0.01f);
        PustiAnimaciju(34);
        yield return new WaitForSeconds(0.5f);
        PustiZvuk(5);
        PrdezEfekat.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        PrdezEfekat.SetActive(false);
    }
     /// <summary>
     /// Calls the Java method LogujAnimaciju on the current Android activity, taken from
     /// UnityPlayer.currentActivity; the using blocks dispose both JNI wrappers.
     /// </summary>
     void LogujAnimaciju(string dogadjaj)
    {
        Debug.Log("Flurry loguje: "+dogadjaj);
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {

                jo.Call("LogujAnimaciju",dogadjaj);
            }
        }
    }
    //Kada je izabrana animacija aktivna da se pusti zvuk i ona
    //Sendovanja animacija
    public void PremiumAnimacije(int anim){
        StopCoroutine("LeptirLeti");
        StopCoroutine("Prdez");
        if (anim == 6) {
            Spavanje = false;
            StartCoroutine(PustiZvukSakashnjenjem(0.3f, 13));
            PustiAnimaciju(anim);
        } else if (anim == 8) {
            Spavanje = false;
            PustiAnimaciju(anim);
        } else if (anim == 1) {
            Spavanje = false;
            PustiAnimaciju(anim);
        } else if (anim == 50) {
            Spavanje = false;
            MackaAnim.SetInteger(AnimBrojkaAnimacije, 50);
        } else if (anim == 5) {
            Spavanje = false;
            PustiAnimaciju(anim);
        } else if (anim == 13) {
            Spavanje = false;
            PustiAnimaciju(anim);
        } else if (anim == 18) {
            Spavanje = false;
            PustiAnimaciju(anim);
        } else if (anim == 7) {
            Spavanje = true;
            StopCoroutine("Cekaj");
            SlushanjeObjekat.SetActive(false);
            MackaAnim.SetInteger(AnimBrojkaAnimacije, anim);
            StartCoroutine("SpavaLoop");
            // Clears the eaten count and the refusal so food is accepted again after sleep.
            pojedenaHrana = 0;
            necevisedaJede = false;
        } else if (anim == 42) {
            Spavanje = true;
            StopCoroutine("Cekaj");
            SlushanjeObjekat.SetActive(false);
            StartCoroutine("SpavaLoop1");
            pojedenaHrana = 0;
            necevisedaJede = false;
        } else if (anim == 16) {
            SlushanjeObjekat.SetActive(false);
            StopCoroutine("Cekaj");
            SlushanjeObjekat.SetActive(false);
            MackaAnim.SetInteger(AnimBrojkaAnimacije, anim);
        } else if (anim == 161) {
            // Unlike the other values, 161 is not passed to the Animator.
            StartCoroutine("ZakasniStomakGlava");
        } else if (anim == 17) {
            SlushanjeObjekat.SetActive(false);
            StopCoroutine("Cekaj");
            Spavanje = false;
            PustiAnimaciju(anim);
            PustiZvuk(45);
            StartCoroutine("AplauzPosle");
        } else if (anim == 14) {
            Spavanje = false;
            PustiAnimaciju(anim);
            StartCoroutine(PustiZvukSakashnjenjem(0.1f, 15));
        } else if (anim == 15) {
            Spavanje = false;
            if (!Kupatilo.Piski) {
                PustiZvuk(4);
            }
            StartCoroutine(PustiZvukSakashnjenjem(0.3f, 16));
            Muve.SetActive(true);
            PustiAnimaciju(anim);
        } else if (anim == 31) {
            if (DaliHoceDaSeIgra) {
                Spavanje = false;
                PustiAnimaciju(anim);
                LogujAnimaciju("Animacija:Klavir");
                PustiZvuk(3);
            }else{
                PustiAnimacijuKadNeceDaSeIgra(); 
            }
        } else if (anim == 32) {
            if (DaliHoceDaSeIgra) {
                Spavanje = false;
                PustiAnimaciju(anim);
            } else {
                PustiAnimacijuKadNeceDaSeIgra();
            }
        } else if (anim == 33) {
            if (DaliHoceDaSeIgra) {
                Spavanje = false;
                mozeanimacija = false;
                PustiZvuk(21);
                StartCoroutine("LeptirLeti");
            }else{
                PustiAnimacijuKadNeceDaSeIgra();
            }
            
        } else if (anim == 34) {
            if (DaliHoceDaSeIgra) {
                Spavanje = false;
                StartCoroutine("Prdez");
            } else {
                Debug.Log("nece se igra dule");
                PustiAnimacijuKadNeceDaSeIgra();
            }
        } else if (anim == 47) {
            Spavanje = false;
            PustiAnimaciju(anim);
        } else if (anim == 43) {
            Spavanje = false;
            PustiAnimaciju(anim);
        }
    }
    /// <summary>
    /// Plays sound 27 1.5 s after the clip 17 sound 45.
    /// </summary>
    private IEnumerator AplauzPosle(){
        yield return new WaitForSeconds(1.5f);
        PustiZvuk(27);
    }
    /// <summary>
    /// Writes state 42 after a wait of about one frame.
    /// </summary>
    private IEnumerator SpavaLoop1() {
        
        yield return new WaitForSeconds(0.00001f);
        MackaAnim.SetInteger(AnimBrojkaAnimacije, 42);
    }
    /// <summary>
    /// Gives clip 7 0.75 s before switching to state 42.
    /// </summary>
    private IEnumerator SpavaLoop() {
        yield return new WaitForSeconds(0.75f);
        MackaAnim.SetInteger(AnimBrojkaAnimacije, 42);
    }
    public void OnemoguciKlik() {
        mozeanimacija = false;
    }
    public void OmoguciKlik() {
        mozeanimacija=true;
    }
    /// <summary>
    /// Restarts the idle timer so the icon can reappear about 1.8 s later.
    /// </summary>
    public void UgashenoSnimanje() {
        StopCoroutine("Cekaj");
        StartCoroutine("Cekaj", 1.0f);
    }
    /// <summary>
    /// Returns the name of the first transform hit within 50 units, or an empty string; callers
    /// compare against the empty string for "nothing hit".
    /// </summary>
    private string RaycastFunct(Vector3 tach)
    {
        RaycastHit pogodak;
        Ray zrak = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        if (Physics.Raycast(zrak, out pogodak, 50f))
        {
            return pogodak.transform.name;
        }
        return string.Empty;
    }
    /// <summary>
    /// Guarded by jednomPustiDaNecedaSeIgra, so clicks can start the refusal at most once every 2.5
    /// s.
    /// </summary>
    public void PustiAnimacijuKadNeceDaSeIgra(){
        Debug.Log("---------------------- Animcija kad nece da se igra ----------------------");
        if(jednomPustiDaNecedaSeIgra){
            MozeSlushanje=false;
            Debug.Log("Ulazi u nece");

            jednomPustiDaNecedaSeIgra = false;
            StartCoroutine("ZakasniKadNece");
            StartCoroutine(VratiNaTrue());
        }
    }

    /// <summary>
    /// State 1 is set first. After 0.1 s refusal clip 13 plays, and sound 22 follows 0.4 s after
    /// that.
    /// </summary>
    IEnumerator ZakasniKadNece() {
        MackaAnim.SetInteger(AnimBrojkaAnimacije, 1);
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(PustiZvukSakashnjenjem(0.4f, 22));
        PustiAnimaciju(13);
    }
    /// <summary>
    /// After 2 s it replays the current need cue with the same priority as Cekaj, allows the icon,
    /// and 0.5 s later re-arms the refusal guard.
    /// </summary>
    IEnumerator VratiNaTrue() {
        Debug.Log("Kupanje "+TraziDaSeKupa+" Gladna "+GladnaMacka+" Spava joj se "+SpavaJojSe);
        yield return new WaitForSeconds(2.0f);
        if(TraziDaSeKupa){
            PustiAnimaciju(15);
            StartCoroutine(PustiZvukSakashnjenjem(0.3f, 16));
            Muve.SetActive(true);
        }else if (GladnaMacka)
        {
            PustiAnimaciju(14);
            StartCoroutine(PustiZvukSakashnjenjem(0.1f, 15));
        }else if(SpavaJojSe){
            PustiAnimaciju(6);
        }else if(hoceDaseIgra) {
                Debug.Log("hoce da se igra");
                MackaAnim.SetInteger(AnimBrojkaAnimacije, -20);
        }
        MozeSlushanje = true;
        yield return new WaitForSeconds(0.5f);
       jednomPustiDaNecedaSeIgra=true;
    }
}
