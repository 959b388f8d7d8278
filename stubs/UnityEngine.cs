// Stand-in for the Unity engine, which cannot run here and is not rebuilt: only the members that
// the game's scripts, the example and the tests call, and a plain frame loop (Engine.Frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 left => new Vector3 (-1, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 down => new Vector3 (0, -1, 0);
		public static Vector3 forward => new Vector3 (0, 0, 1);
		public float this [int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator * (Vector3 a, float f) => new Vector3 (a.x * f, a.y * f, a.z * f);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public struct Color
	{
		/// <summary>
		/// Left at its default here, all components zero, where Unity's red is opaque red.
		/// </summary>
		public static readonly Color red;
	}

	public struct Ray
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
	}

	public class Object
	{
		public string name;

		/// <summary>
		/// Deactivates and removes the object at once, where Unity destroys it only after the
		/// current frame's updates.
		/// </summary>
		public static void Destroy (GameObject obj)
		{
			obj.SetActive (false);
			Engine.objects.Remove (obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive (bool value) => activeSelf = value;

		public T AddComponent<T> () where T : Component, new ()
		{
			var component = new T { gameObject = this, name = name };
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T GetComponentInChildren<T> () where T : Component
		{
			return GetComponent<T> () ?? Engine.objects.Where (o => o.transform.parent == transform && o.activeInHierarchy).Select (o => o.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		public static GameObject FindWithTag (string tag) => Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);

		// Calls the method on each script of the object, enabled or not; false when none has it.
		public bool SendMessage (string methodName, object value)
		{
			// Unity returns nothing and logs an error when no script receives the message; here
			// nothing is logged.
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ())
				received |= script.Call (methodName, value) != null;
			return received;
		}

		public void SendMessageUpwards (string methodName)
		{
			bool received = false;
			for (var t = transform; t != null; t = t.parent)
				received |= t.gameObject.SendMessage (methodName, null);
			if (!received)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
	}

	public class Transform : Component
	{
		public Vector3 position, right = Vector3.right, up = Vector3.up, forward = Vector3.forward;
		/// <summary>
		/// Setting parent does not make the child follow its parent's position or turns here,
		/// unlike Unity.
		/// </summary>
		public Transform parent;

		public Vector3 TransformDirection (Vector3 direction) => right * direction.x + up * direction.y + forward * direction.z;

		public void LookAt (Transform target)
		{
			forward = (target.position - position).normalized;
			right = Vector3.Cross (Vector3.up, forward).normalized;
			up = Vector3.Cross (forward, right);
		}

		// Turns about the local y, then x, then z axis, by degrees.
		public void Rotate (Vector3 eulers)
		{
			// Unity turns about z, then x, then y, so results differ from Unity when more than one
			// angle is nonzero.
			Turn (ref forward, ref right, eulers.y);
			Turn (ref up, ref forward, eulers.x);
			Turn (ref right, ref up, eulers.z);
		}

		static void Turn (ref Vector3 a, ref Vector3 b, float degrees)
		{
			float angle = degrees * MathF.PI / 180, cos = MathF.Cos (angle), sin = MathF.Sin (angle);
			(a, b) = (a * cos + b * sin, b * cos - a * sin);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public static void print (object message) => Debug.Log (message);

		public void StartCoroutine (string methodName) => Engine.Resume (this, (IEnumerator) Call (methodName, null));

		// The method's result, the method itself when it returns nothing, or null when there is none.
		internal object Call (string methodName, object value)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value }) ?? method;
		}
	}

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	// An axis-aligned box of size, centred on its transform.
	public class Collider : Component
	{
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class BoxCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		/// <summary>
		/// Takes the full motion even into colliders, unlike Unity, which stops or slides the
		/// controller at contact; each overlapped collider then sends a hit.
		/// </summary>
		public void Move (Vector3 motion)
		{
			transform.position += motion;
			foreach (var other in Physics.Colliders ())
				if (other != this && Enumerable.Range (0, 3).All (i => MathF.Abs (transform.position[i] - other.transform.position[i]) <= (size[i] + other.size[i]) / 2))
					gameObject.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { collider = other });
		}
	}

	public static class Physics
	{
		internal static List<Collider> Colliders () => Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).ToList ();

		// The nearest collider that the ray enters within maxDistance; one that holds the origin is not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			direction = direction.normalized;
			foreach (var box in Colliders ()) {
				float enter = 0, exit = maxDistance;
				bool inside = true;
				for (int i = 0; i < 3; i++) {
					float low = box.transform.position[i] - box.size[i] / 2 - origin[i], high = low + box.size[i];
					inside &= low < 0 && high > 0;
					if (direction[i] != 0) {
						float near = low / direction[i], far = high / direction[i];
						enter = MathF.Max (enter, MathF.Min (near, far));
						exit = MathF.Min (exit, MathF.Max (near, far));
					} else if (low > 0 || high < 0)
						exit = -1;
				}
				if (!inside && enter <= exit) {
					maxDistance = enter;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float time, deltaTime;
	}

	public static class Application
	{
		public static int loadedLevel;
	}

	// The joystick: SetAxis pushes it.
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();

		/// <summary>
		/// An axis never set gives 0 here, where Unity throws for a name not set up in its input
		/// settings.
		/// </summary>
		public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);

		public static void SetAxis (string axisName, float value) => axes[axisName] = value;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);

		public static void LogError (object message) => Console.WriteLine ("Error: " + message);

		// Draws nothing, as outside the editor.
		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	// The engine's loop: the scene's objects, their scripts' messages and the waiting coroutines.
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> waiting = new List<(MonoBehaviour, IEnumerator, float)> ();

		public static void Clear ()
		{
			objects.Clear ();
			waiting.Clear ();
		}

		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				waiting.Add ((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			// Only these three messages are sent; Awake, OnEnable, FixedUpdate and Unity's other
			// messages never reach scripts in this stub.
			Send ("Start");
			Send ("Update");
			Send ("LateUpdate");
			foreach (var wait in waiting.Where (w => w.at <= Time.time).ToList ()) {
				waiting.Remove (wait);
				if (wait.owner.gameObject.activeInHierarchy)
					Resume (wait.owner, wait.routine);
			}
		}

		static void Send (string message)
		{
			foreach (var script in objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ())
				if (script.enabled && script.gameObject.activeInHierarchy && (message != "Start" || !script.started)) {
					script.started |= message == "Start";
					script.Call (message, null);
				}
		}
	}
}

namespace UnityEngine.UI
{
	public class Button
	{
	}
}
