// Stand-in for the Unity Ads SDK (an ad service: not rebuilt). Once initialised it serves a blank ad,
// shows it at once, prints a line for it and counts it as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		/// <summary>How the viewer ends each ad: watched to the end, unless a test sets a skip or a failure.</summary>
		public static ShowResult Result = ShowResult.Finished;

		public static void Initialize(string appId, bool testMode) { initialized = true; }

		public static bool isShowing { get { return false; } }

		public static bool IsReady() { return initialized; }
		public static bool IsReady(string zoneId) { return initialized; }

		public static void Show() { Show("defaultZone"); }

		public static void Show(string zoneId, ShowOptions options = null)
		{
			if (!initialized) return;
			Console.WriteLine("[ads] Unity Ads " + zoneId + (Result == ShowResult.Finished ? " shown and watched" : " " + Result));
			if (options != null && options.resultCallback != null) options.resultCallback(Result);
		}
	}
}
