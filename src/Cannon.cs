using UnityEngine;

/// <summary>
/// Aims from two inputs. Controller sticks drive rotationX/rotationY on this transform, on top of
/// its starting aim, and mouse deltas in _x/_y add to it through RotateCannon: _x turns this
/// transform and _y pitches the barrel.
/// </summary>
public class Cannon : MonoBehaviour {
	
	private const float X_SPEED_FAST = 150.0f;
	private const float X_SPEED_SLOW = 15.0f;
	private const float Y_SPEED_FAST = 60.0f;
	private const float Y_SPEED_SLOW = 6.0f;
	
	private const float ROTATION_SPEED_FAST = 2.0f;
	private const float ROTATION_SPEED_SLOW = 0.2f;
	
	public GameObject barrel;
	private GameObject mountPoint;
	
	// Cursor tracking vars
	private Transform  _myTransform;
	public float xSpeed = X_SPEED_FAST;
	public float ySpeed = Y_SPEED_FAST;
	private float _x;
	private float _y;
	public float clampMaxY = 90.0f;
	public float clampMinY = -5.0f;
	private float angV;
	private float angH;
	
	// Controller vars
	public bool isTargetting = true;
	private float rotateSpeed = ROTATION_SPEED_FAST;
	private Quaternion originalRotation;
	private float rotationX;
	private float rotationY;
	private Quaternion xQuaternion;
	private Quaternion yQuaternion;
	
	void Awake () {
		// Get reference to mount point for transform tracking
		_myTransform = transform;
		// Requires the child path Barrel/Mount Point. The game controller parents the projectile
		// to it.
		mountPoint = transform.FindChild("Barrel").FindChild("Mount Point").gameObject;
		
		if(mountPoint == null)	Debug.LogWarning("Cannon mount point not found.");
	}
	
	void Start () {
		// Unlocks the cannon to make sure it starts in the right state
		UnlockCannon();
		// Controller rotation is applied on top of whatever local rotation the cannon has when
		// Start runs.
		originalRotation = transform.localRotation;
	}
	
	void OnEnable(){
		// Listeners are paired with OnDisable, so cannons hidden with SetActive(false) stop
		// reacting to LockCannon and ResetSlider.
		Messenger.AddListener("LockCannon", LockCannon);
		Messenger.AddListener("ResetSlider", UnlockCannon);
	}
	
	void OnDisable(){
		Messenger.RemoveListener("LockCannon", LockCannon);
		Messenger.RemoveListener("ResetSlider", UnlockCannon);
	}
	
	void Update () {
		if(isTargetting){
			
			// Make cannon targetting precise while button is held
			if(Input.GetButtonDown("Aim")){
				rotateSpeed = ROTATION_SPEED_SLOW;
				xSpeed = X_SPEED_SLOW;
				ySpeed = Y_SPEED_SLOW;
			}
			if(Input.GetButtonUp("Aim")){
				rotateSpeed = ROTATION_SPEED_FAST;
				xSpeed = X_SPEED_FAST;
				ySpeed = Y_SPEED_FAST;
			}
			
			// Update cursor tracking angle vars
			_x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
			_y += Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
			
			// Controller
			float joyHor = Input.GetAxis("ViewHorizontal");
			float joyVert = Input.GetAxis("ViewVertical");
			
			rotationX += joyHor * rotateSpeed;
			rotationY += joyVert * rotateSpeed;
			
			// Controller pitch is kept between clampMinY (-5) and clampMaxY (90), the same range
			// as the mouse pitch below.
			rotationY = ClampAngle(rotationY, clampMinY, clampMaxY);
			
			xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
			yQuaternion = Quaternion.AngleAxis(rotationY, -Vector3.right);
			_myTransform.localRotation = originalRotation * xQuaternion * yQuaternion;
			
			
			// Prevent cursor values from going out of bounds
			if(_y > clampMaxY)	_y = clampMaxY;
			if(_y < clampMinY)	_y = clampMinY;
			
			RotateCannon();
		}
	}
	
	
	// Prevents infinite wrapping, as well as angles out of range
	float ClampAngle (float angle, float min, float max) {
		if (angle < -360F) 
			angle += 360F;
		
		if (angle > 360F)
			angle -= 360F;
		
		return Mathf.Clamp (angle, min, max);
	}
	
	// Style of rotation
	private void RotateCannon () {
		// Follow mouse, pitching the barrel on top of the cannon's aim
		barrel.transform.localRotation = Quaternion.Euler(-_y, 0, 0);
		
		// Follow mouse only on Y-axis (left and right), on top of the starting aim and the controller
		_myTransform.localRotation *= Quaternion.Euler(0, _x, 0);
	}
	
	// Wrappers for event system
	private void UnlockCannon () {
		isTargetting = true;
	}
	
	// Wrappers for event system
	private void LockCannon () {
		// While false, Update ignores all aiming input. ResetSlider restores it.
		isTargetting = false;
	}
	
	public GameObject GetMountPoint () {
		return mountPoint;
	}
}
