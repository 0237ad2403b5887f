  /*
   * Drives a wheel-collider vehicle from on-screen pads. Start places the gas, brake and gear pads
   * along the right screen edge and sets up engine audio. Update turns mouse clicks (in the
   * editor) or touches (elsewhere) over those pads into the apply_gas and apply_brakes flags, then
   * into power or brake written to the colliders from GetCollider, with rear-wheel drive unless
   * four-wheel drive is on. Update also toggles gear, inner camera and water sound, plus the
   * joystick sprite for touches, when their objects are tapped; it ramps the idle pitch while gas
   * is held and spins tyre meshes from wheel rpm. Pause and SetGameOverWithCrash stop that loop
   * through isPaused or isGameOver.
   */
  using UnityEngine;

public class CarController : MonoBehaviour {
	/// <summary>
	/// wheels holds the objects whose WheelColliders GetCollider reads: 0 and 1 steer (and drive
	/// under four-wheel drive), 2 and 3 always drive, and 4 and 5 are read only when
	/// isGameHasMoreTires is set. frdisks are the two front meshes turned for steering; tyre are
	/// the meshes spun from each collider's rpm, in the same order.
	/// </summary>
	public Transform[] wheels, frdisks, tyre; 
	private GameObject car;
	/// <summary>
	/// Center_of_Mass is restored at the start of every driven frame; Center_of_Mass_Break replaces
	/// it only on frames where braking is active, so the shift lasts only while braking continues.
	/// </summary>
	public Vector3 Center_of_Mass, Center_of_Mass_Break;
	/// <summary>
	/// power and brake restart from zero each driven frame; power ends as ±0.6 times enginePower
	/// and brake as 0.005 times the rigidbody mass. steer is written unchanged to both front
	/// colliders.
	/// </summary>
	public float enginePower,power,brake,steer;
	private float yamount = 0;
	/// <summary>
	/// isForwardGear sets the sign of power; isjoystickup only decides which joystick sprite is
	/// shown, and nothing else in this class reads it.
	/// </summary>
	public bool isForwardGear = true, isjoystickup = true;
	private int keypressed = 0;
	
	public  GameObject water, GasPad, BreakPad, GearPad, joystick, timeTextMesh, excavatorinsand, sandindumper;
	public AudioClip waterfallSound;
	
	public Sprite gearForward, gearReverse, joyForward, joyReverse;
	
	private string gearstring = "Forward";
	
	public GameObject excavatorbody;
	
	private bool front, back, apply_gas, apply_brakes,isPaused, animat;
	
	private CarController carscript;
	
	public Camera hcamera;
	
	private Vector3 v3StartRot;
	
	private Vector2 v2Axis;
	
	private float fStartAngle;
	
	private bool flag = false;
	
	private Vector2 lastMousePosition;
	public float totalRotation;
	private bool reachedMaxRotation = false;
	private bool isMouseUp = false;
	private int platform;
	
