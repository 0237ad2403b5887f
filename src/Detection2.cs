/*
 * Runs a truck's load-and-deliver sequence from trigger and collision events. Entering the Parking
 * trigger roughly side-on sets parked, which Update uses to freeze the body and ease it toward
 * park, and Delay then plays the hand animation and drops wood onto the backpart object; from
 * level 8 on, Delay3 repeats this with wood2 at parkTwo1. Entering parking2 eases the truck toward
 * park2 while anim plays the crane, swaps the wood and ends with success. Any non-ground collision
 * instead runs failedd, which stops the game with the failed dialog.
 */
using UnityEngine;
using System.Collections;

public class Detection2  : MonoBehaviour {
	
	public GameObject liltruck;
	
	private RaycastHit hit;
	
	public GameObject parking;
	public GameObject parkingRef;
	private bool parked =false;
	private bool parked2 = false;
	private bool parked11 = false, parked22 =false;
	
	private Camera cam;
	private SmoothFollow smoothFollowScript;
	public GameObject[] jalnotraLife;
	public AudioClip completeSound;
	
	public Transform pi;
	
	public Transform water;
	public Transform waterfall;
	public Transform park, park2;
	public Transform parkTwo1, parkTwo2; 
	
	int levels;
	
	bool charbost = false;
	
	public GameObject finalCrane;
	
	public GameObject env;
	
	public static bool c2;
	public GameObject front;
	public GameObject hand;
	public GameObject woodsb;
	
	float direction;
	float direction2;
	public Transform target;
	
	public Transform parkk, parkk2;
	
	private GameObject wood;
	
	public GameObject wood2;

	void Start() {

		gamesover = false;
		parked11 = false;
		wood = GameObject.FindWithTag("wood");
		
		FindEnvironment();
		charbost = false;
		GameObject.FindWithTag("pause").SetActive(true);
		levels = Application.loadedLevel;
		
		cam = GameObject.FindWithTag("MainCamera").camera;
		
		adShown = false;
		smoothFollowScript = (SmoothFollow) gameObject.GetComponent("SmoothFollow");
	}
	/// <summary>
	/// Being static, gamesover is shared by every instance and keeps its value across level loads
	/// until Start clears it.
	/// </summary>
	public static bool gamesover = false;
	private void FindEnvironment() {
		env = GameObject.FindWithTag("Respawn");
	}
	
	public GameObject prefab_envr, endpoint;
	GameObject envr;
	// Update is called once per frame
	void Update () {
	
		// target turns toward parkk each frame; Delay later points parkk at parkk2, so target then
		// faces the second spot.
		target.LookAt(parkk); 
		
		if(parked11) {
			// Lerp with 0.8 × deltaTime covers a fixed share of the remaining distance each frame,
			// about 1.3% at 60 fps, so the truck slows as it nears the spot.
			this.transform.position = Vector3.Lerp(this.transform.position, parkTwo1.position, 0.8f * Time.deltaTime);
		}

		if(parked ) {
			rigidbody.isKinematic = true;
			this.transform.position = Vector3.Lerp(this.transform.position, park.position, 0.8f * Time.deltaTime);
			
		}
		
		if(parked2  ) {
			front.transform.rigidbody.isKinematic = true;
			this.transform.position = Vector3.Lerp(this.transform.position, park2.position, 0.8f * Time.deltaTime);
		}
		
		Vector3 fwd = transform.TransformDirection(Vector3.up);
		if(Physics.Raycast(transform.position, -fwd, out hit, 20)) {
			
		}
	}
	
	void OnTriggerEnter(Collider col) {
		
		if(col.collider.name == "Parking") {
			Vector3 toParking = (GameObject.Find("Parking").transform.position - this.transform.position ).normalized;
			this.direction = Vector3.Dot(toParking, this.transform.right.normalized);
			parkk.gameObject.SetActive(false);
			// direction is the cosine between the way to Parking and the truck's right axis; above
			// 0.8 the spot lies within about 37 degrees of the right side. parkk is hidden either
			// way.
			if(this.direction > 0.8 ) {
				parked = true;
				StartCoroutine("Delay", 2.0f);
			}
		}
		
		if(col.collider.name == "endPoint2") {
			endpoint = col.collider.gameObject;
			// Reaching start destroys the current env and looks it up again by the Respawn tag two
			// seconds later.
			envr = (GameObject) Instantiate (prefab_envr, endpoint.transform.position, Quaternion.identity); 
		}
		
		if(col.collider.name == "start") {
			Destroy(env);
			StartCoroutine("delaySearch");
		}
		
		if(col.collider.name == "starttunal") {
			
		}
		
		if(col.collider.name == "endtunal") {

		}
		
		if(col.collider.name == "parking2") {
			Debug.Log("final destination");
			Vector3 toParking = (GameObject.Find("parking2").transform.position - this.transform.position ).normalized;
			this.direction2 = Vector3.Dot(toParking, this.transform.right.normalized);
			
			parked2 = true; 
			StartCoroutine("Delay2", 0.1f);
			
			StartCoroutine("anim");
			
		}
	}
	
