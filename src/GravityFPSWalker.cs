using UnityEngine;

/// <summary>
/// Player 1's walker. PlayerOrientation writes Gravity every frame, and QuadIdentifier gives the
/// input back when a turn ends.
/// </summary>
public class GravityFPSWalker : MonoBehaviour {

	public Vector3 Gravity;
	public bool inputEnabled = true;
	public float speed = 5.0f;

	//the movement axes, which GravityFPSWalker2 sets to player 2's
	protected string horizontalAxis = "Horizontal";
	protected string verticalAxis = "Vertical";

	// Each physics step pulls the rigid body along Gravity and, while input is on, moves it along
	// the player's own right and forward.
	void FixedUpdate () {
		rigidbody.velocity += Gravity * Time.deltaTime;

		if (inputEnabled) {
			Vector3 move = new Vector3(Input.GetAxis(horizontalAxis), 0f, Input.GetAxis(verticalAxis));
			transform.position += transform.rotation * move * speed * Time.deltaTime;
		}
	}
}