	RaycastHit hitt;
	public int i;
	/// <summary>
	/// Reads the platform once so Update can choose between mouse and touch input, and reads
	/// steering and drive settings from PlayerPrefs.
	/// </summary>
	void Start() {
		sirenOn = false;
		innerCamOn = false;
		levels = Application.loadedLevel;

		isGameStart = true;
		yamount = 0.0f;
		rigidbody.interpolation = RigidbodyInterpolation.Interpolate;
		timeToCollide = Time.timeSinceLevelLoad;
		isCollisionEnable = true;
		iscollided = false;
		rigidbody.centerOfMass = Center_of_Mass;
		isForwardGear = true;
		isjoystickup = true;
		apply_gas = false;
		apply_brakes = false;

		platform = (int)Application.platform;
		
		carscript = (CarController) transform.GetComponent("CarController");

		flag = false;
		
		// Each pad keeps its screen height and the depth from WorldToScreenPoint, so
		// ScreenToWorldPoint returns a point at its original distance from hcamera; only screen x
		// is replaced by an offset from the right edge.
		Vector3 v = hcamera.WorldToScreenPoint(GasPad.transform.position);
		v.x = Screen.width-Utils.getX(70);
		Vector3 pos = hcamera.ScreenToWorldPoint(v); 
		GasPad.transform.position = pos;
		
		v = hcamera.WorldToScreenPoint(BreakPad.transform.position);
		v.x = Screen.width-Utils.getX(180);
		pos = hcamera.ScreenToWorldPoint(v); 
		BreakPad.transform.position = pos; 
			
		v = hcamera.WorldToScreenPoint(GearPad.transform.position);
		v.x = Screen.width-Utils.getX(100);
		pos = hcamera.ScreenToWorldPoint(v); 
		GearPad.transform.position = pos; 
	
			
		// With the default steer setting of 15, divider is 270 / 15 = 18.
		divider = (270.0f/PlayerPrefs.GetInt("steer", 15));
		// Any stored value other than 1, including a missing key (read as 0), leaves the car
		// rear-wheel drive.
		isFourWheelDrive =  PlayerPrefs.GetInt("fourwheeldrive") == 1;
		handleTexture = (Texture2D)Resources.Load("handle", typeof(Texture2D));
		
		// Add an audio source to the car, set pitch to low, assign clip 
		carIdle_audio = transform.gameObject.AddComponent<AudioSource>();
		carIdle_audio.clip = sound_carIdle;
		carIdle_audio.playOnAwake = false;
		carIdle_audio.rolloffMode = AudioRolloffMode.Linear;
		carIdle_audio.volume = 1.0f;
		carIdle_audio.loop = true;
		// The touch path in Update changes pitch only while this source is playing, so its ramp
		// waits for this two-second delay; the editor path does not check.
		carIdle_audio.PlayDelayed(2.0f);
		
		raceUp_audio = transform.gameObject.AddComponent<AudioSource>();
		raceUp_audio.clip = sound_raceUp;
		raceUp_audio.playOnAwake = false;
		raceUp_audio.pitch = 0.0f;
	}
	
	
	public void SoundPlayOneTime() {
		soundPlay = false;
		soundStopFlag = true;
	}
	
	
	/// <summary>
	/// Stops the idle loop at once and sets the two sound flags opposite to SoundPlayOneTime.
	/// </summary>
	public void SoundStop() {
		carIdle_audio.Stop();
		soundStopFlag = false;
		soundPlay = true;
	}
	
	public void isGameStarted(bool temp) {
		isGameStart = temp;
	}
	
	public void Default() {
		GearPad.GetComponent<SpriteRenderer>().sprite = gearForward;
	}
	
	public bool soundPlay = true;
	
	public bool soundStopFlag = true;
	