	IEnumerator delaySearch() {
		yield return new WaitForSeconds(2.0f);
		FindEnvironment();
	}
	
	/// <summary>
	/// The crane starts 3 s after parking2 at 0.4 speed; at about 6.1 s wood is swapped for woodsb,
	/// and at about 9.2 s success is shown, gamecontrol hidden and timeScale set to 0, which also
	/// halts any scaled-time waits still pending.
	/// </summary>
	IEnumerator anim() {
		yield return new WaitForSeconds(3.0f);
		finalCrane.GetComponent<Animation>()["Take 001"].speed = 0.4f;
		finalCrane.animation.Play();
		
		
		yield return new WaitForSeconds(3.1f);
		wood.SetActive(false);
		woodsb.SetActive(true);
		
		
		yield return new WaitForSeconds(3.1f);
		
		
		cam.GetComponent<GameDialogs>().Dia_Success();
		GameObject.Find("gamecontrol").SetActive(false);
		Time.timeScale = 0.0f;

	}
	
	IEnumerator Delay2(float t) {
		yield return new WaitForSeconds(2.5f);
	}
	
	/// <summary>
	/// Mirrors Delay for wood2 and re-enables physics only from level 8 on, since Delay does so
	/// only below level 8.
	/// </summary>
	IEnumerator Delay3(float t) {
		yield return new WaitForSeconds(2.5f);
		
		hand.animation.Play();
		parked11 = false;
		
		yield return new WaitForSeconds(4.05f);
		
		if(wood2.GetComponent<Rigidbody>()) {
			wood2.GetComponent<Rigidbody>().useGravity = true;
		}
		wood2.transform.parent = GameObject.FindWithTag("backpart").transform;
		
		
		
		yield return new WaitForSeconds(2.0f);
		
		parked11 = false;
		yield return new WaitForSeconds(2.0f);
		if(Application.loadedLevel >= 8) {
			rigidbody.isKinematic = false;
		}
	}
	
	/// <summary>
	/// 2.5 s after parking the hand plays and easing stops, though the body stays kinematic; 4.05 s
	/// later wood gains gravity and is parented to backpart. From level 8 on the second load
	/// starts; finally parkk moves to parkk2.
	/// </summary>
	IEnumerator Delay(float t) {
		yield return new WaitForSeconds(2.5f);
		
		hand.animation.Play();
		parked = false;
		
		yield return new WaitForSeconds(4.05f);
		
		if(wood.GetComponent<Rigidbody>()) {
			wood.GetComponent<Rigidbody>().useGravity = true;
		}
		wood.transform.parent = GameObject.FindWithTag("backpart").transform;
		
		if(Application.loadedLevel >= 8 ) {
			yield return new WaitForSeconds(2.0f);
			parked11 = true;
			StartCoroutine("Delay3", 2.0f);
			wood2.SetActive(true);
		}
		
		yield return new WaitForSeconds(2.0f);
		
		if(Application.loadedLevel < 8) {
			rigidbody.isKinematic = false;
		}
		parked = false;
		parkk2.gameObject.SetActive(true);
		parkk = parkk2;
		
	}
	
	
	public int lifeCount;
	private bool isCollided;
	
	private int life = 150;
	
	public AudioClip failSound;


	private void OnCollisionEnter(Collision col) {
		// isCollided keeps one contact from starting failedd twice; OnCollisionExit clears it, so
		// a later separate non-ground hit starts another.
		if(col.collider.tag != "ground" && isCollided == false ) {
				isCollided = true;
				StartCoroutine("failedd");
				
		}
	}
	
	/// <summary>
	/// After two seconds this stops time, freezes liltruck, sends myval up from the camera, shows
	/// the failed dialog unless time ran out, sets gamesover and plays failSound; adShown limits
	/// the ad call to one per instance.
	/// </summary>
	IEnumerator failedd() {
		yield return new WaitForSeconds(2.0f);

		Time.timeScale = 0.0f;
		liltruck.rigidbody.isKinematic = true;
		cam.SendMessageUpwards("myval");
		if(TimeController.isTimeOver == false) {
			cam.GetComponent<GameDialogs>().Dia_Failed();
		}
		gamesover = true;
		Time.timeScale = 0.0f;
		Debug.Log("Bhai g dobara start karo");
		audio.PlayOneShot(failSound);
		
		if(adShown == false) {
			AdNetwork.showChartboost("Default");
			adShown=true;
		}
		
		isCollided = true;
		
	}
	
	bool adShown;
	
	private void OnCollisionExit(Collision col) {
		if(col.collider.tag != "ground" ) {
			isCollided = false;
		}
	}

}
