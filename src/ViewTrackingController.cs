using UnityEngine;

/// <summary>
/// Turns this object from the "ViewHorizontal"/"ViewVertical" axes or the mouse, depending on
/// viewControlStyle.
/// </summary>
public class ViewTrackingController : MonoBehaviour {
	// Rotation values
	private float rotationX;
	private float rotationY;
	private Quaternion originalRotation;
	
	private Quaternion xQuaternion;
	private Quaternion yQuaternion;

	// Determines method of tracking
	public enum viewControlEnum { BounceBack, Mouse, ContinuousTracking, ContinVertBounceHoriz }
	public viewControlEnum viewControlStyle;

	// Adjustments per-person
	public bool controllerViewTrackingEnabled = true;							// This takes different methods of input into account

	private float rotateSpeed = 3;
	private float sensitivityX = 5;
	private float sensitivityY = 5;
	
	private float minimumX = -360;
	private float maximumX = 360;
	
	private float minimumY = -60;
	private float maximumY = 60;

	void Start () {
		originalRotation = transform.localRotation;
	}
	
	void Update () {
		if(controllerViewTrackingEnabled){

			float inputDirX = Input.GetAxis("ViewHorizontal");
			float inputDirY = Input.GetAxis("ViewVertical");

			// A fresh object has identity rotation, so its forward, right and up are the world
			// axes. It is destroyed at the end of this frame.
			GameObject mainCamera = new GameObject();

			// Matches on the enum names as strings. Renaming a member makes that style fall
			// through to no case.
			switch(viewControlStyle.ToString()){
			  // Bottom of the view sphere, where the "bounce back" point is
			case "BounceBack": {
					GameObject tempCamera = new GameObject();
					tempCamera.transform.position = transform.position;
					
					// Method of calculating offset for where to look. The smaller, the more subtle;
					//  larger values move very suddenly
					float maxFactor;
					float dirXAbs = Mathf.Abs(inputDirX);
					float dirYAbs = Mathf.Abs(inputDirY);
					maxFactor = Mathf.Max(dirXAbs, dirYAbs);
					
					// With no input the look point is 1.1 straight ahead, so the view returns to
					// centre on release. At full right input (1) it is 0.1 forward and 1 right,
					// which is about 84 degrees of turn.
					float dampeningValue = 1.1f; // Maximum value of maxFactor, subtract it to change positioning to dead center
					float dampening = dampeningValue - maxFactor; // Remainder to be subtracted from forward value
					
					tempCamera.transform.Translate(mainCamera.transform.forward * dampening);
					tempCamera.transform.Translate(mainCamera.transform.right * inputDirX);
					tempCamera.transform.Translate(mainCamera.transform.up * inputDirY);
					
					// Face temp position
					transform.LookAt(tempCamera.transform.position);
					Destroy(tempCamera);
					break;
				}
			// Leaves the rotation untouched.
			case "ContinuousTracking":
					break;
			case "ContinVertBounceHoriz": {
					GameObject tempCamera = new GameObject();
					tempCamera.transform.position = transform.position;
					
					// Method of calculating offset for where to look. The smaller, the more subtle;
					//  larger values move very suddenly
					float dirXAbs = Mathf.Abs(inputDirX);
					float maxFactor = dirXAbs;
					
					float dampeningValue = 1.1f; // Maximum value of maxFactor, subtract it to change positioning to dead center
					float dampening = dampeningValue - maxFactor; // Remainder to be subtracted from forward value
					
					tempCamera.transform.Translate(mainCamera.transform.forward * dampening);
					tempCamera.transform.Translate(mainCamera.transform.right * inputDirX);
					
					// Face temp position
					transform.LookAt(tempCamera.transform.position);
					Destroy(tempCamera);
					// Pitch accumulates and stays within ±60, unlike the horizontal offset, which
					// is recomputed each frame.
					rotationY += inputDirY * rotateSpeed;
					rotationY = ClampAngle(rotationY, minimumY, maximumY);
					
					xQuaternion = Quaternion.AngleAxis(transform.eulerAngles.y, Vector3.up);
					yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);
					transform.localRotation = originalRotation * xQuaternion * yQuaternion;
					
					
					break;
				}
			case "Mouse":
					// Mouse deltas accumulate at 5 degrees per axis unit.
					rotationX += Input.GetAxis ("Mouse X") * sensitivityX;
					rotationY += Input.GetAxis ("Mouse Y") * sensitivityY;
					
					// ±360 for X allows just over a full turn each way, and ±60 limits pitch.
					rotationX = ClampAngle (rotationX, minimumX, maximumX);
					rotationY = ClampAngle (rotationY, minimumY, maximumY);
					
					xQuaternion = Quaternion.AngleAxis (rotationX, Vector3.up);
					yQuaternion = Quaternion.AngleAxis (rotationY, -Vector3.right);		// -Vector3 so it moves intuitively with the camera instead of the mouse
					
					transform.localRotation = originalRotation * xQuaternion * yQuaternion;
					break;
			}
			
			Destroy(mainCamera);			// Cleanup of the reference object
		}
	}

	// Prevents infinite wrapping, as well as angles out of range
	float ClampAngle (float angle, float min, float max) {
		// Unwraps by one turn only, then clamps. For example, 400 becomes 40, and a pitch of 70 is
		// clamped to 60.
		if (angle < -360F) 
			angle += 360F;
		
		if (angle > 360F)
			angle -= 360F;
		
		return Mathf.Clamp (angle, min, max);
	}
}
