/*
 * Runs the main menu. On Android, Start sets up the ad networks and shows an interstitial. On
 * Android or iOS, Escape opens the exit dialog and disables the four menu colliders, so the
 * pointer raycast can only reach the dialog's buttons. The no button restores those colliders and
 * yes quits. Clicks are matched by collider name or by the assigned objects.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	public GameObject dialogexit;
	public GameObject FeedbackButton;
	public GameObject exit;
	public GameObject play;
	public GameObject moreapps;
	public GameObject yes;
	public GameObject NoButton; 

	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	public static bool mainads=true;
	// Use this for initialization
	void Start () {
		if (Application.platform == RuntimePlatform.Android)
		{
			AdNetworkID_Android.LoadAdNetworks();
			HeyzapAds.start(AdNetworkID_Android.HEYZAP_PUBLISHER_ID,HeyzapAds.FLAG_NO_OPTIONS);	
			HZInterstitialAd.fetch("default");
			HZInterstitialAd.show("default");
		}

	}
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape))
		{
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
				
				// Because mainads alternates, the interstitial shows on the first Escape, not on
				// the second, then again on the third; being static, the flag is not reset when
				// this menu loads again.
				if(mainads){

					AdMob.showInterstitial();
					mainads = false;
				}else{
					mainads = true;
				}
			

			
				dialogexit.SetActive(true);
				FeedbackButton.collider.enabled = false;
				exit.collider.enabled = false;
				play.collider.enabled = false;
				moreapps.collider.enabled = false;
			}
		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) 
		{
			Debug.Log(hit.collider.name);
			if (hit.collider.name == "play")
			{
				Application.LoadLevel(1);
			}
			if (hit.collider.name == "moreapps" || hit.collider.gameObject==moreapps)
			{
				AdNetwork.moreAppsLink();
			}
			if (hit.collider.name == "feedback")
			{
				//btn_feedback
				AdNetwork.SendFeedbackMail();
			}

			if (hit.collider.gameObject == yes)
			{
				Application.Quit();
				
			}
			if (hit.collider.gameObject == NoButton)
				{
					Debug.Log("quit");
					dialogexit.SetActive(false);
					FeedbackButton.collider.enabled = true;
					exit.collider.enabled = true;
					play.collider.enabled = true;
					moreapps.collider.enabled = true;
					

				}
			
		}
	}
	/// <summary>
	/// Waits 0.2 seconds of scaled time, then resets the object's sprite colour to white.
	/// </summary>
	IEnumerator changecolor( GameObject gob )
	{
		yield return new WaitForSeconds(0.2f);
		gob.GetComponent<SpriteRenderer>().color = Color.white;
	}
}
