// Stand-in for the Google Play Games plug-in (GooglePlayGames.PlayGamesPlatform and
// BasicApi.Multiplayer.Invitation) and for UnityEngine.Social / UnityEngine.SocialPlatforms: sign-in succeeds
// with a local player; scores and achievements are kept and printed; no server is reached.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> gotovo);
	}
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long skor, string tabela, Action<bool> gotovo);
		void ReportProgress(string dostignuce, double napredak, Action<bool> gotovo);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		/// <summary>
		/// Social.Active stays null here until PlayGamesPlatform.Activate sets it, so
		/// Social.localUser, ReportScore and ReportProgress throw before that call; in Unity,
		/// Social.Active gives a default platform instead.
		/// </summary>
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long skor, string tabela, Action<bool> gotovo) { Active.ReportScore(skor, tabela, gotovo); }
		public static void ReportProgress(string dostignuce, double napredak, Action<bool> gotovo) { Active.ReportProgress(dostignuce, napredak, gotovo); }
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class Igrac : ILocalUser
		{
			public bool authenticated { get; set; }
			public void Authenticate(Action<bool> gotovo) { authenticated = true; Motor.Ispisi("play games: signed in"); gotovo(true); }
		}
		Igrac igrac = new Igrac();
		public static bool DebugLogEnabled;
		public Dictionary<string, long> Rezultati = new Dictionary<string, long>();
		public Dictionary<string, double> Dostignuca = new Dictionary<string, double>();

		public static PlayGamesPlatform Activate()
		{
			if (!(Social.Active is PlayGamesPlatform)) Social.Active = new PlayGamesPlatform();
			return (PlayGamesPlatform)Social.Active;
		}
		public ILocalUser localUser { get { return igrac; } }
		public void SignOut() { igrac.authenticated = false; Motor.Ispisi("play games: signed out"); }
		public void ReportScore(long skor, string tabela, Action<bool> gotovo)
		{
			long bio;
			if (!Rezultati.TryGetValue(tabela, out bio) || skor > bio) Rezultati[tabela] = skor;
			Motor.Ispisi("play games: score " + skor + " to " + tabela);
			gotovo(true);
		}
		public void ReportProgress(string dostignuce, double napredak, Action<bool> gotovo)
		{
			Dostignuca[dostignuce] = napredak;
			Motor.Ispisi("play games: achievement " + dostignuce + " " + napredak);
			gotovo(true);
		}
		public void ShowLeaderboardUI(string tabela) { Motor.Ispisi("play games: leaderboard " + tabela + (Rezultati.ContainsKey(tabela) ? " best " + Rezultati[tabela] : "")); }
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}
