/*
 * Drives the player projectile in the cannon event. It starts frozen. The FireCannon message
 * unparents it, turns on physics and pushes it forward with the force set by SetCannonForce. From
 * then on, mouse movement steers it and a steady forward force acts each frame. A collision or
 * leaving the scene bounds freezes it, sets the cannon controller's static state to collided and
 * has that controller show the distance; a hit on a Target also sticks it to the target.
 */
using UnityEngine;

[RequireComponent (typeof (Rigidbody))]

public class Projectile : MonoBehaviour {
    private float cannonForce;

    public GameObject cannonGameController;

    private bool isFlying;

    private Transform _myTransform;

    private float _x;
    private float _y;

	public float _mouseInitialX;
	public float _mouseInitialY;

    public float maxCannonForce  = 250000;
    public float minCannonForce  = 150000;
    public float playerForce = 250;

    private float xSpeed = 250.0f;
    private float ySpeed = 120.0f;

    private float clampMaxY = 90.0f;
    private float clampMinY = -90.0f;

    void Awake () {       
        _myTransform = transform;
    }

    void Start () {
        FreezeProjectile();
    }

    void Update () {
        if(isFlying) {
            // Yaw turns about twice as fast as pitch: one unit of mouse X adds 250 × 0.02 = 5
            // degrees, and one unit of mouse Y adds 2.4.
            _x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
            _y += Input.GetAxis ("Mouse Y") * ySpeed * 0.02f;

            if (_y > clampMaxY) {
                _y = clampMaxY;
            }

            if (_y < clampMinY) {
                _y = clampMinY;
            }

            RotateCamera();

            // Scaled to the frame's share of a physics step, so it doesn't grow with the frame rate.
            _myTransform.rigidbody.AddRelativeForce(Vector3.forward * playerForce * Time.deltaTime / Time.fixedDeltaTime);
        }
    }



    void OnEnable() {
        Messenger.AddListener ("FireCannon", FireCannon);
    }
    void OnDisable() {
        Messenger.RemoveListener ("FireCannon", FireCannon);
    }


    public void SetCurrentTarget(GameObject target) {
    }

    /// <summary>
    /// SetCannonForce has to run before this message, or the push uses the last stored force, which
    /// is zero at first.
    /// </summary>
    void FireCannon () {
        transform.parent = null;
        rigidbody.isKinematic = false;
        rigidbody.useGravity = true;

        rigidbody.AddRelativeForce(Vector3.forward * cannonForce);
        
        _x = transform.eulerAngles.y;
        _y = 0f;

        isFlying = true;
    }

    public void SetCannonForce(float percentage) {
        // Maps 0–1 linearly onto the force range. With the defaults, 0.5 gives 100000 × 0.5 +
        // 150000 = 200000, 0 gives 150000 and 1 gives 250000.
        cannonForce = (maxCannonForce - minCannonForce) * percentage + minCannonForce;
    }

    void FreezeProjectile () {
        rigidbody.mass = 60;
        rigidbody.useGravity = false;
        rigidbody.isKinematic = true;
        rigidbody.freezeRotation = true;
    }

    void RotateCamera () {
        _myTransform.rotation = Quaternion.Euler(-_y, _x, 0);
        
    }

    void OnTriggerExit(Collider c) {
        if (c.tag == "Scene Bounds") {
            MissedTarget();
        }
    }

    void OnCollisionEnter(Collision c) {
        FreezeProjectile();
        GameControllerCannon.state = GameControllerCannon.State.collided;

        isFlying = false;

        if(c.gameObject.tag == "Target") {
            AttachToTarget(c.gameObject);
        }
        cannonGameController.GetComponent<GameControllerCannon>().ShowDistanceToTarget();
    }

    void AttachToTarget(GameObject target) {
        _myTransform.parent = target.transform;
        // Keeps the hit point's local x and y on the target but sets local z to 1.5 in the
        // target's space.
        _myTransform.localPosition = new Vector3(_myTransform.localPosition.x, _myTransform.localPosition.y, 1.5f);
    }

    void MissedTarget() {
        FreezeProjectile();
        
        cannonGameController.GetComponent<GameControllerCannon>().ShowMissedTarget();
        cannonGameController.GetComponent<GameControllerCannon>().ShowDistanceToTarget();
        GameControllerCannon.state = GameControllerCannon.State.collided;
        isFlying = false;
    }
}
