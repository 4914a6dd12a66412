// Stand-in for the Android side of the game: UnityEngine.AndroidJavaClass / AndroidJavaObject for
// "com.unity3d.player.UnityPlayer" and its "currentActivity". Each Call is logged with its arguments; the calls
// whose answer the game waits for are answered as the app shell does, by a message to the "Komunikacija"
// object on the next frame. The app shell plays no ad and sells nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		// host settings: the device language, whether the app shell asks for the microphone notice, internet
		public static string JezikUredjaja = "Engleski";
		public static bool MikrofonObavestenje;
		public static bool ImaInternet = true;
		public static List<string> Pozivi = new List<string>();

		protected string ime;
		public AndroidJavaObject(string ime) { this.ime = ime; }
		public void Dispose() { }
		public T GetStatic<T>(string polje) { return (T)(object)new AndroidJavaObject(polje); }

		public void Call(string metod, params object[] arg)
		{
			string s = metod + "(" + string.Join(", ", arg.Select(a => "\"" + a + "\"")) + ")";
			Pozivi.Add(s);
			Motor.Ispisi("native: " + s);
			// on start the shell also tells whether the device has a microphone
			if (metod == "UpalioSe") Odgovori("MikrofonEkran", Microphone.devices.Length > 0 ? "ima" : "nema");
			string[] odgovor = Odgovor(metod);
			if (odgovor != null) Odgovori(odgovor[0], odgovor[1]);
		}

		static string[] Odgovor(string metod)
		{
			switch (metod)
			{
				// the shell asks for the microphone notice on a device with a microphone, once it knows the game's language
				case "UpalioSe": return MikrofonObavestenje && Microphone.devices.Length > 0 && PlayerPrefs.HasKey("jezik") ? new[] { "PrikaziMic", "prikazi" } : new[] { "PodesiJezik", JezikUredjaja };
				case "ProveriNet": return new[] { "ProverioNet", ImaInternet ? "ima" : "nema" };
				case "ProveriVideokovceg": return new[] { "ProverioReklame", ImaInternet ? "ima" : "nema" };
				case "PustiVideoReklame": return new[] { "OdgledaoCeoVideo", "jeste" };
			}
			return null;
		}

		// UnitySendMessage: delivered on the next frame, like the app shell's answers
		static void Odgovori(string metod, string arg)
		{
			GameObject g = new GameObject("AndroidOdgovor");
			g.AddComponent<Isporuka>().Postavi(metod, arg);
		}

		class Isporuka : MonoBehaviour
		{
			string metod, arg;
			public void Postavi(string m, string a) { metod = m; arg = a; }
			void Update()
			{
				Destroy(gameObject);
				GameObject k = GameObject.Find("Komunikacija");
				Motor.Ispisi("native answer: " + metod + "(\"" + arg + "\")");
				if (k != null) k.SendMessage(metod, arg);
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string ime) : base(ime) { }
	}
}
