/*
 * Moves the truck sideways between x 2.8 and 9.2 while an on-screen left or right button is held
 * and the object's rigidbody is moving forward. Update turns touches into the moveLeft and
 * moveRight flags, and OnGUI draws the two buttons and rebuilds the rects that Update tests
 * touches against. Utils scales positions from an 800x480 layout to the real screen size.
 */
using UnityEngine;

public class RotateArrow : MonoBehaviour {
	// Use this for initialization

	public Texture2D lefttex ;
	public Texture2D Right ;
	Rect LeftRect;
	Rect RightRect;
	float Steeringtemp;
	bool left,right;
	public static float SteeringEular;
	public GameObject truck;
	bool moveLeft,moveRight;
	void Start () {
		SteeringEular=0f;
	}
int forwardSpeed;
	// Update is called once per frame
	void Update (){
		// The cast truncates velocity.z before tripling it, so 0.9 gives 0 and 2.5 gives 6;
		// sideways movement and the buttons need a value above zero.
		forwardSpeed=(int)transform.rigidbody.velocity.z*3;
		// Clamping first pulls the truck back into range if last frame's translation went past
		// either edge.
		truck.transform.position=new Vector3(Mathf.Clamp(truck.transform.position.x,2.8f,9.2f),truck.transform.position.y,truck.transform.position.z);
		if(forwardSpeed>0){
			if(moveLeft){
				if(truck.transform.position.x>=2.8f){
			// Moves 5 units per second along the main camera's axes, not the world's.
			truck.transform.Translate(-Time.deltaTime*5,0,0,Camera.main.transform);
				}
			}
			if(moveRight){
				if(truck.transform.position.x<=9.2f){
				truck.transform.Translate(Time.deltaTime*5,0,0,Camera.main.transform);
				}
			}
		}
		for (int i=0; i<Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			Vector3 touchPosInv = new Vector3(touch.position.x, Screen.height - touch.position.y);
			
			// A press sets one direction and clears the other, so the latest press wins.
			if (touch.phase.Equals (TouchPhase.Began)) {
				if (LeftRect.Contains (touchPosInv)) {
					moveLeft=true;moveRight=false;
				}
				if (RightRect.Contains (touchPosInv)) {
					moveRight=true;moveLeft=false;
				}
			
			}
			// Only a touch that ends inside a button clears that direction and resets
			// SteeringEular.
			if (touch.phase.Equals (TouchPhase.Ended)) {
				if (LeftRect.Contains (touchPosInv)) {
					Steeringtemp=0;SteeringEular=0;moveLeft=false;
				}if (RightRect.Contains (touchPosInv)) {
					Steeringtemp=0;SteeringEular=0;moveRight=false;
				}
			}
		}

		if (left) {
			if(Steeringtemp<=1f){
				Steeringtemp+=0.1f;SteeringEular=Steeringtemp;
			}
		}
		if (right) {
			if(Steeringtemp>-1f){
				Steeringtemp-=0.1f;SteeringEular=Steeringtemp;
			}	
		}
	}


	void OnGUI(){
		if (forwardSpeed>0&& Detection2.gamesover != true && TimeController.isGamePaused != true && TimeController.isTimeOver != true) {
			// The rects keep their last values while the buttons are not drawn, and the extra 70
			// pixels are not scaled.
			LeftRect = new Rect (Screen.width-Utils.getX (780.0f), Screen.height-Utils.getY (130.0f), lefttex.width+70f, lefttex.height+70f);	
			GUI.DrawTexture (LeftRect, lefttex);
			RightRect = new Rect (Screen.width-Utils.getX(650.0f), Screen.height-Utils.getY(130.0f), Right.width+70f, Right.height+70f);
			GUI.DrawTexture (RightRect, Right);
		}
	}
}
public class Utils
{
    
    public Utils()
    {
    }
    /// <summary>
    /// Scales x from an 800-wide layout: 400 on a 1600-pixel screen gives 800. percX gives the same
    /// result.
    /// </summary>
    public static float getX(float valX)
    {
        float newXRatio = (valX / 800f) * 100f;
        return (newXRatio / 100f) * Screen.width;
       
    }
    /// <summary>
    /// Scales y the same way from a 480-high layout: 240 always lands at half the screen height.
    /// </summary>
    public static float getY(float valY)
    {       
        float newYRatio = (valY / 480f) * 100f;
        return (newYRatio / 100f) * Screen.height; 
    }
    public  bool isBackKeyPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }
    public static float percX(float valX)
    {
        float newXRatio = (valX / 800f) * 100f;
        return (newXRatio / 100f) * Screen.width;
    }

    public static float percY(float valY)
    {
        float newYRatio = (valY / 480f) * 100f;
        return (newYRatio / 100f) * Screen.height;
    }



}
