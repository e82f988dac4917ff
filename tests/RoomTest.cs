using UnityEngine;
using Xunit;

public class RoomTest : LevelTest {

	Room room;

	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts from a fresh room.
	/// </summary>
	public RoomTest () {
		room = new Room();
		room.Start();
	}

	[Theory]
	[InlineData("rotateSideWalls", "Audio1", 0f, 90f, 0f)]
	[InlineData("rotateFloorAndFrontWalls", "Audio2", 0f, 0f, 90f)]
	[InlineData("rotateFloorAndSideWalls", "Audio3", 90f, 0f, 0f)]
	public void AFloorTileTurnsFourWallsAQuarterAboutItsAxis (string action, string sound, float x, float y, float z) {
		// Input is switched off here so the checks after the turn show that the turn switches it
		// back on.
		room.player1.GetComponent<GravityFPSWalker>().inputEnabled = false;
		room.player2.GetComponent<GravityFPSWalker2>().inputEnabled = false;
		// Each tile turns about one axis: rotateSideWalls about y, rotateFloorAndFrontWalls about
		// z, rotateFloorAndSideWalls about x.
		Quaternion turn = Quaternion.Euler(x, y, z);
		Vector3[] before = new Vector3[Room.walls.Length];
		for (int i = 0; i < Room.walls.Length; i++) {
			before[i] = GameObject.Find(Room.walls[i]).transform.position;
		}

		room.Trigger(room.player1, "OnTriggerEnter", "NegativeY", action);
		room.Frames(100);
		// A second trigger while the turn runs is ignored.
		room.Trigger(room.player1, "OnTriggerEnter", "NegativeY", action == "rotateSideWalls" ? "rotateFloorAndSideWalls" : "rotateSideWalls");
		// 100 frames plus a full turn run past the end of the first turn, so any second turn would
		// show in the positions.
		room.Frames(Room.turnFrames);

		for (int i = 0; i < Room.walls.Length; i++) {
			Transform wall = GameObject.Find(Room.walls[i]).transform;
			Vector3 position = wall.position, angles = wall.rotation.eulerAngles;
			// Walls turn about the origin, so each must end where the quarter turn takes its
			// start.
			Near(turn * before[i], position);
			// Snapped to quarter units and whole degrees.
			Assert.Equal(0f, offStep(position.x, 0.25f) + offStep(position.y, 0.25f) + offStep(position.z, 0.25f));
			// Angles are read back from a quaternion, so they get a small tolerance.
			Assert.InRange(offStep(angles.x, 1f) + offStep(angles.y, 1f) + offStep(angles.z, 1f), 0f, 1e-3f);
			// Each quad is labelled by the face it now stands on.
			string face = Mathf.Abs(position.x) > 1f ? "X" : Mathf.Abs(position.y) > 1f ? "Y" : "Z";
			string sign = position.x + position.y + position.z > 0f ? "Positive" : "Negative";
			foreach (Transform quad in wall) {
				// Quads tagged Ignore carry no label to check.
				if (quad.tag != "Ignore") {
					QuadIdentifier identifier = quad.GetComponent<QuadIdentifier>();
					Assert.Equal(sign + face, identifier.myCubeSideVal + "" + identifier.myCubeSideLoc);
				}
			}
		}
		Assert.True(room.player1.GetComponent<GravityFPSWalker>().inputEnabled);
		Assert.True(room.player2.GetComponent<GravityFPSWalker2>().inputEnabled);
		foreach (Transform audio in room.player2.transform) {
			// Only the sound of the fired action plays.
			Assert.Equal(audio.gameObject.name == sound, audio.audio.isPlaying);
		}
	}

	[Fact]
	public void ATurnTileMovedOffTheFloorTurnsNothingAndBlocksNoLaterTrigger () {
		room.Trigger(room.player1, "OnTriggerEnter", "NegativeY", "rotateFloorAndFrontWalls");
		room.Frames(Room.turnFrames);

		// The old floor now stands on player 2's face, X Positive.
		room.Trigger(room.player2, "OnTriggerEnter", "NegativeY", "rotateSideWalls");
		room.Frames(Room.turnFrames);
		// The z quarter turn took this wall from (0, -1.5, 0) to (1.5, 0, 0), and its tile no
		// longer turns anything.
		Near(new Vector3(1.5f, 0f, 0f), GameObject.Find("NegativeY").transform.position);

		// NegativeX went from (-1.5, 0, 0) to (0, -1.5, 0) and is now player 1's floor.
		room.Trigger(room.player1, "OnTriggerEnter", "NegativeX", "rotatePlayerWithFloor");
		Assert.True(room.player1.GetComponent<PlayerOrientation>().inTheAllowedToRotateArea);
	}

	static float offStep (float value, float step) {
		// Distance to the nearest multiple of step: offStep(1.3, 0.25) is 0.05.
		return Mathf.Abs(value - Mathf.Round(value / step) * step);
	}

