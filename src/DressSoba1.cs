/*
 * Lets the player restyle a room's wall, floor and carpet by swapping textures on three shared
 * materials, with each option gated by a required player level. Update turns taps on HUD buttons,
 * found by raycasting from HudCamera, into calls that move a preview index for the active
 * category. ProveriDeo then picks which of three action buttons to show. Confirming copies the
 * preview index into the chosen index and saves it to PlayerPrefs. Switching category, and
 * disabling the object, put every material back to its chosen texture, while OnEnable hides the
 * house and main buttons and reloads saved choices.
 */
using UnityEngine;

public class DressSoba1 : MonoBehaviour
{

    public GameObject CeloKuche;


    public ZvuciSve ctrlZvuka;
    //tu je sve sto nema veze sa vestacenjem
    //postavljanhe i sklanjanje objekata
    public GameObject DugmiciGlavni;//svi buttoni
    public GameObject NewStuff;//new stuff je obelezidvac

    //sve za vestacenje
    public GameObject[] DugmiciSelect; //kada se iskljuci/ukljuci postavljanje namestaja
    public GameObject[] BeliDugmici;
    /// <summary>
    /// Tab highlights; Selektuj indexes 0 to 2, so at least three entries are needed.
    /// </summary>
    public GameObject[] PlaviDugmici;
    public Camera HudCamera;

    /// <summary>
    /// Name of the object hit when the pointer went down; compared with the hit on release and kept
    /// until the next press.
    /// </summary>
    private string rez = string.Empty;//za raycast
    /// <summary>
    /// Active category: 0 wall, 1 floor, 2 carpet. PromeniLevo and PromeniDesno treat any value
    /// other than 0 or 1 as carpet.
    /// </summary>
    private int TrenutnoSelektovan;

    //za zidove

    //Za ovaj koji hoces da izmeniz promeni samo broj, i savi i id. Prvi broj znaci koji element u nizu za x, drugi za y
    public int[] TilingXZid;
    public int[] TilingYZid;
    public Material ZidMat;
    /// <summary>
    /// Trenutan is the index being previewed; Izabran is the confirmed index saved under
    /// "SelektovanZid". The floor and carpet pairs below follow the same rule.
    /// </summary>
    private int BrojTrenutanZid;
    private int BrojIzabranZid;

    //Za pod
    public int[] TilingXPod;
    public int[] TilingYPod;
    public Material PodMat;
    private int BrojTrenutanPod;
    private int BrojIzabranPod;

    //Za Tepih
    public Material TepihMat;
    private int BrojTrenutanTepih;
    private int BrojIzabranTepih;

    /// <summary>
    /// Shows the level a locked item needs.
    /// </summary>
    public TextMesh ZakljucanoDoLevel;



