/*
 * Localizes five labels of this mini-game. The font and material follow the saved language (Thai
 * or normal), the texts come from fixed children of the MiniGames interface XML, and Arabic text
 * is reshaped afterwards.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class XMLSpikes : MonoBehaviour {
	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;
	/// <summary>
	/// At least five labels are required; indexes 0 to 4 are written unconditionally.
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

		// Node order in the interface file decides each label; index 81 must exist, so the file
		// needs at least 82 children.
		Tekstovi [0].text = node.ChildNodes [39].InnerText; //leaf counter
		Tekstovi [1].text = node.ChildNodes [35].InnerText; //try this
		Tekstovi [2].text = node.ChildNodes [36].InnerText; //back
		Tekstovi [3].text = node.ChildNodes [81].InnerText; //obstacle
		Tekstovi [4].text = node.ChildNodes [53].InnerText; //broke down
		if(PlayerPrefs.GetString("jezik")=="Arapski"){
			SrediArapski();
		}
	}
	public void SrediArapski(){
		for (int i = 0; i < 5; i++) {
			Tekstovi [i].text = ArabicFixer.Fix(Tekstovi [i].text);
		}
	}
}
