/*
 * Drives the settings panel: language cycling, a "keep on screen" toggle, Google sign-in and
 * sign-out buttons, and links to other screens. Update raycasts from HudCamera on press and
 * release, and runs a button's action only when both hit the same named collider. The language is
 * saved in PlayerPrefs "jezik" as an internal name from ImenaLok, with its display name in Imena
 * at the same index, and JezikSkripta then reloads the texts. Google state is requested on enable
 * by messaging an object named GooglePlay, and the answer comes back as ProverioGoogle.
 */
using UnityEngine;

public class settingsCeoEkran : MonoBehaviour {

    public GameObject SignInDugme, SignOutDugme;

    public GameObject CheckOn, CheckOff;
    /// <summary>
    /// Mirrors PlayerPrefs "KeepOnScreen", where 1 means on and any other value off.
    /// </summary>
    private bool CheckBool = true;

    public GameObject buyEkran;


    public ZvuciSve kontrolaZvuka;

    /// <summary>
    /// One icon per language in ImenaLok order, so it needs at least 19 entries.
    /// </summary>
    public GameObject [] IkoniceJezici;

    /// <summary>
    /// Parallel to ImenaLok. Index 6 is reshaped with ArabicFixer before display, 15 is drawn at
    /// 0.8 scale, and 17 needs the Thai font.
    /// </summary>
    public string[] Imena = new string[] { "English", "Français", "Español", "Pусский", "Deutsch", "Português", "العربية"  ,"Nederlands","Srpski","Hrvatski","Melayu","Türk","Italiano","Indonesia","Việt","Eλληνικά","Danske" ,"ภาษาไทย" ,"Polish" };
    /// <summary>
    /// Saved under "jezik" and also used by the localisation scripts as resource file names, for
    /// example Lokalizacija/Srpski.
    /// </summary>
    private string[] ImenaLok = new string[] { "Engleski", "Francuski" , "Spanski" , "Ruski" , "Nemacki" , "Portugalski" , "Arapski" , "Holandski" , "Srpski" , "Hrvatski" , "Malezijski" , "Turski" , "Italijanski" , "Indonezanski" , "Vietnamski" , "Grcki" , "Danski" , "Tajlandski" , "Poljski" };
    public TextMesh ImeJezika;
    /// <summary>
    /// Index into ImenaLok of the shown language; set in OnEnable and advanced by PromeniJezik.
    /// </summary>
    private int BrojJezik;

    public xmlParser JezikSkripta;

    public Camera HudCamera;

    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;

    /// <summary>
    /// Code sent to Komunikacija as DodatakLink for each language, in ImenaLok order; index 6 sends
    /// "en".
    /// </summary>
    private string[] DodatakLink = new string[] { "en","fr","es","ru","de","pt","en","nl","sr","hr","ms","tr","it","in","vi","el","da","th","pl" };

    /// <summary>
    /// Name of the collider hit when the button went down; empty means the press hit nothing and
    /// the release is ignored.
    /// </summary>
    private string rez = string.Empty;
    // Use this for initialization
    void Start () {
        // Defaults to 2 when the key is missing, so a first run starts with the toggle off.
        int pomBool = PlayerPrefs.GetInt("KeepOnScreen", 2);
        if (pomBool == 1)
        {
            CheckBool = true;
            CheckOn.SetActive(true);
            CheckOff.SetActive(false);
            GameObject.Find("Komunikacija").SendMessage("PodesiChatHead","UpaliHead");
        }
        else
        {
            CheckBool = false;
            CheckOn.SetActive(false);
            CheckOff.SetActive(true);
            GameObject.Find("Komunikacija").SendMessage("PodesiChatHead", "UgasiHead");
        }
	}

    void ProveriGoogle()
    {
        // The reply comes back as ProverioGoogle, sent by the GooglePlay side to an object named
        // SettingsCeo.
        GameObject.Find("GooglePlay").SendMessage("ProveriSignIn");
    }

    public void ProverioGoogle(string pom)
    {
        Debug.Log("proverio google: " + pom);
        // Any value other than "logovan" shows the sign-in button.
        if(pom == "logovan")
        {
            SignInDugme.SetActive(false);
            SignOutDugme.SetActive(true);
        }
        else
        {
            SignInDugme.SetActive(true);
            SignOutDugme.SetActive(false);
        }
    }

    void OnEnable()
    {
        ProveriGoogle();
        KontrolaMacke.AktivanSettingsEkran = true;
        // Stays 0 when the saved language matches no entry, so Imena[0] is shown; BrojJezik then
        // keeps its old value.
        int brojac=0;
        string pom = PlayerPrefs.GetString("jezik");
        for(int i =0;i<ImenaLok.Length;i++)
        {
            if (ImenaLok[i] == pom)
            {
                IkoniceJezici[i].SetActive(true);
                brojac = i;
                BrojJezik = i;
            }
            else
            {
                IkoniceJezici[i].SetActive(false);
            }
        }


        if(brojac == 17)
        {
            ImeJezika.font = taiFont;
            ImeJezika.GetComponent<Renderer>().material = taiMaterijal;
        }
        else
        {
            ImeJezika.font = ObicanFont;
            ImeJezika.GetComponent<Renderer>().material = ObicanFontMaterijal;
            
        }

        ImeJezika.text = Imena[brojac];
        if(brojac ==6)
        {
            ImeJezika.text = ArabicSupport.ArabicFixer.Fix(ImeJezika.text);
        }
        if(brojac == 15)
        {
            ImeJezika.transform.localScale = new Vector3(0.8f,0.8f,1f);
        }
        else
        {
            ImeJezika.transform.localScale = new Vector3(1f , 1f , 1f);
        }
    }

