/*
 * Turns the shared controls object on when EnableControls is called.
 */
using UnityEngine;

[System.Serializable]
public class MainScript : MonoBehaviour {

	public GameObject controls;

	public void EnableControls () {
		controls.SetActive (true);
	}
}
