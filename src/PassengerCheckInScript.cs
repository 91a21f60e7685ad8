/*
 * Counts passengers as they reach the check-in trigger and removes each one. When a stop's last
 * passenger is gone, it hands control back to the player. Once the passenger count reaches zero
 * and no stops remain, it shows the destination stand.
 */
using UnityEngine;

using UnityEngine.UI;

[System.Serializable]
public class PassengerCheckInScript : MonoBehaviour {


	private int passengersCount;
	private GameObject destinationStand;
	private GameObject bus;

	private int busStopsCount;

	public Text passengerCountText;

	public void Start () {
		destinationStand = GameObject.Find ("DestinationStand");
		// It is found before being deactivated, because GameObject.Find skips inactive objects.
		destinationStand.SetActive (false);


		bus = GameObject.Find ("Bus");

		passengersCount = GameConstants.passengerCount;
		busStopsCount = PlayerPrefs.GetInt("Bus Stops Count");
	}

	public void OnTriggerEnter(Collider other) {
		if (GameConstants.isDestinationReached)	// do nothing if destination is reached
			return;


		GameObject passengerHolder = null;
		if (other.name.Contains ("Spine")) {
			passengersCount--;
			passengerHolder = other.transform.parent.parent.parent.parent.parent.gameObject;
			Destroy(other.transform.parent.parent.parent.gameObject);
		}

		if (passengerHolder == null)
			return;

		Transform passengers = passengerHolder.transform.FindChild ("Passengers");
		// Destroy is deferred to the end of the frame, so a count of one means the passenger just
		// destroyed was the last.
		if (passengers.childCount == 1) {
			Destroy (passengerHolder);
			busStopsCount--;

			GameConstants.canLookAt = false;

			GameObject.Find("MAIN").SendMessage("EnableControls");
			GameObject.Find("Camera").SetActive(false);

			bus.GetComponent<Rigidbody>().isKinematic = false;
		}

		if (passengersCount <= 0 && busStopsCount == 0) {
			destinationStand.SetActive (true);
		}
		
	}

}
