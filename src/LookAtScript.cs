/*
 * Each frame while canLookAt is set, turns this object toward the check-in collider.
 */
using UnityEngine;

[System.Serializable]
public class LookAtScript : MonoBehaviour {


	private Transform target;

	public void Start () {
		target = GameObject.Find ("checkin collider").transform;
	}
	

	public void Update() {
		if (GameConstants.canLookAt) {
			transform.LookAt (target);

			// Zeroes the X angle so the object only turns and never tilts.
			transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y, transform.localEulerAngles.z);
		}
	}

}
