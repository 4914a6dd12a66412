// Stand-in for the microphone device (UnityEngine.Microphone): no device unless the host names one.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Microphone
	{
		public static List<string> Uredjaji = new List<string>();
		public static string Wav;
		static Dictionary<string, AudioClip> snima = new Dictionary<string, AudioClip>();
		public static string[] devices { get { return Uredjaji.ToArray(); } }
		public static AudioClip Start(string uredjaj, bool petlja, int sekundi, int frekvencija)
		{
			AudioClip c = AudioClip.Create("Mikrofon", sekundi * frekvencija, 1, frekvencija, false);
			snima[uredjaj ?? ""] = c;
			return c;
		}
		public static void End(string uredjaj) { snima.Remove(uredjaj ?? ""); }
		public static bool IsRecording(string uredjaj) { return snima.ContainsKey(uredjaj ?? ""); }
		public static int GetPosition(string uredjaj) { return 0; }
	}
}
