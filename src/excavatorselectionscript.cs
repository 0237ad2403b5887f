/*
 * Drives a two-vehicle selection screen. Each frame, Update redraws the panel for exnumber. Then,
 * on a mouse click, it raycasts from the pointer and acts on the hit collider's name or object:
 * stepping between vehicles, buying the second one, closing the cash dialog, or loading the
 * previous or next scene. Cash and purchase state are stored in PlayerPrefs. The static isRed and
 * selection flags carry the choice to other scripts; for example, shift reads isRed.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {

	Ray ray;
	RaycastHit hit;
	/// <summary>
	/// The vehicle on show, kept to 1 or 2: a hit on left raises it and a hit on right lowers it.
	/// </summary>
	int exnumber;
	public TextMesh price;
	public TextMesh cash;
	public Texture RedCarTexture;
	public GameObject red;
	public GameObject yellow;
	public GameObject buy;
	public GameObject cashdialog;
	public GameObject Okbutton;
	public GameObject yelowbusbar;
	public GameObject whitebusbar;
	public GameObject backb;
	public GameObject Cartexture;
	public static bool isRed=false;
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
public	GameObject Marker;
	public Material mat1;
	public Material mat2;
	public Material[] materials;
	bool isChanged;
	public static bool selection;
	// Use this for initialization
	void Start () {
		selection = false;
		Time.timeScale=1;
		exnumber = 1;
		Debug.Log (PlayerPrefs.GetInt ("Cash"));
		cash.text = PlayerPrefs.GetInt ("Cash").ToString () + "$";
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (Application.platform == RuntimePlatform.Android) {
				Application.LoadLevel (Application.loadedLevel - 1);
			}
		}
		if (Input.GetKeyDown("return"))
		{
			if(isChanged)
			{
				// Return swaps entry 44 between mat1 and mat2, so materials needs at least 45
				// entries.
				materials[44] = mat1;
				isChanged = !isChanged;
			}
			else
			{
				materials[44] = mat2;
				isChanged = !isChanged;

			}
		}
	
		PlayerPrefs.SetInt ("choice", 1);
		Debug.Log ("update");
		///Controles panou exavator
		if (exnumber == 1)
		{
			buy.SetActive(false);
			yellow.SetActive(true);
			yelowbusbar.SetActive(true);
		        whitebusbar.SetActive(false);
			red.SetActive(false);
			isRed =false;
			price.text = "0$";
		
		}
		else if (exnumber == 2)
		{
			yellow.SetActive(false);
			yelowbusbar.SetActive(false);
			red.SetActive(true);
			isRed=true;
			Cartexture.renderer.material.mainTexture = RedCarTexture;
			whitebusbar.SetActive(true);
			price.text = "5000$";
			// The buy button appears only while the red truck is still unbought; at exnumber 1 it
			// is always hidden.
			if(PlayerPrefs.GetInt ("redtruckstatus") == 0){
			buy.SetActive(true);
			}
		}
		// Raycast exavators
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0))
		{
			Debug.Log(hit.collider.name);
			if(hit.collider.gameObject==backb)
			{		//backtomenu

				Application.LoadLevel(Application.loadedLevel-1);      
			}
			if (hit.collider.name == "left")
			{
					selection = true;
					Debug.Log("left click" + selection);
				if (exnumber < 2)
				{
					exnumber = exnumber + 1;
				}
			}
				if(hit.collider.name == "right") {
					cashdialog.SetActive(false);
				selection = false;
					if(exnumber > 1) {
				Debug.Log("right click" + selection);
						exnumber = exnumber - 1;
					}
				}
			 
			
			if (hit.collider.name == "select")
			{
				Application.LoadLevel(Application.loadedLevel+1);

			}	
			if (hit.collider.name == "okbutton")
			{
				Debug.Log("clickitok");
				cashdialog.SetActive(false);
			}

				if (hit.collider.name == "buy" && exnumber > 1)
				{
						    if (exnumber == 2)
					{
						if(PlayerPrefs.GetInt ("redtruckstatus") == 0) {
							// For example, with Cash 6200 the purchase leaves 1200 and sets
							// redtruckstatus to 1; with Cash 4000 nothing is spent and the cash
							// dialog opens.
							if (PlayerPrefs.GetInt ("Cash") >= 5000) {
								
								PlayerPrefs.SetInt ("redtruckstatus", 1);
							PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt("Cash") - 5000);
							cash.text = PlayerPrefs.GetInt ("Cash").ToString () + "$";
							} else {
								cashdialog.SetActive(true);
							}
						}
					
					}

				
				}
				
		
			
		}
	}
}
