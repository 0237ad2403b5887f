/*
 * Menu screen that starts one of four modes when the player clicks scene objects. A ray is cast
 * from the main camera through the pointer to find the clicked object. Awake reads and clamps the
 * saved LevelOpen value. Update then enables the first levelOpen level entries on every frame. On
 * Android, Escape returns to the previous scene index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ChartboostSDK;
public class LevelSelection : MonoBehaviour {

	public bool check;

	public GameObject backBtn;
	public GameObject loading;



	public GameObject oneway;
	public GameObject twoway;
	public GameObject timetrial;
	public GameObject free;
	public GameObject secpart1;
	public GameObject secpart2;

	public GameObject  lev;

	RaycastHit hit;

    public GameObject[] levels;

    public int levelOpen;


    public AudioClip bsound;

    // Exit Dialog
    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;




	void Awake(){
		Debug.Log (PlayerPrefs.GetInt ("LevelOpen"));
		
		// An unset key reads as 0, so at least the first level is always open.
		if (PlayerPrefs.GetInt ("LevelOpen") == 0) {
			PlayerPrefs.SetInt ("LevelOpen", 1);
		}
		
		// A stored 11 is clamped to 10. The levels array must hold at least levelOpen entries, or
		// the loop in Update goes out of range.
		if(PlayerPrefs.GetInt("LevelOpen") == 11)
		{
			PlayerPrefs.SetInt("LevelOpen",10);
		}
		levelOpen=PlayerPrefs.GetInt("LevelOpen");

	}

    void Start()
    {
        LeadBoltWrapper.LoadInterstitial();
        if (Application.platform == RuntimePlatform.Android)
        {
            // Gets the Java-side activity instance and asks it to build its exit dialog.
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            exitClassObject.Call("CreateExitDialog");
        }
    }

	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android)
        {
            Application.LoadLevel(Application.loadedLevel - 1);
        }

        // Turns on the collider and hides the sprite of each unlocked entry. This repeats every
        // frame.
        for (int i = 0; i < levelOpen; i++)
        {
            levels[i].GetComponent<BoxCollider>().enabled = true;
            levels[i].GetComponent<SpriteRenderer>().enabled = false;
        }


		// The ray test runs every frame. A click on any hit object plays the button sound, even
		// when that object is not one of the buttons below.
		check=Physics.Raycast( Camera.main.ScreenPointToRay(Input.mousePosition), out hit);
		if(check==true && Input.GetMouseButtonDown(0) )
		{
            GetComponent<AudioSource>().PlayOneShot(bsound);
			if(hit.collider.gameObject == backBtn)
			{
				Application.LoadLevel(Application.loadedLevel-1);
			}
			// Modes map to scene indices: one-way to 3, two-way to 4, time trial to 5, free to 6.
			if (hit.collider.gameObject == oneway)
			{
				loading.SetActive(true);
				Application.LoadLevel(3);
			}
			
			if (hit.collider.gameObject == twoway)
			{
				loading.SetActive(true);
				Application.LoadLevel(4);
			}
			if (hit.collider.gameObject == timetrial)
			{
				loading.SetActive(true);
				Application.LoadLevel(5);
			}
			if (hit.collider.gameObject == free)
			{
				loading.SetActive(true);
				Application.LoadLevel(6);
			}
				
		}
		
    }


	IEnumerable del (){
		
		yield return new WaitForSeconds(1f);
		lev.SetActive(false);
	
	}
}
