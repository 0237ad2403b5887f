/*
 * Ends the level when this object touches a ground-tagged collider: after half a second it freezes
 * time, opens the failed dialog on the main camera, and shows an ad at most once.
 */
using UnityEngine;
using System.Collections;

public class woodcol : MonoBehaviour {
	Camera cam;
	bool adShown;
	// Use this for initialization
	void Start () {
		cam = GameObject.FindWithTag("MainCamera").camera;
		adShown = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnCollisionEnter( Collision col)
	{
			if(col.collider.tag == "ground")
		{
			StartCoroutine ("anim");
		}

	}
	IEnumerator anim()
	{
		yield return new WaitForSeconds(0.5f);
		Time.timeScale = 0;

		Debug.Log ("level failed");
		 cam.GetComponent<GameDialogs> ().Dia_Failed ();
		if (adShown == false)
		{
						AdNetwork.showChartboost("Default");
			adShown = true;
		}

	}
}