	/// <summary>
	/// The driving loop runs only while not paused, not over, started, and while TimeController
	/// reports neither time-out nor pause; otherwise the colliders keep the torques last written,
	/// such as the locking brake from Pause.
	/// </summary>
	void Update() {
		if(Input.GetKeyDown (KeyCode.Escape)) {
		}
		if( !isPaused && !isGameOver && isGameStart) {
			if(TimeController.isTimeOver == false && TimeController.isGamePaused == false) {
				ray = hcamera.ScreenPointToRay(Input.mousePosition);
				
				if(Input.touchCount>0) ray = hcamera.ScreenPointToRay(Input.GetTouch(0).position);
				
				// Restoring the normal center of mass first undoes last frame's brake shift; the
				// brake branch below sets it again if braking continues.
				rigidbody.centerOfMass = Center_of_Mass;

				GasPad.transform.localRotation = Quaternion.identity;
				BreakPad.transform.localRotation = Quaternion.identity;
				// Torque comes only from this frame's flags; the pads are reset upright here and
				// tilted again below only if their flag is still set.
				power = 0;
				brake = 0;
				
				int i = 0;
				Touch touch;
				int touchCount = Input.touchCount;
				// On Android and iOS, lifting every finger releases both pedals even if no Ended
				// phase was seen over a pad.
				if(touchCount == 0) {
					if((platform == (int)RuntimePlatform.Android) || (platform == (int)RuntimePlatform.IPhonePlayer)) {
						power = 0;
						brake = 0;
						apply_brakes = false;
						apply_gas = false;
					}
				}
				touchDown = false;
				// Only the Windows and macOS editors read the mouse; every other platform,
				// standalone builds included, takes the touch branch.
				if(((platform == (int)RuntimePlatform.OSXEditor) || (platform == (int)RuntimePlatform.WindowsEditor))) {
					ray = hcamera.ScreenPointToRay(Input.mousePosition);

					if(Physics.Raycast(ray,out hit)) {
						// GetMouseButton holds gas on every frame the button stays down over
						// GasPad, while the brake and toggles below use GetMouseButtonDown and so
						// fire once per click.
						if(Input.GetMouseButton (0)) {
							if(hit.collider.gameObject == hornButton && EngineStart) {
								audio.PlayOneShot(hornSound);
							}
							
							if(hit.collider.gameObject == GasPad) {
								apply_gas = true;
								apply_brakes = false;
								touchDown = true;
							} 
						}
						
						if(Input.GetMouseButtonDown(0)) {
							if(hit.collider.gameObject == BreakPad) {
								Debug.Log (hit.collider.gameObject.name);
								apply_brakes = true; 
								apply_gas = false ;
							} 
							
							if(hit.collider.gameObject == cameraS) {
								if(innerCamOn == false ) {
									inerCam.SetActive(true);
									innerCamOn = true;
								} else if(innerCamOn == true) {
									inerCam.SetActive(false);
									innerCamOn = false;
								}
							} 
							
							// Tapping water swaps between sprites s1 and s2 and starts or stops a
							// looping waterfallSound on the shared audio source, replacing
							// whatever clip that source held.
							if(hit.collider.gameObject == water || hit.collider.tag == "w" || hit.collider.name == "water") {
								if(sirenOn == false ) {
									water.GetComponent<SpriteRenderer>().sprite = s1;
									sirenOn = true;
									audio.clip = waterfallSound;
									audio.loop = true;
									audio.Play();
								} else if(sirenOn == true) {
									water.GetComponent<SpriteRenderer>().sprite = s2;
									sirenOn = false;
									audio.Stop();
								}

								Debug.Log("siren hit");
								
							} 
							
							if(hit.collider.gameObject == GearPad) {

								Debug.Log(hit.collider.gameObject.name);
								if(isForwardGear) {
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
	
								}
								else {
									hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
								}
								isForwardGear = !isForwardGear;
							} 
						}
						
						// Pedals are cleared only when the release happens with the pointer over
						// GasPad or BreakPad.
						if(Input.GetMouseButtonUp(0) && Physics.Raycast(ray,out hit)) {
							if(hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad) {
								power = 0; 
								brake = 0;
								apply_brakes = false;
								apply_gas = false ;
							}
						}
					} 
					// Pitch climbs 0.01 per frame while gas is held; the check comes before the
					// add, so it can end just above 1.4, e.g. 1.40 to 1.41. Without gas it falls
					// 0.02 per frame until it is no longer above 1.0.
					if(touchDown ) {
						if(carIdle_audio.pitch <= 1.4f ) {
							carIdle_audio.pitch += 0.01f;
						}
					} else if(touchDown == false ) {
						
						if(carIdle_audio.pitch > 1.0f) {
							carIdle_audio.pitch -= 0.02f;
						} else if(carIdle_audio.pitch < 0.0f) {
							carIdle_audio.pitch = 0.0f;
						}
					}
				}
				else 
				{
					bool down=false;
					// Each touch is ray-cast on its own, so one finger can hold gas while another
					// taps a toggle; toggles react only to TouchPhase.Began, and pedals are
					// released on Ended over a pad.
					for(; i < touchCount && !isGameOver; i++) {
						touch = Input.GetTouch(i);
						ray = hcamera.ScreenPointToRay(touch.position);
						if(Physics.Raycast(ray,out hit)) {
							if(touch.phase == TouchPhase.Began) {
								
								if(hit.collider.gameObject == hornButton && StartTheCar) {
									audio.PlayOneShot(hornSound);
								}
								
								
								if(hit.collider.gameObject == GasPad) {

									apply_gas = true;
									apply_brakes = false;
									touchDown = true;
								}
								
								if(hit.collider.gameObject == BreakPad) {

									apply_brakes = true;
									apply_gas = false;

								}
								
								if(hit.collider.gameObject == joystick) {
									   
									if(isjoystickup) {
										hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
									}
									else {
										hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyForward;
									}
									isjoystickup = !isjoystickup;
								}
								
								if(hit.collider.gameObject == GearPad) {

									if(isForwardGear) {
										hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearReverse;
									}
									else {
										hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = gearForward;
									}
									isForwardGear = !isForwardGear;
								}
								
								if(hit.collider.gameObject == cameraS) {
									if(innerCamOn == false ) {
										inerCam.SetActive(true);
										innerCamOn = true;
									} else if(innerCamOn == true) {
										inerCam.SetActive(false);
										innerCamOn = false;
									}
								} 
								
								if(hit.collider.gameObject == water || hit.collider.tag == "w" || hit.collider.name == "water") {
									if(sirenOn == false ) {
										water.GetComponent<SpriteRenderer>().sprite = s1;
										sirenOn = true;
										audio.clip = waterfallSound;
										audio.loop = true;
										audio.Play();
									} else if(sirenOn == true) {
										water.GetComponent<SpriteRenderer>().sprite = s2;
										sirenOn = false;
										audio.Stop();
									}
									Debug.Log("siren hit");
								} 
							} 
							
							
							if(touch.phase == TouchPhase.Ended) {
								if(hit.collider.gameObject == GasPad || hit.collider.gameObject == BreakPad) {
									power = 0; 
									brake = 0;
									apply_brakes = false;
									apply_gas = false ; 
								}
							}
						} 

						
					}
	
					// This second pass recomputes touchDown from scratch: it is true when any
					// current touch, in any phase, is over GasPad.
					touchDown = false;
					i = 0;
					for(; i < touchCount && !isGameOver; i++) {
						touch = Input.GetTouch(i);
						ray = hcamera.ScreenPointToRay(touch.position);
						if(Physics.Raycast(ray,out hit)) {
							if(hit.collider.gameObject == GasPad) {
								touchDown = true;
								break;
							} 
						} 
					}
					// While gas is held and the idle loop plays, pitch rises 0.01 per frame to
					// about 1.41 and gas is reasserted; once no touch is on GasPad and pitch is at
					// least 1.0, pitch drops 0.02 and gas is cleared.
					if(carIdle_audio.isPlaying && touchDown) {
						if(carIdle_audio.pitch <= 1.4f ) {
							carIdle_audio.pitch += 0.01f;
							apply_gas = true; 
							apply_brakes = false ;
						}
					} else if(carIdle_audio.isPlaying && touchDown == false && carIdle_audio.pitch >= 1.0f) {
						
						carIdle_audio.pitch -= 0.02f;
						power = 0;
						brake = 0;
						apply_gas = false; 
					} 
				}
				
				// Gas wins over brake when both are set. Forward gear gives +0.6 and reverse −0.6
				// before scaling, e.g. enginePower 500 gives ±300 motor torque.
				if(apply_gas) {
					GasPad.transform.localRotation = Quaternion.Euler (30,0,0);
					if(isForwardGear) {
						power = 0.6f; 
					}
					else {
						power = -0.6f; 
					}
						
				}
				else if(apply_brakes) {
					BreakPad.transform.localRotation = Quaternion.Euler (30,0,0);
					// Braking uses a torque of mass × 0.005, e.g. a 1500 kg body gives 7.5.
					rigidbody.centerOfMass = Center_of_Mass_Break;
					brake = rigidbody.mass*0.005f;
				}
				
				power = power * enginePower;
				GetCollider(0).steerAngle = steer;
				GetCollider(1).steerAngle = steer;
				// Any brake torque cuts drive on all four wheels; otherwise brakes are released
				// and the rear pair gets power, the front pair too under four-wheel drive. With
				// gas off power is 0, so the car coasts.
				if(brake > 0) {
					GetCollider(0).brakeTorque = brake;
					GetCollider(1).brakeTorque = brake;
					GetCollider(2).brakeTorque = brake;
					GetCollider(3).brakeTorque = brake;
					GetCollider(0).motorTorque = 0;
					GetCollider(1).motorTorque = 0;
					GetCollider(2).motorTorque = 0;
					GetCollider(3).motorTorque = 0;
				}
				else
				{
					GetCollider(0).brakeTorque = 0;
					GetCollider(1).brakeTorque = 0;
					GetCollider(2).brakeTorque = 0;
					GetCollider(3).brakeTorque = 0;
					GetCollider(2).motorTorque = power;
					GetCollider(3).motorTorque = power;
					
					if(isFourWheelDrive ) {
						GetCollider(0).motorTorque = power;
						GetCollider(1).motorTorque = power;
					}
					
				} 
		
				// With the steering preference 0 the front disks copy the collider steer angle;
				// any other value yaws them by accelerometer x times 20 degrees without changing
				// the colliders.
				if(PlayerPrefs.GetInt("steering") == 0) {
					frdisks[0].localRotation = Quaternion.Euler (0,GetCollider(0).steerAngle,0);
					frdisks[1].localRotation = Quaternion.Euler (0,GetCollider(1).steerAngle,0);
					
				}
				else {
					frdisks[0].localRotation = Quaternion.Euler (0,Input.acceleration.x*20,0);
					frdisks[1].localRotation = Quaternion.Euler (0,Input.acceleration.x*20,0);
				}
				// rpm × 6 converts revolutions per minute to degrees per second (360 / 60 = 6), so
				// 100 rpm turns a tyre 600 degrees per second, scaled by the frame time.
				tyre [0].Rotate (GetCollider(0).rpm*6*Time.deltaTime,0,0);
				tyre [1].Rotate (GetCollider(1).rpm*6*Time.deltaTime,0,0);
				tyre [2].Rotate (GetCollider(2).rpm*6*Time.deltaTime,0,0);
				tyre [3].Rotate (GetCollider(3).rpm*6*Time.deltaTime,0,0);
				
				// wheels and tyre need six entries whenever isGameHasMoreTires is set, or indexing
				// 4 and 5 throws.
				if(isGameHasMoreTires) {
					tyre [4].Rotate (GetCollider(4).rpm*6*Time.deltaTime,0,0);
					tyre [5].Rotate (GetCollider(5).rpm*6*Time.deltaTime,0,0);
				}

				// Collisions are re-enabled once more than 0.5 s of level time have passed since
				// timeToCollide.
				if(Time.timeSinceLevelLoad - timeToCollide > 0.5f && isCollisionEnable == false) {
					isCollisionEnable = true;
				}
			}
		}
	}
	
