using System;
using UnityEngine;

/// <summary>
/// Plays a level of the cube room: player 2 stands on its wall, player 1 steps onto the floor tile
/// that holds ACTION (rotateSideWalls when none is given), the walls turn, player 2 steps off its
/// tile and the players meet.
/// </summary>
public static class Program {

	public static void Main (string[] args) {
		// With no argument the floor tile fires rotateSideWalls.
		string action = args.Length > 0 ? args[0] : "rotateSideWalls";
		Room room = new Room();
		room.Start();
		// Staying on a tile of its own face, X Positive, puts player 2 in the carry area, so it
		// rides the coming turn.
		room.Trigger(room.player2, "OnTriggerStay", "PositiveX", "rotatePlayerWithFloor");
		room.Frames(1);
		print("before the turn", room);

		room.Trigger(room.player1, "OnTriggerEnter", "NegativeY", action);
		// A turn takes Room.turnFrames frames, so the walls are printed only after it has
		// finished.
		room.Frames(Room.turnFrames);
		print("after " + action, room);

		room.Trigger(room.player2, "OnTriggerExit", "PositiveX", "rotatePlayerWithFloor");
		// Leaving the tile ends the carry area, so this prints False.
		Console.WriteLine("player 2 steps off its tile; it rides the next turn: {0}", room.player2.GetComponent<PlayerOrientation2>().inTheAllowedToRotateArea);

		// Only a collision with player 1 ends the level; it loads End_Scene and removes the room.
		room.player2.SendMessage("OnCollisionEnter", new Collision { gameObject = room.player1 });
		Console.WriteLine("the players meet; level loaded: {0}; the room is gone: {1}", Application.loadedLevelName, GameObject.Find("NegativeY") == null);
	}

	static void print (string title, Room room) {
		Console.WriteLine(title + ":");
		foreach (string name in Room.walls) {
			GameObject wall = GameObject.Find(name);
			QuadIdentifier quad = wall.GetComponentInChildren<QuadIdentifier>();
			Console.WriteLine("  wall {0,-9} at {1}, its quads face {2} {3}", name, wall.transform.position, quad.myCubeSideLoc, quad.myCubeSideVal);
		}
		PlayerOrientation orientation1 = room.player1.GetComponent<PlayerOrientation>();
		PlayerOrientation2 orientation2 = room.player2.GetComponent<PlayerOrientation2>();
		Console.WriteLine("  player 1 faces {0} {1}, Gravity {2}", orientation1.currentGravityXYZ, orientation1.currentGravityNegPos, room.player1.GetComponent<GravityFPSWalker>().Gravity);
		Console.WriteLine("  player 2 faces {0} {1}, Gravity {2}", orientation2.currentGravityXYZ, orientation2.currentGravityNegPos, room.player2.GetComponent<GravityFPSWalker2>().Gravity);
		string sounds = "";
		foreach (Transform sound in room.player2.transform) {
			// Each turn action has its own sound, so this names the sound of the action just
			// fired.
			sounds += sound.audio.isPlaying ? " " + sound.gameObject.name : "";
		}
		Console.WriteLine("  sound played:" + (sounds == "" ? " none" : sounds));
	}
}
