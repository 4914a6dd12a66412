// Stand-in for the Unity engine's rendering side: renderers, materials, textures, fonts, text meshes, cameras.
// Nothing is drawn: each member keeps the value it is given, so the host and tests can read what the screen shows;
// a renderer that comes into or leaves the cameras' view gets OnBecameVisible / OnBecameInvisible.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	// a blank placeholder for art: only its name (the Resources path) and size
	public class Texture2D : Texture
	{
		public Texture2D(int w, int h) { width = w; height = h; }
	}

	public class Sprite : Object { }

	public class Material : Object
	{
		Dictionary<string, Texture> teksture = new Dictionary<string, Texture>();
		Dictionary<string, Vector2> skale = new Dictionary<string, Vector2>();
		Dictionary<string, float> brojevi = new Dictionary<string, float>();
		public Color color = Color.white;
		public Material() { }
		internal Material Kopija() { Material m = new Material(); Kopiraj(this, m); return m; }
		static void Kopiraj(Material iz, Material u)
		{
			u.name = iz.name; u.color = iz.color;
			u.teksture = new Dictionary<string, Texture>(iz.teksture);
			u.skale = new Dictionary<string, Vector2>(iz.skale);
			u.brojevi = new Dictionary<string, float>(iz.brojevi);
		}
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public Texture GetTexture(string s) { Texture t; return teksture.TryGetValue(s, out t) ? t : null; }
		public void SetTexture(string s, Texture t) { teksture[s] = t; }
		public Vector2 GetTextureScale(string s) { Vector2 v; return skale.TryGetValue(s, out v) ? v : Vector2.one; }
		public void SetTextureScale(string s, Vector2 v) { skale[s] = v; }
		/// <summary>
		/// Only the "_Color" name is stored and any other name is dropped, unlike Unity, which
		/// keeps a color under each property name.
		/// </summary>
		public void SetColor(string s, Color c) { if (s == "_Color") color = c; }
		/// <summary>
		/// The name is ignored: this one stored color comes back for any property.
		/// </summary>
		public Color GetColor(string s) { return color; }
		public void SetFloat(string s, float f) { brojevi[s] = f; }
		public float GetFloat(string s) { float f; return brojevi.TryGetValue(s, out f) ? f : 0; }
	}

	public class Renderer : Component
	{
		Material[] materijali = new Material[] { new Material() };
		bool deljeni = true;
		public bool enabled = true;
		public int sortingOrder;
		public string sortingLayerName = "Default";
		// Unity gives this renderer its own copy of the shared material the first time .material is read
		public Material material
		{
			get { if (deljeni) { materijali = materijali.Select(m => m == null ? null : m.Kopija()).ToArray(); deljeni = false; } return materijali[0]; }
			set { materijali[0] = value; deljeni = false; }
		}
		public Material sharedMaterial { get { return materijali[0]; } set { materijali[0] = value; deljeni = true; } }
		/// <summary>
		/// A box at the object's position sized by its world scale, with mesh and rotation ignored,
		/// unlike Unity, which bounds the rendered geometry.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		// OnBecameVisible / OnBecameInvisible once a frame: seen while enabled, active and inside an enabled camera's view
		bool vidljiv;
		internal static void Vidljivost()
		{
			Camera[] kamere = Camera.allCameras;
			foreach (Renderer r in Motor.Scena().SelectMany(g => g.komponente).OfType<Renderer>().ToArray())
			{
				bool v = r.enabled && r.gameObject.activeInHierarchy && kamere.Any(k => k.Vidi(r));
				if (v == r.vidljiv) continue;
				r.vidljiv = v;
				r.gameObject.SendMessage(v ? "OnBecameVisible" : "OnBecameInvisible", null, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	public class MeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Color color = Color.white; }
	public class LineRenderer : Renderer
	{
		public Vector3[] Tacke = new Vector3[2];
		public void SetPosition(int i, Vector3 p) { Tacke[i] = p; }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 c, Vector3 s) { center = c; size = s; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Intersects(Bounds o)
		{
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}
	}

	public class Font : Object { public Material material; }

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
	}

	public class Gradient
	{
		public Color Boja = Color.white;
		/// <summary>
		/// Gives the same color for every t, unlike Unity, which blends between the gradient's
		/// keys.
		/// </summary>
		public Color Evaluate(float t) { return Boja; }
	}

	// an orthographic camera looking down +z: screen pixels map to world x, y around its position
	public class Camera : Behaviour
	{
		public float orthographicSize = 5, depth, aspect = (float)Screen.width / Screen.height;
		public Color backgroundColor = Color.black;
		public int cullingMask = -1;
		public static Camera main
		{
			get
			{
				Camera[] sve = allCameras;
				// With no camera tagged MainCamera this falls back to the first enabled camera,
				// unlike Unity, which gives null.
				return sve.FirstOrDefault(c => c.tag == "MainCamera") ?? sve.FirstOrDefault();
			}
		}
		public static Camera[] allCameras { get { return Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToArray(); } }
		float Jedinica { get { return 2f * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Jedinica, c.y + (p.y - Screen.height / 2f) * Jedinica, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / Jedinica + Screen.width / 2f, (w.y - c.y) / Jedinica + Screen.height / 2f, w.z - c.z);
		}
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, 0));
			return new Ray(o, Vector3.forward);
		}
		internal bool Vidi(Renderer r)
		{
			Bounds b = r.bounds;
			Vector3 c = transform.position;
			float v = orthographicSize, s = v * aspect;
			return (cullingMask & (1 << r.gameObject.layer)) != 0 && b.max.x >= c.x - s && b.min.x <= c.x + s && b.max.y >= c.y - v && b.min.y <= c.y + v;
		}
	}
}
