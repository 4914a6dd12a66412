/*
 * Localizes five TextMeshes from an XML resource chosen by the jezik preference. In Awake it picks
 * the font and material for every entry, loads MiniGames/<jezik>Interfejs, and copies fixed child
 * nodes of the root into Tekstovi 0 through 4.
 */
using UnityEngine;
using System.Xml;

public class XMLMini : MonoBehaviour 
{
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
		for (int i=0;i<Tekstovi.Length;i++)
		{
			if (PlayerPrefs.GetString("jezik")=="Tajlandski")
			{
				Tekstovi[i].font=thaiFont;
				Tekstovi[i].GetComponent<Renderer>().material=ThaiMat;
			}
			else
			{
				Tekstovi[i].font=Normalan;
				Tekstovi[i].GetComponent<Renderer>().material=NormalanMat;
			}
		
		
		}
		
		
		
		string tip=PlayerPrefs.GetString("jezik")+"Interfejs";
		
		aset = (TextAsset)Resources.Load("MiniGames/" +tip); 
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		
		// FirstChild must be the root element that holds the strings; an XML declaration placed
		// first would become FirstChild instead.
		XmlNode parent = doc.FirstChild;
		
		
		Tekstovi[0].text=parent.ChildNodes[39].InnerText;
		Tekstovi[1].text=parent.ChildNodes[35].InnerText;
		Tekstovi[2].text=parent.ChildNodes[36].InnerText;
		Tekstovi[3].text=parent.ChildNodes[37].InnerText;
		Tekstovi[4].text=parent.ChildNodes[53].InnerText;
		
		if (PlayerPrefs.GetString("jezik")=="Arapski")
		{
			SrediArapski();
		}
	}
	
	public void SrediArapski()
	{
		// The loop is fixed at five to match the entries filled above.
		for (int i=0;i<5;i++)
		{
			Tekstovi[i].text=ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
		
	}
	
	
	
}
