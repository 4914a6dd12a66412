/*
 * Localises nine TextMesh labels from an XML resource named by the "jezik" PlayerPrefs value, on
 * Awake and on each later PromeniJezik call. For Thai, every label gets the Thai font and
 * material. For Arabic, the nine texts are reshaped after loading.
 */
using UnityEngine;
using System.Xml;

public class IksOksXML : MonoBehaviour {

    public Font Normalan;
    public Font thaiFont;
    public Material NormalanMat;
    public Material ThaiMat;
    public TextMesh[] Tekstovi;

    private TextAsset aset;



    void Awake()
    {
        PromeniJezik();
    }


    public void PromeniJezik()
    {
        // The font loop covers all of Tekstovi, but texts are set on indices 0 to 8 only, so the
        // array needs at least nine labels.
        for(int i=0; i< Tekstovi.Length; i++)
        {
            if (PlayerPrefs.GetString("jezik") == "Tajlandski")
            {
                Tekstovi[i].font = thaiFont;
                Tekstovi[i].GetComponent<Renderer>().material = ThaiMat;
            }
            else
            {
                Tekstovi[i].font = Normalan;
                Tekstovi[i].GetComponent<Renderer>().material = NormalanMat;
            }


        }

        string jezik = PlayerPrefs.GetString("jezik");

        // For "Srpski" this loads Lokalizacija/Srpski; if no such TextAsset exists, aset is null
        // and LoadXml's argument line throws.
        aset = (TextAsset)Resources.Load("Lokalizacija/" + jezik);



        XmlDocument Teksrovi = new XmlDocument();
        Teksrovi.LoadXml(aset.ToString());
        // FirstChild is used as the root, so the resource must start directly with its root
        // element, not with an XML declaration or comment.
        XmlNode root = Teksrovi.FirstChild;


        // Entries are picked by child position, 103 to 109; labels 4 and 5 share entry 107, and
        // labels 6 and 7 share entry 108.
        Tekstovi[0].text = root.ChildNodes[103].InnerText;
        Tekstovi[1].text = root.ChildNodes[104].InnerText;

        Tekstovi[2].text = root.ChildNodes[105].InnerText;
        Tekstovi[3].text = root.ChildNodes[106].InnerText;

        Tekstovi[4].text = root.ChildNodes[107].InnerText;
        Tekstovi[5].text = root.ChildNodes[107].InnerText;
        Tekstovi[6].text = root.ChildNodes[108].InnerText;
        Tekstovi[7].text = root.ChildNodes[108].InnerText;

        Tekstovi[8].text = root.ChildNodes[109].InnerText;

        if(PlayerPrefs.GetString("jezik") == "Arapski")
        {
            SrediArapski();
        }
    }

    public void SrediArapski()
    {
        // Only the first nine labels, the ones filled in PromeniJezik.
        for(int i =0; i<9; i++)
        {
            Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
        }
    }





}
