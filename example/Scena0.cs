// Scene 0 (boot): first-launch save seeding, the native bridge, Google Play, the microphone notice, screenshots.
using UnityEngine;
using static Domacin.Gradnja;

namespace Domacin
{
	public static class Scena0
	{
		public static void Gradi()
		{
			Kamera("Main Camera", "MainCamera");
			Skripta<prvaScena>(Novi("PrvaScena"));
			GameObject google = Novi("GooglePlay");
			GPlaySkripta gplay = Skripta<GPlaySkripta>(google);
			// the scripts that live on across scenes are made once, as their scripts keep one
			bool imaKom = GameObject.Find("Komunikacija") != null;
			GameObject micDijalog = Novi("micDijalog", null, false);
			GameObject xml = Novi("xmlMic", micDijalog);
			xmlPrvaScena x = Skripta<xmlPrvaScena>(xml);
			x.TextMic = Tekst("TextMic", micDijalog);
			Popuni(x);
			GameObject ok = Dugme("OKDugme", micDijalog);
			mikrofonEkran m = Skripta<mikrofonEkran>(micDijalog);
			Izvor(micDijalog);
			m.dugme = Izvor(ok, "klik");
			if (!imaKom)
			{
				Komunikacija k = Skripta<Komunikacija>(Novi("Komunikacija"));
				k.IzUnity = false;
				k.micDijalog = micDijalog;
				k.xmlMic = xml;
				k.googleLeader = gplay;
				k.blokadazbogChartboost = Novi("blokadazbogChartboost", k.gameObject, false);
			}
			Skripta<ScreenShot>(Novi("ScreenShot"));
		}
	}
}
