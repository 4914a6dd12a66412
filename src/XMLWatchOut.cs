/*
 * Sets each TextMesh font and material from the "jezik" preference. It loads
 * "MiniGames/<jezik>Interfejs" from Resources and fills eight texts from fixed child positions of
 * the root node. Arabic texts are then reshaped.
 */
using UnityEngine;
using System.Xml;

public class XMLWatchOut : MonoBehaviour
{
		public Font Normalan, thaiFont;
		public  Material NormalanMat, ThaiMat;
		public TextMesh[] Tekstovi;
		private TextAsset aset;
		// Use this for initialization
		void    Awake    ()
		{
				PromeniJezik ();
		}
		
		public void    PromeniJezik    ()
		{
				for (int i=0; i<Tekstovi.Length; i++) {
						if (PlayerPrefs.GetString ("jezik") == "Tajlandski") {
								Tekstovi [i].font = thaiFont;
								Tekstovi [i].GetComponent<Renderer>().material = ThaiMat;
						} else {
								Tekstovi [i].font = Normalan;
								Tekstovi [i].GetComponent<Renderer>().material = NormalanMat;
						}
				}
				
				string kojiJezik = PlayerPrefs.GetString ("jezik") + "Interfejs";
				
				aset = (TextAsset)Resources.Load ("MiniGames/" + kojiJezik);
				XmlDocument document = new XmlDocument ();
				// A null resolver means no external entities are fetched.
				document.XmlResolver = null;
				document.LoadXml (aset.ToString());
				XmlNode fileNodes = document.FirstChild;
				
				
				// The lookups are positional, so every language file must keep the same node
				// order.
				Tekstovi [0].text = fileNodes.ChildNodes [39].InnerText;
				
				Tekstovi [1].text = fileNodes.ChildNodes [35].InnerText;
				Tekstovi [2].text = fileNodes.ChildNodes [36].InnerText;
				Tekstovi [3].text = fileNodes.ChildNodes [37].InnerText;
				
				Tekstovi [4].text = fileNodes.ChildNodes [57].InnerText;
				Tekstovi [5].text = fileNodes.ChildNodes [58].InnerText;
				Tekstovi [6].text = fileNodes.ChildNodes [59].InnerText;
				Tekstovi [7].text = fileNodes.ChildNodes [54].InnerText;
				if (PlayerPrefs.GetString ("jezik") == "Arapski") {
						SrediArapski ();
				}
		}
		
		/// <summary>
		/// Reshapes the first eight texts, so Tekstovi needs at least eight entries.
		/// </summary>
		public void    SrediArapski    ()
		{	
				for (int i=0; i<8; i++) {
						Tekstovi [i].text = ArabicSupport.ArabicFixer.Fix (Tekstovi [i].text);
				}
		}
}
