/*
 * Keeps the screen awake, writes starting save data once per install and counts launches in
 * "rate".
 */
using UnityEngine;

public class prvaScena : MonoBehaviour {
	public static bool nijePrvaSesija=false;
	// Use this for initialization
	void Start () {
	Screen.sleepTimeout=SleepTimeout.NeverSleep;
	
		// The branch is gated on "PrviPut", which it sets itself, so it runs only while that key
		// is absent.
		if (!PlayerPrefs.HasKey("PrviPut"))
		{
		PlayerPrefs.SetInt("prviput",1);
		  
			PlayerPrefs.SetInt("BrojPotions",1);
			KontrolaEnergija.tutorijalUklj=true;
			PlayerPrefs.SetString("PrviPut","sad");

			// Each room starts with 35 energy and a saved timestamp, stored as the text of
			// DateTime.ToBinary.
			int energija=35;
			PlayerPrefs.SetInt("EnergijaSpavacaSoba",energija);
			PlayerPrefs.SetString("StaroVremeSpavacaSoba",System.DateTime.Now.ToBinary().ToString());
			
			int energija1=35;
			PlayerPrefs.SetInt("EnergijaSobaIgra",energija1);
			PlayerPrefs.SetString("StaroVremeSobaIgra",System.DateTime.Now.ToBinary().ToString());
			
			int energija2=35;
			PlayerPrefs.SetInt("EnergijaSobaDress",energija2);
			PlayerPrefs.SetString("StaroVremeSobaDress",System.DateTime.Now.ToBinary().ToString());
			
			
			int energija3=35;
			PlayerPrefs.SetInt("EnergijaKuhinja",energija3);
			PlayerPrefs.SetString("StaroVremeKuhinja",System.DateTime.Now.ToBinary().ToString());
			
			
			int energija4=35;
			PlayerPrefs.SetInt("EnergijaKupatilo",energija4);
			PlayerPrefs.SetString("StaroVremeKupatilo",System.DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetInt("naocare",-1);
			PlayerPrefs.SetInt("tempnaocare",-1);
			
			int brojacRate=PlayerPrefs.GetInt("rate",0);
			int brojacRate2=brojacRate+1;
			PlayerPrefs.SetInt("rate",brojacRate2);
		}
		else
		{
			// The first launch stores rate 1, so the second launch stores 2 and sets
			// nijePrvaSesija. Every later launch keeps it true.
			int brojacRate=PlayerPrefs.GetInt("rate");
			int brojacRate2=brojacRate+1;
			PlayerPrefs.SetInt("rate",brojacRate2);
			
			if (brojacRate2>1)
		{
			nijePrvaSesija=true;
			}
		}
		
		
	}
}
