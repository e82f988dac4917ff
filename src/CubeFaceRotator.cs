using UnityEngine;
using System.Collections.Generic;

public class CubeFaceRotator : MonoBehaviour {

	public float speed;
	List<GameObject> adjacentWalls = new List<GameObject>();
	
	// Use this for initialization
	void Start () {
		// The cube is kept from falling under world gravity.
		rigidbody.useGravity = false;
	}
	
	// Update is called once per frame
	void Update () {

		rotateSideWalls ();

	}

	void rotateSideWalls()
	{
		foreach (GameObject adjacentWall in adjacentWalls) {
			adjacentWall.transform.rotation = Quaternion.Slerp (adjacentWall.transform.rotation, Quaternion.Euler(30f, 30f, 30f), Time.deltaTime*speed);
		}
	}

	void rotateSelfAndSide()
	{

	}

	void rotateSelfAndFront()
	{

	}

	//finds the walls that are attached to the cube
	void OnCollisionStay(Collision collision)
	{
		// Contact is reported every physics step, so this check stops duplicate entries.
		if (!adjacentWalls.Contains(collision.gameObject))
			adjacentWalls.Add(collision.gameObject);
	}

	void OnCollisionExit(Collision collision)
	{
		// Removing a wall that isn't in the list does nothing.
		adjacentWalls.Remove(collision.gameObject);
	}

}
