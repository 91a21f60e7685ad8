/*
 * Shows the objective dialog at start. When its start button is clicked, it tells ControlsHandler
 * the game has begun and swaps the dialog for the dashboard and controls.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

[System.Serializable]
public class ShowObjectiveScript : MonoBehaviour {

	public GameObject dashboard;
	public GameObject controls;

	public GameObject objectiveDialog;

	public void Awake () {
	}
	
	public void Start () {
		StartCoroutine (ShowObjectiveDialog (0));
	}


	public Text objectiveText;


	public IEnumerator ShowObjectiveDialog(float delay) {
		yield return new WaitForSeconds (delay);

		objectiveDialog.SetActive (true);
	}

	public void StartButtonClick() {	// start the game
		
		// SendMessage expects that object to have a GameStarted receiver.
		GameObject.Find ("ControlsHandler").SendMessage("GameStarted");

		objectiveDialog.SetActive (false);
		dashboard.SetActive (true);
		controls.SetActive (true);

	}
}
