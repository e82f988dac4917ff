using UnityEngine;
using Xunit;

public class PlayersTest : LevelTest {

	[Fact]
	public void GravityFollowsTheFaceAndTheWalkerPullsAndMovesThePlayer () {
		Room room = new Room();
		room.Start();
		PlayerOrientation orientation1 = room.player1.GetComponent<PlayerOrientation>();
		PlayerOrientation2 orientation2 = room.player2.GetComponent<PlayerOrientation2>();
		GravityFPSWalker walker1 = room.player1.GetComponent<GravityFPSWalker>();
		GravityFPSWalker2 walker2 = room.player2.GetComponent<GravityFPSWalker2>();

		orientation2.setPlayerFloorLoc(PlayerOrientation2.CubeSideLoc.Y);
		orientation2.setPlayerFloorVal(PlayerOrientation2.CubeSideVal.Negative);
		// Gravity is read after a frame, once the walkers have taken up the new face.
		room.Frames(1);
		// Player 1 keeps its starting face, Y Negative, so it is pulled along -y at 9.81.
		Near(new Vector3(0f, -9.81f, 0f), walker1.Gravity);
		Near(new Vector3(0f, -9.81f, 0f), walker2.Gravity);

		orientation1.setPlayerFloorLoc(PlayerOrientation.CubeSideLoc.Z);
		orientation1.setPlayerFloorVal(PlayerOrientation.CubeSideVal.Positive);
		orientation2.setPlayerFloorLoc(PlayerOrientation2.CubeSideLoc.Z);
		orientation2.setPlayerFloorVal(PlayerOrientation2.CubeSideVal.Positive);
		room.Frames(1);
		Near(new Vector3(0f, 0f, 9.81f), walker1.Gravity);
		Near(new Vector3(0f, 0f, 9.81f), walker2.Gravity);

		// Each physics step pulls along Gravity; each player moves on its own axes while input is on.
		Rigidbody body1 = room.player1.GetComponent<Rigidbody>();
		// Starting from rest, one physics step leaves velocity equal to Gravity times the step
		// time.
		body1.velocity = Vector3.zero;
		// Each walker reads its own axes: Horizontal for player 1, Vertical2 for player 2.
		Input.axes["Horizontal"] = 1f;
		Input.axes["Vertical2"] = 1f;
		room.player1.SendMessage("FixedUpdate");
		room.player2.SendMessage("FixedUpdate");
		Near(walker1.Gravity * Time.deltaTime, body1.velocity);
		Near(new Vector3(0.05f, -1f, 0f), room.player1.transform.position);
		Near(new Vector3(1f, 0f, 0.05f), room.player2.transform.position);

		// With input off, the step does not move the player, so the position stays where the last
		// step left it.
		walker1.inputEnabled = false;
		room.player1.SendMessage("FixedUpdate");
		Near(new Vector3(0.05f, -1f, 0f), room.player1.transform.position);
	}

	[Fact]
	public void APlayerTurnsAboutTheOrigin () {
		GameObject player = new GameObject("Player");
		player.transform.position = new Vector3(1f, 0f, 0f);
		PlayerOrientation orientation = player.AddComponent<PlayerOrientation>();
		orientation.setPlayerToRotate();

		// The cap of 2000 frames ends the loop if rotateWithFloor never clears.
		int frames = 0;
		for (; orientation.rotateWithFloor && frames < 2000; frames++) {
			orientation.rotatePlayer(Vector3.up, 10f);
		}
		// About 9 s of frames for about 9 x 10 degrees.
		Assert.InRange(frames, 900, 902);
		// A quarter turn about up takes (1, 0, 0) to (0, 0, -1).
		Near(new Vector3(0f, 0f, -1f), player.transform.position, 0.01f);
	}
}
