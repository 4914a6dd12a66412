/*
 * Tracks the player's level and points, saves both to PlayerPrefs and shows progress through a
 * material's alpha cutoff. Points come in through PovecajPoene, which ignores them during the
 * tutorial. Each frame, Update eases a displayed ratio toward points divided by the current
 * level's threshold. Once that ratio passes 1, ProveriPoene calls PovecajLevel, which resets the
 * points, raises and saves the level, and calls Otkljucavanje. Otkljucavanje loads the textures of
 * every item unlocked at that level into consecutive Dobici materials and then shows
 * NoviLevelEkran.
 */
using UnityEngine;

public class LevelKontroler : MonoBehaviour
{
    public float[] OdnosXZidovi;
    public float[] OdnosYZidovi;
    public float[] OdnosXPodovi;
    public float[] OdnosYPodovi;
    public float[] OdnosXStolovi;
    public float[] OdnosYStolovi;
    public float[] OdnosXPodoviKupatilo;
    public float[] OdnosYPodoviKupatilo;
    public float[] OdnosXPosteljine;
    public float[] OdnosYPosteljine;
    public Color32[] Boje;
    public Material[] Dobici;
    public GameObject NoviLevelEkran;
    public Material LevelCuttOfMat;
    public TextMesh LevelTXT;
    public TextMesh LevelCongradTxt;
    /// <summary>
    /// Static, so every instance shares it. It counts from 1 and indexes MaxPoeniLevel as level-1.
    /// </summary>
    public static int level = 1;
    private int Poeni;
    /// <summary>
    /// Smoothed progress ratio drawn by Update. It lags behind the true ratio of points to
    /// threshold.
    /// </summary>
    private float OdnosTemp;
    public glavniEkran glavni;

    /// <summary>
    /// Point threshold per level at index level-1. It has 35 entries, and Update only levels up
    /// while level is below 35.
    /// </summary>
    private float[] MaxPoeniLevel = new float[]{100,400,450,500,550,600,650,700,750,
                                                800,800,800,800,850,900,950,1000,1050,1100,1150,
                                                1200,1200,1200,1200,1250,1300,1350,1400,1450,1500,1550,1600,1600,1600,1600};
    /// <summary>
    /// In this and the following tables the index is the item number used in the resource path, and
    /// the value is the level that unlocks it. For example, ZidoviLeveli[9] is 6, so reaching level
    /// 6 loads PaternZid9.
    /// </summary>
    private int[] ZidoviLeveli = new int[]{1,1,1,1,1,1,1,1,1,6,9,12,16,19,22,1,25,29,31,35};
    private int[] PodoviLeveli = new int[]{1,1,1,1,1,6,13,19,25,32};
    private int[] TepisiLeveli = new int[]{1,1,1,4,12,24,33};
    private int[] StoloviLeveli = new int[]{1,1,1,1,1,1,1,1,1,3,7,13,17,23,30,32};
    private int[] PodoviKupatiloLeveli = new int[]{1,1,1,1,1,5,9,14,22,27,1};
    private int[] VrataLeveli = new int[]{1,1,1,1,1,4,8,17,23,34};
    private int[] TepisiKupatiloLeveli = new int[]{1,1,1,1,5,10,16,20,27,34};
    private int[] PosteljineLeveli = new int[]{1,1,1,1,1,1,7,10,14,18,21,26,29,31};
    private int[] DressupLeveli = new int[]{1,1,1,3,1,11,18,24,28,33};
    private int[] OutfitLeveli  = new int[]{1,1,1,2,8,15,21,26,30,35};
    private int[] NaocareLeveli = new int[]{1,1,1,1,2,11,15,20,1,28};
void Start ()
    {
        // Saved progress is restored with defaults of level 1 and 35 points.
        level = PlayerPrefs.GetInt("TrenutniLevel",1);
        LevelTXT.text = level.ToString();
        Poeni = PlayerPrefs.GetInt("TrenutniPoeni",35);
    }

    /// <summary>
    /// Awards 100 points below level 10 and 200 from level 10 on.
    /// </summary>
    void PovecajTemp()
    {
        if (level < 5)
        {
            PovecajPoene(100);
        }
        else if (level < 10)
        {
            PovecajPoene(100);
        }
        else if (level < 15)
        {
            PovecajPoene(200);
        }
        else
        { 
            PovecajPoene(200);
        }
    }
    
