using UnityEngine;

public class GravityOff : MonoBehaviour {

	// Use this for initialization
	void Start () {
		rigidbody.useGravity = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
