// The start: builds in code the objects that a level's scene holds, wired as the scene wires them,
// and plays the engine's frames. Usage: dotnet run --project example -- LEVEL
using System;
using System.Collections.Generic;
using UnityEngine;

public class Level
{
	public const float Step = 0.05f;
	public readonly GameObject camera, robo, robo2, heli;
	readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();

	public Level (int number)
	{
		Engine.Clear ();
		Application.loadedLevel = number;
		bool heliLevel = number == 3 || number == 12, roboFirst = number is not (5 or 7 or 9 or 11);
		camera = this["Main Camera"];
		camera.tag = "MainCamera";
		robo = Place ("robo", 0, 0, 0, roboFirst);
		robo2 = Place ("robo2", 4, 0, 0, !roboFirst);
		objects["target"] = roboFirst ? robo : robo2;
		objects["destination"] = Goal (heliLevel ? "destination" : "destination1", heliLevel ? 0 : 4, 5, heliLevel || !roboFirst);
		Goal ("destination2", heliLevel ? 10 : 0, heliLevel ? 6 : 5, !heliLevel && roboFirst).tag = "destination2";
		Goal ("helipad", 10, 0, true).tag = "helipad";
		heli = objects["helicopplayer"] = Place ("heli", 10, 1, 0, false);
		heli.AddComponent<MeshRenderer> ().enabled = false;
		foreach (var player in new[] { robo, robo2 }) {
			player.AddComponent<CharacterController> ();
			Add<RobotFunctions> (player);
		}
		Add<GameDialogs> (camera);
		foreach (var hidden in new[] { "success", "failed", "blast", "closegate" })
			this[hidden].SetActive (false);
		var steer = Add<JoystickEvent> (camera);
		var steer1 = Add<JoystickEvent1> (camera);
		steer.speed = steer1.speed = 4;
		steer.enabled = roboFirst;
		steer1.enabled = !roboFirst;
		Add<CameraFollow> (camera).offset = new Vector3 (0, 5, -8);
		Add<HeliCopFunctions1> (heli);
		Add<HeliCopFunctions2> (heli);
		foreach (var fan in new[] { this["fan1"], this["fan2"] }) {
			fan.transform.parent = heli.transform;
			var rotate = Add<tyrerotate> (fan);
			rotate.speed = new Vector3 (0, 720, 0);
			rotate.enabled = false;
		}
		var guard = Place ("guard", 2, 0, 3, true);
		Add<Distance1> (guard);
		Add<Lookat> (guard);
	}

	// The scene's object of that name, made plain when the scene has none yet.
	public GameObject this[string name] => objects.TryGetValue (name, out var found) ? found : objects[name] = new GameObject (name);

	GameObject Place (string name, float x, float y, float z, bool active)
	{
		var placed = this[name];
		placed.transform.position = new Vector3 (x, y, z);
		placed.SetActive (active);
		return placed;
	}

	GameObject Goal (string name, float x, float z, bool active)
	{
		var goal = Place (name, x, 0, z, active);
		goal.AddComponent<BoxCollider> ().size = new Vector3 (3, 1, 3);
		return goal;
	}

	// Adds the script and sets each of its empty fields to the scene's object of the field's name.
	T Add<T> (GameObject owner) where T : MonoBehaviour, new ()
	{
		var script = owner.AddComponent<T> ();
		foreach (var field in typeof (T).GetFields ())
			if (field.GetValue (script) == null)
				field.SetValue (script, field.FieldType == typeof (GameObject) ? this[field.Name] : field.FieldType == typeof (Transform) ? this[field.Name].transform : this[field.Name].GetComponent<CharacterController> ());
		return script;
	}

	// Pushes the joystick forward and flies the helicopter onto its goal, until a dialog shows or
	// the time is up; returns the dialog that shows, or null.
	public string Play (float seconds)
	{
		Input.SetAxis ("Vertical", 1);
		var goal = this["destination2"].transform.position;
		for (float time = 0; time < seconds && Shown () == null; time += Step) {
			if (heli.activeSelf) {
				var way = new Vector3 (goal.x, heli.transform.position.y, goal.z) - heli.transform.position;
				heli.transform.position += way * MathF.Min (1, 4 * Step / way.magnitude);
			}
			Engine.Frame (Step);
		}
		return Shown ();
	}

	public string Shown () => this["success"].activeSelf ? "success" : this["failed"].activeSelf ? "failed" : null;

	public static void Main (string[] args)
	{
		var level = new Level (int.Parse (args[0]));
		var shown = level.Play (30);
		Console.WriteLine ((shown == null ? "The time is up and no dialog shows" : "The " + shown + " dialog shows") + "; LevelStart.counter = " + LevelStart.counter + "; the camera follows " + level.camera.GetComponent<CameraFollow> ().target.name);
	}
}
