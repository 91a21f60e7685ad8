/*
 * Holds state shared by the scene's scripts as static fields, so every component reads and writes
 * one copy.
 */
using UnityEngine;

[System.Serializable]
public class GameConstants : MonoBehaviour {
	public static int passengerCount = 1;
	public static bool isDestinationReached;
	public static int totalPassengers = 1;
	public static bool isGamePaused;

	public static bool canLookAt;

}
