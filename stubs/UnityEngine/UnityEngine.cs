// Stand-in for the Unity engine, with Engine, its frame loop.
using System.Collections;

namespace UnityEngine;

public class Object {
	/// <summary>
	/// Unlike Unity, which copies field values, children and the transform, this makes a new object
	/// at the origin with default components of the same types, skipping the Transform.
	/// </summary>
	public static Object Instantiate (Object original) {
		var source = (GameObject)original;
		var copy = new GameObject (source.name + "(Clone)");
		foreach (var c in source.components.Skip (1))
			copy.Add ((Component)Activator.CreateInstance (c.GetType ()));
		return copy;
	}
	public static void Destroy (GameObject obj) => obj.dying = true;
}

public class GameObject : Object {
	public string name;
	public bool activeSelf = true;
	internal bool dying, destroyed;
	internal List<Component> components = new ();
	public Transform transform;

	public GameObject (string name) {
		this.name = name;
		transform = Add (new Transform ());
		Engine.objects.Add (this);
	}
	internal T Add<T> (T component) where T : Component {
		component.gameObject = this;
		components.Add (component);
		return component;
	}
	public T AddComponent<T> () where T : Component, new () => Add (new T ());
	public Component GetComponent (Type type) => components.Find (type.IsInstanceOfType);
	public T GetComponent<T> () where T : Component => (T)GetComponent (typeof (T));
	public void SetActive (bool value) => activeSelf = value;
	public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent?.gameObject.activeInHierarchy ?? true);
	public static GameObject Find (string name) => Engine.objects.Find (g => g.name == name && g.activeInHierarchy);
	public void SendMessage (string methodName) => components.OfType<MonoBehaviour> ().ToList ().ForEach (script => Engine.Call (script, methodName));
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public string name => gameObject.name;
	public Component GetComponent (Type type) => gameObject.GetComponent (type);
}

public class MonoBehaviour : Component {
	public void StartCoroutine (IEnumerator routine) => Engine.Resume (routine);
}

public class Transform : Component {
	public Transform parent;
	public Vector3 position, localEulerAngles;

	IEnumerable<Transform> children => Engine.objects.Where (g => g.transform.parent == this && !g.destroyed).Select (g => g.transform);
	public int childCount => children.Count ();
	public Transform GetChild (int index) => children.ElementAt (index);
	public Transform FindChild (string name) => children.FirstOrDefault (c => c.name == name);

	public void LookAt (Transform target) {
		float x = target.position.x - position.x, y = target.position.y - position.y, z = target.position.z - position.z;
		localEulerAngles = new Vector3 (Degrees (-Math.Atan2 (y, Math.Sqrt (x * x + z * z))), Degrees (Math.Atan2 (x, z)), 0);
	}
	static float Degrees (double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
}

public class Collider : Component {}

public class Rigidbody : Component {
	public bool isKinematic;
}

public class Animator : Component {
	Dictionary<string, bool> bools = new ();
	public void SetBool (string name, bool value) => bools[name] = value;
	public bool GetBool (string name) => bools.GetValueOrDefault (name);
}

public struct Vector3 (float x, float y, float z) {
	public float x = x, y = y, z = z;
	public override string ToString () => $"({x:F1}, {y:F1}, {z:F1})";
}

public class WaitForSeconds (float seconds) {
	internal float seconds = seconds;
}

public static class PlayerPrefs {
	/// <summary>
	/// Values live only in memory for the run, unlike Unity, which saves them between sessions.
	/// </summary>
	static Dictionary<string, int> ints = new ();
	public static int GetInt (string key) => ints.GetValueOrDefault (key);
	public static void SetInt (string key, int value) => ints[key] = value;
}

public static class Resources {
	public static Dictionary<string, Object> assets = new ();
	/// <summary>
	/// A missing path throws KeyNotFoundException here and the type is ignored, unlike Unity, which
	/// returns null.
	/// </summary>
	public static Object Load (string path, Type type) => assets[path];
}

public static class Engine {
	public static List<GameObject> objects = new ();
	static List<(IEnumerator routine, float wake)> waiting = new ();
	static HashSet<MonoBehaviour> started = new ();
	static float time;

	public static void Clear () {
		objects.Clear ();
		waiting.Clear ();
	}

	public static void Frame (float seconds) {
		time += seconds;
		var due = waiting.ToList ();
		foreach (var script in objects.SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ())
			if (script.gameObject.activeInHierarchy) {
				if (started.Add (script))
					Call (script, "Start");
				Call (script, "Update");
			}
		foreach (var w in due.Where (w => w.wake <= time)) {
			waiting.Remove (w);
			Resume (w.routine);
		}
		objects.ForEach (g => g.destroyed |= g.dying);
	}

	internal static void Resume (IEnumerator routine) {
		if (routine.MoveNext ())
			waiting.Add ((routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}

	/// <summary>
	/// GetMethod finds public methods only, unlike Unity, which also calls private Start and
	/// Update.
	/// </summary>
	internal static void Call (MonoBehaviour script, string method) => script.GetType ().GetMethod (method)?.Invoke (script, null);
}