	[Fact]
	public void TheLevelEndsWhenThePlayersMeet () {
		// Touching a wall leaves the level loaded.
		room.player2.SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("PositiveX") });
		Assert.Equal("Test", Application.loadedLevelName);

		room.player2.SendMessage("OnCollisionEnter", new Collision { gameObject = room.player1 });
		Assert.Equal("End_Scene", Application.loadedLevelName);
		Assert.Null(GameObject.Find("NegativeY"));
		Assert.Null(GameObject.FindGameObjectWithTag("Player"));
	}

	[Fact]
	public void TriggerTilesActOnlyForThePlayerWhoseFaceTheyAreOn () {
		PlayerOrientation orientation1 = room.player1.GetComponent<PlayerOrientation>();
		PlayerOrientation2 orientation2 = room.player2.GetComponent<PlayerOrientation2>();
		// Audio1 is the sound of rotateSideWalls.
		AudioSource audio1 = room.player2.transform.FindChild("Audio1").audio;

		// Off their faces, and stay on a turn tile, nothing happens.
		room.Trigger(room.player2, "OnTriggerEnter", "NegativeY", "rotateSideWalls");
		// Staying on a turn tile does nothing; only entering fires a turn.
		room.Trigger(room.player1, "OnTriggerStay", "NegativeY", "rotateSideWalls");
		room.Trigger(room.player1, "OnTriggerEnter", "PositiveX", "rotatePlayerWithFloor");
		Assert.False(audio1.isPlaying);
		Assert.False(orientation1.inTheAllowedToRotateArea);

		// On its face, enter or stay puts a player in the carry area, and leaving ends it.
		room.Trigger(room.player2, "OnTriggerEnter", "PositiveX", "rotatePlayerWithFloor");
		Assert.True(orientation2.inTheAllowedToRotateArea);
		room.Trigger(room.player2, "OnTriggerExit", "PositiveX", "rotatePlayerWithFloor");
		Assert.False(orientation2.inTheAllowedToRotateArea);
		room.Trigger(room.player2, "OnTriggerStay", "PositiveX", "rotatePlayerWithFloor");
		Assert.True(orientation2.inTheAllowedToRotateArea);

		room.Trigger(room.player1, "OnTriggerEnter", "NegativeY", "rotateSideWalls");
		Assert.True(audio1.isPlaying);
	}

	[Fact]
	public void PlayerTriggerFiresItsQuadsActionForPlayer1 () {
		GameObject block = new GameObject("Block");
		// The block shares a wall with the turn tile on player 1's face.
		block.transform.parent = room.Tile("NegativeY", "rotateSideWalls").transform.parent;
		block.AddComponent<PlayerTrigger>().rotationToCall = "rotateSideWalls";

		// Colliding with player 1 calls the block's rotationToCall, so the rotateSideWalls sound
		// plays.
		block.SendMessage("OnCollisionEnter", new Collision { gameObject = room.player1 });
		Assert.True(room.player2.transform.FindChild("Audio1").audio.isPlaying);
	}

	[Theory]
	[InlineData("rotateSideWalls", "PositiveX", PlayerOrientation2.CubeSideLoc.X, PlayerOrientation2.CubeSideLoc.Z, PlayerOrientation2.CubeSideVal.Negative)]
	[InlineData("rotateFloorAndFrontWalls", "PositiveX", PlayerOrientation2.CubeSideLoc.X, PlayerOrientation2.CubeSideLoc.Y, PlayerOrientation2.CubeSideVal.Positive)]
	[InlineData("rotateFloorAndSideWalls", "PositiveZ", PlayerOrientation2.CubeSideLoc.Z, PlayerOrientation2.CubeSideLoc.Y, PlayerOrientation2.CubeSideVal.Negative)]
	public void APlayerOnATurningWallRidesIt (string action, string wall, PlayerOrientation2.CubeSideLoc face, PlayerOrientation2.CubeSideLoc newFace, PlayerOrientation2.CubeSideVal newSign) {
		PlayerOrientation orientation1 = room.player1.GetComponent<PlayerOrientation>();
		PlayerOrientation2 orientation2 = room.player2.GetComponent<PlayerOrientation2>();
		orientation2.setPlayerFloorLoc(face);
		// The player who fires the turn does not ride it.
		orientation1.inTheAllowedToRotateArea = true;

		room.Trigger(room.player2, "OnTriggerStay", wall, "rotatePlayerWithFloor");
		room.Trigger(room.player1, "OnTriggerEnter", "NegativeY", action);
		// One frame is enough for the rider's face and Gravity to change; the wall need not finish
		// turning.
		room.Frames(1);

		// The rider's face turns by the same quarter: about y, (1, 0, 0) goes to (0, 0, -1), Z
		// Negative; about x, (0, 0, 1) goes to (0, -1, 0), Y Negative.
		Assert.Equal(newSign + "" + newFace, orientation2.currentGravityNegPos + "" + orientation2.currentGravityXYZ);
		Vector3 pull = newFace == PlayerOrientation2.CubeSideLoc.Y ? Vector3.up : newFace == PlayerOrientation2.CubeSideLoc.Z ? Vector3.forward : Vector3.right;
		Near(pull * (newSign == PlayerOrientation2.CubeSideVal.Positive ? 9.81f : -9.81f), room.player2.GetComponent<GravityFPSWalker2>().Gravity);
		Assert.Equal("NegativeY", orientation1.currentGravityNegPos + "" + orientation1.currentGravityXYZ);
	}
}
