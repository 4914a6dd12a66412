// Stand-in for the Everyplay video-recording plug-in: recording state kept and printed, sharing and its
// player only printed (no video is recorded).
using UnityEngine;

public static class Everyplay
{
	public static bool Snima;
	public static void Ispisi(string s) { Motor.Ispisi("everyplay: " + s); }
	public static bool IsSupported() { return true; }
	public static bool IsRecordingSupported() { return true; }
	public static bool IsRecording() { return Snima; }
	public static void StartRecording() { Snima = true; Ispisi("recording"); }
	public static void StopRecording() { Snima = false; Ispisi("stopped"); }
	public static void SetMetadata(string k, object v) { Ispisi("metadata " + k + "=" + v); }
	public static void ShowSharingModal() { Ispisi("sharing"); }
	public static void Show() { Ispisi("show"); }
}
