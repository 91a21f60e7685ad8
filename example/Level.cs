/*
 * Builds a small scene in the stub Engine, wiring the game's scripts to named objects and to one
 * shared controls object, then Play drives that scene step by step. Play is lazy: each frame,
 * button press, trigger or second after arrival runs only when its line is requested, and each
 * step relies on the ones before it.
 */
using UnityEngine;

// The level's scene and menu values, as loaded, and its play: a line a step.
public class Level {
	public PassengerCheckInScript checkIn;
	Animator[] passenger = new Animator[2];
	public Collider[] spine = new Collider[2];
	ShowObjectiveScript objective;
	PassengersScript passengers;
	DestinationScript destination;
	GameObject camera;
	Rigidbody bus;

	public Level () {
		// Drops the old objects and pending coroutines, so scripts of an earlier Level are no
		// longer updated; the static values are set again further down.
		Engine.Clear ();
		// Created inactive; the controls handler, the main script and the objective all get this
		// one object.
		var controls = New ("Controls", null, false);
		Add<ControlsHandlerScript> ("ControlsHandler").controls = controls;
		Add<MainScript> ("MAIN").controls = controls;
		camera = new GameObject ("Camera");
		(bus = Add<Rigidbody> ("Bus")).isKinematic = true;
		destination = Add<DestinationScript> ("DestinationStand");
		destination.gameCompleteDialog = New ("GameCompleteDialog", null, false);
		checkIn = Add<PassengerCheckInScript> ("checkin collider");
		checkIn.transform.position = new Vector3 (-5, 2, 10);
		var spawn = new GameObject ("PassengerSpawn").transform;
		spawn.position = new Vector3 (4, 0, 30);
		// The test expects the policeman clones at this spot and yaw, (4, 0, 30) turned 90
		// degrees.
		spawn.localEulerAngles = new Vector3 (0, 90, 0);
		objective = Add<ShowObjectiveScript> ("Canvas");
		objective.objectiveDialog = New ("ObjectiveDialog", null, false);
		objective.dashboard = New ("Dashboard", null, false);
		objective.controls = controls;
		passengers = Add<PassengersScript> ("Passengers", new GameObject ("Bus Stop"));
		for (int i = 0; i < 2; i++) {
			passenger[i] = Add<Animator> ("Passenger " + i, passengers.gameObject);
			passenger[i].gameObject.AddComponent<LookAtScript> ();
			// Each passenger gets a Spine collider nested under Armature and Hips; Play feeds
			// these colliders to the check-in trigger.
			spine[i] = Add<Collider> ("Spine", New ("Hips", New ("Armature", passenger[i].gameObject)));
		}
		// Resources.Load with the key Policeman returns this object, which the stub Instantiate
		// then copies.
		Resources.assets["Policeman"] = Add<Animator> ("Policeman").gameObject;
		// These statics outlive a Level, so each new Level sets them again.
		PlayerPrefs.SetInt ("Bus Stops Count", 1);
		PlayerPrefs.SetInt ("Passengers Count", 2);
		GameConstants.passengerCount = GameConstants.totalPassengers = 2;
		GameConstants.isDestinationReached = GameConstants.canLookAt = false;
	}

	public IEnumerable<string> Play () {
		for (int f = 1; f <= 2; f++) {
			Engine.Frame (1);
			yield return $"frame {f}: " + On (objective.objectiveDialog);
		}
		objective.StartButtonClick ();
		yield return "Start: " + On (objective.objectiveDialog, objective.dashboard, objective.controls);
		passengers.StartMovingInBus ();
		yield return $"boarding: walking {passenger[0].GetBool ("canWalk")} {passenger[1].GetBool ("canWalk")}";
		Engine.Frame (1);
		yield return $"a frame later: angles {passenger[0].transform.localEulerAngles} {passenger[1].transform.localEulerAngles}";
		foreach (var s in spine) {
			checkIn.OnTriggerEnter (s);
			Engine.Frame (1);
			yield return $"check-in: passengers {passengers.transform.childCount}, {GameObject.Find ("Bus Stop")?.name ?? "stop cleared"}, bus kinematic {bus.isKinematic}, canLookAt {GameConstants.canLookAt}, "
				+ On (camera, objective.controls, destination.gameObject);
		}
		destination.DestinationReached ();
		for (int s = 1; s <= 3; s++) {
			// Objects created during the frame are appended to the list, so skipping the earlier
			// count lists only the new ones, such as a policeman clone.
			int before = Engine.objects.Count;
			Engine.Frame (1);
			yield return $"{s} s: " + On (destination.gameCompleteDialog) + string.Concat (Engine.objects.Skip (before).Select (p =>
				$", {p.name} at {p.transform.position} angles {p.transform.localEulerAngles} walking {p.GetComponent<Animator> ().GetBool ("canWalk")}"));
		}
	}

	/// <summary>
	/// Reports activeSelf, so an object under an inactive parent still reads on.
	/// </summary>
	static string On (params GameObject[] objects) => string.Join (", ", objects.Select (g => g.name + (g.activeSelf ? " on" : " off")));
	static GameObject New (string name, GameObject parent = null, bool active = true) {
		var g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.SetActive (active);
		return g;
	}
	static T Add<T> (string name, GameObject parent = null) where T : Component, new () => New (name, parent).AddComponent<T> ();
}
