/*
 * Drives the excavator's digging cycle from a joystick sprite. A click on the joystick starts the
 * "Take 001" animation and a body swing, and counts one pick. Once the animation has finished,
 * SwitchVehicle re-arms the joystick. It then either hands control to the dumper through
 * VehicleController.ChangeCar, when the count reaches this level's required picks, or shows the
 * fill-again prompt.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour {

	bool swingingOut;

	public GameObject dumperArrow;
	

	bool isjoystickup;
	float yamount;

	RaycastHit hit;
	RaycastHit hit2;

	public Camera hcamera;

	Ray ray;
		
	public GameObject excavatorinsand;
	public GameObject sandindumper;
	public GameObject excavatorbody;
	public GameObject joystick;
	public GameObject sandpar;
	
	public Sprite joyForward;
	public Sprite joyReverse;
	public GameObject fillAgainTextMesh;
    
    Vector3 fillAgainTextMeshPos;

	public int howManyTimesPick;

    /// <summary>
    /// Indexed by the scene index in Start, so the current scene index must be below this array's
    /// length.
    /// </summary>
    int[] picksPerLevel = { 0, 0, 0, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
	int Counter;

	bool dumped;

	 bool isJoyStickPressed;


   
	// Use this for initialization
	void Start () 
	{
        if(sandpar)
		sandpar.SetActive(false);

		howManyTimesPick = picksPerLevel[Application.loadedLevel];

        fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;

		yamount = 0;
		isjoystickup = true;
		dumped = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The swing speeds up by 0.005 degrees per frame. It stops once yamount passes 0.69, after
		// about 139 frames.
		if (swingingOut && yamount <= 0.7f) 
		{
			excavatorinsand.SetActive (true);
			yamount = yamount + 0.005f;
			if (yamount > 0.69) 
			{
				// Sand is added to the dumper only from the second pick on. The dumped flag limits
				// this to once per pick.
				if(Counter>1 && !dumped)
				{
					sandindumper.transform.localScale= new Vector3(sandindumper.transform.localScale.x,sandindumper.transform.localScale.y+.5f,sandindumper.transform.localScale.z);
					dumped=true;
				}
				Debug.Log (yamount);
				swingingOut = false;
				excavatorinsand.SetActive (false);
				sandindumper.SetActive (true);
			}
			excavatorbody.transform.Rotate (0f, yamount, 0f);
		}

		
		// Once swingingOut is false, the same amounts are turned back at falling speed, which
		// returns the body toward its start.
		if (!swingingOut && yamount >= 0) 
		{
			yamount = yamount - 0.005f;
			excavatorbody.transform.Rotate (0f, -yamount, 0f);
		}

		
		ray = hcamera.ScreenPointToRay (Input.mousePosition);

        
		if (Physics.Raycast (ray, out hit)) 
		{
			// isJoyStickPressed blocks new clicks until SwitchVehicle clears it.
			if( Input.GetMouseButtonDown(0) && hit.collider.gameObject==joystick && isJoyStickPressed==false)
			{

				fillAgainTextMesh.transform.localPosition= fillAgainTextMeshPos;
				fillAgainTextMesh.SetActive(false);

				Debug.Log("new "+hit.collider.gameObject.name);
				swingingOut=!swingingOut;
						
				hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite=joyReverse;
			
				isjoystickup=!isjoystickup;

                isJoyStickPressed = true;

				animation.Play("Take 001");
                Counter++;
				// Starts by name so the coroutine waits exactly the clip's length.
				StartCoroutine("SwitchVehicle",animation["Take 001"].length);
			}
		}
	}



	IEnumerator SwitchVehicle(float t)
	{
		yield return new WaitForSeconds(t);

		

			isJoyStickPressed = false;

			joystick.GetComponent<SpriteRenderer>().sprite = joyForward;
            // With one required pick, the first completed cycle hands over to the dumper.
            if (Counter == howManyTimesPick)
            {
				
					dumperArrow.SetActive(true);

					joystick.SetActive(false);
					
					// Sends "ChangeTarget" to the camera and its parents before the vehicle
					// change.
					GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
					GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();
					Debug.Log("Car Change");
					dumped=true;
				
			}
            else
            {
                fillAgainTextMesh.SetActive(true);
                dumped = false;
            }

		
	}


	
}
