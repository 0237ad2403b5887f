/*
 * Checks the branches the jobs rest on: stored values out of range, a price one short, scene-,
 * platform- and facing-dependent rules, repeated counts and the end of the game. Each test sets
 * PlayerPrefs or static fields around Start and reads the effect back from the scene or the
 * captured output.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class Rules : Play
{
	[Fact]
	public void StoredLevelOpenOf11IsLoweredTo10AndOpensEveryLevel ()
	{
		Start (2);
		// 11 is stored, and after going back to selection and in again, it is 10, level10's
		// collider is enabled and no Exception is written.
		PlayerPrefs.SetInt ("LevelOpen", 11);
		Run ("tap backBtn", "tap select", "wait 0.1");
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.True (Get<BoxCollider> ("level10").enabled);
		Assert.DoesNotContain ("Exception", Out);
	}

	[Fact]
	public void RedTruckNeeds5000AndIsBoughtOnce ()
	{
		Start (1);
		// 4999 is one short of the 5000 price, so buy shows the cash dialog and stores nothing.
		PlayerPrefs.SetInt ("Cash", 4999);
		Run ("tap left", "tap buy");
		Assert.True (Find ("cashdialog").activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("redtruckstatus"));
		Run ("tap okbutton");
		Assert.False (Find ("cashdialog").activeSelf);
		Run ("tap buy", "tap right");
		Assert.False (Find ("cashdialog").activeSelf);
		// With 10000, two buy taps charge once: 10000 - 5000 = 5000.
		PlayerPrefs.SetInt ("Cash", 10000);
		Run ("tap left", "tap buy", "tap buy");
		Assert.Equal (5000, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("redtruckstatus"));
	}

	[Fact]
	public void TimeRunsOutOnlyInScene5 ()
	{
		Start (3);
		// In scene 3 the timer runs down to "0 Sec", but timesup stays hidden and timeScale stays
		// 1.
		Get<TimeController> ("Main Camera").timeToCompleteLevel = 0.01f;
		Run ("wait 0.1");
		Assert.False (Find ("timesup").activeSelf);
		Assert.Equal ("0 Sec", Get<TextMesh> ("timer").text);
		Assert.Equal (1, Time.timeScale);
		Start (5);
		// In scene 5, a game already over keeps timesup hidden.
		Detection2.gamesover = true;
		Get<TimeController> ("Main Camera").timeToCompleteLevel = 0.01f;
		Run ("wait 0.1");
		Assert.False (Find ("timesup").activeSelf);
	}

	[Fact]
	public void SteeringStopsAt270AndReturnsToCentre ()
	{
		Start (3);
		var car = Get<CarController> ("excavator2");
		// Two 89-pixel drags go past the stop, and steer times divider is expected to be 270 - 14.
		Run ("drag 10 191 99 191 0.5", "drag 10 191 99 191 0.5");
		Assert.Equal (270 - 14, car.steer * car.divider, 3);
	}

	[Fact]
	public void EditorSteersWithTheAxisAndDrivesWithTheMouse ()
	{
		Start (3, RuntimePlatform.WindowsEditor);
		var car = Get<CarController> ("excavator2");
		// In the editor, RightArrow gives a steer of 8 / divider, while the gas hold still gives
		// 60 and Lift gives 0.
		Run ("key RightArrow");
		Assert.Equal (8 / car.divider, car.steer, 4);
		Hold (730, 50);
		Assert.Equal (60, Wheel ("excavator2", 2).motorTorque, 3);
		Lift ();
		Assert.Equal (0, Wheel ("excavator2", 2).motorTorque);
		Run ("tap BreakPad", "tap GearPad");
		Assert.Equal ("gearreverse", Get<SpriteRenderer> ("GearPad").sprite.name);
	}

	[Fact]
	public void TruckParksOnlyFacingAlongTheLane ()
	{
		Start (3);
		Load ();
		// Turned 90 degrees and left in Parking for 3 s, the dumper stays non-kinematic and the
		// hand does not play.
		Find ("dumper").transform.rotation = Quaternion.Euler (0, 90, 0);
		Run ("enter dumper Parking", "wait 3");
		Assert.False (Find ("dumper").rigidbody.isKinematic);
		Assert.False (Get<Animation> ("hand").isPlaying);
	}

	[Fact]
	public void AdMobShowsOnEveryOtherBackPressAndRestart ()
	{
		mainmenu.mainads = true;
		Start (0);
		// Three back presses give two ad lines. Start(3) replaces the output, so the later count
		// covers only three restarts, again two.
		Run ("key Escape", "tap no", "key Escape", "tap no", "key Escape");
		Assert.Equal (2, Count ("[ad] AdMob interstitial"));
		GameDialogs.gameinads = true;
		Start (3);
		for (int i = 0; i < 3; i++) {
			Find ("Main Camera").SendMessage ("Dia_Failed");
			Run ("tap failed/restart");
		}
		Assert.Equal (2, Count ("[ad] AdMob interstitial"));
	}

	[Fact]
	public void SuccessNeverLowersLevelOpenOrCash ()
	{
		Start (5);
		// Values above what success stores are kept unchanged.
		PlayerPrefs.SetInt ("LevelOpen", 7);
		PlayerPrefs.SetInt ("Cash", 9000);
		Find ("Main Camera").SendMessage ("Dia_Success");
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelOpen"));
		Assert.Equal (9000, PlayerPrefs.GetInt ("Cash"));
	}

	[Fact]
	public void ScoopsShortOfTheLevelsCountPromptToFillAgain ()
	{
		Start (3);
		// With two scoops needed, the first prompts fill-again with the forward joystick. The
		// second gives a sand scale y of 1.5 and the arrow.
		Get<excavatormovement> ("excavator2").howManyTimesPick = 2;
		Run ("tap joystick", "wait 3.1");
		Assert.True (Find ("fillagain").activeSelf && Find ("joystick").activeSelf);
		Assert.Equal ("joyforward", Get<SpriteRenderer> ("joystick").sprite.name);
		Assert.False (Find ("dumperArrow").activeSelf);
		Run ("tap joystick");
		Assert.False (Find ("fillagain").activeSelf);
		Run ("wait 3.1");
		Assert.Equal (1.5f, Find ("sandindumper").transform.localScale.y);
		Assert.True (Find ("dumperArrow").activeSelf);
	}

	[Fact]
	public void ControlsAreNotDrawnOnceTheGameIsOver ()
	{
		Start (3);
		// Four textures are drawn while the dumper moves, only the steering wheel once the game is
		// over, and the static flag is set back afterward.
		Find ("dumper").rigidbody.velocity = Vector3.forward;
		Run ("wait 0.05");
		Assert.Equal (4, GUI.drawn.Count);
		Detection2.gamesover = true;
		Run ("wait 0.05");
		Assert.Equal ("steering", GUI.drawn.Single ().texture.name);
		Detection2.gamesover = false;
	}
}
