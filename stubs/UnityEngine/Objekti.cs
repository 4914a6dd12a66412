// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour, MonoBehaviour
// (messages, SendMessage, coroutines, Invoke). Only what the game's scripts call, doing what Unity does with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ime = "";
		internal bool unisten;
		public virtual string name { get { return ime; } set { ime = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = ReferenceEquals(a, null) || a.unisten, bn = ReferenceEquals(b, null) || b.unisten;
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && this == null); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object o) { Destroy(o, 0f); }
		public static void Destroy(Object o, float t)
		{
			if (ReferenceEquals(o, null)) return;
			Motor.ZakaziUnistenje(o, t);
		}
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component ? ((Component)o).gameObject : o as GameObject;
			// Any object in a hierarchy marks its whole root as kept across scene loads, whereas
			// Unity applies DontDestroyOnLoad only to root objects and warns otherwise.
			if (go != null) go.transform.root.gameObject.trajan = true;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Motor.Kloniraj(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 pos, Quaternion rot) where T : Object { return (T)Motor.Kloniraj(original, pos, rot); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Motor.Scena().Where(g => g.activeInHierarchy).SelectMany(g => g.komponente).OfType<T>().ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum Space { Self = 1 }

	public sealed class GameObject : Object
	{
		internal List<Component> komponente = new List<Component>();
		internal bool aktivan = true, trajan, prefab;
		internal int redosled;
		Transform tr;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string ime)
		{
			name = ime;
			tr = new Transform();
			tr.PoveziSa(this);
			komponente.Add(tr);
			Motor.Registruj(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return aktivan; } }
		public bool activeInHierarchy
		{
			get { return !unisten && !prefab && aktivan && (tr.parent == null || tr.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool v)
		{
			if (aktivan == v || unisten) return;
			bool bio = activeInHierarchy;
			aktivan = v;
			if (bio != activeInHierarchy) Motor.PromenaAktivnosti(this, !bio);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t, true);
			c.PoveziSa(this);
			komponente.Add(c);
			if (c is TextMesh && GetComponent<Renderer>() == null) AddComponent<MeshRenderer>();
			Motor.NovaKomponenta(c);
			return c;
		}
		public T GetComponent<T>() { return komponente.Where(c => !c.unisten).OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return komponente.Where(c => !c.unisten).OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool iNeaktivne)
		{
			List<T> l = new List<T>();
			if (iNeaktivne || activeInHierarchy || prefab) l.AddRange(GetComponents<T>());
			foreach (Transform t in tr) l.AddRange(t.gameObject.GetComponentsInChildren<T>(iNeaktivne));
			return l.ToArray();
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.parent) { T c = t.gameObject.GetComponent<T>(); if (c != null) return c; }
			return default(T);
		}

		public void SendMessage(string metod) { SendMessage(metod, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string metod, object v) { SendMessage(metod, v, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string metod, SendMessageOptions o) { SendMessage(metod, null, o); }
		public void SendMessage(string metod, object v, SendMessageOptions o)
		{
			bool primio = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour mb in komponente.OfType<MonoBehaviour>().ToArray())
					if (!mb.unisten) primio |= mb.Pozovi(metod, v, true);
			if (!primio && o == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + metod + " has no receiver! (" + name + ")");
		}

		public static GameObject Find(string ime)
		{
			if (ime == null) return null;
			if (ime.Contains("/"))
			{
				string[] delovi = ime.TrimStart('/').Split('/');
				foreach (GameObject g in Motor.Scena())
					if (g.transform.parent == null && g.name == delovi[0] && g.activeInHierarchy)
					{
						Transform t = g.transform;
						for (int i = 1; i < delovi.Length && t != null; i++) t = t.Find(delovi[i]);
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject g in Motor.objekti)
				if (g.name == ime && g.activeInHierarchy) return g;
			return null;
		}
		public static GameObject[] FindGameObjectsWithTag(string t)
		{
			return Motor.Scena().Where(g => g.tag == t && g.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		GameObject go;
		internal virtual void PoveziSa(GameObject g) { go = g; }
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public void SendMessage(string m) { go.SendMessage(m); }
		public void SendMessage(string m, object v) { go.SendMessage(m, v); }
	}

	public class Behaviour : Component
	{
		bool ukljucen = true;
		public bool enabled
		{
			get { return ukljucen; }
			set
			{
				if (ukljucen == value) return;
				ukljucen = value;
				if (this is MonoBehaviour && gameObject.activeInHierarchy && ((MonoBehaviour)this).probudjen)
					Motor.Ukljuci((MonoBehaviour)this, value);
			}
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator telo;
		internal MonoBehaviour vlasnik;
		internal string ime;
		internal bool gotova;
		internal Coroutine ceka;
		internal float budiU = -1;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool probudjen, startovan, omogucen;
		internal List<Coroutine> korutine = new List<Coroutine>();
		internal List<KeyValuePair<float, string>> pozivi = new List<KeyValuePair<float, string>>();
		internal Dictionary<string, float> ponavljanja = new Dictionary<string, float>();
		static Dictionary<string, MethodInfo> metode = new Dictionary<string, MethodInfo>();

		public static void print(object o) { Debug.Log(o); }

		internal MethodInfo Metod(string ime)
		{
			string kljuc = GetType().FullName + ":" + ime;
			MethodInfo m;
			if (!metode.TryGetValue(kljuc, out m))
			{
				for (Type t = GetType(); t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(x => x.Name == ime && x.GetParameters().Length <= 1).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
				metode[kljuc] = m;
			}
			return m;
		}

		// calls a message method by name; returns whether this script has it
		internal bool Pozovi(string ime, object v, bool saVrednoscu)
		{
			MethodInfo m = Metod(ime);
			if (m == null) return false;
			ParameterInfo[] p = m.GetParameters();
			object[] arg = p.Length == 0 ? null : new object[] { Pretvori(v, p[0].ParameterType) };
			object r;
			try { r = m.Invoke(this, arg); }
			catch (TargetInvocationException e) { Motor.Izuzetak(e.InnerException, this, ime); return true; }
			if (r is IEnumerator) StartCoroutine((IEnumerator)r);
			return true;
		}
		static object Pretvori(object v, Type t)
		{
			if (v == null || t.IsInstanceOfType(v)) return v;
			if (t.IsPrimitive || t == typeof(string)) return Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
			return v;
		}

		public Coroutine StartCoroutine(IEnumerator e) { return Motor.PokreniKorutinu(this, e, null); }
		public Coroutine StartCoroutine(string ime) { return StartCoroutine(ime, null); }
		public Coroutine StartCoroutine(string ime, object v)
		{
			MethodInfo m = Metod(ime);
			if (m == null) { Debug.LogError("Coroutine '" + ime + "' couldn't be started!"); return null; }
			object[] arg = m.GetParameters().Length == 0 ? null : new object[] { v };
			return Motor.PokreniKorutinu(this, (IEnumerator)m.Invoke(this, arg), ime);
		}
		public void StopCoroutine(IEnumerator e) { foreach (Coroutine k in korutine.Where(k => k.telo == e)) k.gotova = true; }
		public void StopCoroutine(Coroutine c) { if (c != null) c.gotova = true; }
		public void StopCoroutine(string ime) { foreach (Coroutine k in korutine.Where(k => k.ime == ime)) k.gotova = true; }
		public void StopAllCoroutines() { foreach (Coroutine k in korutine) k.gotova = true; }

		public void Invoke(string ime, float t) { pozivi.Add(new KeyValuePair<float, string>(Time.time + t, ime)); }
		public void InvokeRepeating(string ime, float t, float ponavljanje)
		{
			pozivi.Add(new KeyValuePair<float, string>(Time.time + t, ime));
			// The repeat rate is kept per method name, so a second InvokeRepeating of the same
			// name also changes the rate of the first, whereas in Unity each keeps its own rate.
			ponavljanja[ime] = ponavljanje;
		}
		public void CancelInvoke() { pozivi.Clear(); ponavljanja.Clear(); }
		public void CancelInvoke(string ime) { pozivi.RemoveAll(p => p.Value == ime); ponavljanja.Remove(ime); }
		public bool IsInvoking(string ime) { return pozivi.Any(p => p.Value == ime); }
		public bool IsInvoking() { return pozivi.Count > 0; }
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float sekunde;
		public WaitForSeconds(float s) { sekunde = s; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class SerializeField : Attribute { }
	public class RangeAttribute : Attribute { public RangeAttribute(float a, float b) { } }
}