    void PovecajLevel()
    {
        Poeni = 0;
        // The level is raised before the labels, the save and Otkljucavanje, so all of them see
        // the new level.
        level++;
        GameObject.Find("Komunikacija").SendMessage("LogujDogadjaj", "DostigaoNoviLevel " + level.ToString());
        LevelTXT.text = level.ToString();
        LevelCongradTxt.text = level.ToString();
        PlayerPrefs.SetInt("TrenutniLevel",level);
        PlayerPrefs.SetInt("TrenutniPoeni",0);
        // Resetting the smoothed ratio starts the bar empty instead of easing down from above 1.
        OdnosTemp = 0;
        Otkljucavanje(level);
    }

    public void Otkljucavanje(int level)
    {
        // Only slots 0 and 1 get their tint and tiling reset. UcitajVrataKup changes the tint and
        // UcitajZid changes the tiling.
        Dobici[0].color = Color.white;
        Dobici[1].color = Color.white;
        Dobici[0].mainTextureScale = new Vector2(1,1);
        Dobici[1].mainTextureScale = new Vector2(1,1);
        // brojac is the Dobici slot for the next match and also the count logged afterwards. The
        // order of the loops decides which slot each reward gets. At level 6, wall 9 takes slot 0
        // and floor 5 takes slot 1, so brojac ends at 2.
        int brojac = 0;
        for (int i = 0; i < ZidoviLeveli.Length; i++) 
        {
            if (ZidoviLeveli[i] == level)
            {
                UcitajZid(i,brojac);
                brojac++;
            }
        }
        for (int i = 0; i < PodoviLeveli.Length; i++) 
        {
            if (PodoviLeveli[i] == level)
            {
                UcitajPod(i,brojac);
                brojac++;
            }
        }
        for (int i = 0; i < TepisiLeveli.Length; i++) 
        {
            if (TepisiLeveli[i] == level)
            {
                UcitajTepih(i,brojac);
                brojac++;
            }
        }
        for (int i = 0; i < StoloviLeveli.Length; i++) 
        {
            if (StoloviLeveli[i] == level)
            {
                UcitajStoljnjak(i,brojac);
                brojac++;
            }
        }
        for (int i = 0; i < PodoviKupatiloLeveli.Length; i++) 
        {
            if (PodoviKupatiloLeveli[i] == level)
            {
                UcitajPodKup(i,brojac);
                brojac++;
            }
        }
        for (int i = 0; i < TepisiKupatiloLeveli.Length; i++) 
        {
            if (TepisiKupatiloLeveli[i] == level)
            {
                UcitajTepihKup(i,brojac);
                brojac++;
            }
        }
        for (int i = 0; i < VrataLeveli.Length; i++) 
        {
            if (VrataLeveli[i] == level)
            {
                UcitajVrataKup(i,brojac);
                brojac++;
            }
        }
        for (int i = 0; i < PosteljineLeveli.Length; i++) 
        {
            if (PosteljineLeveli[i] == level)
            {
                UcitajPosteljinu(i,brojac);
                brojac++;
            }
        }
        for (int i = 0; i < DressupLeveli.Length; i++) 
        {
            if (DressupLeveli[i] == level)
            {
                UcitajDress(i,brojac);
                brojac++;
            }
        }
        for (int i = 0; i < OutfitLeveli.Length; i++) 
        {
            if (OutfitLeveli[i] == level)
            {
                UcitajOutfit(i,brojac);
                brojac++;
            }
        }
        for (int i = 0; i < NaocareLeveli.Length; i++) 
        {
            if (NaocareLeveli[i] == level)
            {
                UcitajNaocare(i,brojac);
                brojac++;
            }
        }
        Debug.Log("otkljucava level: " + level.ToString() + "a prikazani u ovom krugu su: " + brojac.ToString());
        NoviLevelEkran.SetActive(true);
    }

    private void UcitajDress(int dress,int mat)
    {
        Dobici[mat].mainTexture = Resources.Load("ZakljucaniDelovi/Krzno" + dress.ToString()) as Texture2D;
    }

    private void UcitajOutfit(int outfit,int mat)
    {
        Dobici[mat].mainTexture = Resources.Load("ZakljucaniDelovi/Outfit" + outfit.ToString()) as Texture2D;
    }

