using UnityEngine;
using ChartboostSDK;

/// <summary>
/// The game's ad and link calls, shared by every scene.
/// </summary>
public class AdNetwork {

	public static void showChartboost (string location)
	{
		CBExternal.showInterstitial (CBLocation.locationFromName (location));
	}

	public static void moreAppsLink ()
	{
		Application.OpenURL (AdNetworkID_Android.MORE_APPS_URL);
	}

	public static void SendFeedbackMail ()
	{
		Application.OpenURL (AdNetworkID_Android.FEEDBACK_MAIL);
	}
}
