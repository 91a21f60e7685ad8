/*
 * Checks the lines Level.Play yields, one expected slice per test. xUnit builds a new LevelTests,
 * and so a new Level, for each test, and Played runs Play from its first step, skipping the
 * earlier lines but still performing their steps.
 */
using UnityEngine;
using Xunit;

// One class: the scripts share static state.
public class LevelTests {
	Level level = new Level ();

	string Played (int from, int count) => string.Join ("\n", level.Play ().Skip (from).Take (count));

	[Fact]
	public void ObjectiveDialogOpensOnTheSecondFrame () =>
		Assert.Equal ("frame 1: ObjectiveDialog off\nframe 2: ObjectiveDialog on", Played (0, 2));

	[Fact]
	public void StartButtonStartsTheGame () =>
		Assert.Equal ("Start: ObjectiveDialog off, Dashboard on, Controls on", Played (2, 1));

	[Fact]
	public void BoardingSetsPassengersWalking () =>
		Assert.Equal ("boarding: walking True True", Played (3, 1));

	/// <summary>
	/// Yaw 333.4 matches atan2(-5, 10) toward the check-in's x and z: -26.6 degrees, plus 360.
	/// </summary>
	[Fact]
	public void PassengersFaceTheCheckIn () =>
		Assert.Equal ("a frame later: angles (0.0, 333.4, 0.0) (0.0, 333.4, 0.0)", Played (4, 1));

	[Fact]
	public void CheckInCountsOnlySpinesBeforeArrival () {
		GameConstants.isDestinationReached = true;
		level.checkIn.OnTriggerEnter (level.spine[0]);
		GameConstants.isDestinationReached = false;
		level.checkIn.OnTriggerEnter (new GameObject ("Bus").AddComponent<Collider> ());
		Assert.Equal ("check-in: passengers 1, Bus Stop, bus kinematic True, canLookAt True, Camera on, Controls on, DestinationStand off\n"
			+ "check-in: passengers 0, stop cleared, bus kinematic False, canLookAt False, Camera off, Controls on, DestinationStand on", Played (5, 2));
	}

	[Fact]
	public void DestinationDropsPolicemenAndOpensTheDialog () {
		Assert.Equal ("1 s: GameCompleteDialog off, Policeman(Clone) at (4.0, 0.0, 30.0) angles (0.0, 90.0, 0.0) walking True\n"
			+ "2 s: GameCompleteDialog on, Policeman(Clone) at (4.0, 0.0, 30.0) angles (0.0, 90.0, 0.0) walking True", Played (7, 2));
		Assert.True (GameConstants.isDestinationReached);
	}
}
