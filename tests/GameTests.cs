/*
 * Builds levels with Level, steps Engine frames and checks dialogs, active flags, script fields
 * and statics. HelicopterTests fly level 3's helicopter far from the scene's goals beside one test
 * box and check which dialog the box's tag brings and when. HandOffTests play levels from the
 * start and check which player steers and is followed after a hand-off, then when the guard turns
 * toward robo.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scene is global state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class HelicopterTests
{
	static void Run (float seconds)
	{
		// Steps whole frames of Level.Step until seconds have passed; 2 s at 0.05 is about 40
		// frames, and float sums may add one.
		for (float time = 0; time < seconds; time += Level.Step)
			Engine.Frame (Level.Step);
	}

	// Level 3's helicopter, active away from the helipad, with a box of the test's own beside it.
	static Level Flight (Vector3 at, string tag)
	{
		var level = new Level (3);
		level.heli.SetActive (true);
		// Thirty units along x keeps the helicopter well clear of the goals Level places between x
		// 0 and 10.
		level.heli.transform.position = new Vector3 (30, 1, 0);
		var box = new GameObject ("obstacle");
		box.AddComponent<BoxCollider> ();
		box.transform.position = level.heli.transform.position + at;
		box.tag = tag;
		return level;
	}

	// The flight ends with the dialog `after` seconds from contact, not before.
	static Level Ends (Vector3 at, string tag, string dialog, float after)
	{
		var level = Flight (at, tag);
		// Checking at after minus 0.1 s, then 0.2 s later, pins the dialog to about two frames
		// either side: for 0.5, absent near 0.4 s, shown by near 0.6 s.
		Run (after - 0.1f);
		Assert.Null (level.Shown ());
		Run (0.2f);
		Assert.Equal (dialog, level.Shown ());
		return level;
	}

	static void LandsAt (Vector3 at)
	{
		var level = Ends (at, "destination2", "success", 0.5f);
		Assert.False (level.heli.activeSelf || level["fan1"].activeSelf || level["arrow"].activeSelf || level["joystickup"].activeSelf);
	}

	// The failure dialog shows once: hidden again, it stays hidden while the obstacle is still hit.
	static void CrashesAt (Vector3 at)
	{
		var level = Ends (at, "Untagged", "failed", 1.6f);
		Assert.True (level["blast"].activeSelf);
		level["failed"].SetActive (false);
		Run (2);
		Assert.Null (level.Shown ());
	}

	[Fact]
	public void LandingRayEndsTheFlightByTheTagBelow ()
	{
		LandsAt (Vector3.down);
		CrashesAt (Vector3.down);
		// A helipad box below ends nothing: after 2 s, no dialog and no blast.
		var level = Flight (Vector3.down, "helipad");
		Run (2);
		Assert.Null (level.Shown ());
		Assert.False (level["blast"].activeSelf);
	}

	[Fact]
	public void SideRaysEndTheFlightOnEitherSide ()
	{
		LandsAt (Vector3.right * 5);
		LandsAt (Vector3.left * 5);
		CrashesAt (Vector3.left * 5);
	}
}

public class HandOffTests
{
	[Fact]
	public void Level3HandsOverToTheHelicopterThatLands ()
	{
		var log = new StringWriter ();
		// Console output, Debug.LogError's "Error: " lines included, goes to log so the test can
		// check none was written during the hand-off.
		Console.SetOut (log);
		var level = new Level (3);
		Assert.Null (level.Play (1));
		Assert.True (level.heli.activeSelf && level.heli.GetComponent<MeshRenderer> ().enabled);
		Assert.NotEqual (Vector3.forward, level["fan1"].transform.forward);
		Assert.Equal (3, LevelStart.counter);
		Assert.False (level.camera.GetComponent<JoystickEvent> ().enabled);
		Assert.False (level.robo.activeSelf || level["car"].activeSelf || level["opengate"].activeSelf);
		Assert.True (level["closegate"].activeSelf);
		Assert.Equal (level.heli.transform, level.camera.GetComponent<CameraFollow> ().target);
		Assert.DoesNotContain ("Error", log.ToString ());
		// Play steers the helicopter straight at destination2, 4 units a second (0.2 per 0.05 s
		// frame); from its start at (10,1,0) that goal at (10,0,6) lies at most 6 units across,
		// about 1.5 s.
		Assert.Equal ("success", level.Play (10));
	}

	[Fact]
	public void Level4HandsOverToRobo2ThatFinishes ()
	{
		var level = new Level (4);
		Assert.Null (level.Play (1));
		Assert.True (level.robo2.activeSelf && level["carbutton"].activeSelf);
		Assert.True (level.robo2.transform.position.z > 0);
		Assert.False (level.robo.activeSelf || level.camera.GetComponent<JoystickEvent> ().enabled);
		Assert.Equal ((2, 2, false), (Transformation.robochk, Transformation.carchk, Transformation.chk));
		Assert.Equal (level.robo2.transform, level.camera.GetComponent<CameraFollow> ().target);
		Assert.Equal ("success", level.Play (5));
	}

	[Fact]
	public void Level5HandsBackToRoboThatFinishes ()
	{
		var level = new Level (5);
		Assert.Null (level.Play (1));
		Assert.True (level.robo.activeSelf && level.robo.transform.position.z > 0);
		Assert.False (level.robo2.activeSelf || level.camera.GetComponent<JoystickEvent1> ().enabled);
		Assert.Equal ((1, 1), (Transformation.robochk, Transformation.carchk));
		Assert.Equal (level.robo.transform, level.camera.GetComponent<CameraFollow> ().target);
		Assert.Equal ("success", level.Play (5));
	}

	[Fact]
	public void OtherLevelsHandNothingOver ()
	{
		// Engine.Clear empties only the object and coroutine lists, not statics, so the counter is
		// zeroed here before checking that level 1 leaves it at 0.
		LevelStart.counter = 0;
		var level = new Level (1);
		Assert.Null (level.Play (3));
		Assert.True (level.robo.transform.position.z > 5);
		Assert.False (level.robo2.activeSelf || level.heli.activeSelf);
		Assert.Equal (0, LevelStart.counter);
	}

	[Fact]
	public void GuardFacesRoboOnlyWithin2Point5 ()
	{
		var level = new Level (1);
		var guard = level["guard"].transform;
		// Robo starts at (0,0,0) and walks +z at 4 units a second; the guard stands at (2,0,3). At
		// about 0.25 s robo is near z 1, about 2.8 away; at 0.5 and 0.75 s near z 2 and 3, about
		// 2.2 and 2.0 away; one second later near z 7, about 4.5 away.
		level.Play (0.25f);
		Assert.Equal (Vector3.forward, guard.forward);
		for (int i = 0; i < 2; i++) {
			level.Play (0.25f);
			Assert.Equal ((level.robo.transform.position - guard.position).normalized, guard.forward);
		}
		level.Play (1);
		var last = guard.forward;
		level.Play (0.5f);
		Assert.Equal (last, guard.forward);
		Assert.NotEqual ((level.robo.transform.position - guard.position).normalized, last);
	}
}
