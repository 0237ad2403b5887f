using UnityEngine;

/// <summary>
/// Ad network IDs for Android and the publisher's links. The values are placeholders for the
/// publisher's own accounts.
/// </summary>
public class AdNetworkID_Android {

	public static string HEYZAP_PUBLISHER_ID;

	public static string MORE_APPS_URL = "market://search?q=pub:PUBLISHER_NAME";
	public static string FEEDBACK_MAIL = "mailto:FEEDBACK_ADDRESS?subject=Feedback";

	// Called on Android before the ad networks start.
	public static void LoadAdNetworks ()
	{
		HEYZAP_PUBLISHER_ID = "HEYZAP_PUBLISHER_ID";
	}
}
