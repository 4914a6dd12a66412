/*
 * Localises the microphone prompt each time this object is enabled. It picks the font by the saved
 * "jezik" language, loads that language's XML from Resources and sets the text and its scale from
 * one entry.
 */
using UnityEngine;
using System.Xml;

public class xmlPrvaScena : MonoBehaviour {
	TextAsset aset;
	public Font Normalan;
	public Font thaiFont;
	public Material NormalanMat;
	public Material ThaiMat;
	
	public TextMesh TextMic;
	
	
	
	
	
	void OnEnable () {
	
	string jezik = PlayerPrefs.GetString("jezik");
	float skala=1;
	Vector3 siz=new Vector3(1,1,1);
							// Only the exact value "Tajlandski" switches to the Thai font and
							// material. Every other language uses the normal pair.
							if (jezik=="Tajlandski")
							{
							
							TextMic.font=thaiFont;
							TextMic.GetComponent<Renderer>().material=ThaiMat;
							}
							else
							{
							
							TextMic.font=Normalan;
							TextMic.GetComponent<Renderer>().material=NormalanMat;
							}
							
	 
		// The resource name is the saved language, so the file under Lokalizacija must be named
		// exactly as PodesiJezik stored it.
		aset =(TextAsset)Resources.Load("Lokalizacija/"+jezik);

		XmlDocument xmlDoc = new XmlDocument(); // xmlDoc is the new xml document.
		xmlDoc.LoadXml(aset.ToString()); // load the file.

		XmlNode newNode = xmlDoc.FirstChild;	// prvi node
		// Child 50 of the first node supplies the prompt text. Its first attribute gives a uniform
		// scale parsed with invariant culture, so "0.8" yields a scale of (0.8, 0.8, 0.8).
		TextMic.text=newNode.ChildNodes[50].InnerText;
		skala=float.Parse(newNode.ChildNodes[50].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
		siz.x=skala;
		siz.y=skala;
		siz.z=skala;
		TextMic.transform.localScale=siz;
		
		
							if (jezik=="Arapski")
							{
							
							// The Arabic fix runs last, on the text already loaded.
							SrediArapski();
							}
}
	
	
	
public void SrediArapski()
	{
	TextMic.text=ArabicSupport.ArabicFixer.Fix(TextMic.text);
	}
}
