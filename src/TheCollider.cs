/*
 * Relays player contact with one trigger volume to the QuadIdentifier on its parent, naming the
 * player as 1 (tag Player) or 2 (tag Player2). Every trigger callback first asks
 * checkIfTriggerFromSameSurface whether that player's current gravity axis and sign match the cube
 * side stored on the quad, so a player whose gravity points along another axis or sign is ignored.
 * Entering passes rotationToCall to triggerTriggered once; when rotationToCall is
 * rotatePlayerWithFloor, staying repeats that call each physics step and leaving calls
 * endRotatePlayerWithFloor.
 */
using UnityEngine;

public class TheCollider : MonoBehaviour {

	/// <summary>
	/// Name handed to the parent's triggerTriggered; an empty value turns off the enter call, and
	/// only the exact value rotatePlayerWithFloor turns on the stay and exit handling.
	/// </summary>
	public string rotationToCall;

	/// <summary>
	/// Parent's QuadIdentifier, read by the surface check for the quad's side axis and sign; it is
	/// null until Start runs.
	/// </summary>
	private QuadIdentifier thisQI;

	// Use this for initialization
	void Start () {
		// Requires a parent carrying a QuadIdentifier, since the surface check reads thisQI on
		// every trigger event.
		thisQI = transform.parent.GetComponent<QuadIdentifier>();
	}
	
	// Update is called once per frame
	void Update () {



	



	
	}

	void OnTriggerEnter(Collider other){



		if(checkIfTriggerFromSameSurface (other)){

			// Any non-empty name is sent on entry, so rotatePlayerWithFloor gets this enter call
			// as well as the repeated stay calls.
			if(rotationToCall != string.Empty){

				// The surface check has already returned false for any tag other than Player or
				// Player2, so only these two reach here.
				if(other.gameObject.tag == "Player"){
					transform.parent.gameObject.GetComponent<QuadIdentifier>().triggerTriggered (rotationToCall, 1);
				}
				if(other.gameObject.tag == "Player2"){
					transform.parent.gameObject.GetComponent<QuadIdentifier>().triggerTriggered (rotationToCall, 2);
				}

			}









		}







	}

	/// <summary>
	/// Acts only for rotatePlayerWithFloor, so other rotation names reach the parent just once, on
	/// entry.
	/// </summary>
	void OnTriggerStay(Collider other){

		if(checkIfTriggerFromSameSurface (other)){

			if(rotationToCall == "rotatePlayerWithFloor"){

				if(other.gameObject.tag == "Player"){
					transform.parent.gameObject.GetComponent<QuadIdentifier>().triggerTriggered (rotationToCall, 1);
				}
				if(other.gameObject.tag == "Player2"){
					transform.parent.gameObject.GetComponent<QuadIdentifier>().triggerTriggered (rotationToCall, 2);
				}



			}

		}


	}

	/// <summary>
	/// On leaving, the carry ends for the player who left, as enter and stay act for either player.
	/// </summary>
	void OnTriggerExit(Collider other){


		if(checkIfTriggerFromSameSurface (other)){
		
			// The surface check is re-run with the player's gravity at exit time, so the end call
			// depends on that player still matching this quad's side.
			if(rotationToCall == "rotatePlayerWithFloor"){
				
				if(other.gameObject.tag == "Player"){
					// Logs this component, with itself as context object, for player 1 only.
					Debug.Log (this.ToString (), this);
					transform.parent.gameObject.GetComponent<QuadIdentifier>().endRotatePlayerWithFloor(1);
				}
				if(other.gameObject.tag == "Player2"){
					transform.parent.gameObject.GetComponent<QuadIdentifier>().endRotatePlayerWithFloor(2);
				}

			}
		
		}







	}

	/// <summary>
	/// Returns true only when the collider is tagged Player or Player2 and that player's gravity
	/// axis and sign both equal the quad's side. For example, a quad on Y Negative with a player on
	/// gravity Y Negative gives true, while gravity Y Positive or any X or Z gravity gives false.
	/// </summary>
	bool checkIfTriggerFromSameSurface(Collider other){
		bool isSameSurface = false;

		
		// Player 1 carries PlayerOrientation and player 2 PlayerOrientation2; each has its own
		// enum types, so the two branches compare different enums by the same rule.
		if(other.gameObject.tag == "Player"){
			
			// The quad has one side axis, so at most one of the three axis blocks can match and
			// set the result; the else branches assigning false repeat the initial value.
			if(thisQI.myCubeSideLoc == QuadIdentifier.CubeSideLoc.X && other.gameObject.GetComponent<PlayerOrientation>().currentGravityXYZ == PlayerOrientation.CubeSideLoc.X){
				
				if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Negative && other.gameObject.GetComponent<PlayerOrientation>().currentGravityNegPos == PlayerOrientation.CubeSideVal.Negative){
					
					isSameSurface = true;
					
				}
				else if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Positive && other.gameObject.GetComponent<PlayerOrientation>().currentGravityNegPos == PlayerOrientation.CubeSideVal.Positive){
					
					isSameSurface = true;
					
				}
				else{
					
					isSameSurface = false;
				}
				
			}
			
