/*
 * Drives a rigidbody train back and forth: it accelerates to maxSpeed and coasts, slows after
 * entering a "Train Stop" trigger, then rests kinematic for stopDuration seconds before reversing
 * and starting again.
 */
using UnityEngine;

public class TrainController : MonoBehaviour {
	
	private int trainDirection;
	private bool isAccelerating;
	private bool isDecelerating;
	private bool isStopped;
	
	private float accelerationForce = 500f;
	private float decelerationForce = 750f;
	
	private float maxSpeed = 12.5f;
	private float stopDuration = 10f;
	private float stopDurationCounter;
	
	void Start () {
		// The first run pushes along local back, and each later startTrain flips the sign.
		trainDirection = -1;
		isAccelerating = true;
		isDecelerating = false;
		isStopped = false;
	}

	
	void Update () {
		if(isStopped){
			stopDurationCounter += Time.deltaTime;
			if(stopDurationCounter >= stopDuration)
				startTrain();
		}else{
			float curSpeed = rigidbody.velocity.magnitude;
			
			if(isAccelerating){
				if(curSpeed >= maxSpeed){
					isAccelerating = false;
				}else{
					// The force is added per rendered frame, so scaling by deltaTime /
					// fixedDeltaTime keeps about 500 per physics step, e.g. 60 fps with a 0.02 s
					// step adds about 417 per frame.
					rigidbody.AddRelativeForce( Vector3.forward * accelerationForce * trainDirection * Time.deltaTime / Time.fixedDeltaTime);
				}
			}else if (isDecelerating){
				if(curSpeed <= 1f){
					stopTrain();
				}else{
					// Back times trainDirection opposes the current travel.
					rigidbody.AddRelativeForce( Vector3.back * decelerationForce * trainDirection * Time.deltaTime / Time.fixedDeltaTime);
				}
			}
		}
	}

	// Begins moving train
	void startTrain () {
		trainDirection *= -1;
		rigidbody.isKinematic = false;
		isStopped = false;
		isAccelerating = true;
	}

	// Stops moving train
	void stopTrain () {
		isDecelerating = false;
		rigidbody.isKinematic = true;
		isStopped = true;
		
		// Reset time for stop so the train doesn't immediately go
		stopDurationCounter = 0.0f;
	}

	// Sets the train to start decelerating
	public void setDeccelerating () {
		// Set states
		isAccelerating = false;
		isDecelerating = true;
	}

	// Set decceleration when train hits a stop trigger
	public void OnTriggerEnter(Collider c){
		if(c.tag == "Train Stop"){
			setDeccelerating();
		}
	}
}
