/*
 * Turns the shared controls object on when GameStarted is called.
 */
using UnityEngine;

[System.Serializable]
public class ControlsHandlerScript : MonoBehaviour {

	public GameObject controls;

	public void GameStarted () {
		controls.SetActive (true);
	}
}