			if(thisQI.myCubeSideLoc == QuadIdentifier.CubeSideLoc.Y && other.gameObject.GetComponent<PlayerOrientation>().currentGravityXYZ == PlayerOrientation.CubeSideLoc.Y){
				
				if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Negative && other.gameObject.GetComponent<PlayerOrientation>().currentGravityNegPos == PlayerOrientation.CubeSideVal.Negative){
					
					isSameSurface = true;
					
				}
				else if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Positive && other.gameObject.GetComponent<PlayerOrientation>().currentGravityNegPos == PlayerOrientation.CubeSideVal.Positive){
					
					isSameSurface = true;
					
				}
				else{
					
					isSameSurface = false;
				}
				
			}
			
			if(thisQI.myCubeSideLoc == QuadIdentifier.CubeSideLoc.Z && other.gameObject.GetComponent<PlayerOrientation>().currentGravityXYZ == PlayerOrientation.CubeSideLoc.Z){
				
				if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Negative && other.gameObject.GetComponent<PlayerOrientation>().currentGravityNegPos == PlayerOrientation.CubeSideVal.Negative){
					
					isSameSurface = true;
					
				}
				else if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Positive && other.gameObject.GetComponent<PlayerOrientation>().currentGravityNegPos == PlayerOrientation.CubeSideVal.Positive){
					
					isSameSurface = true;
					
				}
				else{
					
					isSameSurface = false;
				}
				
			}
			
		}
		else if(other.gameObject.tag == "Player2"){
			
			if(thisQI.myCubeSideLoc == QuadIdentifier.CubeSideLoc.X && other.gameObject.GetComponent<PlayerOrientation2>().currentGravityXYZ == PlayerOrientation2.CubeSideLoc.X){
				
				if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Negative && other.gameObject.GetComponent<PlayerOrientation2>().currentGravityNegPos == PlayerOrientation2.CubeSideVal.Negative){
					
					isSameSurface = true;
					
				}
				else if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Positive && other.gameObject.GetComponent<PlayerOrientation2>().currentGravityNegPos == PlayerOrientation2.CubeSideVal.Positive){
					
					isSameSurface = true;
					
				}
				else{
					
					isSameSurface = false;
				}
				
			}
			
			if(thisQI.myCubeSideLoc == QuadIdentifier.CubeSideLoc.Y && other.gameObject.GetComponent<PlayerOrientation2>().currentGravityXYZ == PlayerOrientation2.CubeSideLoc.Y){
				
				if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Negative && other.gameObject.GetComponent<PlayerOrientation2>().currentGravityNegPos == PlayerOrientation2.CubeSideVal.Negative){
					
					isSameSurface = true;
					
				}
				else if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Positive && other.gameObject.GetComponent<PlayerOrientation2>().currentGravityNegPos == PlayerOrientation2.CubeSideVal.Positive){
					
					isSameSurface = true;
					
				}
				else{
					
					isSameSurface = false;
				}
				
			}
			
			if(thisQI.myCubeSideLoc == QuadIdentifier.CubeSideLoc.Z && other.gameObject.GetComponent<PlayerOrientation2>().currentGravityXYZ == PlayerOrientation2.CubeSideLoc.Z){
				
				if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Negative && other.gameObject.GetComponent<PlayerOrientation2>().currentGravityNegPos == PlayerOrientation2.CubeSideVal.Negative){
					
					isSameSurface = true;
					
				}
				else if(thisQI.myCubeSideVal == QuadIdentifier.CubeSideVal.Positive && other.gameObject.GetComponent<PlayerOrientation2>().currentGravityNegPos == PlayerOrientation2.CubeSideVal.Positive){
					
					isSameSurface = true;
					
				}
				else{
					
					isSameSurface = false;
				}
				
			}
			
		}


		// Any other tag or a mismatched axis leaves the initial false.
		return isSameSurface;


		
	}

}
