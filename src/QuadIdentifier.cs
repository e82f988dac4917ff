/*
 * Turns groups of cube walls a quarter turn about the world origin and keeps the quad labels and
 * both players' gravity data in step with them. A trigger calls triggerTriggered with a method
 * name and a player number; if no turn is running, one of the three wall-turning methods gathers
 * the CubeSide walls, sets the axis and raises the shared rotating flag. It then calls
 * checkForAllowedToRotate, which picks the riding players and updates their gravity axis and sign.
 * While the flag is set, every instance's Update calls rotate, which turns the walls frame by
 * frame, snaps them, relabels their quads and gives input back to both players.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// One instance sits on each quad; the wall-gathering loops read the quad at child index 1 of each
/// CubeSide object to decide which way that wall faces.
/// </summary>
public class QuadIdentifier : MonoBehaviour {

	//main directions, and directions from said directions (ex: Bottom.Left)
	public enum CubeSideLoc{X,Y,Z} //x = left/right, y = bottom/top, z = front/back
	public enum CubeSideVal{Positive = 1, Negative = 2} //pos/neg
	public enum LocationRow {Top = 1, Middle = 2, Bottom = 3 }
	public enum LocationColumn {Left = 1, Centre = 2, Right = 3}


	/// <summary>
	/// Rewritten by renameCubeSides after each turn, so it always names the face the quad currently
	/// lies on, not the one it started on.
	/// </summary>
	public CubeSideLoc myCubeSideLoc; //Main direction they face
	public CubeSideVal myCubeSideVal;
	public LocationRow myRow;  //array location
	public LocationColumn myColumn; //relative to direction they face

	/// <summary>
	/// Static, so it is shared by every QuadIdentifier: one turn at a time across the whole cube,
	/// and every instance's Update sees it.
	/// </summary>
	static bool rotating;

	/// <summary>
	/// Scratch reference reused by the gathering loops; it holds nothing between calls.
	/// </summary>
	private QuadIdentifier otherQI;

	/// <summary>
	/// Filled when a turn starts and cleared when it ends; renameCubeSides and
	/// adjustPlayerOrientation both read it while it is filled.
	/// </summary>
	private List<GameObject> wallsToRotate = new List<GameObject>();
	/// <summary>
	/// One slot per gathered wall, filled in the same name order as the list; there are four slots.
	/// </summary>
	private Vector3[] wallsToRotateStoredPos = new Vector3[4];
	private Quaternion[] wallsToRotateStoredRot = new Quaternion[4];

	/// <summary>
	/// Zero when idle; renameCubeSides and adjustPlayerOrientation branch on its one nonzero
	/// component, so it must be set before either runs.
	/// </summary>
	Vector3 axisToRotate;
	/// <summary>
	/// Grows while the turn runs and is reset to 0 when the walls are snapped.
	/// </summary>
	float angleTimer;
	/// <summary>
	/// Degrees per second passed to RotateAround for each wall.
	/// </summary>
	static float smooth = 40.0f; //speed of rotation
	
	//used to find objects for position adjusting after rotation finishes

	private GameObject player1;
	private GameObject player2;
	private PlayerOrientation player1Orientation;
	private PlayerOrientation2 player2Orientation;

	/// <summary>
	/// Player who fired the last trigger; checkForAllowedToRotate and rotatePlayerWithFloor read
	/// it.
	/// </summary>
	int playNum;

	void Start(){
		// Every instance's Start resets the shared flag.
		rotating = false;
		// Both tagged players must exist when Start runs, or the GetComponent calls below fail on
		// a null object.
		player1 = GameObject.FindGameObjectWithTag("Player");
		player2 = GameObject.FindGameObjectWithTag("Player2");
		player1Orientation = player1.GetComponent<PlayerOrientation>();
		player2Orientation = player2.GetComponent<PlayerOrientation2>();

		axisToRotate = Vector3.zero;
	}

	void Update(){

		// Instances that gathered no walls still call rotate, but its loop runs zero times, so
		// only the instance that started the turn moves anything.
		if (rotating) {
			rotate();
		}

	}
//moves to object with the correct name (fixes stuff when it goes wrong)
	void moveToCorrectParent(){
		// Value name then axis name, e.g. Negative and Y give "NegativeY".
		string correctParentName = myCubeSideVal.ToString() + myCubeSideLoc.ToString();

		if (transform.parent.gameObject.name != correctParentName) {
			transform.parent = null;
			transform.parent = GameObject.Find(correctParentName).transform;
		}
	}

	void rotateSideWalls(){
		GameObject[] allCubeSides = GameObject.FindGameObjectsWithTag ("CubeSide");

		// Only a quad labelled Y gathers walls.
		if (myCubeSideLoc == CubeSideLoc.Y) {
			for(int i = 0; i<allCubeSides.Length; i++){
				// Child index 1 of each CubeSide is taken as the quad whose label stands for that
				// wall.
				otherQI = allCubeSides[i].transform.GetChild(1).GetComponent<QuadIdentifier>();

				// Walls facing along the turn axis are left out; the rest circle around it.
				if(!otherQI.myCubeSideLoc.Equals(CubeSideLoc.Y)){
					wallsToRotate.Add(allCubeSides[i]);
				}
			} 
		}
		// A quad no longer labelled Y gathers no walls, so it starts no turn that could never finish.
		if (wallsToRotate.Count == 0) return;
		wallsToRotate.TrimExcess();
		// Sorting by name keeps the slot order of the stored arrays the same on every turn.
		wallsToRotate = wallsToRotate.OrderBy(go => go.name).ToList(); //consistency is good
		int c = 0;
		foreach(GameObject obj in wallsToRotate){
			wallsToRotateStoredPos[c]=obj.transform.position;
			wallsToRotateStoredRot[c]=obj.transform.rotation;
		
			c++;
		}

		// The axis, the list and the flag are all set before checkForAllowedToRotate, because
		// adjustPlayerOrientation reads the axis and the list.
		axisToRotate = Vector3.up;
		rotating = true;
		checkForAllowedToRotate();
		// Each turn type plays its own clip from a child of the second player.
		player2.transform.FindChild("Audio1").audio.Play();

	}

	void rotateFloorAndFrontWalls(){
		GameObject[] allCubeSides = GameObject.FindGameObjectsWithTag ("CubeSide");

		if (myCubeSideLoc == CubeSideLoc.Y) {
			for(int i = 0; i<allCubeSides.Length; i++){
				otherQI = allCubeSides[i].transform.GetChild(1).GetComponent<QuadIdentifier>();

				// Walls facing along Z are left out, matching the forward axis below.
				if(!otherQI.myCubeSideLoc.Equals(CubeSideLoc.Z)){
					wallsToRotate.Add(allCubeSides[i]);
				}
			} 
		}
		if (wallsToRotate.Count == 0) return;
		wallsToRotate.TrimExcess();
		wallsToRotate = wallsToRotate.OrderBy(go => go.name).ToList(); //consistency is good
		int c = 0;
		foreach(GameObject obj in wallsToRotate){
			wallsToRotateStoredPos[c]=obj.transform.position;
			wallsToRotateStoredRot[c]=obj.transform.rotation;
			
			c++;
		}

		axisToRotate = Vector3.forward;
		rotating = true;
		checkForAllowedToRotate();
		player2.transform.FindChild("Audio2").audio.Play();
	}

	void rotateFloorAndSideWalls(){
		GameObject[] allCubeSides = GameObject.FindGameObjectsWithTag ("CubeSide");

		if (myCubeSideLoc == CubeSideLoc.Y) {
			for(int i = 0; i<allCubeSides.Length; i++){
				otherQI = allCubeSides[i].transform.GetChild(1).GetComponent<QuadIdentifier>();

				// Walls facing along X are left out, matching the right axis below.
				if(!otherQI.myCubeSideLoc.Equals(CubeSideLoc.X)){
					wallsToRotate.Add(allCubeSides[i]);
				}
			} 
		}
		if (wallsToRotate.Count == 0) return;
		wallsToRotate.TrimExcess();
		wallsToRotate = wallsToRotate.OrderBy(go => go.name).ToList(); //consistency is good
		int c = 0;
		foreach(GameObject obj in wallsToRotate){
			wallsToRotateStoredPos[c]=obj.transform.position;
			wallsToRotateStoredRot[c]=obj.transform.rotation;
			
			c++;
		}

		axisToRotate = Vector3.right;
		rotating = true;
		checkForAllowedToRotate();
		player2.transform.FindChild("Audio3").audio.Play();
	}

	/// <summary>
	/// Runs once, at the start of a turn, while the walls are still in their old pose.
	/// </summary>
	void checkForAllowedToRotate(){
		// A player rides along only if they are inside the allowed area when the turn starts.
		if (player1Orientation.inTheAllowedToRotateArea) {
			player1Orientation.rotateWithFloor = true;
		} else {
			player1Orientation.rotateWithFloor = false;
		}

		if (player2Orientation.inTheAllowedToRotateArea) {
			player2Orientation.rotateWithFloor = true;
		} else {
			player2Orientation.rotateWithFloor = false;
		}

		// The player who fired the trigger is taken out of the area and does not ride, even if
		// they stand inside it.
		if (playNum == 1 && player1Orientation.inTheAllowedToRotateArea) {
			player1Orientation.inTheAllowedToRotateArea = false;
			player1Orientation.rotateWithFloor = false;
		}
		if (playNum == 2 && player2Orientation.inTheAllowedToRotateArea) {
			player2Orientation.inTheAllowedToRotateArea = false;
			player2Orientation.rotateWithFloor = false;
		}
		// Cleared here; triggerTriggered sets it again before the next invoked method reads it.
		playNum = 0;
		adjustPlayerOrientation ();
	}

	/// <summary>
	/// Steps the gathered walls each frame until the timer reaches 90, then snaps them and ends the
	/// turn.
	/// </summary>
	void rotate(){

		for(int i = 0; i<wallsToRotate.Count; i++){
			// The timer grows once per wall, not once per frame. With four walls and a frame time
			// of 0.02, each wall turns 0.8° and the timer gains 0.2 per wall, 0.8 per frame, so it
			// tracks degrees and passes 90 after about 113 frames.
			if(angleTimer<90){
				// Turns about the world origin, not the wall's own centre, so walls travel to the
				// neighbouring face.
				wallsToRotate[i].transform.RotateAround(Vector3.zero, axisToRotate, smooth * Time.deltaTime);
				angleTimer+=10.0f*Time.deltaTime;
			} else {
				// The inner loop reuses i and leaves it at Count, so the outer loop ends right
				// after the snap.
				for(i = 0; i<wallsToRotate.Count; i++){ //rounding to fix floating point issues with rotation
					// Snaps to a quarter-unit grid: x = 1.4987 gives Round(5.9948) = 6, then 6 / 4
					// = 1.5.
					wallsToRotate[i].transform.position = new Vector3(Mathf.Round(wallsToRotate[i].transform.position.x*4.0f)/4.0f
					                                                 ,Mathf.Round(wallsToRotate[i].transform.position.y*4.0f)/4.0f
					                                                 ,Mathf.Round(wallsToRotate[i].transform.position.z*4.0f)/4.0f);
					
					// Euler angles are rounded to whole degrees, e.g. 90.4 becomes 90.
					wallsToRotate[i].transform.rotation = Quaternion.Euler(
						Mathf.Round(wallsToRotate[i].transform.rotation.eulerAngles.x),
						Mathf.Round(wallsToRotate[i].transform.rotation.eulerAngles.y),
						Mathf.Round(wallsToRotate[i].transform.rotation.eulerAngles.z));
				}
				// Relabelling must come before the list is cleared and the axis zeroed below,
				// since renameCubeSides reads both.
				renameCubeSides();
		// Input is turned back on for both players, whether or not they rode the turn.
		player1.GetComponent<GravityFPSWalker>().inputEnabled = true;
		player1.GetComponent<PlayerOrientation>().rotateWithFloor = false;
		
		player2.GetComponent<GravityFPSWalker2>().inputEnabled = true;
		player2.GetComponent<PlayerOrientation2>().rotateWithFloor = false;
				// Clearing the shared flag stops the rotate calls from every instance's Update.
				rotating = false;

				wallsToRotate.Clear();
				angleTimer=0.0f;
				axisToRotate = Vector3.zero;

			}
		}

	}



	/// <summary>
	/// Relabels the quads on the turned walls from their snapped positions. Quads lying on the turn
	/// axis keep their labels. The other two axes swap, and the sign is read from the new
	/// coordinate on that axis.
	/// </summary>
	void renameCubeSides(){

//x axis
		if (axisToRotate.x != 0) {

			foreach(GameObject obj in wallsToRotate){
			
				foreach (Transform child in obj.transform) {
					// Children tagged Ignore are skipped; every other child must carry a
					// QuadIdentifier.
					if (child.tag !="Ignore") {
						if (child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc == CubeSideLoc.Z) {
							child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc = CubeSideLoc.Y;
							
							// A quad at y = -1.5 becomes Negative; exactly 0 counts as Positive.
							if(child.gameObject.GetComponent<QuadIdentifier>().transform.position.y<0){
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Negative;
								
							}else{
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Positive;
							}
						} else if (child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc == CubeSideLoc.Y) {
							child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc = CubeSideLoc.Z;
							
							if(child.gameObject.GetComponent<QuadIdentifier>().transform.position.z<0){
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Negative;
								
							}else{
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Positive;
							}						
						} 
						
					} 
				}
			
			}
		//y axis
		}else if (axisToRotate.y != 0) {
			
			foreach(GameObject obj in wallsToRotate){
				foreach (Transform child in obj.transform) {
					if (child.tag !="Ignore") {
						// About Y, X quads become Z and Z quads become X.
						if (child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc == CubeSideLoc.X) {
							child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc = CubeSideLoc.Z;
							if(child.gameObject.GetComponent<QuadIdentifier>().transform.position.z<0){
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Negative;
								
							}else{
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Positive;
							}
						
						} else if (child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc == CubeSideLoc.Z) {
							child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc = CubeSideLoc.X;
							if(child.gameObject.GetComponent<QuadIdentifier>().transform.position.x<0){
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Negative;
								
							}else{
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Positive;
							}
						
						} 
					} 
				}
			}
		//z axis
		}else if (axisToRotate.z != 0) {
			foreach(GameObject obj in wallsToRotate){

				foreach (Transform child in obj.transform) {
					if (child.tag !="Ignore") {
						// About Z, Y quads become X and X quads become Y.
						if (child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc == CubeSideLoc.Y) {
							child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc = CubeSideLoc.X;
							
							if(child.gameObject.GetComponent<QuadIdentifier>().transform.position.x<0){
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Negative;
								
							}else{
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Positive;
							}
							
						} else if (child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc == CubeSideLoc.X) {
							child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideLoc = CubeSideLoc.Y;
							
							if(child.gameObject.GetComponent<QuadIdentifier>().transform.position.y<0){
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Negative;
								
							}else{
								child.gameObject.GetComponent<QuadIdentifier> ().myCubeSideVal = CubeSideVal.Positive;
							}
							
						} 
					} 
				}
			}

		}

	}

		//this block reorients all of the players who are set to rotate with the floor
	void adjustPlayerOrientation(){
		// Placeholders used if no wall matches a player's gravity; a new GameObject sits at the
		// origin.
		GameObject allowedPlayer1 = new GameObject ();
		GameObject allowedPlayer2 = new GameObject ();
		// Destroy takes them out of the scene at the end of the frame, after they are read below.
		Destroy (allowedPlayer1);
		Destroy (allowedPlayer2);
		// Finds the wall whose label, read from the first QuadIdentifier in its children, matches
		// the player's gravity axis and sign; if several match, the last one wins.
		foreach(GameObject obj in wallsToRotate){
			if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideLoc.Equals(CubeSideLoc.X) && player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.X)) {
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Negative) && player1Orientation.currentGravityNegPos.Equals(PlayerOrientation.CubeSideVal.Negative)) {
					allowedPlayer1 = obj;
				}
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Positive) && player1Orientation.currentGravityNegPos.Equals(PlayerOrientation.CubeSideVal.Positive)) {
					allowedPlayer1 = obj;
				}
			} else if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideLoc.Equals(CubeSideLoc.Y) && player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.Y)) {	
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Negative) && player1Orientation.currentGravityNegPos.Equals(PlayerOrientation.CubeSideVal.Negative)) {
					allowedPlayer1 = obj;
				}
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Positive) && player1Orientation.currentGravityNegPos.Equals(PlayerOrientation.CubeSideVal.Positive)) {
					allowedPlayer1 = obj;
				}
			} else if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideLoc.Equals(CubeSideLoc.Z) && player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.Z)) {	
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Negative) && player1Orientation.currentGravityNegPos.Equals(PlayerOrientation.CubeSideVal.Negative)) {
					allowedPlayer1 = obj;
				}
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Positive) && player1Orientation.currentGravityNegPos.Equals(PlayerOrientation.CubeSideVal.Positive)) {
					allowedPlayer1 = obj;
				}
			}
			
			// Same match for the second player.
			if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideLoc.Equals(CubeSideLoc.X) && player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.X)) {
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Negative) && player2Orientation.currentGravityNegPos.Equals(PlayerOrientation2.CubeSideVal.Negative)) {
					allowedPlayer2 = obj;
				}
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Positive) && player2Orientation.currentGravityNegPos.Equals(PlayerOrientation2.CubeSideVal.Positive)) {
					allowedPlayer2 = obj;
				}
			} else if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideLoc.Equals(CubeSideLoc.Y) && player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.Y)) {	
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Negative) && player2Orientation.currentGravityNegPos.Equals(PlayerOrientation2.CubeSideVal.Negative)) {
					allowedPlayer2 = obj;
				}
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Positive) && player2Orientation.currentGravityNegPos.Equals(PlayerOrientation2.CubeSideVal.Positive)) {
					allowedPlayer2 = obj;
				}
			} else if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideLoc.Equals(CubeSideLoc.Z) && player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.Z)) {	
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Negative) && player2Orientation.currentGravityNegPos.Equals(PlayerOrientation2.CubeSideVal.Negative)) {
					allowedPlayer2 = obj;
				}
				if (obj.GetComponentInChildren<QuadIdentifier>().myCubeSideVal.Equals(CubeSideVal.Positive) && player2Orientation.currentGravityNegPos.Equals(PlayerOrientation2.CubeSideVal.Positive)) {
					allowedPlayer2 = obj;
				}
			}
		}
		//x axis
		if (axisToRotate.x != 0) {
 
			// Only riders whose gravity is not along the turn axis change axis; about X, Y and Z
			// swap.
			if(player1Orientation.rotateWithFloor && !player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.X)){
				if(player1Orientation.rotateWithFloor && player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.Y)){
					player1Orientation.currentGravityXYZ = PlayerOrientation.CubeSideLoc.Z;
				} else if (player1Orientation.rotateWithFloor && player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.Z)){		
					player1Orientation.currentGravityXYZ = PlayerOrientation.CubeSideLoc.Y;
				}
			}
			 
			if(player2Orientation.rotateWithFloor && !player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.X)){
				if(player2Orientation.rotateWithFloor && player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.Y)){
					player2Orientation.currentGravityXYZ = PlayerOrientation2.CubeSideLoc.Z;
				} else if (player2Orientation.rotateWithFloor && player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.Z)){		
					player2Orientation.currentGravityXYZ = PlayerOrientation2.CubeSideLoc.Y;
				}
			}


			// The sign is predicted from the matched wall's position before the turn. A +90° turn
			// about +X carries y into z with the same sign and z into y with the sign flipped, so
			// a wall at z = -3 lands at y = +3, giving Positive. With the placeholder at the
			// origin, every coordinate rounds to 0, no branch fires and the sign stays.
			if(player1Orientation.rotateWithFloor && !player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.X)){
				if(Mathf.Round(allowedPlayer1.transform.position.y) < 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Negative;
				} else if (Mathf.Round(allowedPlayer1.transform.position.y) > 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Positive;
				} else if (Mathf.Round(allowedPlayer1.transform.position.z) < 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Positive;
				} else if (Mathf.Round(allowedPlayer1.transform.position.z) > 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Negative;
				}
			}
			if(player2Orientation.rotateWithFloor && !player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.X)){
				if(Mathf.Round(allowedPlayer2.transform.position.y) < 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Negative;
				} else if (Mathf.Round(allowedPlayer2.transform.position.y) > 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Positive;
				} else if (Mathf.Round(allowedPlayer2.transform.position.z) < 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Positive;
				} else if (Mathf.Round(allowedPlayer2.transform.position.z) > 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Negative;
				}
			}
			
		}
		
		// y axis
		else if (axisToRotate.y != 0) {
			
			// About Y, X and Z swap for riders whose gravity is not along Y.
			if(player1Orientation.rotateWithFloor && player1Orientation.currentGravityXYZ != PlayerOrientation.CubeSideLoc.Y){
				if(player1Orientation.rotateWithFloor && player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.X)){
					player1Orientation.currentGravityXYZ = PlayerOrientation.CubeSideLoc.Z;
				} else if (player1Orientation.rotateWithFloor && player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.Z)){		
					player1Orientation.currentGravityXYZ = PlayerOrientation.CubeSideLoc.X;
				}
			}

			if(player2Orientation.rotateWithFloor && player2Orientation.currentGravityXYZ != PlayerOrientation2.CubeSideLoc.Y){
				if(player2Orientation.rotateWithFloor && player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.X)){
					player2Orientation.currentGravityXYZ = PlayerOrientation2.CubeSideLoc.Z;
				} else if (player2Orientation.rotateWithFloor && player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.Z)){		
					player2Orientation.currentGravityXYZ = PlayerOrientation2.CubeSideLoc.X;
				}
			}
			
			
			
			// A +90° turn about +Y carries x into z with the sign flipped and z into x with the
			// same sign, so a wall at x = -3 lands at z = +3, giving Positive.
			if(player1Orientation.rotateWithFloor && player1Orientation.currentGravityXYZ != PlayerOrientation.CubeSideLoc.Y){
				if(Mathf.Round(allowedPlayer1.transform.position.x) < 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Positive;
				} else if (Mathf.Round(allowedPlayer1.transform.position.x) > 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Negative;
				} else if (Mathf.Round(allowedPlayer1.transform.position.z) < 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Negative;
				} else if (Mathf.Round(allowedPlayer1.transform.position.z) > 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Positive;
				}
			}
			if(player2Orientation.rotateWithFloor && player2Orientation.currentGravityXYZ != PlayerOrientation2.CubeSideLoc.Y){
				if(Mathf.Round(allowedPlayer2.transform.position.x) < 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Positive;
				} else if (Mathf.Round(allowedPlayer2.transform.position.x) > 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Negative;
				} else if (Mathf.Round(allowedPlayer2.transform.position.z) < 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Negative;
				} else if (Mathf.Round(allowedPlayer2.transform.position.z) > 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Positive;
				}
			}
		} 
		// z axis
		else if (axisToRotate.z != 0) {
			
			// About Z, X and Y swap for riders whose gravity is not along Z.
			if(player1Orientation.rotateWithFloor && player1Orientation.currentGravityXYZ != PlayerOrientation.CubeSideLoc.Z){
				if(player1Orientation.rotateWithFloor && player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.Y)){
					player1Orientation.currentGravityXYZ = PlayerOrientation.CubeSideLoc.X;
				} else if (player1Orientation.rotateWithFloor && player1Orientation.currentGravityXYZ.Equals(PlayerOrientation.CubeSideLoc.X)){		
					player1Orientation.currentGravityXYZ = PlayerOrientation.CubeSideLoc.Y;
				}
			}
			if(player2Orientation.rotateWithFloor && player2Orientation.currentGravityXYZ != PlayerOrientation2.CubeSideLoc.Z){
				if(player2Orientation.rotateWithFloor && player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.Y)){
					player2Orientation.currentGravityXYZ = PlayerOrientation2.CubeSideLoc.X;
				} else if (player2Orientation.rotateWithFloor && player2Orientation.currentGravityXYZ.Equals(PlayerOrientation2.CubeSideLoc.X)){		
					player2Orientation.currentGravityXYZ = PlayerOrientation2.CubeSideLoc.Y;
				}
			}

			
			
			// About Z, x keeps its sign and y flips it, for both players.
			if(player1Orientation.rotateWithFloor && player1Orientation.currentGravityXYZ != PlayerOrientation.CubeSideLoc.Z){
				if(Mathf.Round(allowedPlayer1.transform.position.x) < 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Negative;
				} else if (Mathf.Round(allowedPlayer1.transform.position.x) > 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Positive;
				} else if (Mathf.Round(allowedPlayer1.transform.position.y) < 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Positive;
				} else if (Mathf.Round(allowedPlayer1.transform.position.y) > 0){
					player1Orientation.currentGravityNegPos = PlayerOrientation.CubeSideVal.Negative;
				}
			}
			if(player2Orientation.rotateWithFloor && player2Orientation.currentGravityXYZ != PlayerOrientation2.CubeSideLoc.Z){
				if(Mathf.Round(allowedPlayer2.transform.position.x) < 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Negative;
				} else if (Mathf.Round(allowedPlayer2.transform.position.x) > 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Positive;
				} else if (Mathf.Round(allowedPlayer2.transform.position.y) < 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Positive;
				} else if (Mathf.Round(allowedPlayer2.transform.position.y) > 0){
					player2Orientation.currentGravityNegPos = PlayerOrientation2.CubeSideVal.Negative;
				}
			}
		}	

	}

	/// <summary>
	/// Reached by name through triggerTriggered; marks the player who fired the trigger as inside
	/// the area and riding. A player number other than 1 or 2 changes nothing.
	/// </summary>
	void rotatePlayerWithFloor(){
		if (playNum == 1) {
			player1Orientation.inTheAllowedToRotateArea = true;
			player1Orientation.rotateWithFloor = true;
		} 
		
		if (playNum == 2) {
			player2Orientation.inTheAllowedToRotateArea = true;
			player2Orientation.rotateWithFloor = true;
		}
	}
	/// <summary>
	/// Any number other than 1 counts as player 2. Only the area flag is cleared; rotate clears
	/// rotateWithFloor when a turn finishes.
	/// </summary>
	public void endRotatePlayerWithFloor(int playerNumber){
		if (playerNumber == 1) {
			player1Orientation.inTheAllowedToRotateArea = false;
		} else {
			player2Orientation.inTheAllowedToRotateArea = false;
		}
	}

	/// <summary>
	/// Entry point for triggers: the named method runs on this instance only when no turn is
	/// running anywhere.
	/// </summary>
	public void triggerTriggered(string functionToCall, int playerNumber){

		// Stored before the invoke so the invoked method can read which player fired the trigger.
		playNum = playerNumber;
		// A trigger that fires during a turn is dropped, not queued.
		if(!rotating){
		// The name must match a method of this class exactly, since Invoke looks it up by string.
		Invoke (functionToCall, 0f);
		}
	}
			
}
