/*
 * Localizes a single label from the saved language's MiniGames interface XML. The font and
 * material follow the language (Thai or normal) for every label, node 71 supplies the text, and
 * Arabic is reshaped afterwards.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class XMLPump : MonoBehaviour {
	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;
	/// <summary>
	/// Index 0 must exist; only it gets text, though all entries get font and material.
	/// </summary>
	public TextMesh[] Tekstovi;
	TextAsset aset ;

	 
	void Awake(){
		PromeniJezik();
	}

	public void PromeniJezik(){

		for (int i=0;i<Tekstovi.Length;i++) {
			if(PlayerPrefs.GetString("jezik")=="Tajlandski"){
				Tekstovi[i].font = thaiFont;
				Tekstovi[i].GetComponent<Renderer>().material = ThaiMat;
			}else{
				Tekstovi[i].font = Normalan;
				Tekstovi[i].GetComponent<Renderer>().material = NormalanMat;
			}	
		}
		string jezik = PlayerPrefs.GetString("jezik") + "Interfejs";
		aset= (TextAsset) Resources.Load("MiniGames/"+jezik);
		XmlDocument xml = new XmlDocument();
		xml.LoadXml (aset.ToString ());
		
		XmlNode node = xml.FirstChild;

		Tekstovi [0].text = node.ChildNodes [71].InnerText; //low tire pressue
		if(PlayerPrefs.GetString("jezik")=="Arapski"){
			SrediArapski();
		}
	}
	public void SrediArapski(){
		// A loop of one: shapes only label 0.
		for (int i = 0; i < 1; i++) {
			Tekstovi [i].text = ArabicFixer.Fix(Tekstovi [i].text);
		}
	}
}
