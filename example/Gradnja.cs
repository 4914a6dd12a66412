// The host's scene-building kit: what the Unity editor would hold in a scene file, made in code.
// Art is blank: textures, materials, fonts and sounds are named placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Domacin
{
	public static class Gradnja
	{
		/// <summary>
		/// Counts the tap-grid slots Dugme has handed out since the last NovaScena; Dugme turns the
		/// count into a column and a row.
		/// </summary>
		static int mesto;
		/// <summary>
		/// Igra's scene builder calls this before each scene, so every scene's buttons start again
		/// from the grid's first slot.
		/// </summary>
		internal static void NovaScena() { mesto = 0; }

		public static GameObject Novi(string ime, GameObject roditelj = null, bool aktivan = true)
		{
			GameObject g = new GameObject(ime);
			// With worldPositionStays false the new object keeps its identity local transform, so
			// it sits at the parent's origin.
			if (roditelj != null) g.transform.SetParent(roditelj.transform, false);
			if (!aktivan) g.SetActive(false);
			return g;
		}
		// a tappable object: a box collider at a free place of the screen, so a tap by name reaches it
		public static GameObject Dugme(string ime, GameObject roditelj = null, bool aktivan = true)
		{
			GameObject g = Novi(ime, roditelj, aktivan);
			g.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.2f);
			// Nine columns 0.7 apart run from x -2.8 to 2.8, and rows 0.7 apart run upward from y
			// -4.6; mesto 10 gives column 1, row 1, so (-2.1, -3.9, 0). The position is set in
			// world space after parenting, and 0.6-wide boxes leave a 0.1 gap, so neighbouring
			// buttons never overlap.
			g.transform.position = new Vector3(-2.8f + (mesto % 9) * 0.7f, -4.6f + (mesto / 9) * 0.7f, 0);
			mesto++;
			return g;
		}
		public static TextMesh Tekst(string ime, GameObject roditelj = null, bool aktivan = true)
		{
			return Novi(ime, roditelj, aktivan).AddComponent<TextMesh>();
		}
		public static T Skripta<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }
		public static AudioClip Zvuk(string ime, float duzina = 1) { return new AudioClip { name = ime, Duzina = duzina }; }
		public static AudioClip[] Zvuci(string ime, int n, float duzina = 1)
		{
			AudioClip[] z = new AudioClip[n];
			// Names are numbered from 0: Zvuci("kap", 3) gives kap0, kap1 and kap2.
			for (int i = 0; i < n; i++) z[i] = Zvuk(ime + i, duzina);
			return z;
		}
		public static AudioSource Izvor(GameObject g, string klip = null, float duzina = 1)
		{
			AudioSource a = g.AddComponent<AudioSource>();
			if (klip != null) a.clip = Zvuk(klip, duzina);
			return a;
		}
		public static Material Materijal(string ime) { return new Material { name = ime }; }
		public static Font Font(string ime) { return new Font { name = ime, material = Materijal(ime) }; }
		public static Camera Kamera(string ime, string tag = "Untagged")
		{
			GameObject g = Novi(ime);
			g.tag = tag;
			// At z -10 the camera stands behind everything the scenes place at z 0 to -4.5.
			g.transform.position = new Vector3(0, 0, -10);
			return g.AddComponent<Camera>();
		}
		public static Animation Animacija(GameObject g, params string[] klipovi)
		{
			Animation a = g.AddComponent<Animation>();
			foreach (string k in klipovi) a.AddClip(new AnimationClip(), k);
			return a;
		}
		public static GameObject[] Niz(string ime, int n, GameObject roditelj = null, bool dugmad = false, bool aktivan = true)
		{
			GameObject[] niz = new GameObject[n];
			// With dugmad each element takes its own grid slot, in order.
			for (int i = 0; i < n; i++) niz[i] = dugmad ? Dugme(ime + i, roditelj, aktivan) : Novi(ime + i, roditelj, aktivan);
			return niz;
		}

		// the editor's defaults for what a scene leaves to art: every public field still empty gets a placeholder
		// named after the field (an object under g, a material, a font, a sound); arrays get the lengths given
		public static void Popuni(MonoBehaviour s, params object[] duzine)
		{
			Dictionary<string, int> d = new Dictionary<string, int>();
			// The arguments are pairs of name and length, as in Popuni(s, "ikone", 2); a trailing
			// odd element is ignored, and a repeated name keeps its last length.
			for (int i = 0; i + 1 < duzine.Length; i += 2) d[(string)duzine[i]] = (int)duzine[i + 1];
			foreach (FieldInfo f in s.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type t = f.FieldType;
				if (t.IsArray)
				{
					int n;
					Array a = f.GetValue(s) as Array;
					// An array is rebuilt only when a length is given for it and it is null or
					// shorter than that length.
					if (!d.TryGetValue(f.Name, out n) || (a != null && a.Length >= n)) continue;
					Array nov = Array.CreateInstance(t.GetElementType(), n);
					// Non-null elements stay at their index; the rest get placeholders named after
					// the field plus the index, for example ikone1.
					for (int i = 0; i < n; i++) nov.SetValue(a != null && i < a.Length && a.GetValue(i) != null ? a.GetValue(i) : Praznina(t.GetElementType(), f.Name + i, s.gameObject), i);
					f.SetValue(s, nov);
				}
				else if (f.GetValue(s) == null || (f.GetValue(s) is UnityEngine.Object && (UnityEngine.Object)f.GetValue(s) == null))
				{
					object v = Praznina(t, f.Name, s.gameObject);
					// For types Praznina has no placeholder for, the field stays as it was.
					if (v != null) f.SetValue(s, v);
				}
			}
		}
		/// <summary>
		/// Transform and Renderer are tested before the general Component case; MonoBehaviour
		/// scripts are never made up, and object placeholders become children of g.
		/// </summary>
		static object Praznina(Type t, string ime, GameObject g)
		{
			if (t == typeof(GameObject)) return Novi(ime, g);
			if (t == typeof(Transform)) return Novi(ime, g).transform;
			if (t == typeof(Material)) return Materijal(ime);
			if (t == typeof(Font)) return Font(ime);
			if (t == typeof(AudioClip)) return Zvuk(ime);
			if (t == typeof(Texture) || t == typeof(Texture2D)) return new Texture2D(2, 2) { name = ime };
			if (t == typeof(Sprite)) return new Sprite { name = ime };
			if (t == typeof(Renderer)) return Novi(ime, g).AddComponent<MeshRenderer>();
			if (typeof(Component).IsAssignableFrom(t) && !typeof(MonoBehaviour).IsAssignableFrom(t)) return Novi(ime, g).AddComponent(t);
			return null;
		}
	}
}
