/*
 * Ends the run at the destination. When DestinationReached fires, it sets the shared flag and
 * starts one coroutine per passenger; each coroutine spawns a walking figure at the PassengerSpawn
 * point. The completion dialog appears after two seconds. The spawn delays depend on the stored
 * passenger count that Start reads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DestinationScript : MonoBehaviour {

	public GameObject animatedCamera;

	private Transform bus;
	private int passengersCount;
	private Transform passengerSpawnObj;

	public GameObject gameCompleteDialog;

	public void Start () {
		passengersCount = PlayerPrefs.GetInt ("Passengers Count");
		passengerSpawnObj = GameObject.Find ("PassengerSpawn").transform;
	}

	public void DestinationReached() {		// EVENT

		GameConstants.isDestinationReached = true;

		for (int i = 0; i < GameConstants.totalPassengers; i++) {
			// The delay grows by one on each pass because passengersCount drops every loop. With
			// three total and three stored, the delays are 1, 2 and 3 seconds.
			float delay = (GameConstants.totalPassengers - passengersCount) + 1;

			StartCoroutine (DropPassengers (delay));
			passengersCount--;
		}

		StartCoroutine(ShowGameCompleteDialog(2));
	
	}
	public IEnumerator DropPassengers(float delay) {
		yield return new WaitForSeconds(delay);

		GameObject passenger = Instantiate(Resources.Load("Policeman", typeof(GameObject))) as GameObject;
		passenger.transform.position = passengerSpawnObj.position;
		passenger.transform.localEulerAngles = passengerSpawnObj.localEulerAngles;

		Animator passengerAnimator = (Animator)passenger.GetComponent (typeof(Animator));
		passengerAnimator.SetBool ("canWalk", true);

		passengersCount--;
	}
	public IEnumerator ShowGameCompleteDialog(float delay) {
		yield return new WaitForSeconds (delay);
		
		gameCompleteDialog.SetActive (true);

	}
}
