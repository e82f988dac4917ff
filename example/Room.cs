using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part for the cube room, which Unity would load from a scene: it builds the level in
/// code, starts its scripts, runs its frames and delivers the physics messages. The example plays
/// it, and the tests use it too.
/// </summary>
public class Room {

	public const float deltaTime = 0.01f;
	//a turn takes 2.25 s: 90 degrees at 40 a second
	public const int turnFrames = 300;

	//each wall is named after its face, the floor first
	public static readonly string[] walls = { "NegativeY", "PositiveY", "PositiveX", "NegativeX", "PositiveZ", "NegativeZ" };
	//the turns that the floor's middle row fires, left to right
	static readonly string[] turns = { "rotateFloorAndFrontWalls", "rotateSideWalls", "rotateFloorAndSideWalls" };

	public GameObject player1;
	public GameObject player2;
	List<GameObject> objects = new List<GameObject>();

	public Room () {
		foreach (string wall in walls) {
			buildWall(wall);
		}

		player1 = add("Player1", "Player", null, new Vector3(0f, -1f, 0f));
		player1.AddComponent<Rigidbody>();
		player1.AddComponent<Collider>();
		PlayerOrientation orientation1 = player1.AddComponent<PlayerOrientation>();
		orientation1.setPlayerFloorLoc(PlayerOrientation.CubeSideLoc.Y);
		orientation1.setPlayerFloorVal(PlayerOrientation.CubeSideVal.Negative);
		player1.AddComponent<GravityFPSWalker>();

		player2 = add("Player2", "Player2", null, new Vector3(1f, 0f, 0f));
		player2.AddComponent<Rigidbody>();
		player2.AddComponent<Collider>();
		PlayerOrientation2 orientation2 = player2.AddComponent<PlayerOrientation2>();
		orientation2.setPlayerFloorLoc(PlayerOrientation2.CubeSideLoc.X);
		orientation2.setPlayerFloorVal(PlayerOrientation2.CubeSideVal.Positive);
		player2.AddComponent<GravityFPSWalker2>();
		player2.AddComponent<MouseLook2>();
		foreach (string sound in new string[] { "Audio1", "Audio2", "Audio3" }) {
			add(sound, "Untagged", player2.transform, player2.transform.position).AddComponent<AudioSource>();
		}
	}

	//a wall 1.5 from the origin: first its frame, then a 3 x 3 grid of quads, each with its trigger zone
	void buildWall (string name) {
		QuadIdentifier.CubeSideVal sign = (QuadIdentifier.CubeSideVal)Enum.Parse(typeof(QuadIdentifier.CubeSideVal), name.Substring(0, 8));
		QuadIdentifier.CubeSideLoc axis = (QuadIdentifier.CubeSideLoc)Enum.Parse(typeof(QuadIdentifier.CubeSideLoc), name.Substring(8));
		float distance = sign == QuadIdentifier.CubeSideVal.Positive ? 1.5f : -1.5f;

		GameObject wall = add(name, "CubeSide", null, along(axis, distance, 0f, 0f));
		add("Frame", "Ignore", wall.transform, wall.transform.position);
		for (int row = 1; row <= 3; row++) {
			for (int column = 1; column <= 3; column++) {
				GameObject quad = add("Quad", "Untagged", wall.transform, along(axis, distance, row - 2, column - 2));
				QuadIdentifier identifier = quad.AddComponent<QuadIdentifier>();
				identifier.myCubeSideLoc = axis;
				identifier.myCubeSideVal = sign;
				identifier.myRow = (QuadIdentifier.LocationRow)row;
				identifier.myColumn = (QuadIdentifier.LocationColumn)column;

				string action = axis == QuadIdentifier.CubeSideLoc.Y ? "" : "rotatePlayerWithFloor";
				if (name == "NegativeY" && row == 2) {
					action = turns[column - 1];
				}
				add("Trigger", "Untagged", quad.transform, quad.transform.position).AddComponent<TheCollider>().rotationToCall = action;
			}
		}
	}

	//the point at that distance along the axis, with the row and the column on the next two axes
	static Vector3 along (QuadIdentifier.CubeSideLoc axis, float distance, float row, float column) {
		float[] point = new float[3];
		point[(int)axis] = distance;
		point[((int)axis + 1) % 3] = row;
		point[((int)axis + 2) % 3] = column;
		return new Vector3(point[0], point[1], point[2]);
	}

	GameObject add (string name, string tag, Transform parent, Vector3 position) {
		GameObject added = new GameObject(name);
		added.tag = tag;
		added.transform.position = position;
		added.transform.parent = parent;
		objects.Add(added);
		return added;
	}

	//the first trigger zone on the wall whose tile holds the action
	public GameObject Tile (string wall, string action) {
		foreach (Transform quad in GameObject.Find(wall).transform) {
			if (quad.tag != "Ignore" && quad.GetChild(0).GetComponent<TheCollider>().rotationToCall == action) {
				return quad.GetChild(0).gameObject;
			}
		}
		return null;
	}

	//delivers a physics message, such as OnTriggerEnter, from the player to the tile
	public void Trigger (GameObject player, string message, string wall, string action) {
		Tile(wall, action).SendMessage(message, player.GetComponent<Collider>());
	}

	public void Start () {
		send("Start");
	}

	//each frame the physics step, then the frame's Update
	public void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			send("FixedUpdate");
			send("Update");
		}
	}

	void send (string message) {
		foreach (GameObject o in objects) {
			o.SendMessage(message);
		}
	}
}
