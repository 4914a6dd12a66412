/*
 * Runs the screens and scoring of one play session. Start hides every screen, then PodesiNaPocetku
 * shows either the start screen or, after a restart, gameplay directly, and zeroes the counters
 * and texts. Update turns Escape into pause or a scene exit. It turns touches on a collider whose
 * name contains "Zombi" into hits on that holder child. It treats a mouse press and release on the
 * same named collider as a button click. Misses and certain hits lead to UpaliKraj, which saves
 * the best score in PlayerPrefs, shows the end screen and messages a "Komunikacija" object.
 */
using UnityEngine;
using System.Collections;


public class glavnaKontrola : MonoBehaviour {

    public KontrolaZvuka pustiZvuk;
    public GameObject[] srca;
    public Transform holderZombija;
    public GameObject gameplayEkran;
    public GameObject pauzaEkran;
    public GameObject pocetniEkran;
    public GameObject krajEkran;
    /// <summary>
    /// Hit count; brojaPromasaja below is the miss count. resetVrednost keeps its default of 0,
    /// since nothing in this class assigns it.
    /// </summary>
    int brojaUbistva;
    int brojaPromasaja;
    int resetVrednost;
    int brojNovcica;
    public TextMesh brojUbistvaTXT;
    public TextMesh vrednostScoreTXT;
    public TextMesh trenutnavrednostScoreTXT;
    /// <summary>
    /// These statics keep their values across scene reloads and are read elsewhere; PustajZombije
    /// checks upaljenaPauza and KrajIgre every frame.
    /// </summary>
    public static bool upaljenaPauza;
    public static bool aktivanPocetniEkran;
    public static bool aktivanKrajEkran;
    /// <summary>
    /// Restartuj sets it just before the scene reloads. The reloaded instance reads it in
    /// PodesiNaPocetku to skip the start screen, then clears it.
    /// </summary>
    static bool restartujem;

    public int KojaIgrica;

    string rez;

    public static bool KrajIgre = false;

    void Start()
    {

        // Time.timeScale is global and persists across scene loads, so it is set back to 1 for
        // each new scene.
        Time.timeScale = 1;
        gameplayEkran.SetActive(false);
        pauzaEkran.SetActive(false);
        pocetniEkran.SetActive(false);
        krajEkran.SetActive(false);
        PodesiNaPocetku();
        // Clears the guard so that UpaliKraj can run once in this scene.
        upalioKraj = false;
    }

    void PodesiNaPocetku()
    {
       
        if (!restartujem)
        {         
            pocetniEkran.SetActive(true);
            aktivanPocetniEkran = true;           
        }
        else
        {          
            restartujem = false;
            gameplayEkran.SetActive(true);
        }

        
        upaljenaPauza = false;
        KrajIgre = false;
        aktivanKrajEkran = false;

        brojaUbistva = resetVrednost;
        brojaPromasaja = resetVrednost;
      
        brojUbistvaTXT.text = resetVrednost.ToString();
        vrednostScoreTXT.text = resetVrednost.ToString();
        trenutnavrednostScoreTXT.text = resetVrednost.ToString();
    }

    /// <summary>
    /// Every hit is counted, including one whose name contains "ZombiPropus". That name also starts
    /// the end sequence instead of playing a hit sound.
    /// </summary>
    void PodesiBrojUbisva(string arg)
    {
        brojaUbistva++;
        brojUbistvaTXT.text = brojaUbistva.ToString();

        if (arg.Contains("ZombiPropus"))
        {            
            StartCoroutine("upalikrajekran");
        }
        else if (arg.Contains("ZombiDuploJ"))
        {
            pustiZvuk.PustiZvuk(3);
        }
        else
        {
            pustiZvuk.PustiZvuk(0);
        }
     
    }

    private IEnumerator DodajNovcice(int arg)
    {       
        yield return new WaitForSeconds(0.5f);       
        brojNovcica += (arg);
    }

    /// <summary>
    /// From the first to the fifth miss, plays the animation on hearts 0 to count-1 and starts
    /// UgasiPosleAnimacije once per loop pass; later misses only raise the count. srca needs at
    /// least five entries. Example: the third miss animates hearts 0, 1 and 2 and starts three
    /// identical coroutines with 3.
    /// </summary>
    public void PodesiBrojPromasaja()
    {
        brojaPromasaja++;
        if (brojaPromasaja <= 5)
        {          
            for (int i = 0; i < brojaPromasaja; i++)
            {
                srca[i].GetComponent<Animation>().Play("srca");
                StartCoroutine("UgasiPosleAnimacije", (brojaPromasaja));
            }

            pustiZvuk.PustiZvuk(1);
        }
    }

