/*
 * Drives the glider's flight. It sits kinematic on a mount point until the LaunchGlider message
 * unparents it and gives it one launch push. After that, mouse movement steers it and a steady
 * forward force keeps it going. A collision or leaving the scene bounds freezes it again and marks
 * the hang glider controller as collided, and passing through a ring reports it to the current
 * course.
 */
using UnityEngine;

[RequireComponent (typeof (Rigidbody))]

public class HangGlider : MonoBehaviour {
    public GameObject gameControllerHangGlider;

    private GameObject curCourse;

    private bool isFlying;

    private Transform _myTransform;

    /// <summary>
    /// _x is yaw and _y is pitch in degrees, accumulated from mouse input on each flying frame.
    /// </summary>
    private float _x;
    private float _y;

    public float launchForce = 5000;
    public float playerForce = 25;

    private float xSpeed = 120.0f;
    private float ySpeed = 120.0f;

    private float clampMaxY = 90.0f;
    private float clampMinY = -90.0f;


    void Awake () {       
        _myTransform = transform;
    }

	// Use this for initialization
	void Start () {
        
	}
	
    void Update () {
        if(isFlying) {
            // A mouse axis value of 1 adds 120 × 0.02 = 2.4 degrees.
            _x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            _y += Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;

            // Pitch stays within -90 to 90 degrees, while yaw is unbounded.
            if (_y > clampMaxY) {
                _y = clampMaxY;
            }

            if (_y < clampMinY) {
                _y = clampMinY;
            }

            RotateGlider();

            // Constant forward thrust in local space while airborne, scaled to the frame's share of a
            // physics step so it doesn't grow with the frame rate.
            _myTransform.rigidbody.AddRelativeForce(Vector3.forward * playerForce * Time.deltaTime / Time.fixedDeltaTime);
        }
        
    }

    void OnEnable() {
        Messenger.AddListener ("LaunchGlider", LaunchGlider);
    }
    void OnDisable() {
        Messenger.RemoveListener ("LaunchGlider", LaunchGlider);
    }

    public void SetCurrentCourse(GameObject course) {
        curCourse = course;
        // Stops a glider that finished the last course, so it waits on the new mount point.
        FreezeMovement();
        isFlying = false;
        curCourse.GetComponent<HangGliderCourse>().DisplayScore();
    }
    void LaunchGlider () {
        transform.parent = null;
        rigidbody.isKinematic = false;

        rigidbody.AddRelativeForce(Vector3.forward * launchForce);
        
        // Starting the yaw from the current heading keeps the first RotateGlider call from
        // snapping the glider to another direction.
        _x = transform.eulerAngles.y;
        _y = 0f;

        isFlying = true;
    }
    void RotateGlider () {
        // Pitch is negated because a positive X rotation in Unity tilts the nose down, so moving
        // the mouse up raises the nose.
        _myTransform.rotation = Quaternion.Euler(-_y, _x, 0);
    }
    void OnTriggerExit(Collider c) {
        if (c.tag == "Scene Bounds") {
            OutOfBounds();
        }
    }

    void OnCollisionEnter(Collision c) {
        FreezeMovement();
        GameControllerHangGlider.state = GameControllerHangGlider.State.collided;
        isFlying = false;
    }
    void OutOfBounds() {
        FreezeMovement();
        gameControllerHangGlider.GetComponent<GameControllerHangGlider>().ui.GetComponent<UIHangGlider>().DisplayOutOfBounds();
        gameControllerHangGlider.GetComponent<GameControllerHangGlider>().SetState(GameControllerHangGlider.State.collided);
        isFlying = false;
    }
    void FreezeMovement() {
        // Kinematic with gravity off holds the glider where it is until the next launch.
        rigidbody.mass = 60;
        rigidbody.useGravity = false;
        rigidbody.isKinematic = true;
        rigidbody.freezeRotation = true;
    }
    void OnTriggerEnter(Collider c) {
        if(c.tag == "Ring") {
            curCourse.GetComponent<HangGliderCourse>().CollectRing(c.gameObject);
        }   
    }
}