    //Sluze za level
    private int[] ZidoviLeveli = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 6, 9, 12, 16, 19, 22, 1, 25, 29, 31, 35};
    private int[] PodoviLeveli = {1,1,1,1,1, 6,13,19,25, 32};
    private int[] TepisiLeveli = {1,1,1,4,12,24, 33};
    //promenljive iznad pokazuju do kog levela je sta otkljucano
    private int OtkljucanoDoZid = 5;//1
    private int OtkljucanoDoPod = 3;//2
    private int OtkljucanoDoTepih = 5;//3
    // Use this for initialization
    void Start()
    {
        // If the object starts the scene active, Unity has already run OnEnable, so disabling it
        // here also runs OnDisable, which shows the house and main buttons again.
        gameObject.SetActive(false);
    }

    void OnEnable()
    {
        DugmiciGlavni.SetActive(false);
        CeloKuche.SetActive(false);
        // With no saved key each choice defaults to index 0, and the preview starts equal to the
        // choice.
        BrojIzabranZid = PlayerPrefs.GetInt("SelektovanZid", 0);
        BrojTrenutanZid = BrojIzabranZid;
        BrojIzabranPod = PlayerPrefs.GetInt("SelektovanPod", 0);
        BrojTrenutanPod = BrojIzabranPod;
        BrojIzabranTepih = PlayerPrefs.GetInt("SelektovanTepih", 0);
        BrojTrenutanTepih = BrojIzabranTepih;
        // Shared static flag, set while this screen is open and cleared in OnDisable.
        KontrolaMacke.DaLiJeUDressUPSoba = true;
        // Opens on the wall tab, which also reapplies the chosen textures and sets the action
        // buttons.
        Selektuj(0);
    }

    void OnDisable()
    {
        CeloKuche.SetActive(true);
        DugmiciGlavni.SetActive(true);
        KontrolaMacke.DaLiJeUDressUPSoba = false;
        // The materials are shared assets, so without this an unconfirmed preview would stay on
        // the house after closing.
        VratiNaOdabrane();
    }

    /// <summary>
    /// Casts a ray from HudCamera through the given screen point, up to 30 units. It returns the
    /// name of the first transform hit, or an empty string when nothing is hit.
    /// </summary>
    string RaycastFunct(Vector3 tach)
    {
        Ray myRay = HudCamera.ScreenPointToRay(tach + Vector3.forward * 4.71f);
        RaycastHit hit;
        if (Physics.Raycast(myRay, out hit, 30f))
        {
            return hit.transform.name;
        }
        else
        {
            return (string.Empty);
        }
    }

    /// <summary>
    /// Only Onoff 1 does anything: it plays the "click_Button" clip at speed 2 on a button whose
    /// name contains "Duggme". The object needs an Animation component with that clip.
    /// </summary>
    void AnimateButton(GameObject btn, int Onoff)
    { //1-hidden, 2-gumb

        if (Onoff == 1)
        {
            if ((btn.name.Contains("Duggme")))
            {
                btn.GetComponent<Animation>()["click_Button"].speed = 2.0F;
                btn.GetComponent<Animation>().Play("click_Button");

            }
        }
        else
        {
            if ((btn.name.Contains("Duggme")))
            {
            }
        }
    }
    /// <summary>
    /// Handles taps: the name under the pointer is stored on press, and an action runs on release
    /// only if the same button is still under the pointer, so dragging off a button cancels it.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {

            // A press on nothing stores an empty string, so the following release does nothing.
            rez = RaycastFunct(Input.mousePosition);

            if (rez.Contains("Duggme"))
                AnimateButton(GameObject.Find(rez), 1);


        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (rez.Contains("Duggme"))
            {
                string rezEks = RaycastFunct(Input.mousePosition);

                if (rez == rezEks)
                {
                    //Izbor Zidova
                    if (rezEks == "ZidDuggme")
                    {

                        ctrlZvuka.PustiZvuk(1);
                        // Pressing the wall button on the wall tab steps to the next wall. From
                        // another tab it first calls Selektuj(0), which resets previews to the
                        // chosen items, so with chosen wall 3 the preview lands on wall 4.
                        if (TrenutnoSelektovan == 0)
                        { PromeniZidDesno(); ProveriDeo(); }
                        else
                        { Selektuj(0); PromeniZidDesno(); ProveriDeo(); }
                    }
                    else if (rezEks == "PodDuggme")
                    {
                        ctrlZvuka.PustiZvuk(1);
                        if (TrenutnoSelektovan == 1)
                        { PromeniPodDesno(); ProveriDeo(); }
                        else
                        { Selektuj(1); PromeniPodDesno(); ProveriDeo(); }

                    }
                    else if (rezEks == "TepihDuggme")
                    {
                        ctrlZvuka.PustiZvuk(1);
                        if (TrenutnoSelektovan == 2)
                        { PromeniTepihDesno(); ProveriDeo(); }
                        else
                        { Selektuj(2); PromeniTepihDesno(); ProveriDeo(); }

                    }
                    else if (rezEks == "StrelicaLevoDuggme")
                    {
                        ctrlZvuka.PustiZvuk(1);
                        // The arrows step the preview of whichever category is active, then
                        // refresh the action buttons and locked text.
                        PromeniLevo();
                        ProveriDeo();
                    }
                    else if (rezEks == "StrelicaDesnoDuggme")
                    {
                        ctrlZvuka.PustiZvuk(1);
                        PromeniDesno();
                        ProveriDeo();
                    }
                    else if (rezEks == "SveSelektovanoDuggme")
                    {

                    }
                    else if (rezEks == "OtkljucanoDuggme")
                    {
                        // Only this button commits the preview; IzaberiDeo does no level check
                        // itself.
                        IzaberiDeo();
                        ProveriDeo();
                    }
                    else if (rezEks == "CloseDuggme")
                    {
                        int broj = 0;
                        // Plays sound 0, shows the main buttons, and asks the object named
                        // "Glavni" to run UkljuciPrethodnu; this object is not deactivated here.
                        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", broj);
                        DugmiciGlavni.SetActive(true);
                        GameObject.Find("Glavni").SendMessage("UkljuciPrethodnu");

                    }
                    else if (rezEks == "ZakljucanoDuggme")
                    {
                        // A tap on the locked button only plays sound 43.
                        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", 43);
                        //zakljucano
                    }
                }
            }
        }

    }
    //neka funkcija vraca u zavisnosti od toga koji je selektovan


    public void PromeniLevo()
    {
        if (TrenutnoSelektovan == 0)
            PromeniZidLevo();
        else if (TrenutnoSelektovan == 1)
            PromeniPodLevo();
        else
            PromeniTepihLevo();
    }
    public void PromeniDesno()
    {
        if (TrenutnoSelektovan == 0)
            PromeniZidDesno();
        else if (TrenutnoSelektovan == 1)
            PromeniPodDesno();
        else
            PromeniTepihDesno();
    }
    /// <summary>
    /// Switching tab discards unconfirmed previews in all three categories, because VratiNaOdabrane
    /// resets every preview index to its choice before ProveriDeo runs.
    /// </summary>
    public void Selektuj(int deo)
    {
        TrenutnoSelektovan = deo;
        for (int i = 0; i <= 2; i++)
        {
            if (i == deo)
            {
                PlaviDugmici[i].SetActive(true);
            }
            else
            {
                PlaviDugmici[i].SetActive(false);
            }

        }
        VratiNaOdabrane();
        ProveriDeo();
    }
    public void IzaberiDeo()
    {
        // Plays sound 0, then commits the preview of the active category; any other category value
        // commits nothing.
        int zvuk = 0;
        GameObject.Find("ZvuciSve").SendMessage("PustiZvuk", zvuk);
        if (TrenutnoSelektovan == 0)
            IzaberiZid();
        else if (TrenutnoSelektovan == 1)
            IzaberiPod();
        else if (TrenutnoSelektovan == 2)
            IzaberiTepih();
    }

    /// <summary>
    /// Cycles carpets 0 to 6: from 6 it wraps to 0, and the left version wraps from 0 to 6.
    /// </summary>
    public void PromeniTepihDesno()
    {
        BrojTrenutanTepih++;

        if (BrojTrenutanTepih > 6)
        {
            BrojTrenutanTepih = 0;
        }

        PrebaciSlikuTepih(BrojTrenutanTepih);
    }

    public void PromeniTepihLevo()
    {
        BrojTrenutanTepih--;

        if (BrojTrenutanTepih < 0)
        {
            BrojTrenutanTepih = 6;
        }

        PrebaciSlikuTepih(BrojTrenutanTepih);
    }
    ///PODOVI
    public void PromeniPodDesno()
    {
        // Cycles floors 0 to 9, e.g. 9 steps to 0 and, going left, 0 steps to 9.
        BrojTrenutanPod++;

        if (BrojTrenutanPod > 9)
        {
            BrojTrenutanPod = 0;
        }

        PrebaciSlikuPod(BrojTrenutanPod);
    }

    public void PromeniPodLevo()
    {
        BrojTrenutanPod--;

        if (BrojTrenutanPod < 0)
        {
            BrojTrenutanPod = 9;
        }

        PrebaciSlikuPod(BrojTrenutanPod);
    }
    ///ZIDOVI
    public void PromeniZidDesno()
    {
        // Cycles walls 0 to 19 with the same wrap at both ends.
        BrojTrenutanZid++;

        if (BrojTrenutanZid > 19)
        {
            BrojTrenutanZid = 0;
        }

        PrebaciSlikuZid(BrojTrenutanZid);
    }

    public void PromeniZidLevo()
    {
        BrojTrenutanZid--;

        if (BrojTrenutanZid < 0)
        {
            BrojTrenutanZid = 19;
        }

        PrebaciSlikuZid(BrojTrenutanZid);
    }
    //Izaberi
    private void IzaberiZid()
    {
        BrojIzabranZid = BrojTrenutanZid;
        // Saved at once, so the next OnEnable reloads this choice.
        PlayerPrefs.SetInt("SelektovanZid", BrojIzabranZid);
    }

    private void IzaberiPod()
    {
        BrojIzabranPod = BrojTrenutanPod;
        PlayerPrefs.SetInt("SelektovanPod", BrojIzabranPod);
    }
    private void IzaberiTepih()
    {
        BrojIzabranTepih = BrojTrenutanTepih;
        PlayerPrefs.SetInt("SelektovanTepih", BrojIzabranTepih);
    }
    //ZIDOVI
    private void PrebaciSlikuZid(int broj)
    {
        // The path is built by appending the index, so wall 7 loads
        // "SobeDressUp/ZidoviPaterni/PaternZid7". The result is null if no Texture2D is there.
        // UnloadUnusedAssets then frees textures no longer referenced, such as the one just
        // replaced.
        ZidMat.mainTexture = Resources.Load("SobeDressUp/ZidoviPaterni/PaternZid" + broj.ToString()) as Texture2D;
        ZidMat.mainTextureScale = new Vector2(TilingXZid[broj], TilingYZid[broj]);
        Resources.UnloadUnusedAssets();
    }
    //PODOVI
    private void PrebaciSlikuPod(int broj)
    {
        PodMat.mainTexture = Resources.Load("SobeDressUp/PodoviPaterni/Patern" + broj.ToString()) as Texture2D;
        PodMat.mainTextureScale = new Vector2(TilingXPod[broj], TilingYPod[broj]);
        Resources.UnloadUnusedAssets();
    }
    private void PrebaciSlikuTepih(int broj)
    {
        // Carpets keep the material's existing tiling; only the texture changes.
        TepihMat.mainTexture = Resources.Load("SobeDressUp/Tepisi/Tepih" + broj.ToString()) as Texture2D;
        Resources.UnloadUnusedAssets();
    }
    //Zajednicko
    public void VratiNaOdabrane()
    {
        // Applies the chosen texture of every category and makes each preview equal to its choice.
        PrebaciSlikuZid(BrojIzabranZid);
        BrojTrenutanZid = BrojIzabranZid;

        PrebaciSlikuPod(BrojIzabranPod);
        BrojTrenutanPod = BrojIzabranPod;

        PrebaciSlikuTepih(BrojIzabranTepih);
        BrojTrenutanTepih = BrojIzabranTepih;
    }

    private void PodesiTextLevel(int broj)
    {
        // Appends a space and the required level to the shared LevelText, e.g. "12" for wall 11.
        ZakljucanoDoLevel.text = xmlParser.LevelText + " " + broj.ToString();
    }
    /// <summary>
    /// Picks one of three states for the active category: preview equals choice gives button 0;
    /// required level at most LevelKontroler.level gives button 1; otherwise button 2 and the level
    /// text. Example at level 10: wall 10 needs 9 and is available, wall 11 needs 12 and is locked.
    /// </summary>
    public void ProveriDeo() //poziva se pri selektovanju/izboru novog dela i ako je zakljucan ispisuje broj levela
    {
        bool daLiJeNew = false;
        if (TrenutnoSelektovan == 0)
        {
            if (BrojTrenutanZid == BrojIzabranZid)
            {
                Debug.Log("Selektovan");
                PromeniDugme(0);
            }
            else if (ZidoviLeveli[BrojTrenutanZid] <= LevelKontroler.level)
            {//daLiJeNew
                Debug.Log("Dostupan");
                PromeniDugme(1);
                // An unlocked item needing more than level 1 counts as new the first time it is
                // previewed: a key such as "Zidovi10" is written and NewStuff is shown. Later
                // views find the key and hide NewStuff. Items needing level 1 are never marked
                // new.
                if (ZidoviLeveli[BrojTrenutanZid] > 1)
                {
                    if (!PlayerPrefs.HasKey("Zidovi" + BrojTrenutanZid.ToString()))
                    {
                        PlayerPrefs.SetString("Zidovi" + BrojTrenutanZid.ToString(), "aaa");
                        daLiJeNew = true;
                    }
                }
            }
            else
            {
                PodesiTextLevel(ZidoviLeveli[BrojTrenutanZid]);
                Debug.Log("Zakljucan");
                PromeniDugme(2);
            }
        }
        else if (TrenutnoSelektovan == 1)
        {
            if (BrojTrenutanPod == BrojIzabranPod)
            {
                Debug.Log("Selektovan");
                PromeniDugme(0);
            }
            else if (PodoviLeveli[BrojTrenutanPod] <= LevelKontroler.level)
            {
                Debug.Log("Dostupan");
                PromeniDugme(1);
                if (PodoviLeveli[BrojTrenutanPod] > 1)
                {
                    if (!PlayerPrefs.HasKey("PodoviPrva" + BrojTrenutanPod.ToString()))
                    {
                        PlayerPrefs.SetString("PodoviPrva" + BrojTrenutanPod.ToString(), "aaa");
                        daLiJeNew = true;
                    }
                }
            }
            else
            {
                PodesiTextLevel(PodoviLeveli[BrojTrenutanPod]);
                Debug.Log("Zakljucan");
                PromeniDugme(2);
            }
        }
        else if (TrenutnoSelektovan == 2)
        {
            if (BrojTrenutanTepih == BrojIzabranTepih)
            {
                Debug.Log("Selektovan");
                PromeniDugme(0);
            }
            else if (TepisiLeveli[BrojTrenutanTepih] <= LevelKontroler.level)
            {
                Debug.Log("Dostupan");
                PromeniDugme(1);
                if (TepisiLeveli[BrojTrenutanTepih] > 1)
                {
                    if (!PlayerPrefs.HasKey("Tepisi"+ BrojTrenutanTepih.ToString()))
                    {
                        PlayerPrefs.SetString("Tepisi" + BrojTrenutanTepih.ToString(), "aaa");
                        daLiJeNew = true;
                    }
                }
            }
            else
            {
                PodesiTextLevel(TepisiLeveli[BrojTrenutanTepih]);
                Debug.Log("Zakljucan");
                PromeniDugme(2);
            }
        }
        // NewStuff is hidden in every other case, including the selected and locked states.
        if (daLiJeNew)
            NewStuff.SetActive(true);
        else
            NewStuff.SetActive(false);
    }

    /// <summary>
    /// Leaves exactly one of the three DugmiciSelect objects active, after resetting all three to
    /// unit scale.
    /// </summary>
    public void PromeniDugme(int koji)//koji je broj dugmeta; 0 - 'Izabrano', 1 - 'Izaberi', 2 - 'Zakljucano'
    {
        for (int i = 0; i <= 2; i++)
        {
            DugmiciSelect[i].transform.localScale = new Vector3(1, 1, 1);//ne znam zasto se svaki put npr kad se prebaci iz Izaberi u Izabrano ovo skalira i onda kad se vrate hoce da se prebace u Izaberi 
            //skaliraju se normalno, a jedino tog kog je malo proporcionalno popravi tj vrati nazad. zato je i ovde AKO TI SE DESI ISTO STO I MENI NEMOJ SE TUCATI SA TIME JER NISAM NASAO DRUGI NACIN I NE ZNAM

            if (i == koji)
            {
                DugmiciSelect[i].SetActive(true);
            }
            else
            {
                DugmiciSelect[i].SetActive(false);
            }

        }
    }
}
