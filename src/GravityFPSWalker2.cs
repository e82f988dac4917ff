using UnityEngine;

/// <summary>
/// Player 2's walker: the same walker on player 2's axes, as MouseLook2 reads "Mouse X2".
/// </summary>
public class GravityFPSWalker2 : GravityFPSWalker {

	public GravityFPSWalker2 () {
		horizontalAxis = "Horizontal2";
		verticalAxis = "Vertical2";
	}
}
