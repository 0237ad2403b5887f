// Stand-ins for the ad SDKs the game calls (Chartboost, Heyzap, AdMob, LeadBolt): each prints what
// it was asked as an [ad] line and shows nothing.
using System;

namespace ChartboostSDK
{
	public sealed class CBLocation
	{
		readonly string name;
		CBLocation (string name) { this.name = name; }
		public static readonly CBLocation Default = new CBLocation ("Default");
		public static CBLocation locationFromName (string name) { return new CBLocation (name); }
		public override string ToString () { return name; }
	}

	public static class CBExternal
	{
		public static void showInterstitial (CBLocation location) { Console.WriteLine ("[ad] Chartboost interstitial at " + location); }
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;
	public static void start (string publisherId, int flags) { Console.WriteLine ("[ad] Heyzap start " + publisherId + " flags " + flags); }
}

public static class HZInterstitialAd
{
	public static void fetch (string tag) { Console.WriteLine ("[ad] Heyzap interstitial fetch " + tag); }
	public static void show (string tag) { Console.WriteLine ("[ad] Heyzap interstitial show " + tag); }
}

public static class AdMob
{
	public static void showInterstitial () { Console.WriteLine ("[ad] AdMob interstitial"); }
}

public static class LeadBoltWrapper
{
	public static void LoadInterstitial () { Console.WriteLine ("[ad] LeadBolt interstitial load"); }
}
