using UnityEngine;

public class PlayerOrientation2 : MonoBehaviour {
	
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
		// Both flags start false, which overrides any values set in the inspector.
		rotateWithFloor = false;
		inTheAllowedToRotateArea = false;
	}
	
	// Update is called once per frame
	void Update () {
		GravityChange();
	}
	
	/// <summary>
	/// The pivot is the world origin. At 10 timer units per second the turn lasts about 9 seconds,
	/// covering about 9 * smooth degrees.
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
		// The base vectors here are up, forward and right, and this expects a GravityFPSWalker2 on
		// the same object.
		if (currentGravityXYZ.Equals(CubeSideLoc.Y))
		{
			GetComponent<GravityFPSWalker2>().Gravity = Vector3.up * 9.81f;
		}
		else if (currentGravityXYZ.Equals(CubeSideLoc.Z))
		{
			GetComponent<GravityFPSWalker2>().Gravity = Vector3.forward * 9.81f;
		}
		else if (currentGravityXYZ.Equals(CubeSideLoc.X))
		{
			GetComponent<GravityFPSWalker2>().Gravity = Vector3.right * 9.81f;
		}
		
		// As in PlayerOrientation, the sign step replaces the axis vector. Positive makes every
		// component non-negative, and Negative flips the base vector.
		if (currentGravityNegPos.Equals(CubeSideVal.Positive))
		{
			GetComponent<GravityFPSWalker2>().Gravity = new Vector3 (Mathf.Abs(GetComponent<GravityFPSWalker2>().Gravity.x),
			                                                        Mathf.Abs(GetComponent<GravityFPSWalker2>().Gravity.y),
			                                                        Mathf.Abs(GetComponent<GravityFPSWalker2>().Gravity.z));
		}
		else if (currentGravityNegPos.Equals(CubeSideVal.Negative))
		{
			GetComponent<GravityFPSWalker2>().Gravity *= -1;
		}
	}

	void OnCollisionEnter(Collision other)
	{
		// Any collider tagged Player ends the level. End_Scene must be in the build settings for
		// LoadLevel to find it.
		if(other.gameObject.tag == "Player")
		{
			Application.LoadLevel("End_Scene");
		}
	}
	
}