     private void UcitajNaocare(int naocare,int mat)
    {
        Dobici[mat].mainTexture = Resources.Load("ZakljucaniDelovi/Naocare" + naocare.ToString()) as Texture2D;
    }

    private void UcitajZid(int zid,int mat)
    {
        Dobici[mat].mainTexture = Resources.Load("SobeDressUp/ZidoviPaterni/PaternZid" + zid.ToString()) as Texture2D;
        // Wall tiling comes from OdnosXZidovi and OdnosYZidovi at the wall's index, not at the
        // slot.
        Dobici[mat].mainTextureScale = new Vector2(OdnosXZidovi[zid],OdnosYZidovi[zid]);
    }

    private void UcitajPod(int pod,int mat)
    {
        Dobici[mat].mainTexture = Resources.Load("SobeDressUp/PodoviPaterni/Patern" + pod.ToString()) as Texture2D;
    }

    private void UcitajTepih(int tepih,int mat)
    {
        Dobici[mat].mainTexture = Resources.Load("SobeDressUp/Tepisi/Tepih" + tepih.ToString()) as Texture2D;
    }

    private void UcitajStoljnjak(int sto,int mat)
    {
        Dobici[mat].mainTexture = Resources.Load("KuhinjaStoljnjaci/Stoljnjak" + sto.ToString()) as Texture2D;
    }

    private void UcitajPodKup(int podkup,int mat)
    {
        Dobici[mat].mainTexture = Resources.Load("KupatiloDressUp/Plocice/Plocice" + podkup.ToString()) as Texture2D;
    }

    private void UcitajTepihKup(int tepihkup,int mat)
    {
        Dobici[mat].mainTexture = Resources.Load("ZakljucaniDelovi/Tepih" + tepihkup.ToString()) as Texture2D;
    }

    private void UcitajVrataKup(int vratakup,int mat)
    {
        // Every door shares one texture and is told apart only by the Boje colour at its index.
        Dobici[mat].mainTexture = Resources.Load("KupatiloDressUp/Vrata0") as Texture2D;
        Dobici[mat].color = Boje[vratakup];
    }

    private void UcitajPosteljinu(int postelj,int mat)
    {
        Dobici[mat].mainTexture = Resources.Load("Posteljine/Posteljina" + postelj.ToString()) as Texture2D;
    }


    void OnDisable () 
    {
        // Saves progress whenever the object is disabled, as well as at level-up.
        PlayerPrefs.SetInt("TrenutniLevel",level);
        PlayerPrefs.SetInt("TrenutniPoeni",Poeni);
    }

    public void PovecajPoene(int broj)
    {
        // Points earned while glavni reports a tutorial are dropped.
        if (!glavni.ProveriDaLiJeTutorijal())
        {
            Poeni += broj;
        }
    }

    void ProveriPoene()
    {
        // The comparison is strict, so points exactly equal to the threshold do not level up.
        if (Poeni > MaxPoeniLevel[level-1])
        {
            PovecajLevel();            
        }
    }

    void Update()
    {
        // Poeni is an int but the array holds floats, so the division is fractional. For example,
        // 200 points at level 2 (threshold 400) gives 0.5.
        float tempOdnos = Poeni / MaxPoeniLevel[level-1];
        // Each frame the smoothed value moves 2% of the remaining gap. It can only exceed 1 once
        // Poeni is above the threshold, which matches the check in ProveriPoene.
        OdnosTemp = Mathf.Lerp(OdnosTemp,tempOdnos,0.02f);
        if (OdnosTemp > 1 && level < MaxPoeniLevel.Length)
        {
            ProveriPoene();
        }
        else if (level >= MaxPoeniLevel.Length)
        {
            // From level 35 on there is no further threshold, so the bar is held empty.
            OdnosTemp = 0;
        }
        float tempOdnos2 = OdnosTemp;
        // The displayed ratio is capped at 0.98, so the cutoff never falls below 0.02.
        if(tempOdnos2 > 0.98f)
        {
            tempOdnos2 = 0.98f;
        }
        // The cutoff is 1 minus the ratio, so a ratio of 0.5 sets _Cutoff to 0.5, and the fill
        // grows as the cutoff drops.
        LevelCuttOfMat.SetFloat("_Cutoff", 1 - tempOdnos2);
    }
}
