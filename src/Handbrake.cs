using UnityEngine;

public class Handbrake : MonoBehaviour {
	public Texture2D Handbrakes;
	Rect BrakeRect ;
	VehicleController Vc;
    public AudioClip brke;
	// Use this for initialization
	void Start () {
		// Laid out on an 800x480 reference screen and scaled to the real one.
		BrakeRect = new Rect (Screen.width-Utils.getX (230.0f), Utils.getY (320.0f), Utils.getX (Handbrakes.width), Utils.getX (Handbrakes.height));
		Vc=FindObjectOfType(typeof(VehicleController)) as VehicleController ;
	
	}
	void OnGUI(){
		if (Detection2.gamesover != true && TimeController.isGamePaused != true && TimeController.isTimeOver != true) {

			GUI.DrawTexture (BrakeRect, Handbrakes);
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		for (int i=0; i<Input.touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			// Touch y counts from the bottom but GUI rects count from the top, so y is flipped
			// before hit tests.
			Vector3 touchPosInv = new Vector3(touch.position.x, Screen.height - touch.position.y);
			
			if (touch.phase.Equals (TouchPhase.Began)) {
				if (BrakeRect.Contains (touchPosInv) ) {
					Vc.ApplyBreaks(true);	
                    audio.PlayOneShot(brke);
				}
			}
			// ApplyBreaks runs on both press and release inside the button, but the sound plays only
			// on press.
			if (touch.phase.Equals (TouchPhase.Ended)) {
				if (BrakeRect.Contains (touchPosInv)) {
					Vc.ApplyBreaks(false);
				
				}			
			}
		}


	}
}