    public void PromeniJezik()
    {
        // Wraps around: from 18, the last index, it goes to 19, which equals ImenaLok.Length, and
        // resets to 0.
        BrojJezik++;
        if (BrojJezik == ImenaLok.Length)
        {
            BrojJezik = 0;
        }

        for(int i = 0; i < ImenaLok.Length; i++)
        {
            if (i == BrojJezik)
                IkoniceJezici[i].SetActive(true);
            else
                IkoniceJezici[i].SetActive(false);
        }

        if (BrojJezik == 17)
        {
            ImeJezika.font = taiFont;
            ImeJezika.GetComponent<Renderer>().material = taiMaterijal;
        }
        else
        {
            ImeJezika.font = ObicanFont;
            ImeJezika.GetComponent<Renderer>().material = ObicanFontMaterijal;
            
        }

        ImeJezika.text = Imena[BrojJezik];
        if(BrojJezik == 6)
        {
            ImeJezika.text = ArabicSupport.ArabicFixer.Fix(ImeJezika.text);
        }
        if (BrojJezik == 15)
        {
            ImeJezika.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        }
        else
        {
            ImeJezika.transform.localScale = new Vector3(1f, 1f, 1f);
        }


        // Saved before JezikSkripta.PromeniJezik runs, because that method reads "jezik" from
        // PlayerPrefs.
        PlayerPrefs.SetString("jezik", ImenaLok[BrojJezik]);
        GameObject.Find("Komunikacija").SendMessage("DodatakLink", DodatakLink[BrojJezik]);
        JezikSkripta.PromeniJezik();
    }

    void OnDisable()
    {
        KontrolaMacke.AktivanSettingsEkran = false;
    }
	
	
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            rez = RaycastFunct(Input.mousePosition);
        }
        else if(Input.GetMouseButtonUp(0) && rez != string.Empty )
        {
            // The action runs only if the release hits the same object as the press, so dragging
            // off a button cancels it.
            string pom = RaycastFunct(Input.mousePosition);
            if (rez == pom)
            {
                if (pom == "DuggmmeJezik")
                {
                    kontrolaZvuka.PustiZvuk(0);
                    PromeniJezik();
                }
                else if (pom == "DuggmmeHowToPlay")
                {
                    kontrolaZvuka.PustiZvuk(0);
                    GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 2);
                }
                else if (pom == "DugmmeShareContact")
                {
                    kontrolaZvuka.PustiZvuk(0);
                    GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 3);
                }
                else if (pom == "DugmmeCredits")
                {
                    kontrolaZvuka.PustiZvuk(0);
                    GameObject.Find("KontrolaEkrana").SendMessage("UpaliEkran", 9);
                }
                else if (pom == "DugmmeMoreGames")
                {
                    kontrolaZvuka.PustiZvuk(0);
                    GameObject.Find("Komunikacija").SendMessage("MoreGamesLink");
                }
                else if (pom == "DugmmeBuy")
                {
                    kontrolaZvuka.PustiZvuk(0);
                    buyEkran.SetActive(true);
                }
                else if (pom == "DugmmeRestore")
                {
                    kontrolaZvuka.PustiZvuk(0);
                    Debug.Log("RestoreDugme");
                }
                else if (pom == "DugmmeHead")
                {
                    kontrolaZvuka.PustiZvuk(0);
                    // Flips the toggle and stores the same 1 or 2 values that Start reads back.
                    if (CheckBool)
                    {
                        CheckOn.SetActive(false);
                        CheckOff.SetActive(true);
                        CheckBool = false;
                        PlayerPrefs.SetInt("KeepOnScreen", 2);
                        GameObject.Find("Komunikacija").SendMessage("PodesiChatHead", "UgasiHead");
                    }
                    else
                    {
                        CheckOn.SetActive(true);
                        CheckOff.SetActive(false);
                        CheckBool = true;

                        PlayerPrefs.SetInt("KeepOnScreen", 1);
                        GameObject.Find("Komunikacija").SendMessage("PodesiChatHead", "UpaliHead");
                    }
                }
                else if (pom == "DugmmeGift")
                {
                    kontrolaZvuka.PustiZvuk(0);
                    Debug.Log("gift");
                    Majice();
                }
                else if (pom == "GoogleSignOutDuggme")
                {
                    kontrolaZvuka.PustiZvuk(0);
                    // The buttons are swapped here because IzlogujSe sends no reply.
                    GameObject.Find("GooglePlay").SendMessage("IzlogujSe");
                    SignInDugme.SetActive(true);
                    SignOutDugme.SetActive(false);
                }
                else if( pom == "GoogleSignInDuggme")
                {

                    kontrolaZvuka.PustiZvuk(0);
                    // LogujSe replies only after a successful sign-in, so on failure the buttons
                    // stay as they are.
                    GameObject.Find("GooglePlay").SendMessage("LogujSe");
                }
            }
        }

    }

    void Majice()
    {
        Debug.Log("majice");
        // Calls a method named OtvoriMajice on the current Android activity through JNI; the using
        // blocks release the Java references afterwards.
        using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                currentActivity.Call("OtvoriMajice");
            }
        }
    }

    string RaycastFunct(Vector3 tach)
    {

        RaycastHit hit;
        // The screen point is pushed 4.71 units along z before making the ray, which is cast 30
        // units; the hit object's name is what Update compares with button names.
        Ray ray = HudCamera.ScreenPointToRay(tach + (Vector3.forward * 4.71f));
        if (Physics.Raycast(ray, out hit, 30))
        {
            return hit.transform.name;
        }
        return string.Empty;
    }
}
