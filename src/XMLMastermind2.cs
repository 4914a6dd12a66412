/*
 * Localizes five navigation labels from the saved language's MiniGames interface XML, choosing the
 * Thai or normal font and material first and reshaping the texts for Arabic; pairs of labels share
 * one node.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class XMLMastermind2 : MonoBehaviour {
	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;
	/// <summary>
	/// Must hold at least five labels; both methods index 0 to 4.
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
		// Builds the resource name from the saved language plus Interfejs, under
		// Resources/MiniGames.
		string jezik = PlayerPrefs.GetString("jezik") + "Interfejs";
		aset= (TextAsset) Resources.Load("MiniGames/"+jezik);
		XmlDocument xml = new XmlDocument();
		xml.LoadXml (aset.ToString ());
		
		XmlNode node = xml.FirstChild;

		Tekstovi [0].text = node.ChildNodes [35].InnerText; //next
		Tekstovi [1].text = node.ChildNodes [35].InnerText; //next
		Tekstovi [2].text = node.ChildNodes [36].InnerText; //back
		Tekstovi [3].text = node.ChildNodes [36].InnerText; //back
		Tekstovi [4].text = node.ChildNodes [37].InnerText; //close
		if(PlayerPrefs.GetString("jezik")=="Arapski"){
			SrediArapski();
		}
	}
	public void SrediArapski(){
		// The bound 5 matches the labels filled above, not Tekstovi.Length.
		for (int i = 0; i < 5; i++) {
			Tekstovi [i].text = ArabicFixer.Fix(Tekstovi [i].text);
		}
	}
}
