/*
 * Fills Tekstovi from the language XML in Resources/Lokalizacija: label i gets the text of child
 * brojkeZaTekstove[i] and a uniform scale from that child's first attribute. Labels 89 and 103 are
 * then overwritten from MiniGames/<language>Interfejs. Thai switches fonts and materials first,
 * and Arabic is reshaped last. Label 87 is copied to the static LevelText for other scripts.
 */
using UnityEngine;
using System.Xml;

public class xmlParser : MonoBehaviour {

    public Font ObicanFont;
    public Material ObicanFontMaterijal;
    public Font taiFont;
    public Material taiMaterijal;

    public TextMesh[] Tekstovi;

    /// <summary>
    /// 110 entries, so Tekstovi needs at least 110 labels. Entry 0 means label 0 shows child 19;
    /// repeated values make several labels show the same child.
    /// </summary>
    private int[] brojkeZaTekstove = new int[] { 19, 20, 22, 23, 34, 35, 24, 25, 27, 26, 36, 29, 31, 0, 2, 30, 3, 13, 3, 4, 5, 37, 6, 7, 11, 9, 10, 12, 8, 38, 14, 16, 18, 17, 39, 40, 41, 42, 43, 32, 44, 45, 46, 47, 48, 49, 51, 52, 53, 54, 55, 56, 56, 57, 30, 58, 61, 61, 60, 62, 63, 64, 2, 30, 3, 13, 56, 65, 65, 66, 66, 67, 67, 68, 69, 70, 71, 72, 74, 75, 76, 112, 113, 114, 114, 114, 114, 114, 111, 111, 5, 115 ,116, 117, 118 , 63, 63, 63, 63,62,62,62,62 , 111, 119 , 120,121,122,123, 125 };


    private TextAsset aset;

    private TextAsset aset2;

    public static string LevelText;

  

    void OnEnable()
    {

        PromeniJezik();

    }

    public void PromeniJezikeSve()
    {

        string pom = PlayerPrefs.GetString("jezik");
        PromeniJezik();
        Debug.Log("Izabran je jezik " + pom);

    }

    public void PromeniJezik()
    {
        string jezikpom = PlayerPrefs.GetString("jezik");
        float pomTeemp = 1;
        Vector3 veee = new Vector3(1, 1, 1);
        aset = (TextAsset)Resources.Load("Lokalizacija/" + jezikpom);



        XmlDocument Teksrovi = new XmlDocument();
        Teksrovi.LoadXml(aset.ToString());
        // As in IksOksXML, FirstChild must be the root element itself.
        XmlNode root = Teksrovi.FirstChild;

        if(jezikpom == "Tajlandski")
        {
            PromeniFontZaTai();
        }
            else  if(jezikpom != "Tajlandski")
        {
            VartiObicanFont();
        }

        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = root.ChildNodes[brojkeZaTekstove[i]].InnerText;
            // Parsed with the invariant culture so "0.8" reads the same on every device locale;
            // 0.8 gives a scale of (0.8, 0.8, 0.8). A child with no attributes throws here.
            pomTeemp = float.Parse(root.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            veee.x = pomTeemp;
            veee.y = pomTeemp;
            veee.z = pomTeemp;
            Tekstovi[i].transform.localScale = veee;
        }



        // For "Srpski" this loads MiniGames/SrpskiInterfejs, which must also exist or the next
        // lines throw.
        aset2 = (TextAsset)Resources.Load("MiniGames/" + jezikpom + "Interfejs");



        XmlDocument IksOks = new XmlDocument();
        IksOks.LoadXml(aset2.ToString());
        XmlNode root2 = IksOks.FirstChild;


        Tekstovi[89].text = root2.ChildNodes[99].InnerText;
        Tekstovi[103].text = root2.ChildNodes[100].InnerText;



        // Runs after labels 89 and 103 are set, so they are reshaped too.
        if(jezikpom == "Arapski")
        {
            SrediArapskiObicni();
        }


        // Read by other scripts; for Arabic it holds the reshaped text.
        LevelText = Tekstovi[87].text;
    }

    /// <summary>
    /// Reloads the language XML on each call and returns child 59 without touching any label.
    /// </summary>
    public string VratiTekst()
    {
        string jezik = PlayerPrefs.GetString("jezik");
        aset = (TextAsset)Resources.Load("Lokalizacija/" + jezik);



        XmlDocument Teksrovi = new XmlDocument();
        Teksrovi.LoadXml(aset.ToString());
        XmlNode root = Teksrovi.FirstChild;
     


        string pompom = root.ChildNodes[59].InnerText;



        return pompom;
    }

    private void PromeniFontZaTai()
    {
        for(int i =0; i< brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = taiFont;
            Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
        }
    }
    private void VartiObicanFont()
    {
        for (int i = 0; i < brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].font = ObicanFont;
            Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
        }
    }
    private void SrediArapskiObicni()
    {
        for(int i =0; i<brojkeZaTekstove.Length; i++)
        {
            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
        }
    }
}
