/*
 * Plays each job of the design end to end through the scenes, using Play's helpers. The scenes
 * tested are scene 0 (main menu), 1 (vehicle selection), 2 (level selection) and 3 onward (the
 * levels). Every test begins with Start, which replaces the captured console output, so Out and
 * Count see only lines written since the latest Start. Input goes in as command lines to Run, or
 * as raw touches through Hold and Lift. Results are read back from scene objects, PlayerPrefs,
 * static fields and the list of drawn GUI textures.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of the design, played through the example's scenes.
public class Jobs : Play
{
	[Fact]
	public void Job01_MainMenu ()
	{
		// The static ad flag is set before Start, and with it on, loading scene 0 writes the three
		// ad lines checked next.
		mainmenu.mainads = true;
		Start (0);
		Assert.Contains ("[ad] Heyzap start HEYZAP_PUBLISHER_ID flags 0\n[ad] Heyzap interstitial fetch default\n[ad] Heyzap interstitial show default", Out);
		Run ("tap moreapps", "tap feedback", "key Escape");
		Assert.Contains ("[url] market://search?q=pub:PUBLISHER_NAME", Out);
		Assert.Contains ("[url] mailto:FEEDBACK_ADDRESS?subject=Feedback", Out);
		// Escape opens the exit dialog, and while it is up, none of the four menu buttons has an
		// enabled collider.
		Assert.True (Find ("dialogexit").activeSelf);
		Assert.False (Find ("play").collider.enabled || Find ("feedback").collider.enabled || Find ("exit").collider.enabled || Find ("moreapps").collider.enabled);
		// One Escape press gives exactly one interstitial line.
		Assert.Equal (1, Count ("[ad] AdMob interstitial"));
		// Answering no closes the dialog and turns the button colliders back on.
		Run ("tap no");
		Assert.False (Find ("dialogexit").activeSelf);
		Assert.True (Find ("play").collider.enabled && Find ("moreapps").collider.enabled);
		Run ("tap play");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Job01_ExitAndBtnPlay ()
	{
		Start (0);
		// Btn_Play is sent straight to the menu object instead of being tapped, and the short wait
		// lets the load of scene 1 finish.
		Find ("menu").SendMessage ("Btn_Play");
		Run ("wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
		// Scene 0 is started again so the exit dialog can be answered yes, which writes the quit
		// line.
		Start (0);
		Run ("key Escape", "tap yes");
		Assert.Contains ("[quit]", Out);
	}

	[Fact]
	public void Job02_VehicleSelection ()
	{
		Start (1);
		// Cash is set after Start so the 5000 price can be paid: 7200 - 5000 leaves 2200, both
		// stored and shown as "2200$".
		PlayerPrefs.SetInt ("Cash", 7200);
		Run ("tap left");
		Assert.True (Find ("red").activeSelf && Find ("whitebusbar").activeSelf && Find ("buy").activeSelf);
		Assert.False (Find ("yellow").activeSelf);
		Assert.Equal ("5000$", Get<TextMesh> ("price").text);
		// isRed is static, so the pick made here carries over into the levels.
		Assert.True (excavatorselectionscript.isRed);
		Assert.Equal ("redtruck", Get<Renderer> ("Cartexture").material.mainTexture.name);
		Run ("tap buy");
		Assert.Equal (1, PlayerPrefs.GetInt ("redtruckstatus"));
		Assert.Equal (2200, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal ("2200$", Get<TextMesh> ("cash").text);
		Run ("tap right");
		Assert.True (Find ("yellow").activeSelf && Find ("yelowbusbar").activeSelf);
		Assert.False (excavatorselectionscript.isRed);
		Assert.Equal ("0$", Get<TextMesh> ("price").text);
		// The yellow truck turns about 18 degrees in one second of waiting, checked to one decimal
		// place.
		float y = Find ("yellow").transform.eulerAngles.y;
		Run ("wait 1");
		Assert.Equal (18, Find ("yellow").transform.eulerAngles.y - y, 1);
		Run ("tap select");
		Assert.Equal (2, Application.loadedLevel);
		// The back button and Escape both return to scene 0.
		Start (1);
		Run ("tap backb");
		Assert.Equal (0, Application.loadedLevel);
		Start (1);
		Run ("key Escape");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void Job03_LevelSelection ()
	{
		Start (2);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Contains ("[ad] LeadBolt interstitial load", Out);
		Assert.Contains ("[android] com.unity.exitdialog.MainActivity.instance().CreateExitDialog()", Out);
		// With LevelOpen at 1, only the one-way mode is open: its collider is on and its lock
		// sprite off, while two-way has the reverse.
		Assert.True (Get<BoxCollider> ("oneway").enabled);
		Assert.False (Get<SpriteRenderer> ("oneway").enabled);
		Assert.False (Get<BoxCollider> ("twoway").enabled);
		Assert.True (Get<SpriteRenderer> ("twoway").enabled);
		var audio = Get<AudioSource> ("levelselection");
		// The tap on the locked two-way button does not stop one-way from loading scene 3, and the
		// click is the last one-shot played.
		Run ("tap twoway", "tap oneway");
		Assert.Equal ("click", audio.lastOneShot.name);
		Assert.Equal (3, Application.loadedLevel);
		string[] modes = { "twoway", "timetrial", "free" };
		// With levelOpen raised to 4 on the component, mode i loads scene 4 + i: two-way 4, time
		// trial 5, free 6.
		for (int i = 0; i < 3; i++) {
			Start (2);
			Get<LevelSelection> ("levelselection").levelOpen = 4;
			Run ("wait 0.1", "tap " + modes [i]);
			Assert.Equal (4 + i, Application.loadedLevel);
		}
		// The back button and Escape both return to vehicle selection, scene 1.
		Start (2);
		Run ("tap backBtn");
		Assert.Equal (1, Application.loadedLevel);
		Start (2);
		Run ("key Escape");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Job04_LoadingTheTruck ()
	{
		Start (3);
		// The camera's offset from the excavator is taken before the swap so it can be compared
		// once the dumper is driven.
		Vector3 offset = Find ("Main Camera").transform.position - Find ("excavator2").transform.position;
		// Holding the joystick turns the excavator body, and the dumper arrow stays hidden until
		// the scoop ends at about 3.1 s in all.
		Run ("tap joystick", "wait 1");
		Assert.NotEqual (0, Find ("excavator2/body").transform.eulerAngles.y);
		Assert.False (Find ("dumperArrow").activeSelf);
		Run ("wait 2.1");
		Assert.Contains ("Car Change", Out);
		Assert.True (Find ("dumperArrow").activeSelf);
		Assert.False (Find ("joystick").activeSelf);
		// After the change, CarController and Rotation are on for the dumper and off for the
		// excavator, and the dumper is no longer kinematic.
		Assert.True (Get<CarController> ("dumper").enabled && Get<Rotation> ("dumper").enabled);
		Assert.False (Get<CarController> ("excavator2").enabled || Get<Rotation> ("excavator2").enabled);
		Assert.False (Find ("dumper").rigidbody.isKinematic);
		Assert.Equal (Find ("dumper").transform.position + offset, Find ("Main Camera").transform.position);
		// A one-second touch still leaves the camera at the dumper's position plus the same
		// offset.
		Run ("touch 330 430 1");
		Assert.Equal (Find ("dumper").transform.position + offset, Find ("Main Camera").transform.position);
	}

	[Fact]
	public void Job05_Driving ()
	{
		Start (2);
		// fourwheeldrive is stored before the level loads, for the two-pedal check further down.
		PlayerPrefs.SetInt ("fourwheeldrive", 1);
		Run ("tap oneway", "wait 0.1");
		// Pad screen x positions are gas 730, brake 620 and gear 700, which are where the Hold
		// calls below press.
		Assert.Equal (730, Commands.OnScreen (Find ("GasPad")).Value.x, 1);
		Assert.Equal (620, Commands.OnScreen (Find ("BreakPad")).Value.x, 1);
		Assert.Equal (700, Commands.OnScreen (Find ("GearPad")).Value.x, 1);
		// Holding the gas gives wheel 2 a motor torque of 60, and Lift drops it to 0.
		Hold (730, 50);
		Assert.Equal (60, Wheel ("excavator2", 2).motorTorque, 3);
		Lift ();
		Assert.Equal (0, Wheel ("excavator2", 2).motorTorque);
		// After the gear tap, the sprite shows reverse and the same hold gives -60 on wheel 3.
		Run ("tap GearPad");
		Assert.Equal ("gearreverse", Get<SpriteRenderer> ("GearPad").sprite.name);
		Hold (730, 50);
		Assert.Equal (-60, Wheel ("excavator2", 3).motorTorque, 3);
		Lift ();
		Hold (620, 50);
		Assert.Equal (5, Wheel ("excavator2", 0).brakeTorque);
		Lift ();
		// Four-wheel drive: the brake, pressed while the gas is still held, stops the front wheels' drive too.
		Hold (730, 50, 50);
		// A second touch is added at index 1 while Hold's touch 0 is still stationary, so one
		// frame sees gas and brake together.
		Input.touches.Add (new Touch { position = new Vector2 (620, 50), phase = TouchPhase.Began });
		Engine.Frame ();
		Assert.Equal (5, Wheel ("excavator2", 0).brakeTorque);
		Assert.Equal (0, Wheel ("excavator2", 0).motorTorque);
		// Lift ends only touch 0, so both touches are cleared here by hand.
		Input.touches.Clear ();
		Run ("tap horn");
		Assert.Equal ("horn", Get<AudioSource> ("excavator2").lastOneShot.name);
		Run ("tap camswitch");
		Assert.True (Find ("innercamera").activeSelf);
		// The siren starts a looping clip and shows its on sprite, and a second tap stops it.
		Run ("tap siren");
		var audio = Get<AudioSource> ("excavator2");
		Assert.True (audio.isPlaying && audio.loop && audio.clip.name == "siren");
		Assert.Equal ("sirenon", Get<SpriteRenderer> ("siren").sprite.name);
		Run ("tap siren");
		Assert.False (audio.isPlaying);
		// Pausing with true sets wheel 1's brake torque to 900.
		Find ("excavator2").SendMessage ("Pause", true);
		Assert.Equal (900, Wheel ("excavator2", 1).brakeTorque);
	}

	[Fact]
	public void Job06_SteeringWheel ()
	{
		Start (3);
		var car = Get<CarController> ("excavator2");
		// The drag from (50, 190) to (90, 250) over half a second gives a steer above 3.
		Run ("drag 50 190 90 250 0.5");
		float steer = car.steer;
		Assert.True (steer > 3);
		Run ("wait 0.02");
		// One frame later, wheel 0's steer angle equals steer. The drawn wheel is turned steer
		// times divider degrees, and after a second with no touch, steer is back at 0.
		Assert.Equal (steer, Wheel ("excavator2", 0).steerAngle);
		Assert.Equal (car.steer * car.divider, GUI.drawn.Single (d => d.texture.name == "steering").angle, 3);
		Run ("wait 1");
		Assert.Equal (0, car.steer);
	}

	[Fact]
	public void Job07_Handbrake ()
	{
		// FromSelection with no picks reaches the first level by taps, where the handbrake texture
		// is drawn.
		FromSelection ();
		Assert.Contains (GUI.drawn, d => d.texture.name == "handbrake");
		// One touch on the handbrake logs two brake lines for each vehicle and plays the dumper's
		// brake sound.
		Run ("touch 600 130");
		Assert.Equal (2, Count ("excavator1 breaks"));
		Assert.Equal (2, Count ("dumper breaks"));
		Assert.Equal ("brake", Get<AudioSource> ("dumper").lastOneShot.name);
		// Once the static pause flag is set, the next frame no longer draws the handbrake.
		TimeController.isGamePaused = true;
		Run ("wait 0.02");
		Assert.DoesNotContain (GUI.drawn, d => d.texture.name == "handbrake");
	}

	[Fact]
	public void Job08_LaneChange ()
	{
		Start (3);
		Transform truck = Find ("dumper").transform;
		// With the dumper moving forward at 1, touches at (70, 80) move it across: x is 3.5 after
		// half a second, then 2.8 after a further second.
		Run ("velocity dumper 0 0 1", "wait 0.05", "touch 70 80 0.5");
		Assert.Equal (3.5f, truck.position.x, 1);
		Run ("touch 70 80 1", "wait 0.02");
		Assert.Equal (2.8f, truck.position.x, 2);
		// A touch further right, at (200, 80), takes x to 5.3.
		Run ("touch 200 80 0.5");
		Assert.Equal (5.3f, truck.position.x, 1);
		// With the truck stopped, each arrow tap moves it one unit: 5.3 to 6.3 and back to 5.3.
		Run ("velocity dumper 0 0 0", "tap arrowright 1");
		Assert.Equal (6.3f, truck.position.x, 1);
		Run ("tap arrowleft 1");
		Assert.Equal (5.3f, truck.position.x, 1);
	}

	[Fact]
	public void Job09_TimerAndPause ()
	{
		Start (3);
		Run ("wait 1");
		// After one second the timer reads 98 Sec.
		Assert.Equal ("98 Sec", Get<TextMesh> ("timer").text);
		// A two-second pause sets timeScale to 0, hides the pads and leaves the timer text
		// unchanged.
		Run ("tap pause", "wait 2");
		Assert.True (Find ("paused").activeSelf && Find ("allBG").activeSelf);
		Assert.False (Find ("GasPad").activeSelf || Find ("BreakPad").activeSelf || Find ("GearPad").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("98 Sec", Get<TextMesh> ("timer").text);
		// In scene 5, with 0.01 s allowed, 0.05 s is enough to show timesup, set isTimeOver and
		// write one ad line.
		Start (5);
		Get<TimeController> ("Main Camera").timeToCompleteLevel = 0.01f;
		Run ("wait 0.05");
		Assert.True (Find ("timesup").activeSelf && TimeController.isTimeOver);
		Assert.Equal (1, Count ("[ad] Chartboost interstitial at Default"));
	}

	[Fact]
	public void Job10_Dialogs ()
	{
		GameDialogs.gameinads = true;
		Start (3);
		Run ("tap pause", "tap paused/resume", "wait 1");
		Assert.False (Find ("paused").activeSelf);
		Assert.True (Find ("GasPad").activeSelf);
		Assert.Equal ("98 Sec", Get<TextMesh> ("timer").text);
		Find ("Main Camera").SendMessage ("Dia_Failed");
		// The restart reloads scene 3, so Out holds two scene 3 lines, one from Start and one from
		// the restart, plus one interstitial line.
		Run ("tap failed/restart");
		Assert.Equal (2, Count ("[scene] 3"));
		Assert.Equal (1, Count ("[ad] AdMob interstitial"));
		// Game over pauses the game, and its main button loads scene 0.
		Find ("Main Camera").SendMessage ("Dia_GameOver");
		Assert.True (Find ("gameover").activeSelf && TimeController.isGamePaused);
		Run ("tap gameover/main");
		Assert.Equal (0, Application.loadedLevel);
		Start (5);
		// Success in scene 5 stores LevelOpen 4 and Cash 3000 and hides the pause button, and next
		// loads scene 6.
		Find ("Main Camera").SendMessage ("Dia_Success");
		Assert.True (Find ("success").activeSelf);
		Assert.False (Find ("excavatorcontrollers/pause").activeSelf);
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Equal (3000, PlayerPrefs.GetInt ("Cash"));
		Run ("tap success/next");
		Assert.Equal (6, Application.loadedLevel);
	}

	[Fact]
	public void Job11_Delivery ()
	{
		Start (3);
		Load ();
		// After Load, entering Parking hides parkk and makes the dumper kinematic while it is
		// unloaded.
		Run ("enter dumper Parking");
		Assert.False (Find ("parkk").activeSelf);
		Assert.True (Find ("dumper").rigidbody.isKinematic);
		// The hand plays after 2.6 s, the wood is parented to backpart 4.1 s later, and 2 s after
		// that parkk2 shows and the dumper is free again.
		Run ("wait 2.6");
		Assert.True (Get<Animation> ("hand").isPlaying);
		Run ("wait 4.1");
		Assert.Equal (Find ("backpart").transform, Find ("wood").transform.parent);
		Run ("wait 2");
		Assert.True (Find ("parkk2").activeSelf);
		Assert.False (Find ("dumper").rigidbody.isKinematic);
		Run ("enter dumper parking2", "wait 0.1");
		Assert.True (Find ("dumper").rigidbody.isKinematic);
		// At parking2 the crane runs at speed 0.4 after 3 s, the wood gives way to woodsb 3.1 s
		// later, and 3.1 s after that success shows with time stopped.
		Run ("wait 3");
		Assert.Equal (0.4f, Get<Animation> ("finalCrane") ["Take 001"].speed);
		Run ("wait 3.1");
		Assert.True (Find ("woodsb").activeSelf);
		Assert.False (Find ("wood").activeSelf);
		Run ("wait 3.1");
		Assert.True (Find ("success").activeSelf);
		Assert.False (Find ("gamecontrol").activeSelf);
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void Job11_CrashAndRoad ()
	{
		Start (3);
		// Passing endPoint2 and then start removes environment and leaves a road(Clone) tagged
		// Respawn.
		Run ("enter dumper endPoint2", "enter dumper start", "wait 2.1");
		Assert.Null (Find ("environment"));
		Assert.Equal ("road(Clone)", GameObject.FindWithTag ("Respawn").name);
		// Hitting trafic1 shows failed after 2.1 s, plays the fail sound and leaves two ad lines
		// in Out.
		Run ("hit dumper trafic1", "wait 2.1");
		Assert.True (Find ("failed").activeSelf && Detection2.gamesover);
		Assert.Equal ("fail", Get<AudioSource> ("dumper").lastOneShot.name);
		Assert.Equal (2, Count ("[ad] Chartboost interstitial at Default"));
	}

	[Fact]
	public void Job12_ParkingSnap ()
	{
		Start (3);
		// parkcar is already parked at load: kinematic, at (6, 0, 40) and turned 90 degrees.
		Assert.True (Find ("parkcar").rigidbody.isKinematic && Find ("parkingdone").activeSelf);
		Assert.Equal (new Vector3 (6, 0, 40), Find ("parkcar").transform.position);
		Assert.Equal (90, Find ("parkcar").transform.eulerAngles.y, 2);
	}

	[Fact]
	public void Job13_CargoFalls ()
	{
		Start (3);
		// The cargo hitting the ground fails the level between 0.4 and 0.6 s later, not at once.
		Run ("hit wood ground", "wait 0.4");
		Assert.False (Find ("failed").activeSelf);
		Run ("wait 0.2");
		Assert.Contains ("level failed", Out);
		Assert.True (Find ("failed").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (2, Count ("[ad] Chartboost interstitial at Default"));
	}

	[Fact]
	public void Job14_Traffic ()
	{
		Start (3);
		Transform truck = Find ("dumper").transform, enemy = Find ("enem").transform;
		float distance = Vector3.Distance (truck.position, enemy.position);
		Run ("wait 1");
		// The truck and enem close in by one unit in one second.
		Assert.Equal (distance - 1, Vector3.Distance (truck.position, enemy.position), 3);
		// Moving the truck to z 110 removes trafic1 on the next frame. After 2.1 s, spawn's
		// traficV is trafic2, with no car clone yet.
		truck.position = new Vector3 (6, 0, 110);
		Run ("wait 0.02");
		Assert.Null (Find ("trafic1"));
		Run ("wait 2.1");
		Assert.Same (Find ("trafic2"), Get<spawn> ("spawn").traficV);
		Assert.Null (Find ("car(Clone)"));
		// Back at z 70, a clone appears at (3, 0, 150) and drifts to x 7 within one second.
		truck.position = new Vector3 (6, 0, 70);
		Run ("wait 0.02");
		Transform car = Find ("car(Clone)").transform;
		Assert.Equal (new Vector3 (3, 0, 150), car.position);
		Run ("wait 1");
		Assert.Equal (7, car.position.x, 3);
	}

	[Fact]
	public void Job15_VehicleChoice ()
	{
		FromSelection ("tap left");
		Assert.True (Find ("excavator1").activeSelf);
		Assert.False (Find ("excavator2").activeSelf);
		Assert.Equal ("redtruck", Get<Renderer> ("carbody").material.mainTexture.name);
		// Clearing the static pick and starting scene 3 directly shows the white excavator2.
		excavatorselectionscript.isRed = false;
		Start (3);
		Assert.True (Find ("excavator2").activeSelf);
		Assert.False (Find ("excavator1").activeSelf);
		Assert.Equal ("whitetruck", Get<Renderer> ("carbody").material.mainTexture.name);
	}

	[Fact]
	public void Job16_Scenery ()
	{
		Start (3);
		Vector3 cloud = Find ("cloud").transform.position;
		// Tilting moves the cloud 5 units along z in one second.
		Run ("tilt 0.5 0 0", "wait 1");
		Assert.Equal (5, Find ("cloud").transform.position.z - cloud.z, 3);
		Run ("tap water");
		Assert.True (Find ("waterfall").activeSelf);
		Assert.True (Get<AudioSource> ("river").isPlaying);
		Assert.NotEqual (0, Find ("trafic1/tyre1").transform.eulerAngles.x);
		Assert.NotEqual (Find ("trafic1/tyre1").transform.rotation, Find ("trafic1/tyre2").transform.rotation);
		// The park arrow faces parkk within 0.001.
		Near ((Find ("parkk").transform.position - Find ("parkarrow").transform.position).normalized, Find ("parkarrow").transform.forward);
		// fillagain, once shown, rises 3 units in half a second.
		Find ("fillagain").SetActive (true);
		float y = Find ("fillagain").transform.localPosition.y;
		Run ("wait 0.5");
		Assert.Equal (3, Find ("fillagain").transform.localPosition.y - y, 1);
	}

	[Fact]
	public void Job17_ViewportCamera ()
	{
		Start (3);
		var map = Get<Camera> ("minimap");
		// The minimap rect is in fractions of 800 by 480: (650, 310) gives x 0.8125, and 140 by 90
		// gives width 0.175 and height 0.1875, which is also the orthographic size.
		Near (new Vector3 (650 / 800f, 310 / 480f), new Vector3 (map.rect.x, map.rect.y));
		Near (new Vector3 (140 / 800f, 90 / 480f), new Vector3 (map.rect.width, map.rect.height));
		Assert.Equal (90 / 480f, map.orthographicSize, 4);
		// With the corner marker moved to screen y 250, the height becomes the 150 pixels between
		// the rect top at 310 + 90 = 400 and 250, and the size follows.
		Find ("mapBottomRight").transform.position = Get<Camera> ("hudcamera").ScreenToWorldPoint (new Vector3 (790, 250, 10));
		Run ("wait 0.02");
		Assert.Equal (150 / 480f, map.rect.height, 4);
		Assert.Equal (150 / 480f, map.orthographicSize, 4);
	}

	[Fact]
	public void Job18_ButtonHitTest ()
	{
		Start (0);
		// A touch at (400, 60) lands on exit and not play, with or without Camera.main given.
		Run ("touch 400 60");
		Assert.True (Mybutton.HitChecker (Find ("exit")));
		Assert.False (Mybutton.HitChecker (Find ("play")));
		Assert.True (Mybutton.HitChecker (Find ("exit"), Camera.main));
	}
}
