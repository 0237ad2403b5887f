using UnityEngine;

// Steering script for vehicles.
public class Rotation : MonoBehaviour
{


	bool flag;
	bool isMouseUp;
	
	//Rectangle variables to draw steering
	static public bool stopsteer = true;
	/// <summary>
	/// steeringRect is where the wheel is drawn. steeringRect2 is the touch area, starting at x 0
	/// and 30 above the wheel, in GUI coordinates with y counted from the top.
	/// </summary>
	Rect steeringRect;
	Rect steeringRect2;
	public Texture2D texture_steering;
	
	// X and Y co-ordinates of the wheel location.
	float stx;
	float sty;
	
	//Reference to the vehicle script that receives the steering value
	CarController carScript;
	
	//Required variables to calculate angle
	Vector2 p1;
	Vector2 p2;
	
	float angle2;
	float angle1;
	float total;
	float prevtotal;
	bool isClockwise;

	bool isPaused;

	//Stores game platform
	int Platform;

	RaycastHit hit;
	RaycastHit hit2;
	int steeringTouchPoint;

	void Pause (bool val)
	{
		isPaused = val;
	} 
	
	// Use this for initialization
	void Start ()
	{
		//Loading wheel texture
		texture_steering = (Texture2D)Resources.Load ("steering",typeof(Texture2D));
		
		//initializing x and y co-ordinates.
		sty = Utils.getY (240);
		stx = Utils.getX (40);
		
		flag = false;
		
		carScript = (CarController)transform.GetComponent ("CarController");
		
		//Defining position and dimensions of wheel.
		steeringRect = new Rect (stx, sty, 
            Utils.getX (texture_steering.width - 40), 
                         Utils.getX (texture_steering.height - 40));
		steeringRect2 = new Rect (0, sty - 30, 
            Utils.getX (texture_steering.width - 40),
                         Utils.getY (texture_steering.height));

		Platform = (int)Application.platform;
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (!isPaused) {
			int count = Input.touchCount;

			// if platform is the Windows or Mac OSX editor
			if (Platform == (int)RuntimePlatform.OSXEditor || Platform == (int)RuntimePlatform.WindowsEditor) {
                // In the editor, horizontal keys add axis * 8 degrees per frame, so full right
                // held for 10 frames adds 80. The car receives total / divider.
                if (Input.GetAxis("Horizontal") > 0)
                {

                    isMouseUp = false;
                    total += Input.GetAxis("Horizontal") * 8f;
                    carScript.steer = total / carScript.divider;
                }
                if (Input.GetAxis("Horizontal") < 0)
                {

                    isMouseUp = false;
                    total += Input.GetAxis("Horizontal") * 8f;
                    carScript.steer = total / carScript.divider;
                }
				
				if (Input.GetMouseButtonDown (0)) {
					OnDown (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				}
				
				if (Input.GetMouseButton (0)) {
					OnDrag (new Vector2 (Input.mousePosition.x, Input.mousePosition.y));
				} else if (Input.GetMouseButtonUp (0)) {
					OnUp ();
				}
			} else {


				// With no touches at all, the wheel is treated as released so it springs back.
				if (count == 0) {
					OnUp ();	
				}

				// for touch support
				for (int i = 0; i < Input.touchCount; i++) {
					Touch t = Input.GetTouch (i);
					if (t.phase == TouchPhase.Began) {
						if (isInBounds (t.position)) {
							OnDown (t.position);
							// Only the index of the touch that began inside the wheel can release
							// it on Ended or Canceled.
							steeringTouchPoint = i;
						}
					}
			
					if (t.phase == TouchPhase.Moved) {
						// Drags outside steeringRect2 are ignored, so the wheel holds its angle
						// when the finger slides off.
						if (isInBounds (t.position)) {
							OnDrag (t.position);
						}
					} else if (t.phase == TouchPhase.Canceled) {
						if (i == steeringTouchPoint) {
							OnUp ();
						}
					} else if (t.phase == TouchPhase.Ended) {
						if (i == steeringTouchPoint) {
							OnUp ();
						}
						
					}


				}

			}
		
			// steering wheel return to its base
			if (isMouseUp == true) {
				// Returns toward centre by 14 scaled units per frame and snaps to exactly 0
				// instead of overshooting. Because the step is per frame, the return speed follows
				// the frame rate.
				if (total > 0) {
					total -= Utils.getX (14f);
					if (total < 0) {
						total = 0;
						isMouseUp = false;
					}
					carScript.steer = total / carScript.divider;
				} else if (total < 0) {
					total += Utils.getX (14f);
					if (total > 0) {
						total = 0;
						isMouseUp = false;
					}
					carScript.steer = total / carScript.divider;
				}
			
			}
		}
	
	}
	
	//checking if the position is in the wheel bounds.
	bool isInBounds (Vector2 position)
	{
		// Touch y counts from the bottom but GUI rects count from the top. With screen height 480,
		// touch y 100 becomes 380.
		Vector2 newPosition = new Vector2 (position.x, (Screen.height - position.y));
		return (steeringRect2.Contains (newPosition));
	}
	
	
	//when user touches the wheel
	void OnDown (Vector2 touch)
	{
		isMouseUp = false;
		
		//Stores the current touch position
		p1 = touch;
		
		//Calculates the angle where user touched
		angle1 = GetAngleOfLineBetweenTwoPoints (new Vector2 (stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), p1);
		

	}
	
	//when user moves along the screen while touching
	void OnDrag (Vector2 touch)
	{
		//Angle computation
		angle2 = GetAngleOfLineBetweenTwoPoints (new Vector2 (stx + steeringRect.width / 2, Screen.height - sty - steeringRect.height / 2), touch);
		
		//To rotate the wheel to a maximum of 270Degrees
		if (total > 270)
			total = 270;
		// Together with the check above, total enters each drag within -270..270 degrees.
		if (total < -270)
			total = -270;
		
		//Converting angle's float to Int,for precision convertion
		int a = (int)angle1;
		// Truncating to whole degrees keeps sub-degree jitter from changing total.
		int b = (int)angle2;
		
		//if angle change
		if (a != b) {
			
			//if both angles are negative.
			if (a < 0 && b < 0) {
				// A change is only added when both angles share a sign, so a frame crossing the
				// ±180 or 0 boundary adds nothing instead of jumping. With a = -30 and b = -50,
				// total grows by 20.
				total = total + Mathf.Abs (b) - Mathf.Abs (a);
				carScript.steer = total / carScript.divider;
			}
			
			//if both angles are positive
			if (a > 0 && b > 0) {
				// With a = 30 and b = 10, total grows by 20.
				total = total + Mathf.Abs (a) - Mathf.Abs (b);
				carScript.steer = total / carScript.divider;
				
			}
			
			//keeps track of the direction while user plays
			if (total >= prevtotal) {
				isClockwise = true;
			} else if (total <= prevtotal) {
				isClockwise = false;
			}
			
			//updates the previous total.
			prevtotal = total;
			
		}
		//updates the previous Angle.
		angle1 = angle2;
		// The next drag is measured against this frame's angle.
		p1 = touch;
	}
	
	//When user touches up
	void OnUp ()
	{
		// After release, Update returns the wheel to centre.
		angle1 = angle2;
		isMouseUp = true;
	}
	
	
	//angle computation
	float GetAngleOfLineBetweenTwoPoints (Vector2 p1, Vector2 p2)
	{
		float xDiff = p2.x - p1.x;
		float yDiff = p2.y - p1.y;
		// Gives degrees in -180..180, measured from the first point.
		return Mathf.Atan2 (yDiff, xDiff) * Mathf.Rad2Deg;
	}
	
	
	//function for drawing the wheel on to the screen.
	void OnGUI ()
	{
		if (transform != null) {
			// Clamped again here because key input in Update can push total past ±270 without
			// going through OnDrag.
			if (total > 270)
				total = 270;
			if (total < -270)
				total = -270;
			GUI.color = new Color32 (255, 255, 255, 150); // white color with some trasparency
			GUI.depth = 2;
			GUI.color = new Color32 (255, 255, 255, 255);
			
			
			// The rotation pivots on the wheel centre and applies to everything drawn after it in
			// this OnGUI.
			GUIUtility.RotateAroundPivot (total, new Vector2 (stx + steeringRect.width / 2,
                                                              sty + steeringRect.height / 2));			
			// These flags only gate drawing. Update still changes total.
			if (stopsteer && !TimeController.isTimeOver && !TimeController.isGamePaused) {
                GUI.DrawTexture(steeringRect, texture_steering); 
            }
		}
	}
}
