// Stand-in for the Unity Ads SDK (an ad service: not rebuilt). Once initialised it serves a blank ad,
// shows it at once, prints a line for it and counts it as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string appId, bool testMode) { initialized = true; }

		public static bool isShowing { get { return false; } }

		public static bool IsReady() { return initialized; }
		public static bool IsReady(string zoneId) { return initialized; }

		public static void Show() { Show("defaultZone"); }

		public static void Show(string zoneId)
		{
			if (initialized) Console.WriteLine("[ads] Unity Ads " + zoneId + " shown and watched");
		}
	}
}
