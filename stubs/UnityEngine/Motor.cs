// Stand-in for the Unity engine's player loop: it keeps the scene's objects, calls the scripts' messages
// (Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy), runs coroutines and
// Invoke, steps physics and animation, destroys objects and loads scenes at the end of a frame.
// The host drives it with Korak (one frame) and gives it the scene builders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Motor
	{
		internal static List<GameObject> objekti = new List<GameObject>();
		static int brojac;
		static bool gradiSe;
		static List<KeyValuePair<float, Object>> zaUnistenje = new List<KeyValuePair<float, Object>>();
		static object trazenaScena;
		// host: builds scene N (index) on the objects it creates; names maps a scene name to its index
		public static Action<int> GradiScenu;
		public static Func<string, int> IndeksScene = s => { int i; return int.TryParse(s, out i) ? i : -1; };
		public static Func<int, string> ImeScene = i => i.ToString();
		public static int TrenutnaScena = -1;
		// host: where the engine prints (Debug.Log, sounds, native calls)
		public static TextWriter Izlaz = Console.Out;
		public static List<string> Zapis = new List<string>();
		public static bool Ugasen;
		public static List<Exception> Greske = new List<Exception>();

		public static void Ispisi(string s) { Zapis.Add(s); if (Izlaz != null) Izlaz.WriteLine(s); }

		internal static void Registruj(GameObject g) { g.redosled = brojac++; objekti.Add(g); }
		internal static IEnumerable<GameObject> Scena() { return objekti.Where(g => !g.unisten && !g.prefab).ToArray(); }
		public static IEnumerable<GameObject> SviObjekti() { return Scena(); }

		// a prefab: kept out of the scene (not found, not updated), copied by Instantiate
		public static GameObject Prefab(GameObject g) { g.prefab = true; foreach (Transform t in g.transform) Prefab(t.gameObject); return g; }

		internal static void NovaKomponenta(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || gradiSe || !c.gameObject.activeInHierarchy) return;
			Probudi(mb);
		}
		static void Probudi(MonoBehaviour mb)
		{
			if (mb.probudjen) return;
			mb.probudjen = true;
			mb.Pozovi("Awake", null, false);
			if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.unisten) Ukljuci(mb, true);
		}
		// OnEnable and OnDisable alternate, as in Unity: one is delivered only after the other (an object activated
		// from a parent's OnEnable gets its OnEnable once)
		internal static void Ukljuci(MonoBehaviour mb, bool da)
		{
			if (mb.omogucen == da) return;
			mb.omogucen = da;
			mb.Pozovi(da ? "OnEnable" : "OnDisable", null, false);
		}

		internal static void PromenaAktivnosti(GameObject g, bool upaljen)
		{
			if (gradiSe) return;
			foreach (MonoBehaviour mb in g.GetComponentsInChildren<MonoBehaviour>(true))
			{
				if (mb.gameObject.activeInHierarchy != upaljen) continue;
				if (upaljen) { if (!mb.probudjen) Probudi(mb); else if (mb.enabled) Ukljuci(mb, true); }
				else if (mb.probudjen)
				{
					if (mb.enabled) Ukljuci(mb, false);
					foreach (Coroutine k in mb.korutine) k.gotova = true;
				}
			}
		}

		// the host builds a scene between these two calls: scripts get Awake and OnEnable once all objects exist
		public static void PocniGradnju() { gradiSe = true; }
		public static void ZavrsiGradnju()
		{
			gradiSe = false;
			foreach (GameObject g in Scena().Where(g => g.activeInHierarchy).OrderBy(g => g.redosled))
				foreach (MonoBehaviour mb in g.komponente.OfType<MonoBehaviour>().ToArray())
					if (!mb.unisten && g.activeInHierarchy) Probudi(mb);
		}

		public static void UcitajScenu(object scena) { trazenaScena = scena; }
		static void PromeniScenu()
		{
			object s = trazenaScena; trazenaScena = null;
			int indeks = s is int ? (int)s : IndeksScene((string)s);
			foreach (GameObject g in Scena().Where(g => !g.transform.root.gameObject.trajan).ToArray())
				if (g.transform.parent == null) Unisti(g);
			objekti.RemoveAll(g => g.unisten);
			TrenutnaScena = indeks;
			Time.timeSinceLevelLoad = 0;
			Ispisi("[scene " + indeks + " " + ImeScene(indeks) + "]");
			PocniGradnju();
			try { GradiScenu(indeks); }
			finally { ZavrsiGradnju(); }
		}

		public static Action FizikaKorak;

		// one frame of dt seconds (real time); scaled time follows Time.timeScale
		public static void Korak(float dt)
		{
			float skal = dt * Time.timeScale;
			Time.deltaTime = skal; Time.unscaledDeltaTime = dt;
			Time.time += skal; Time.realtimeSinceStartup += dt; Time.timeSinceLevelLoad += skal; Time.frameCount++;
			MonoBehaviour[] svi = Scena().SelectMany(g => g.komponente.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour mb in svi)
				if (Ziv(mb) && !mb.startovan) { mb.startovan = true; mb.Pozovi("Start", null, false); }
			Time.fiksno += skal;
			// Every whole fixed step that fits in the accumulated scaled time runs, with no cap,
			// whereas Unity limits the catch-up by Time.maximumDeltaTime; a 1 s frame with 0.02 s
			// steps runs 50 FixedUpdates here.
			while (Time.fiksno >= Time.fixedDeltaTime)
			{
				Time.fiksno -= Time.fixedDeltaTime;
				float d = Time.deltaTime; Time.deltaTime = Time.fixedDeltaTime;
				Fizika.Korak(Time.fixedDeltaTime);
				if (FizikaKorak != null) FizikaKorak();
				foreach (MonoBehaviour mb in svi) if (Ziv(mb) && mb.startovan) mb.Pozovi("FixedUpdate", null, false);
				Time.deltaTime = d;
			}
			// as in Unity, a script enabled during the Update pass gets its first Update in the next frame
			foreach (MonoBehaviour mb in svi.Where(mb => Ziv(mb) && mb.startovan).ToArray()) if (Ziv(mb)) mb.Pozovi("Update", null, false);
			foreach (MonoBehaviour mb in svi) if (!mb.unisten) PokreniPozive(mb);
			foreach (MonoBehaviour mb in svi) if (mb.gameObject.activeInHierarchy && !mb.unisten) NastaviKorutine(mb, false);
			foreach (MonoBehaviour mb in svi) if (Ziv(mb) && mb.startovan) mb.Pozovi("LateUpdate", null, false);
			Animation.KorakSvih(skal);
			AudioSource.KorakSvih(dt);
			Renderer.Vidljivost();
			foreach (MonoBehaviour mb in svi) if (mb.gameObject.activeInHierarchy && !mb.unisten) NastaviKorutine(mb, true);
			foreach (var p in zaUnistenje.Where(p => p.Key <= Time.time).ToArray()) { zaUnistenje.Remove(p); Unisti(p.Value); }
			objekti.RemoveAll(g => g.unisten);
			Input.KrajFrejma();
			if (Ugasen) { Zatvori(); return; }
			if (trazenaScena != null) PromeniScenu();
		}
		// Application.Quit takes effect at the end of its frame: OnApplicationQuit to the active objects, then all are destroyed
		static void Zatvori()
		{
			foreach (GameObject g in Scena().Where(g => g.activeInHierarchy).ToArray()) g.SendMessage("OnApplicationQuit", SendMessageOptions.DontRequireReceiver);
			foreach (GameObject g in Scena().Where(g => g.transform.parent == null).ToArray()) { g.SetActive(false); Unisti(g); }
			objekti.RemoveAll(g => g.unisten);
		}
		static bool Ziv(MonoBehaviour mb) { return !mb.unisten && mb.enabled && mb.probudjen && mb.gameObject.activeInHierarchy; }

		static void PokreniPozive(MonoBehaviour mb)
		{
			foreach (var p in mb.pozivi.Where(p => p.Key <= Time.time).ToArray())
			{
				mb.pozivi.Remove(p);
				float ponovo;
				if (mb.ponavljanja.TryGetValue(p.Value, out ponovo)) mb.pozivi.Add(new KeyValuePair<float, string>(p.Key + Math.Max(ponovo, 0.001f), p.Value));
				mb.Pozovi(p.Value, null, false);
			}
		}

		internal static Coroutine PokreniKorutinu(MonoBehaviour mb, IEnumerator e, string ime)
		{
			Coroutine k = new Coroutine { telo = e, vlasnik = mb, ime = ime };
			if (!mb.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + mb.name + "' is inactive!"); k.gotova = true; return k; }
			mb.korutine.Add(k);
			Dalje(k);
			return k;
		}
		static void NastaviKorutine(MonoBehaviour mb, bool krajFrejma)
		{
			foreach (Coroutine k in mb.korutine.ToArray())
			{
				if (k.gotova) continue;
				if (krajFrejma != (k.telo.Current is WaitForEndOfFrame)) continue;
				if (k.ceka != null && !k.ceka.gotova) continue;
				if (k.budiU >= 0 && Time.time < k.budiU) continue;
				Dalje(k);
			}
			mb.korutine.RemoveAll(k => k.gotova);
		}
		static void Dalje(Coroutine k)
		{
			bool ima;
			try { ima = k.telo.MoveNext(); }
			catch (Exception e) { k.gotova = true; Izuzetak(e, k.vlasnik, "coroutine"); return; }
			k.ceka = null; k.budiU = -1;
			if (!ima) { k.gotova = true; return; }
			object y = k.telo.Current;
			// An AsyncOperation yield sets no wait, so the coroutine resumes next frame as it
			// would after null, whereas Unity resumes it only once the operation is done.
			if (y is WaitForSeconds) k.budiU = Time.time + ((WaitForSeconds)y).sekunde;
			else if (y is Coroutine) k.ceka = (Coroutine)y;
			else if (y is IEnumerator) k.ceka = PokreniKorutinu(k.vlasnik, (IEnumerator)y, null);
			else if (y is AsyncOperation) { }
		}

		internal static void Izuzetak(Exception e, Object gde, string sta)
		{
			Greske.Add(e);
			Ispisi("Exception in " + gde.GetType().Name + "." + sta + " on " + gde.name + ": " + e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void ZakaziUnistenje(Object o, float t) { zaUnistenje.Add(new KeyValuePair<float, Object>(Time.time + t, o)); }
		internal static void Unisti(Object o)
		{
			if (o == null) return;
			GameObject g = o as GameObject;
			if (g != null)
			{
				if (g.activeInHierarchy) PromenaAktivnosti(g, false);
				foreach (Transform t in g.transform) Unisti(t.gameObject);
				foreach (MonoBehaviour mb in g.komponente.OfType<MonoBehaviour>()) if (mb.probudjen) mb.Pozovi("OnDestroy", null, false);
				foreach (Component c in g.komponente) c.unisten = true;
				if (g.transform.parent != null) g.transform.parent.deca.Remove(g.transform);
				g.unisten = true;
				return;
			}
			Component c2 = (Component)o;
			if (c2 is MonoBehaviour && c2.gameObject.activeInHierarchy && ((MonoBehaviour)c2).enabled) Ukljuci((MonoBehaviour)c2, false);
			// OnDestroy goes to a script even if it never got Awake, whereas Unity sends OnDestroy
			// only to scripts whose object was once active, which the GameObject branch above
			// checks through probudjen.
			if (c2 is MonoBehaviour) ((MonoBehaviour)c2).Pozovi("OnDestroy", null, false);
			c2.unisten = true;
			c2.gameObject.komponente.Remove(c2);
		}

		// Instantiate: copies the object tree; public and [SerializeField] fields are copied, references inside the copied tree point at the copies
		internal static Object Kloniraj(Object original, Vector3? pos, Quaternion? rot)
		{
			GameObject izvor = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> mapa = new Dictionary<object, object>();
			bool g = gradiSe; gradiSe = true;
			GameObject kopija = KopirajStablo(izvor, mapa);
			foreach (var p in mapa.Where(p => p.Key is Component && !(p.Key is Transform)).ToArray()) KopirajPolja(p.Key, p.Value, mapa);
			kopija.name = izvor.name + "(Clone)";
			if (pos.HasValue) kopija.transform.position = pos.Value;
			if (rot.HasValue) kopija.transform.rotation = rot.Value;
			gradiSe = g;
			if (!gradiSe && kopija.activeInHierarchy)
				foreach (MonoBehaviour mb in kopija.GetComponentsInChildren<MonoBehaviour>()) Probudi(mb);
			return original is Component ? (Object)mapa[original] : kopija;
		}
		static GameObject KopirajStablo(GameObject izvor, Dictionary<object, object> mapa)
		{
			GameObject k = new GameObject(izvor.name) { tag = izvor.tag, layer = izvor.layer };
			k.aktivan = izvor.aktivan;
			mapa[izvor] = k; mapa[izvor.transform] = k.transform;
			k.transform.localPosition = izvor.transform.localPosition;
			k.transform.localRotation = izvor.transform.localRotation;
			k.transform.localScale = izvor.transform.localScale;
			foreach (Component c in izvor.komponente)
			{
				if (c is Transform) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.PoveziSa(k); k.komponente.Add(n); mapa[c] = n;
			}
			foreach (Transform t in izvor.transform) KopirajStablo(t.gameObject, mapa).transform.SetParent(k.transform, false);
			return k;
		}
		static void KopirajPolja(object iz, object u, Dictionary<object, object> mapa)
		{
			for (Type t = iz.GetType(); t != null && t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool engine = t.Assembly == typeof(Object).Assembly;
					if (!engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (engine && (f.Name == "korutine" || f.Name == "pozivi" || f.Name == "ponavljanja" || f.Name == "probudjen" || f.Name == "startovan" || f.Name == "omogucen")) continue;
					object v = f.GetValue(iz);
					if (engine && v is Material) v = ((Material)v).Kopija();
					f.SetValue(u, Mapiraj(v, mapa));
				}
		}
		static object Mapiraj(object v, Dictionary<object, object> mapa)
		{
			object n;
			// Only references found in the map and arrays of engine objects are redirected to the
			// copies, so a List field or any other array stays the same instance in the original
			// and the clone, whereas Unity's Instantiate gives the clone its own serialized lists
			// and arrays. Public fields of types Unity does not serialize, such as a Dictionary,
			// stay at their defaults in Unity but are copied by reference here.
			if (v != null && !(v is string) && mapa.TryGetValue(v, out n)) return n;
			Array a = v as Array;
			if (a != null && a.GetType().GetElementType().IsSubclassOf(typeof(Object)))
			{
				Array b = (Array)a.Clone();
				for (int i = 0; i < b.Length; i++) b.SetValue(Mapiraj(b.GetValue(i), mapa), i);
				return b;
			}
			return v;
		}

		// the host starts over (tests): no objects, time at zero
		public static void Resetuj()
		{
			foreach (GameObject g in objekti.ToArray()) g.unisten = true;
			objekti.Clear(); zaUnistenje.Clear(); trazenaScena = null; Ugasen = false; Greske.Clear(); Zapis.Clear();
			Time.Resetuj(); Input.Resetuj(); Fizika.Resetuj(); Social.Active = null;
		}
	}
}
