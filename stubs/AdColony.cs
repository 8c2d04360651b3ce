// Stand-in for the AdColony SDK (an ad service: not rebuilt). Once configured, every zone has a blank
// rewarded video; showing it prints a line, reports it finished and its reward as a success.
using System;
using System.Collections.Generic;

public static class AdColony
{
	public delegate void VideoFinishedDelegate(bool adWasShown);
	public delegate void V4VCResultDelegate(bool success, string name, int amount);

	public static VideoFinishedDelegate OnVideoFinished;
	public static V4VCResultDelegate OnV4VCResult;

	static readonly List<string> zones = new List<string>();

	public static void Configure(string appVersion, string appId, params string[] zoneIds) { zones.AddRange(zoneIds); }

	public static bool IsV4VCAvailable(string zoneId) { return zones.Contains(zoneId); }

	public static void ShowV4VC(bool postPopup, string zoneId)
	{
		if (!IsV4VCAvailable(zoneId)) return;
		Console.WriteLine("[ads] AdColony rewarded video " + zoneId + " shown and watched");
		if (OnVideoFinished != null) OnVideoFinished(true);
		if (OnV4VCResult != null) OnV4VCResult(true, "coins", 0);
	}

	public static void OfferV4VC(bool postPopup, string zoneId) { ShowV4VC(postPopup, zoneId); }
}
