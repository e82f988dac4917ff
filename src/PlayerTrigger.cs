using UnityEngine;

public class PlayerTrigger : MonoBehaviour {

	public string rotationToCall;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision collision)
	{
		if (rotationToCall != null)
		{
			Debug.Log ("AHHHHHH!");
			transform.parent.gameObject.GetComponent<QuadIdentifier>().triggerTriggered(rotationToCall, 1);
		}
	}

}