	public void stopAllSounds() {
		carIdle_audio.Stop();
	}
	
	/// <summary>
	/// Looks up the WheelCollider on wheels[n] on every call; n must be a valid index into wheels.
	/// </summary>
	WheelCollider GetCollider(int n) {
		return wheels[n].gameObject.GetComponent <WheelCollider>();
	}
	
	public void ApplyBreaks() {
		
		Debug.Log(transform.name+ " breaks");
		
	}
	
	/// <summary>
	/// Clears input and locks all four wheels with brake torque of mass × 0.9 (900 for a 1000 kg
	/// body), even when val is false; then Update resumes next frame and overwrites these torques.
	/// </summary>
	public void Pause(bool val) {
		isGameFinished = val;
		isPaused = val;
		power = 0;
		brake = 0;

		apply_brakes = false;
		apply_gas = false;
		GetCollider(0).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(1).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(2).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(3).brakeTorque = rigidbody.mass*0.9f;
		GetCollider(0).motorTorque = 0;
		GetCollider(1).motorTorque = 0;
		GetCollider(2).motorTorque = 0;
		GetCollider(3).motorTorque = 0;
	}
	
	private RaycastHit hit;
	
	private RaycastHit hit2;

	private Ray ray;
	
	private bool isGameOver = false;
	
