/*
 * Turns the object each frame from the "Mouse X2" and "Mouse Y2" input axes, in the mode chosen by
 * axes. Yaw is read from the transform and added to. Pitch builds up in rotationY and is clamped
 * to the minimumY to maximumY range.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook2 : MonoBehaviour {

	public enum RotationAxes { MouseXAndY2, MouseX2, MouseY2 }
	public RotationAxes axes = RotationAxes.MouseXAndY2;
	public float sensitivityX = 15F;
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	public float maximumY = 60F;
	
	/// <summary>
	/// Pitch is kept here rather than read back from localEulerAngles, which reports 0 to 360, so a
	/// clamp to -60..60 still works.
	/// </summary>
	float rotationY = 0F;

	
	void Update()
	{
		if (axes == RotationAxes.MouseXAndY2)
		{
			float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X2") * sensitivityX;
			
			rotationY += Input.GetAxis("Mouse Y2") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			// Pitch is negated, so moving the mouse up tilts the view up. For example, a rotationY
			// of 70 is clamped to 60 and gives an x of -60.
			transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0f);
		}
		else if (axes == RotationAxes.MouseX2)
		{
			transform.Rotate(0, Input.GetAxis("Mouse X2") * sensitivityX, 0);
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y2") * sensitivityY;
			rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
			
			transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0f);
		}
	}
	
	void Start ()
	{
		// Make the rigid body not change rotation
		if (GetComponent<Rigidbody>())
			GetComponent<Rigidbody>().freezeRotation = true;
	}
}
