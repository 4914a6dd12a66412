/*
 * Localizes a fixed set of TextMesh labels. Each label first gets the Thai or normal font and
 * material, chosen by the saved language. The language's Interfejs XML is then loaded from
 * Resources/MiniGames, and text from fixed-position children of the document's first node is
 * copied into the labels. The texts are reshaped afterwards when the language is Arabic. This runs
 * once in Awake and can be called again after the language changes.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class XMLJump : MonoBehaviour {
	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;
	/// <summary>
	/// Needs at least eight entries; PromeniJezik writes indexes 0 to 7.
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

		// Node positions are fixed, so entries must stay in this order in every language file.
		Tekstovi [0].text = node.ChildNodes [39].InnerText; //Tap the piano keys to play notes' sounds
		Tekstovi [1].text = node.ChildNodes [35].InnerText; //try this
		Tekstovi [2].text = node.ChildNodes [36].InnerText; //back
		Tekstovi [3].text = node.ChildNodes [37].InnerText; //close
		Tekstovi [4].text = node.ChildNodes [61].InnerText; //Kitty moved to next place
		Tekstovi [5].text = node.ChildNodes [96].InnerText; //draw
		Tekstovi [6].text = node.ChildNodes [97].InnerText; //photo memory
		Tekstovi [7].text = node.ChildNodes [98].InnerText; //memory training
		if(PlayerPrefs.GetString("jezik")=="Arapski"){
			SrediArapski();
		}
	}
	public void SrediArapski(){
		for (int i = 0; i < Tekstovi.Length; i++) {
			Tekstovi [i].text = ArabicFixer.Fix(Tekstovi [i].text);
		}
	}
}
