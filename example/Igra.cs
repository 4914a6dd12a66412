// The host: what the Unity player does around the game's scripts. It loads scenes (built in code by the
// Scena* classes), runs frames, feeds the player's input from commands and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Domacin
{
	public static class Igra
	{
		/// <summary>
		/// Every Korak advances the game by this fixed step, one thirtieth of a second.
		/// </summary>
		public const float Frejm = 1f / 30f;
		/// <summary>
		/// A scene's index here is its index in graditelji, so both lists must stay in the same
		/// order.
		/// </summary>
		public static readonly string[] Imena = { "prva", "glavna", "Flappy", "FoodDrop", "WatchOut", "Spikes", "Jump", "Mastermind", "IksOks", "Smash" };
		static readonly Action[] graditelji = { Scena0.Gradi, Scena1.Gradi, Scena2.Gradi, Scena3.Gradi, Scena4.Gradi, Scena5.Gradi, Scena6.Gradi, Scena7.Gradi, Scena8.Gradi, Scena9.Gradi };


		// settings: the saved-game file, the device language, the app shell's microphone notice, a microphone WAV file
		public static void Pokreni(string prefs, string jezik = "Engleski", bool mikrofonObavestenje = false, string mikrofon = null, int? seme = null)
		{
			// The engine is reset first, then the game's statics are restored, then the settings
			// are applied, so scene 0 starts from the first launch's values.
			Motor.Resetuj();
			NoviProces();
			PlayerPrefs.Putanja = prefs;
			AndroidJavaObject.JezikUredjaja = jezik;
			AndroidJavaObject.MikrofonObavestenje = mikrofonObavestenje;
			Microphone.Uredjaji.Clear();
			if (mikrofon != null) { Microphone.Uredjaji.Add(Path.GetFileName(mikrofon)); Microphone.Wav = mikrofon; }
			if (seme.HasValue) UnityEngine.Random.InitState(seme.Value);
			Motor.GradiScenu = i =>
			{
				Gradnja.NovaScena();
				// An out-of-range index throws ArgumentException, which Komanda reports as an
				// error line.
				if (i < 0 || i >= graditelji.Length) throw new ArgumentException("no such scene: " + i);
				graditelji[i]();
			};
			// An unknown name gives -1.
			Motor.IndeksScene = ime => Array.IndexOf(Imena, ime);
			Motor.ImeScene = i => i >= 0 && i < Imena.Length ? Imena[i] : "?";
			Motor.UcitajScenu(0);
			Korak();
		}

		// a launch is a new process: the game's static fields start again from the values they had at the first launch
		static List<KeyValuePair<FieldInfo, object>> staticka;
		static void NoviProces()
		{
			// The snapshot is taken once, at the first launch: it holds every static field in the
			// game's assembly that is neither const nor readonly. Open generic types are skipped
			// because their fields can't be read.
			if (staticka == null)
				staticka = typeof(glavniEkran).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
					.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					.Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => new KeyValuePair<FieldInfo, object>(f, f.GetValue(null))).ToList();
			// Arrays are restored as shallow clones, so changes to their elements in one launch
			// never reach the snapshot.
			foreach (var p in staticka) p.Key.SetValue(null, p.Value is Array ? ((Array)p.Value).Clone() : p.Value);
		}

		public static void Korak() { Motor.Korak(Frejm); }
		/// <summary>
		/// Steps frames until s seconds have passed or the engine shuts down; Cekaj(1) runs about
		/// 30 frames.
		/// </summary>
		public static void Cekaj(float s) { for (float t = 0; t < s && !Motor.Ugasen; t += Frejm) Korak(); }

		public static GameObject Nadji(string ime)
		{
			GameObject g = GameObject.Find(ime);
			// GameObject.Find sees only active objects, so a hidden button fails here.
			if (g == null) throw new ArgumentException("nothing active is called " + ime);
			return g;
		}

		// the screen point of an object for the camera that sees it first there
		public static Vector3 Tacka(GameObject g)
		{
			Collider c = g.GetComponent<Collider>();
			Vector3 centar = c != null ? c.bounds.center : g.transform.position;
			// Cameras are tried from the highest depth down; the first camera whose ray through
			// the projected centre hits this very collider wins, so a collider in front is
			// skipped. An object without a collider takes the first camera.
			foreach (Camera k in Camera.allCameras.OrderByDescending(k => k.depth))
			{
				Vector3 p = k.WorldToScreenPoint(centar);
				RaycastHit h;
				if (c == null || (Physics.Raycast(k.ScreenPointToRay(p), out h) && h.collider == c)) return p;
			}
			Camera m = Camera.main;
			// If no camera sees the object and there is no main camera, the world centre itself is
			// returned.
			return m != null ? m.WorldToScreenPoint(centar) : centar;
		}

		public static void Pritisni(Vector3 p)
		{
			Input.mousePosition = p;
			Input.Pritisni(0);
			// A press is both a mouse button and a Began touch for finger 0, so scripts reading
			// either one see it in the next frame.
			Input.Dodiri.Add(new Touch { fingerId = 0, position = p, phase = TouchPhase.Began, tapCount = 1 });
			Korak();
		}
		public static void Pomeri(Vector3 p)
		{
			Vector3 pre = Input.mousePosition;
			Input.mousePosition = p;
			for (int i = 0; i < Input.Dodiri.Count; i++)
				if (Input.Dodiri[i].fingerId == 0) Input.Dodiri[i] = new Touch { fingerId = 0, position = p, deltaPosition = p - pre, phase = TouchPhase.Moved };
			Korak();
		}
		public static void Pusti(Vector3 p)
		{
			Input.mousePosition = p;
			Input.Pusti(0);
			// Any touch of finger 0 is replaced by an Ended touch at the release point.
			Input.Dodiri.RemoveAll(t => t.fingerId == 0);
			Input.Dodiri.Add(new Touch { fingerId = 0, position = p, phase = TouchPhase.Ended });
			Korak();
		}
		public static void Tapni(string ime) { Vector3 p = Tacka(Nadji(ime)); Pritisni(p); Pusti(p); }
		public static void Tapni(Vector3 p) { Pritisni(p); Pusti(p); }
		public static void Prevuci(Vector3 od, Vector3 @do, float sekunde = 0.5f)
		{
			Pritisni(od);
			// There are at least two moves, one per frame: 0.5 s gives 15, each i/15 of the way,
			// and the last lands exactly on the target.
			int n = Math.Max(2, (int)(sekunde / Frejm));
			for (int i = 1; i <= n; i++) Pomeri(od + (@do - od) * (i / (float)n));
			Pusti(@do);
		}
		/// <summary>
		/// The key is held for one frame and released in the next.
		/// </summary>
		public static void Taster(KeyCode k) { Input.PritisniTaster(k); Korak(); Input.PustiTaster(k); Korak(); }

		// one command line; false when the host is to stop
		public static bool Komanda(string red)
		{
			string[] d = red.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			// Blank lines and lines starting with # are skipped without an echo.
			if (d.Length == 0 || d[0].StartsWith("#")) return true;
			Motor.Ispisi("> " + red.Trim());
			try { return Izvrsi(d); }
			catch (ArgumentException e) { Motor.Ispisi("error: " + e.Message); return true; }
		}
		static bool Izvrsi(string[] d)
		{
			switch (d[0])
			{
				case "tap":
					// Exactly two arguments with a numeric first one mean a screen point; anything
					// else is an object name.
					if (d.Length == 3 && Broj(d[1]) != null) Tapni(new Vector3(Broj(d[1]).Value, Broj(d[2]).Value, 0));
					else Tapni(d[1]);
					break;
				case "drag":
					int k = 1;
					// Each end is a name or an X Y pair: "drag 10 20 Ball 1" goes from (10, 20) to
					// Ball in one second. With no duration the drag takes 0.5 s.
					Vector3 od = Mesto(d, ref k), cilj = Mesto(d, ref k);
					Prevuci(od, cilj, k < d.Length ? Broj(d[k]).Value : 0.5f);
					break;
				case "key": Taster((KeyCode)Enum.Parse(typeof(KeyCode), d[1], true)); break;
				case "tilt": Input.acceleration = new Vector3(Broj(d[1]).Value, d.Length > 2 ? Broj(d[2]).Value : 0, d.Length > 3 ? Broj(d[3]).Value : -1); break;
				case "wait": Cekaj(Broj(d[1]).Value); break;
				case "apppause":
					// The list is copied first, so handlers that change objects don't disturb the
					// loop; only "on" means paused.
					foreach (GameObject g in Motor.SviObjekti().Where(g => g.activeInHierarchy).ToArray()) g.SendMessage("OnApplicationPause", d[1] == "on", SendMessageOptions.DontRequireReceiver);
					break;
				case "unset": PlayerPrefs.DeleteKey(d[1]); break;
				case "show": Ekran(); break;
				case "quit": return false;
				default: Motor.Ispisi("unknown command: " + d[0]); break;
			}
			// Returns false, which stops the host, once the engine has shut down during the
			// command.
			return !Motor.Ugasen;
		}
		// an object by name or a screen point "X Y", from d[k] on
		static Vector3 Mesto(string[] d, ref int k)
		{
			// Two tokens are used only when both parse as numbers; otherwise one token is taken as
			// a name.
			if (k + 1 < d.Length && Broj(d[k]) != null && Broj(d[k + 1]) != null) { k += 2; return new Vector3(Broj(d[k - 2]).Value, Broj(d[k - 1]).Value, 0); }
			return Tacka(Nadji(d[k++]));
		}
		/// <summary>
		/// Invariant culture makes 0.5 parse the same on every locale.
		/// </summary>
		static float? Broj(string s) { float f; return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f) ? f : (float?)null; }

		// what the screen shows: the active texts and the active tappable objects
		public static void Ekran()
		{
			Motor.Ispisi("== scene " + Motor.TrenutnaScena + " " + Motor.ImeScene(Motor.TrenutnaScena) + " ==");
			// Empty texts are left out, and newlines print as a backslash and n so each text stays
			// on one line.
			foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>().Where(t => t.text != ""))
				Motor.Ispisi("  " + t.name + ": \"" + t.text.Replace("\n", "\\n") + "\"");
			// the surfaces: a renderer's texture and its tiling, its colour where it is not white
			string[] izgled = UnityEngine.Object.FindObjectsOfType<Renderer>().Select(r => r.sharedMaterial).Where(m => m != null && (m.mainTexture != null || m.color != Color.white))
				.Select(m => m.name + (m.mainTexture == null ? "" : "=" + m.mainTexture.name) + (m.mainTextureScale.x == 1 && m.mainTextureScale.y == 1 ? "" : FormattableString.Invariant($" {m.mainTextureScale.x}x{m.mainTextureScale.y}"))
					+ (m.color == Color.white ? "" : " " + m.color)).ToArray();
			if (izgled.Length > 0) Motor.Ispisi("  looks: " + string.Join(", ", izgled));
			// Every enabled collider counts as a button, triggers included.
			Motor.Ispisi("  buttons: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Collider>().Where(c => c.enabled).Select(c => c.name)));
		}
	}
}
