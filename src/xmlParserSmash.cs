/*
 * Localizes six TextMeshes from Lokalizacija/Interfejs/<jezik> each time the object is enabled.
 * brojkeZaTekstove lists which root child node feeds each entry, paired index by index with
 * Tekstovi, and the first attribute of that node gives the entry's uniform scale. Fonts and
 * materials are switched by language before the text is set.
 */
using UnityEngine;
using System.Xml;

public class xmlParserSmash : MonoBehaviour 
{
	
	public Font taiFont;
	public Font ObicanFont;
	public Material ObicanFontMaterijal;
	public Material taiMaterijal;
	
	public TextMesh[] Tekstovi;
	
	private TextAsset aset;
	
	/// <summary>
	/// Its length drives every loop here, so Tekstovi needs at least this many entries.
	/// </summary>
	private int[] brojkeZaTekstove={146,147,148,106,108,109};
	
	
	void OnEnable()
	{
		PromeniJezik();
	}
	
	public void PromeniJezik()
	{
		string jezik=PlayerPrefs.GetString("jezik");
		float jedan=1f;
		Vector3 sale=new Vector3(1,1,1);
	
	
		aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/" +jezik); 
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(aset.ToString());
		XmlNode parent = doc.FirstChild;
		
		if (jezik == "Tajlandski")
		{
			PromeniFontZaTai();
		}
		else if (jezik!="Tajlandski")
		{
			VartiObicanFont();
		}
		
		
		for (int i=0;i<brojkeZaTekstove.Length;i++)
		{
			
			Tekstovi[i].text = parent.ChildNodes[brojkeZaTekstove[i]].InnerText;
			
			// Parsed with invariant culture so that a value like 0.8 reads the same on devices
			// that use a comma as the decimal separator.
			jedan=float.Parse(parent.ChildNodes[brojkeZaTekstove[i]].Attributes[0].Value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
			sale.x=jedan;
			sale.y=jedan;
			sale.z=jedan;
			Tekstovi[i].transform.localScale=sale;
			
		
		}

	
		
		if (jezik=="Arapski")
		{
			SrediArapskiObicni();
		}
		
	}
	
	private void PromeniFontZaTai()
	{
		for (int i=0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font=taiFont;
			Tekstovi[i].GetComponent<Renderer>().material=taiMaterijal;
		}
	}
	
	private void VartiObicanFont()
	{
		for (int i=0;i<brojkeZaTekstove.Length;i++)
		{
			Tekstovi[i].font=ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material=ObicanFontMaterijal;
		}
	}
	
	
	private void SrediArapskiObicni()
	{
		for (int i=0;i<brojkeZaTekstove.Length;i++)
		{
		}
	}
	
	
	
	
	
	
	
	
	

}
