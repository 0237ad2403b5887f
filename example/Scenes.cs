// Unity's part: the scenes 0 to 6 as the editor would hold them, with the objects, names, tags,
// components and public fields that the scripts look up. Art is blank placeholders.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register ()
	{
		// Scenes 0 to 2 are menus and 3 to 6 share one level builder, so Application.LoadLevel
		// accepts only 0 to 6.
		Engine.Register (0, MainMenu);
		Engine.Register (1, VehicleSelection);
		Engine.Register (2, LevelSelect);
		for (int level = 3; level <= 6; level++)
			Engine.Register (level, Level);
	}

	/// <summary>
	/// Makes a named, tagged object at a world position, parented when a parent is given.
	/// </summary>
	static GameObject Obj (string name, Vector3 position, GameObject parent = null, string tag = "Untagged")
	{
		var o = new GameObject (name) { tag = tag };
		o.transform.position = position;
		if (parent)
			o.transform.parent = parent.transform;
		return o;
	}

	static Camera Cam (string name, Vector3 position, string tag, float depth)
	{
		var cam = Obj (name, position, null, tag).AddComponent<Camera> ();
		// Depth orders the cameras: a higher one is tried first when a tap is picked and when
		// OnScreen looks for a camera.
		cam.depth = depth;
		return cam;
	}

	static Sprite Art (string name) { return new Sprite { name = name }; }
	static Texture2D Tex (string name, int size = 64) { return new Texture2D (size, size) { name = name }; }

	// A sprite where the camera shows screen pixel x, y; with a box collider it is a button.
	static GameObject Sprite (string name, Camera cam, float x, float y, GameObject parent = null, bool button = true)
	{
		// ScreenToWorldPoint with z 10 puts the object 10 units in front of the given camera, at
		// the point where that camera shows pixel x, y.
		GameObject o = Obj (name, cam.ScreenToWorldPoint (new Vector3 (x, y, 10)), parent);
		o.AddComponent<SpriteRenderer> ().sprite = Art (name);
		// Only button sprites get a box collider, so only they can be hit by the raycast a tap
		// makes; backdrops pass button false.
		if (button)
			o.AddComponent<BoxCollider> ();
		return o;
	}

	static TextMesh Text (string name, Camera cam, float x, float y, GameObject parent = null)
	{
		// A text goes where Sprite would put it but has no collider, so it can't be tapped.
		return Obj (name, cam.ScreenToWorldPoint (new Vector3 (x, y, 10)), parent).AddComponent<TextMesh> ();
	}

	static GameObject Inactive (GameObject o)
	{
		// Objects deactivated while a builder runs get no Awake when the scene loads, because Load
		// wakes only active roots.
		o.SetActive (false);
		return o;
	}

	static void MainMenu ()
	{
		Camera cam = Cam ("Main Camera", new Vector3 (0, 0, -10), "MainCamera", 0);
		var menu = new GameObject ("menu");
		// The menu object carries the three menu scripts; only play is wired, through
		// UIButtonMessage sending Btn_Play to the menu, while the other buttons are only handed to
		// mainmenu's fields.
		var m = menu.AddComponent<mainmenu> ();
		menu.AddComponent<MainButtons> ();
		menu.AddComponent<Mybutton> ();
		m.play = Sprite ("play", cam, 400, 300);
		var message = m.play.AddComponent<UIButtonMessage> ();
		message.target = menu;
		message.functionName = "Btn_Play";
		m.moreapps = Sprite ("moreapps", cam, 400, 220);
		m.FeedbackButton = Sprite ("feedback", cam, 400, 140);
		m.exit = Sprite ("exit", cam, 400, 60);
		// The exit dialog is a backdrop without a collider; yes and no are its children, so hiding
		// the dialog hides them too.
		m.dialogexit = Sprite ("dialogexit", cam, 400, 240, null, false);
		m.yes = Sprite ("yes", cam, 300, 240, m.dialogexit);
		m.NoButton = Sprite ("no", cam, 500, 240, m.dialogexit);
		Inactive (m.dialogexit);
	}

	static void VehicleSelection ()
	{
		Camera cam = Cam ("Main Camera", new Vector3 (0, 0, -10), "MainCamera", 0);
		var s = new GameObject ("selection").AddComponent<excavatorselectionscript> ();
		s.price = Text ("price", cam, 400, 400);
		s.cash = Text ("cash", cam, 700, 440);
		s.RedCarTexture = Tex ("redtruck");
		// The truck preview has no collider and spins by rotationexcavator; red sits at the same
		// point and carries Cartexture, a renderer with the white truck texture.
		s.yellow = Sprite ("yellow", cam, 400, 260, null, false);
		s.yellow.AddComponent<rotationexcavator> ();
		s.red = Obj ("red", s.yellow.transform.position);
		s.Cartexture = Obj ("Cartexture", s.red.transform.position, s.red);
		s.Cartexture.AddComponent<Renderer> ().material.mainTexture = Tex ("whitetruck");
		s.yelowbusbar = Sprite ("yelowbusbar", cam, 400, 340, null, false);
		s.whitebusbar = Sprite ("whitebusbar", cam, 400, 340, null, false);
		// Left, right and select are buttons no field holds, so scripts can reach them only by
		// name or by a tap.
		Sprite ("left", cam, 80, 240);
		Sprite ("right", cam, 720, 240);
		Sprite ("select", cam, 400, 40);
		s.buy = Sprite ("buy", cam, 400, 120);
		s.backb = Sprite ("backb", cam, 60, 440);
		s.cashdialog = Sprite ("cashdialog", cam, 400, 200, null, false);
		s.Okbutton = Sprite ("okbutton", cam, 400, 180, s.cashdialog);
		Inactive (s.cashdialog);
		s.Marker = Obj ("Marker", Vector3.zero);
		s.mat1 = new Material { name = "mat1" };
		s.mat2 = new Material { name = "mat2" };
		// The 45 materials are generated and named material0 to material44.
		s.materials = Enumerable.Range (0, 45).Select (i => new Material { name = "material" + i }).ToArray ();
	}

	static void LevelSelect ()
	{
		Camera cam = Cam ("Main Camera", new Vector3 (0, 0, -10), "MainCamera", 0);
		var menu = new GameObject ("levelselection");
		menu.AddComponent<AudioSource> ();
		var s = menu.AddComponent<LevelSelection> ();
		s.bsound = new AudioClip { name = "click" };
		s.backBtn = Sprite ("backBtn", cam, 60, 440);
		s.loading = Inactive (Sprite ("loading", cam, 400, 240, null, false));
		string[] names = { "oneway", "twoway", "timetrial", "free", "level5", "level6", "level7", "level8", "level9", "level10" };
		// Ten level buttons on a grid four wide: column i % 4 at x 160, 320, 480 or 640, row i / 4
		// at y 320, 220 or 120. Level6, index 5, sits at 320, 220.
		s.levels = names.Select ((name, i) => Sprite (name, cam, 160 + 160 * (i % 4), 320 - 100 * (i / 4))).ToArray ();
		// Every level starts locked: its collider is off, so taps miss it, and its sprite shows
		// the lock art.
		foreach (GameObject level in s.levels) {
			level.GetComponent<BoxCollider> ().enabled = false;
			level.GetComponent<SpriteRenderer> ().sprite = Art ("lock");
		}
		// The first four buttons are also held in their own named fields.
		s.oneway = s.levels [0];
		s.twoway = s.levels [1];
		s.timetrial = s.levels [2];
		s.free = s.levels [3];
		s.secpart1 = Obj ("secpart1", Vector3.zero);
		s.secpart2 = Obj ("secpart2", Vector3.zero);
		s.lev = Obj ("lev", Vector3.zero);
	}

	// Four wheels with colliders, front disks and tyres, as CarController drives them.
	static CarController Vehicle (GameObject o, Hud hud)
	{
		// A 2 by 2 by 4 box with a 1000 mass rigidbody; the long side runs along z.
		o.AddComponent<BoxCollider> ().size = new Vector3 (2, 2, 4);
		o.AddComponent<Rigidbody> ().mass = 1000;
		o.AddComponent<AudioSource> ();
		var car = o.AddComponent<CarController> ();
		Vector3 p = o.transform.position;
		// The wheels are children of the vehicle at x -1 or +1 by i % 2, y -1, and z +1.5 for the
		// first two or -1.5 for the last two. Wheel3 sits at p + (1, -1, -1.5).
		car.wheels = Enumerable.Range (0, 4).Select (i => Obj ("wheel" + i, p + new Vector3 (i % 2 * 2 - 1, -1, i < 2 ? 1.5f : -1.5f), o).AddComponent<WheelCollider> ().transform).ToArray ();
		// Each tyre is a child of its wheel at the same spot; only the two wheels at z +1.5 get
		// disks.
		car.tyre = car.wheels.Select ((w, i) => Obj ("tyre" + i, w.position, w.gameObject).transform).ToArray ();
		car.frdisks = car.wheels.Take (2).Select ((w, i) => Obj ("disk" + i, w.position, w.gameObject).transform).ToArray ();
		car.enginePower = 100;
		// Every vehicle gets the same HUD objects, so all of a level's CarControllers read the
		// same pads and buttons.
		car.hcamera = hud.cam;
		car.GasPad = hud.gas;
		car.BreakPad = hud.brake;
		car.GearPad = hud.gear;
		car.joystick = hud.joystick;
		car.timeTextMesh = hud.timer;
		car.hornButton = hud.horn;
		car.hornSound = new AudioClip { name = "horn" };
		car.cameraS = hud.camswitch;
		car.inerCam = hud.inner;
		car.water = hud.siren;
		car.waterfallSound = new AudioClip { name = "siren" };
		car.s1 = Art ("sirenon");
		car.s2 = Art ("sirenoff");
		car.gearForward = Art ("gearforward");
		car.gearReverse = Art ("gearreverse");
		car.joyForward = Art ("joyforward");
		car.joyReverse = Art ("joyreverse");
		return car;
	}

	/// <summary>
	/// Gathers the HUD objects built once per level, so Vehicle can hand the same ones to each
	/// vehicle.
	/// </summary>
	class Hud
	{
		public Camera cam;
		public GameObject gas, brake, gear, joystick, timer, horn, camswitch, siren, fillagain, inner;
	}

	static GameObject Dialog (string name, Camera hud, params string[] buttons)
	{
		// The backdrop is centred at 400, 280, and the buttons are spaced 100 pixels apart around
		// x 400: two land at 350 and 450, three at 300, 400 and 500.
		GameObject dialog = Sprite (name, hud, 400, 280, null, false);
		for (int i = 0; i < buttons.Length; i++) {
			var message = Sprite (buttons [i], hud, 400 + 100 * i - 50 * (buttons.Length - 1), 200, dialog).AddComponent<UIButtonMessage> ();
			// The target is looked up by the MainCamera tag when the dialog is built, so the main
			// camera must exist before any Dialog call.
			message.target = GameObject.FindWithTag ("MainCamera");
			// The message is Btn_ plus the button name with its first letter in capitals, so
			// "restart" sends Btn_Restart.
			message.functionName = "Btn_" + char.ToUpper (buttons [i] [0]) + buttons [i].Substring (1);
		}
		return Inactive (dialog);
	}

	static void Level ()
	{
		// The main camera at depth 0 carries the level's scripts; the HUD camera, at depth 1 and x
		// 1000, is tried before it, so HUD buttons are picked ahead of world objects behind them.
		Camera main = Cam ("Main Camera", new Vector3 (3, 2, -10), "MainCamera", 0);
		main.gameObject.AddComponent<AudioListener> ();
		var dialogs = main.gameObject.AddComponent<GameDialogs> ();
		var timer = main.gameObject.AddComponent<TimeController> ();
		var vehicles = main.gameObject.AddComponent<VehicleController> ();
		var follow = main.gameObject.AddComponent<VehicleCamera> ();

		var hud = new Hud { cam = Cam ("hudcamera", new Vector3 (1000, 0, -10), "Untagged", 1) };
		Camera cam = hud.cam;
		// CarController lays the pads out along x at its start.
		hud.gas = Sprite ("GasPad", cam, 480, 50);
		hud.brake = Sprite ("BreakPad", cam, 480, 50);
		hud.gear = Sprite ("GearPad", cam, 480, 250);
		hud.joystick = Sprite ("joystick", cam, 400, 60);
		hud.horn = Sprite ("horn", cam, 520, 430);
		hud.camswitch = Sprite ("camswitch", cam, 600, 430);
		hud.siren = Sprite ("siren", cam, 680, 430);
		hud.timer = Text ("timer", cam, 400, 450).gameObject;
		hud.fillagain = Inactive (Text ("fillagain", cam, 400, 150).gameObject);
		hud.fillagain.GetComponent<TextMesh> ().text = "Fill again";
		hud.fillagain.AddComponent<DelItSelf> ();
		// The pause button is a child of excavatorcontrollers, which sits 10 units in front of the
		// HUD camera, and is tagged pause.
		GameObject controls = Obj ("excavatorcontrollers", cam.transform.position + new Vector3 (0, 0, 10));
		timer.buttonPaused = Sprite ("pause", cam, 760, 440, controls);
		timer.buttonPaused.tag = "pause";
		timer.arrowleft = Sprite ("arrowleft", cam, 250, 430);
		timer.arrowright = Sprite ("arrowright", cam, 330, 430);
		timer.timeTM = hud.timer.GetComponent<TextMesh> ();
		timer.cam = cam;

		// Every dialog starts hidden, and each has a main button except paused, which has resume,
		// restart and main.
		dialogs.success = Dialog ("success", cam, "next", "main");
		dialogs.failed = Dialog ("failed", cam, "restart", "main");
		dialogs.gameover = Dialog ("gameover", cam, "restart", "main");
		dialogs.timesup = Dialog ("timesup", cam, "restart", "main");
		dialogs.paused = Dialog ("paused", cam, "resume", "restart", "main");
		dialogs.allBG = Inactive (Sprite ("allBG", cam, 400, 240, null, false));
		dialogs.loading = Inactive (Sprite ("loading", cam, 400, 240, null, false));
		dialogs.gearpad = hud.gear;
		dialogs.breakpad = hud.brake;
		dialogs.racepad = hud.gas;
		dialogs.siren = hud.siren;

		// The minimap camera has the highest depth, 2, and sits at x 2000; its two corners come
		// from HUD pixels 650, 400 and 790, 310, near the top right of the 800 by 480 screen.
		var map = Obj ("minimap", new Vector3 (2000, 0, -10)).AddComponent<Camera> ();
		map.depth = 2;
		var viewport = map.gameObject.AddComponent<UIViewport> ();
		viewport.sourceCamera = cam;
		viewport.topLeft = Obj ("mapTopLeft", cam.ScreenToWorldPoint (new Vector3 (650, 400, 10))).transform;
		viewport.bottomRight = Obj ("mapBottomRight", cam.ScreenToWorldPoint (new Vector3 (790, 310, 10))).transform;

		// The world: the truck's lanes run along z between x 2.8 and 9.2.
		var ground = Obj ("ground", new Vector3 (6, -3, 50), null, "ground");
		// The ground box is 40 wide and 200 long around 6, -3, 50, so it spans x -14 to 26 and z
		// -50 to 150.
		ground.AddComponent<BoxCollider> ().size = new Vector3 (40, 1, 200);
		Obj ("environment", new Vector3 (6, -2, 0), null, "Respawn");
		GameObject gamecontrol = Obj ("gamecontrol", Vector3.zero);
		GameObject dumper = Obj ("dumper", new Vector3 (6, 0, 2), null, "Player");
		// The truck's model runs along its x axis: Detection2 parks it when the parking lies ahead on its right.
		dumper.transform.rotation = Quaternion.Euler (0, -90, 0);
		// The inner camera is a hidden child of the dumper at depth 0.5, between the main and HUD
		// cameras.
		hud.inner = Inactive (Obj ("innercamera", new Vector3 (6, 1, 2), dumper));
		hud.inner.AddComponent<Camera> ().depth = 0.5f;
		// The 4 by 6 parking trigger at z 40 matches park and parkk below; parking2 at z 80
		// matches park2.
		GameObject parking = Obj ("Parking", new Vector3 (6, -1.5f, 40));
		parking.AddComponent<BoxCollider> ().size = new Vector3 (4, 1, 6);
		parking.collider.isTrigger = true;
		Obj ("parking2", new Vector3 (6, -1.5f, 80)).AddComponent<BoxCollider> ().isTrigger = true;
		Obj ("endPoint2", new Vector3 (6, -1.5f, 60)).AddComponent<BoxCollider> ().isTrigger = true;
		Obj ("start", new Vector3 (6, -1.5f, 70)).AddComponent<BoxCollider> ().isTrigger = true;

		// Both excavators start at the same point; index 0 is excavator2 and index 1 is
		// excavator1, which is why the fields below pick them by index.
		var exc = new[] { Obj ("excavator2", new Vector3 (0, 0, 2)), Obj ("excavator1", new Vector3 (0, 0, 2)) };
		// Sand and arrow belong to the dumper and start hidden, and both excavators share them;
		// the arrow is then moved to hang over the dumper.
		GameObject sand = Inactive (Obj ("sandindumper", new Vector3 (6, 1, 1), dumper));
		GameObject arrow = Inactive (Sprite ("dumperArrow", main, 0, 0, dumper, false));
		arrow.transform.position = new Vector3 (6, 3, 2);
		foreach (GameObject e in exc) {
			Vehicle (e, hud);
			e.AddComponent<Rotation> ();
			// The excavator's clip is 3 seconds long.
			e.AddComponent<Animation> ().AddClip ("Take 001", 3);
			var scoop = e.AddComponent<excavatormovement> ();
			scoop.hcamera = cam;
			scoop.joystick = hud.joystick;
			scoop.joyForward = Art ("joyforward");
			scoop.joyReverse = Art ("joyreverse");
			scoop.excavatorbody = Obj ("body", e.transform.position + Vector3.up, e);
			scoop.excavatorinsand = Inactive (Obj ("excavatorinsand", e.transform.position, e));
			scoop.sandindumper = sand;
			scoop.dumperArrow = arrow;
			scoop.fillAgainTextMesh = hud.fillagain;
		}
		vehicles.exc = exc;
		vehicles.excavator1 = exc [1];
		vehicles.excavator2 = exc [0];
		vehicles.dumper = dumper;
		// The camera follows excavator1 first; VehicleCamera keeps its starting offset from
		// whatever target it has.
		follow.target = exc [1].transform;
		timer.excavator1 = exc [1];
		timer.dumper = timer.truck = dumper;

		// The dumper is built like the excavators, but its CarController and Rotation start
		// disabled and its rigidbody is kinematic, so physics doesn't move it.
		CarController truck = Vehicle (dumper, hud);
		truck.enabled = false;
		dumper.rigidbody.isKinematic = true;
		dumper.AddComponent<Rotation> ().enabled = false;
		var colour = dumper.AddComponent<shift> ();
		colour.carBody = Obj ("carbody", dumper.transform.position, dumper);
		colour.carBody.AddComponent<Renderer> ();
		colour.redTexture = Tex ("redtruck");
		colour.whiteTexture = Tex ("whitetruck");
		var handbrake = dumper.AddComponent<Handbrake> ();
		handbrake.Handbrakes = Tex ("handbrake", 60);
		handbrake.brke = new AudioClip { name = "brake" };
		var lanes = dumper.AddComponent<RotateArrow> ();
		lanes.lefttex = Tex ("left", 30);
		lanes.Right = Tex ("right", 30);
		lanes.truck = dumper;

		var d = dumper.AddComponent<Detection2> ();
		// Liltruck and front are both the dumper, and parkTwo1 and parkTwo2 both point at park2.
		d.liltruck = d.front = dumper;
		d.target = arrow.transform;
		d.failSound = new AudioClip { name = "fail" };
		d.completeSound = new AudioClip { name = "complete" };
		d.park = Obj ("park", new Vector3 (6, 0, 40)).transform;
		d.park2 = Obj ("park2", new Vector3 (6, 0, 80)).transform;
		d.parkTwo1 = d.parkTwo2 = d.park2;
		// The parkk sprite is made through the main camera and then moved to 6, 0, 40, over the
		// first parking.
		d.parkk = Sprite ("parkk", main, 0, 0, null, false).transform;
		d.parkk.position = new Vector3 (6, 0, 40);
		// Parkk2 gets its sprite renderer directly rather than through Sprite, so it has no
		// collider.
		d.parkk2 = Inactive (Obj ("parkk2", new Vector3 (6, 0, 80))).transform;
		d.parkk2.gameObject.AddComponent<SpriteRenderer> ().sprite = Art ("parkk2");
		d.hand = Obj ("hand", new Vector3 (9, 4, 40));
		// The hand's clip lasts 4 seconds and the final crane's 6.
		d.hand.AddComponent<Animation> ().AddClip ("Take 001", 4);
		d.finalCrane = Obj ("finalCrane", new Vector3 (9, 4, 80));
		d.finalCrane.AddComponent<Animation> ().AddClip ("Take 001", 6);
		d.woodsb = Inactive (Obj ("woodsb", new Vector3 (6, 1, 80)));
		d.wood2 = Inactive (Obj ("wood2", new Vector3 (9, 3, 40)));
		var wood = Obj ("wood", new Vector3 (9, 3, 40), null, "wood");
		// The wood floats: its rigidbody has no gravity, and it starts where the hand is.
		wood.AddComponent<Rigidbody> ().useGravity = false;
		wood.AddComponent<BoxCollider> ();
		wood.AddComponent<woodcol> ();
		Obj ("backpart", new Vector3 (6, 1, 0.5f), dumper, "backpart");
		// Asset takes the road out of the scene, so it serves Detection2 only as a prefab to copy.
		d.prefab_envr = Engine.Asset (Obj ("road", Vector3.zero, null, "Respawn"));
		var parkingRef = Obj ("parkingRef", new Vector3 (6, 0, 40));
		// ParkingRef has yaw 90, while the dumper has -90.
		parkingRef.transform.rotation = Quaternion.Euler (0, 90, 0);
		d.parkingRef = parkingRef;

		// Traffic: a car spawned ahead of the truck, a vehicle in the next lane, one closing in.
		var car = Obj ("car", Vector3.zero);
		car.AddComponent<BoxCollider> ();
		car.AddComponent<drivetrafic> ().speed = 4;
		// The spawner sits at z 150, the far end of the ground, in lane x 3; the car it copies is
		// taken out of the scene by Asset.
		var spawner = Obj ("spawn", new Vector3 (3, 0, 150)).AddComponent<spawn> ();
		spawner.prefab_car = Engine.Asset (car);
		// Two slow vehicles, trafic1 at z 30 and trafic2 at z 60, each with a tyre one unit ahead
		// and one unit behind.
		foreach (int z in new[] { 30, 60 }) {
			var trafic = Obj ("trafic" + z / 30, new Vector3 (3, 0, z), null, "trafic1");
			trafic.AddComponent<BoxCollider> ();
			trafic.AddComponent<drivetrafic1> ().speed = 2;
			Obj ("tyre1", new Vector3 (3, -1, z + 1), trafic).AddComponent<tyrerot> ();
			Obj ("tyre2", new Vector3 (3, -1, z - 1), trafic).AddComponent<tyrerotate> ();
		}
		// Enem starts at z -20, behind the dumper, in lane x 9, and gets the dumper as its Target.
		Obj ("enem", new Vector3 (9, 0, -20)).AddComponent<enem> ().Target = dumper.transform;

		// Scenery.
		Obj ("parkarrow", new Vector3 (6, 4, 30)).AddComponent<Arrow> ().arrow = d.parkk;
		Obj ("pod", new Vector3 (6, 4, 70)).AddComponent<TargetPod> ().arrowTarget = d.parkk2.gameObject;
		var river = Obj ("river", new Vector3 (-4, -2, 10));
		river.AddComponent<AudioSource> ();
		river.AddComponent<LoopingAudio> ();
		var water = Sprite ("water", main, 100, 380);
		// Waterwaterfall gets both the water sprite and the hidden waterfall sprite.
		water.AddComponent<waterwaterfall> ().water = water;
		water.GetComponent<waterwaterfall> ().waterfall = Inactive (Sprite ("waterfall", main, 100, 300, null, false));
		Obj ("cloud", new Vector3 (0, 6, 20)).AddComponent<TiltMover> ();
		var parked = Obj ("parkcar", new Vector3 (7, 0, 41));
		parked.AddComponent<Rigidbody> ();
		// The parked car stands beside the first parking; its Detection shares parkingRef with
		// Detection2 and gets the hidden parkingdone object.
		var snap = parked.AddComponent<Detection> ();
		snap.parking = Inactive (Obj ("parkingdone", new Vector3 (6, 2, 40)));
		snap.parkingRef = parkingRef;
	}
}
