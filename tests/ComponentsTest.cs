using UnityEngine;
using Xunit;

public class ComponentsTest : LevelTest {

	[Fact]
	public void GravityOffTurnsItsObjectsGravityOff () {
		GameObject block = new GameObject("Block");
		Rigidbody body = block.AddComponent<Rigidbody>();
		block.AddComponent<GravityOff>();
		block.SendMessage("Start");
		Assert.False(body.useGravity);
	}

	[Fact]
	public void MouseLook2TurnsPlayer2ByItsMouseAxes () {
		GameObject player = new GameObject("Player2");
		Rigidbody body = player.AddComponent<Rigidbody>();
		MouseLook2 look = player.AddComponent<MouseLook2>();
		player.SendMessage("Start");
		Assert.True(body.freezeRotation);
		Input.axes["Mouse X2"] = 2f;
		Input.axes["Mouse Y2"] = 2f;

		// About the local Y only.
		look.axes = MouseLook2.RotationAxes.MouseX2;
		player.SendMessage("Update");
		Near(new Vector3(0f, 30f, 0f), player.transform.localEulerAngles);

		// The pitch only, keeping the yaw.
		look.axes = MouseLook2.RotationAxes.MouseY2;
		player.SendMessage("Update");
		Near(new Vector3(330f, 30f, 0f), player.transform.localEulerAngles);

		// Both, with the pitch clamped to 60.
		look.axes = MouseLook2.RotationAxes.MouseXAndY2;
		Input.axes["Mouse Y2"] = 5f;
		player.SendMessage("Update");
		Near(new Vector3(300f, 60f, 0f), player.transform.localEulerAngles);
	}

	[Fact]
	public void CubeFaceRotatorTurnsTheWallsThatTouchIt () {
		GameObject cube = new GameObject("Cube");
		Rigidbody body = cube.AddComponent<Rigidbody>();
		cube.AddComponent<CubeFaceRotator>().speed = 0.5f;
		GameObject wall = new GameObject("Wall");
		Collision contact = new Collision { gameObject = wall };
		cube.SendMessage("Start");
		Assert.False(body.useGravity);

		// Contact comes every physics step, and the wall is listed once. However long the game has
		// run, a frame turns it deltaTime x speed of the way.
		cube.SendMessage("OnCollisionStay", contact);
		cube.SendMessage("OnCollisionStay", contact);
		Time.time = 10f;
		cube.SendMessage("Update");
		Quaternion target = Quaternion.Euler(30f, 30f, 30f);
		Near(Quaternion.Slerp(Quaternion.Euler(0f, 0f, 0f), target, Room.deltaTime * 0.5f).eulerAngles, wall.transform.rotation.eulerAngles);

		// A wall that has left stays as it is.
		cube.SendMessage("OnCollisionExit", contact);
		wall.transform.rotation = Quaternion.Euler(0f, 10f, 0f);
		cube.SendMessage("Update");
		Near(new Vector3(0f, 10f, 0f), wall.transform.rotation.eulerAngles);
	}
}
