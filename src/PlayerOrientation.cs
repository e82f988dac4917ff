using UnityEngine;

public class PlayerOrientation : MonoBehaviour {

	//this is where we store the current side CubeSide we are in
	public CubeSideLoc currentGravityXYZ;
	public enum CubeSideLoc
	{X = 0, Y = 1, Z = 2}
	
	//this is where we set if the current gravity is the negative
	public CubeSideVal currentGravityNegPos;
	public enum CubeSideVal
	{Positive=1, Negative=2}

	public bool rotateWithFloor;
	public bool inTheAllowedToRotateArea;
	private float angleTimer;
	private QuadIdentifier otherQI;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		GravityChange();
	}

	/// <summary>
	/// The turn pivots on the world origin, not on the player. angleTimer grows by 10 per second,
	/// so it reaches 90 after about 9 seconds whatever smooth is. The total turn is therefore about
	/// 9 * smooth degrees, for example 90 degrees when smooth is 10.
	/// </summary>
	public void rotatePlayer(Vector3 axisToRotate, float smooth)
	{
		//rotates the vector of the once cube's side has been collided with
		if (angleTimer < 90)
		{
			gameObject.transform.RotateAround(Vector3.zero ,axisToRotate, smooth*Time.deltaTime);
			angleTimer += 10*Time.deltaTime;
		}
		else
		{
			// On the first frame past the threshold it only resets, so the next turn starts from
			// zero.
			angleTimer = 0;
			rotateWithFloor = false;
		}
	}

	public void setPlayerToRotate()
	{
		rotateWithFloor = true;
	}

	public void setPlayerFloorLoc(CubeSideLoc loc)
	{
		currentGravityXYZ = loc;
	}

	public void setPlayerFloorVal(CubeSideVal val)
	{
		currentGravityNegPos = val;
	}

	//sets gravity
	private void GravityChange()
	{
		// This runs every Update, so setPlayerFloorLoc and setPlayerFloorVal take effect on the
		// next frame. It needs a GravityFPSWalker on this object, or GetComponent returns null and
		// this throws.
		if (currentGravityXYZ.Equals(CubeSideLoc.Y))
		{
			GetComponent<GravityFPSWalker>().Gravity = Vector3.up * 9.81f;
		}
		else if (currentGravityXYZ.Equals(CubeSideLoc.Z))
		{
			GetComponent<GravityFPSWalker>().Gravity = Vector3.forward * 9.81f;
		}
		else if (currentGravityXYZ.Equals(CubeSideLoc.X))
		{
			GetComponent<GravityFPSWalker>().Gravity = Vector3.right * 9.81f;
		}
		
		// The sign step runs after the axis step and overwrites its vector. Positive takes the
		// absolute value of each component, and Negative negates the base vector (up, forward or
		// right, as in PlayerOrientation2), so it pulls toward the minus side.
		if (currentGravityNegPos.Equals(CubeSideVal.Positive))
		{
			GetComponent<GravityFPSWalker>().Gravity = new Vector3 (Mathf.Abs(GetComponent<GravityFPSWalker>().Gravity.x),
			                                                        Mathf.Abs(GetComponent<GravityFPSWalker>().Gravity.y),
			                                                        Mathf.Abs(GetComponent<GravityFPSWalker>().Gravity.z));
		}
		else if (currentGravityNegPos.Equals(CubeSideVal.Negative))
		{
			GetComponent<GravityFPSWalker>().Gravity *= -1;
		}
	}


}
