/*
 * Localizes the 28 TextMesh labels of this mini-game. Each label gets the Thai or normal font and
 * material by the saved language. Its text then comes from a fixed-position child of the first
 * node of the whole-language file in Resources/Lokalizacija. Arabic text is reshaped last. This
 * runs in Awake and again whenever PromeniJezik is called.
 */
using UnityEngine;
using System.Xml;
using ArabicSupport;

public class XMLMastermind : MonoBehaviour {
	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;
	/// <summary>
	/// Must hold at least 28 labels: both PromeniJezik and SrediArapski index up to 27 regardless
	/// of the array length.
	/// </summary>
	public TextMesh[] Tekstovi;
	TextAsset aset ;

	 
	void Awake(){
		PromeniJezik();
	}

	public void PromeniJezik(){

		// Font and material are set for every label, even any beyond index 27.
		for (int i=0;i<Tekstovi.Length;i++) {
			if(PlayerPrefs.GetString("jezik")=="Tajlandski"){
				Tekstovi[i].font = thaiFont;
				Tekstovi[i].GetComponent<Renderer>().material = ThaiMat;
			}else{
				Tekstovi[i].font = Normalan;
				Tekstovi[i].GetComponent<Renderer>().material = NormalanMat;
			}	
		}
		// Unlike the MiniGames interface files, the language file is loaded with no suffix, e.g.
		// Lokalizacija/Arapski.
		string jezik = PlayerPrefs.GetString("jezik");
		aset= (TextAsset) Resources.Load("Lokalizacija/"+jezik);
		XmlDocument xml = new XmlDocument();
		xml.LoadXml (aset.ToString ());
		
		XmlNode node = xml.FirstChild;

		// Some labels share a node, such as 0 to 2 all reading node 77; the indexes used skip 80,
		// 83 and 103 to 109.
		Tekstovi [0].text = node.ChildNodes [77].InnerText; //practice
		Tekstovi [1].text = node.ChildNodes [77].InnerText; //practice
		Tekstovi [2].text = node.ChildNodes [77].InnerText; //practice
		Tekstovi [3].text = node.ChildNodes [78].InnerText; //code secrets
		Tekstovi [4].text = node.ChildNodes [78].InnerText; //code secrets
		Tekstovi [5].text = node.ChildNodes [79].InnerText; //sound memory
		Tekstovi [6].text = node.ChildNodes [81].InnerText; //safe number
		Tekstovi [7].text = node.ChildNodes [82].InnerText; //number sizing
		Tekstovi [8].text = node.ChildNodes [84].InnerText; //complete exp
		Tekstovi [9].text = node.ChildNodes [85].InnerText; //complete exp
		Tekstovi [10].text = node.ChildNodes [86].InnerText; //that wrong
		Tekstovi [11].text = node.ChildNodes [87].InnerText; //same place
		Tekstovi [12].text = node.ChildNodes [88].InnerText; //same sond
		Tekstovi [13].text = node.ChildNodes [89].InnerText; //Pay attention
		Tekstovi [14].text = node.ChildNodes [90].InnerText; //Switch places
		Tekstovi [15].text = node.ChildNodes [91].InnerText; //Switch places
		Tekstovi [16].text = node.ChildNodes [92].InnerText; //Error
		Tekstovi [17].text = node.ChildNodes [93].InnerText; //Correct
		Tekstovi [18].text = node.ChildNodes [94].InnerText; //vocal 1
		Tekstovi [19].text = node.ChildNodes [95].InnerText; //vocal 2
		Tekstovi [20].text = node.ChildNodes [96].InnerText; //undo
		Tekstovi [21].text = node.ChildNodes [97].InnerText; //Play again
		Tekstovi [22].text = node.ChildNodes [98].InnerText; //menu
		Tekstovi [23].text = node.ChildNodes [99].InnerText; //Keep playing
		Tekstovi [24].text = node.ChildNodes [100].InnerText; //New code
		Tekstovi [25].text = node.ChildNodes [101].InnerText; //Complete exploration
		Tekstovi [26].text = node.ChildNodes [102].InnerText; //report
		Tekstovi [27].text = node.ChildNodes [110].InnerText; //code secret
		// Shaping runs after all texts are set, so each label is fixed once per call.
		if(PlayerPrefs.GetString("jezik")=="Arapski"){
			SrediArapski();
		}
	}
	public void SrediArapski(){
		for (int i = 0; i < 28; i++) {
			Tekstovi [i].text = ArabicFixer.Fix(Tekstovi [i].text);
		}
	}
}
