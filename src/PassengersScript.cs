/*
 * Starts the look-at behaviour and sets canWalk on every child's Animator, so each child must have
 * one.
 */
using UnityEngine;

[System.Serializable]
public class PassengersScript : MonoBehaviour {

	public void Start () {
	}

	public void StartMovingInBus () {	// EVENT
		GameConstants.canLookAt = true;

		for (int i = 0; i < transform.childCount; i++) {
			Animator passengerAnimator = (Animator)transform.GetChild(i).GetComponent(typeof(Animator));
			passengerAnimator.SetBool ("canWalk", true);
		}
	}

}