    /// <summary>
    /// After 0.35 s, hides the first arg hearts. After another 0.5 s, ends the game if the miss
    /// count has reached 5.
    /// </summary>
    IEnumerator UgasiPosleAnimacije(int arg)
    {
        yield return new WaitForSeconds(0.35f);
        for (int i = 0; i < arg; i++)
        {
            srca[i].gameObject.SetActive(false);
        }

        yield return new WaitForSeconds(0.5f);
        if (brojaPromasaja >= 5)
        {
            UpaliKraj();
        }
    }
    bool upalioKraj;
    /// <summary>
    /// Sets KrajIgre at once so touches and spawning stop, then waits 0.6 s before showing the end
    /// screen.
    /// </summary>
    private IEnumerator upalikrajekran()
    {
        KrajIgre = true;
        pustiZvuk.PustiZvuk(2);
        yield return new WaitForSeconds(0.6f);
        UpaliKraj();
    }

    /// <summary>
    /// upalioKraj makes repeat calls do nothing, whether they come from several heart coroutines or
    /// from both end paths.
    /// </summary>
    public void UpaliKraj()
    {
      if(!upalioKraj){
        // Restart, Quit and Leaderboard clicks are ignored during the first second of the end
        // screen.
        blokirajKliknaSek = true;
        StartCoroutine("OdblokirajKlik");
        upalioKraj = true;
        KrajIgre = true;
        holderZombija.gameObject.SetActive(false);
          
          //Save Score x
        int Score = PlayerPrefs.GetInt("Score");
        // PlayerPrefs.GetInt returns 0 for a missing key, so any positive count is stored the
        // first time.
        if (brojaUbistva > Score)
        {            
            PlayerPrefs.SetInt("Score", brojaUbistva);
        }
          
        krajEkran.SetActive(true);
        aktivanKrajEkran = true;               
        int najveciSkor = PlayerPrefs.GetInt("Score");
        vrednostScoreTXT.text = najveciSkor.ToString();
        trenutnavrednostScoreTXT.text = brojaUbistva.ToString();
        pustiZvuk.PustiZvuk(4);
        // Za MiniIgre x
        // 1. Posaljite Skor komikaciji
        if (GameObject.Find("Komunikacija") != null)
        {
            // Sends the stored best score, not this game's count.
            GameObject.Find("Komunikacija").SendMessage("ScoreZaSmash", najveciSkor);
        }      

          //2. Pustite neku Debug.Log
        Debug.Log("Trenutni Skor je: "+brojaUbistva+ " Najveci Skor je: "+najveciSkor);
       // 3.  PustiteReklamu
        Debug.Log("Kraj Igre moze Reklame");
        // A static counter kept outside this class. With the modulo test below, ads are requested
        // on every second game end, such as the 2nd and 4th.
        KrajIgrice.BrojSmrti++;
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", ("KrajIgrice:") + Application.loadedLevelName);
        }
        if (KrajIgrice.BrojSmrti % 2 == 0)
        {
            StartCoroutine("PustiReklame");
        }
      }
    }

    IEnumerator PustiReklame()
    {
        yield return new WaitForSeconds(0.5f);
        if (GameObject.Find("Komunikacija") != null)
        {
            GameObject.Find("Komunikacija").SendMessage("Reklame", ("KrajMiniIgrice"));
        }
    }

     bool blokirajKliknaSek;
    private IEnumerator OdblokirajKlik()
    {
       yield return new WaitForSeconds(1.0f);
       blokirajKliknaSek = false;    
    }

    void UpaliPauzu()
    {
        Debug.Log("Palim pauzu");
        upaljenaPauza = true;
        pauzaEkran.SetActive(true);
        pustiZvuk.PauzirajPozadinskuMuziku();
        // Setting timeScale to 0 freezes deltaTime-based timers and WaitForSeconds elsewhere,
        // while Update here keeps reading input.
        Time.timeScale = 0;            
    }

    void UgasiPauzu()
    {
        Debug.Log("Gasim pauzu");
        Time.timeScale = 1;
        pustiZvuk.PustiPozadinskuMuziku();        
        upaljenaPauza = false;
        pauzaEkran.SetActive(false);           
    }

    void UpaliGamePlay()
    {
        pocetniEkran.SetActive(false);
        aktivanPocetniEkran = false;
        gameplayEkran.SetActive(true);
    }

    public GameObject loader;
    /// <summary>
    /// Reloads the current scene. restartujem tells the new instance to skip the start screen.
    /// </summary>
    void Restartuj()
    {       
        aktivanKrajEkran = false;
        restartujem = true;     
        Application.LoadLevel(Application.loadedLevel); 
    }

    void Update () {

        // During play, Escape toggles pause. From the start or end screen, it loads scene 1.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (!aktivanPocetniEkran && !aktivanKrajEkran)
            {
                if (!upaljenaPauza)
                {
                    UpaliPauzu();
                }
                else if (upaljenaPauza)
                {
                    UgasiPauzu();
                }
            }
            else if(aktivanPocetniEkran)
            {
                kontrolaEkrana.izIgrica = true;
                loader.SetActive(true);
                Application.LoadLevel(1);
            }
            else if (aktivanKrajEkran)
            {
                kontrolaEkrana.izIgrica = true;
                loader.SetActive(true);
                Application.LoadLevel(1);
            }
        }

        // Touches are ignored once the game is over or paused. Each touch that begins this frame
        // is raycast on its own.
        if (Input.touchCount > 0 && !KrajIgre && !upaljenaPauza)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.touches[i].phase == TouchPhase.Began)
                {
                    // Construct a ray from the current touch coordinates
                    string rez;
                    // This local rez hides the field of the same name, so touches do not disturb
                    // the mouse press-release pair.
                    rez = RaycastFunct(Input.GetTouch(i).position);
                    if (rez.Contains("Zombi"))
                    {
                        string telo = rez;
                        // The part of the collider name after its first 11 characters must be a
                        // child index in holderZombija; Substring or int.Parse throws otherwise.
                        // Example: an 11-character prefix followed by 12 selects child 12. The
                        // full name is still passed on as telo.
                        rez = rez.Substring(11);
                        int broj = int.Parse(rez);
                        holderZombija.GetChild(broj).GetComponent<kretanjeZombija>().KlikNaZombija(telo);
                        PodesiBrojUbisva(telo);
                    }
                }
            }
        }

        // A click counts only if the press and the release hit the same collider name; rez holds
        // the press result until release.
        if ((Input.GetMouseButtonDown(0)))
        {
            rez = RaycastFunct(Input.mousePosition);
        }
        else if (Input.GetMouseButtonUp(0) && rez != string.Empty)
        {
            string rez2 = RaycastFunct(Input.mousePosition);
            if (rez == rez2)
            {                          
                if (rez2 == "RestartDugme" && !blokirajKliknaSek)
                {                   
                    pustiZvuk.PustiZvuk(7);                                       
                    Restartuj();
                }
                else if (rez2 == "StartDugme")
                {                 
                    pustiZvuk.PustiZvuk(7);                    
                    UpaliGamePlay();
                }
                else if (rez2 == "ResumeDugme" || rez2 =="Resume2Dugme")
                {
                    pustiZvuk.PustiZvuk(7);
                    UgasiPauzu();
                }
                else if (rez2 == "QuitDugme" && !blokirajKliknaSek)
                {
                    pustiZvuk.PustiZvuk(7);
                    // A quit from a paused state would otherwise carry timeScale 0 into the next
                    // scene.
                    Time.timeScale = 1;                  
                    kontrolaEkrana.izIgrica = true;
                    loader.SetActive(true);
                    Application.LoadLevel(1);
                }
                else if (rez2 == "PauzaDugme")
                {
                    pustiZvuk.PustiZvuk(7);
                    // Pause is refused once the end screen is showing.
                    if (!aktivanKrajEkran)
                    {
                        UpaliPauzu();
                    }
                }
                else if (rez2 == "LeaderboardDugme" && !blokirajKliknaSek)
                {
                  pustiZvuk.PustiZvuk(7);
                  Debug.Log("Prikazi LeaderBoard");
                  // KojaIgrica, set in the inspector, is passed on to choose the board.
                  GameObject.Find("GooglePlay").GetComponent<GPlaySkripta>().ShowLeaderBoard(KojaIgrica);

                }               
            }
        }
    }

    private void AnimateButton(string ime, bool pritisnuto)
    {
        if(ime.Contains("Dugme") && GameObject.Find(ime).GetComponent<Animator>() != null)
        {
            GameObject.Find(ime).GetComponent<Animator>().SetBool("Kliknuo", pritisnuto);
            }
       
    }

    /// <summary>
    /// Losing focus during play opens the pause screen. On return, the music is paused again if the
    /// game is still paused.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            if (!aktivanPocetniEkran && !aktivanKrajEkran)
            {
                UpaliPauzu();
            }
        }
        else
        {
            if (upaljenaPauza)
            {
                pustiZvuk.PauzirajPozadinskuMuziku();
            }
        }
    }

    string RaycastFunct(Vector3 tach)
    {
        RaycastHit hit;
        // Casts from the camera through the screen point for up to 30 units and hits only 3D
        // colliders. The result is the hit object's name, or an empty string on a miss.
        Ray ray = Camera.main.ScreenPointToRay(tach + Vector3.forward * 4.71f);

        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        else
        {
            return string.Empty;
        }
    }
}