	private WheelHit whit;
	public bool isFourWheelDrive, isGameStart;
	
	public AudioClip sound_carIdle, sound_raceUp, sound_raceDown;
	public AudioSource carIdle_audio, raceUp_audio;
	
	public AudioClip crashsound;
	
	private float timeToCollide = 0;
	
	bool isCollisionEnable = true;
	
	private Texture2D handleTexture;
	
	private RaycastHit hitinside;
	
	private bool StartTheCar = true;
	
	bool EngineStart = true;
	
	public AudioClip Carignition;
	
	public GameObject StartTheCarText, hornButton;
	
	public AudioClip hornSound;
	public float Brake;
	/// <summary>
	/// Setting isGameOver makes Update skip the driving loop and ends the touch loops early.
	/// </summary>
	void SetGameOverWithCrash(bool val) {
		isGameOver = val;
	}
	
	private bool iscollided = false, status = false, isGameFinished = false;
	
	public bool isGameHasMoreTires;
	
	private string previousCollider = string.Empty;
	
	int levels;
	private bool sirenOn, innerCamOn;
	public GameObject cameraS, inerCam;
	public Sprite s1,s2;
	
	public Transform tyr1, tyr2;
	
	void OnCollisionEnter(Collision collision) {
		}
	
	void OnCollisionStay(Collision collision) {
		
	}
	
	private bool touchDown = false;
	
	/// <summary>
	/// These helpers look only at the first touch's phase and return false when no finger is down.
	/// </summary>
	private bool isTouchDown() {
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Began) return true;
		}
		return false;
	}
	
	private bool isTouchMoved() {
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Moved) return true;
		}
		return false;
	}
	
	private bool isTouchEnded() {
		if(Input.touchCount > 0) {
			if(Input.GetTouch(0).phase == TouchPhase.Ended) return true;
		}
		return false;
	}
	
	public float maxSteer=30, forceStrength, divider=30;
}
