// Stand-in for the Unity engine's runtime services: Time, Input, PlayerPrefs, Resources, Application,
// SceneManager, Screen, Debug, Handheld, SystemInfo. State is set by the host (input, time) or kept in files
// (PlayerPrefs in the file a setting names, Resources from the build output's Resources folder).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time, deltaTime, unscaledDeltaTime, realtimeSinceStartup, timeSinceLevelLoad;
		public static float timeScale = 1f, fixedDeltaTime = 0.02f;
		public static int frameCount;
		internal static float fiksno;
		internal static void Resetuj() { time = deltaTime = unscaledDeltaTime = realtimeSinceStartup = timeSinceLevelLoad = fiksno = 0; timeScale = 1; frameCount = 0; }
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, J = 106, R = 114, S = 115, Mouse0 = 323 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
		public int tapCount;
	}

	// the host sets the state for a frame (pressed / released this frame, held, where); it clears the per-frame flags
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Vector3 acceleration = new Vector3(0, 0, -1);
		public static List<Touch> Dodiri = new List<Touch>();
		static HashSet<int> dole = new HashSet<int>(), gore = new HashSet<int>(), drzi = new HashSet<int>();
		static HashSet<KeyCode> tasterDole = new HashSet<KeyCode>(), tasterGore = new HashSet<KeyCode>();

		public static void Pritisni(int dugme) { dole.Add(dugme); drzi.Add(dugme); }
		public static void Pusti(int dugme) { gore.Add(dugme); drzi.Remove(dugme); }
		public static void PritisniTaster(KeyCode k) { tasterDole.Add(k); }
		public static void PustiTaster(KeyCode k) { tasterGore.Add(k); }

		public static bool GetMouseButtonDown(int b) { return dole.Contains(b); }
		public static bool GetMouseButtonUp(int b) { return gore.Contains(b); }
		public static bool GetMouseButton(int b) { return drzi.Contains(b); }
		public static bool GetKeyDown(KeyCode k) { return tasterDole.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return tasterGore.Contains(k); }
		public static int touchCount { get { return Dodiri.Count; } }
		public static Touch GetTouch(int i) { return Dodiri[i]; }
		public static Touch[] touches { get { return Dodiri.ToArray(); } }

		internal static void KrajFrejma()
		{
			dole.Clear(); gore.Clear(); tasterDole.Clear(); tasterGore.Clear();
			Dodiri.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < Dodiri.Count; i++) { Touch t = Dodiri[i]; t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; Dodiri[i] = t; }
		}
		internal static void Resetuj() { KrajFrejma(); drzi.Clear(); Dodiri.Clear(); mousePosition = Vector3.zero; acceleration = new Vector3(0, 0, -1); }
	}

	// saved to the file PlayerPrefs.Putanja names (a host setting); with none, kept in memory only
	public static class PlayerPrefs
	{
		static Dictionary<string, object> vrednosti;
		static string putanja;
		public static string Putanja
		{
			get { return putanja; }
			set { putanja = value; vrednosti = null; }
		}
		static Dictionary<string, object> V
		{
			get
			{
				if (vrednosti != null) return vrednosti;
				vrednosti = new Dictionary<string, object>();
				if (putanja != null && File.Exists(putanja))
					foreach (string red in File.ReadAllLines(putanja))
					{
						string[] d = red.Split('\t');
						if (d.Length < 3) continue;
						string v = Uri.UnescapeDataString(d[2]);
						vrednosti[Uri.UnescapeDataString(d[0])] = d[1] == "i" ? int.Parse(v) : d[1] == "f" ? (object)float.Parse(v, CultureInfo.InvariantCulture) : v;
					}
				return vrednosti;
			}
		}
		public static void Save()
		{
			if (putanja == null) return;
			File.WriteAllLines(putanja, V.Select(p => Uri.EscapeDataString(p.Key) + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" +
				Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
		/// <summary>
		/// Each set or delete writes the file at once, unlike Unity, which writes to disk on Save
		/// or when the application quits.
		/// </summary>
		static void Postavi(string k, object v) { V[k] = v; Save(); }
		public static void SetInt(string k, int v) { Postavi(k, v); }
		public static void SetFloat(string k, float v) { Postavi(k, v); }
		public static void SetString(string k, string v) { Postavi(k, v); }
		public static int GetInt(string k) { return GetInt(k, 0); }
		public static int GetInt(string k, int d) { object v; return V.TryGetValue(k, out v) && v is int ? (int)v : d; }
		public static float GetFloat(string k) { return GetFloat(k, 0); }
		public static float GetFloat(string k, float d) { object v; return V.TryGetValue(k, out v) && v is float ? (float)v : d; }
		public static string GetString(string k) { return GetString(k, ""); }
		public static string GetString(string k, string d) { object v; return V.TryGetValue(k, out v) && v is string ? (string)v : d; }
		public static bool HasKey(string k) { return V.ContainsKey(k); }
		public static void DeleteKey(string k) { V.Remove(k); Save(); }
	}

	public class TextAsset : Object
	{
		string tekst;
		public TextAsset(string t) { tekst = t; }
		public override string ToString() { return tekst; }
	}

	public class AsyncOperation : YieldInstruction { }

	// reads the data files of src/Resources (copied beside the build); art that is not there is a blank texture named by its path
	public static class Resources
	{
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static Object Load(string putanja)
		{
			string dir = Path.Combine(Folder, Path.GetDirectoryName(putanja) ?? "");
			if (Directory.Exists(dir))
			{
				// Any file whose name matches, whatever its extension, is read as text, so a file
				// found here always loads as a TextAsset.
				string f = Directory.GetFiles(dir, Path.GetFileName(putanja) + ".*").FirstOrDefault();
				if (f != null) return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(putanja) };
			}
			// A path with no matching file gives a 2 by 2 blank texture instead of the null Unity
			// returns for a missing asset.
			return new Texture2D(2, 2) { name = putanja };
		}
		/// <summary>
		/// Nothing is unloaded; the operation is only returned.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
	}

	public enum RuntimePlatform { Android = 11, IPhonePlayer = 8 }
	public enum ScreenOrientation { Portrait = 1 }
	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate = -1;
		public static string dataPath { get { return AppContext.BaseDirectory; } }
		public static int loadedLevel { get { return Motor.TrenutnaScena; } }
		public static string loadedLevelName { get { return Motor.ImeScene(Motor.TrenutnaScena); } }
		public static void LoadLevel(int i) { Motor.UcitajScenu(i); }
		public static void LoadLevel(string ime) { Motor.UcitajScenu(ime); }
		public static void Quit() { Motor.Ispisi("[Application.Quit]"); Motor.Ugasen = true; }
		/// <summary>
		/// The scale factor is ignored.
		/// </summary>
		public static void CaptureScreenshot(string ime, int uvecanje) { CaptureScreenshot(ime); }
		/// <summary>
		/// No image is written; only the name is printed.
		/// </summary>
		public static void CaptureScreenshot(string ime) { Motor.Ispisi("[screenshot " + ime + "]"); }
	}

	public static class Screen
	{
		public static int width = 480, height = 800;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class Debug
	{
		public static void Log(object o) { Motor.Ispisi("Log: " + o); }
		public static void LogError(object o) { Motor.Ispisi("Error: " + o); }
	}

	public class MissingReferenceException : Exception { }

	public static class Handheld { public static void Vibrate() { Motor.Ispisi("[vibrate]"); } }
	public static class SystemInfo
	{
		public static bool supportsVibration = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get { return Motor.TrenutnaScena; } }
	}
	public static class SceneManager
	{
		public static void LoadScene(int i) { Motor.UcitajScenu(i); }
		public static Scene GetActiveScene() { return new Scene(); }
	}
}
