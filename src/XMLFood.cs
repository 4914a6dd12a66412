/*
 * Localizes the food game's text meshes from the language stored in PlayerPrefs. It picks the Thai
 * or normal font and material, loads the MiniGames/<language>Interfejs XML resource, copies fixed
 * child nodes of its root into the first five texts, and reshapes them for Arabic.
 */
using UnityEngine;

public class XMLFood : MonoBehaviour {

	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;
	public TextMesh[] Tekstovi;

	TextAsset aset;
	
	void Awake()
	{
		PromeniJezik();
	}

	public void PromeniJezik()
	{
		for (int i = 0; i < Tekstovi.Length; i++) {
			if (PlayerPrefs.GetString("jezik") == "Tajlandski") {
				Tekstovi[i].font = thaiFont;
				Tekstovi[i].GetComponent<Renderer>().material = ThaiMat;
			}else 
			{
				Tekstovi[i].font = Normalan;
				Tekstovi[i].GetComponent<Renderer>().material = NormalanMat;
			}
		}

		string jezik = PlayerPrefs.GetString("jezik") + "Interfejs";
		aset = (TextAsset)Resources.Load("MiniGames/" + jezik);
		
		System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
		doc.XmlResolver = null;
		doc.LoadXml(aset.ToString());
		
		// FirstChild is taken as the root, so the text must start with that element. The texts
		// come from fixed positions among its children, so the root needs at least 55 children and
		// Tekstovi needs at least five entries.
		System.Xml.XmlNode koren = doc.FirstChild;
		Tekstovi[0].text = koren.ChildNodes[39].InnerText;
		Tekstovi[1].text = koren.ChildNodes[35].InnerText;
		Tekstovi[2].text = koren.ChildNodes[36].InnerText;
		Tekstovi[3].text = koren.ChildNodes[37].InnerText;
		Tekstovi[4].text = koren.ChildNodes[54].InnerText;

		if (PlayerPrefs.GetString("jezik") == "Arapski") {
			SrediArapski();
		}		
	}

	public void SrediArapski()
	{
		for (int i = 0; i < 5; i++) {
			Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
}
