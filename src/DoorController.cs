using UnityEngine;

/// <summary>
/// Slides the two doors apart along local x by doorWidth while a Player collider is inside the
/// trigger, and back together on exit.
/// </summary>
public class DoorController : MonoBehaviour {

	// Door objects
	public GameObject doorLeft;
	public GameObject doorRight;

	// Door locations
	private Vector3 doorLeftClosed;
	private Vector3 doorRightClosed;
	private Vector3 doorLeftOpen;
	private Vector3 doorRightOpen;
	/// <summary>
	/// The inspector value has no effect, since Start overwrites it with 1.35.
	/// </summary>
	public float doorWidth;

	// Door states
	public enum State {idle, opening, closing}
	private State state;

	// Door variables
	public float doorSpeed = 1f;
	private Vector3 curLeftLocation;
	private Vector3 curRightLocation;
	private Vector3 destLeftLocation;
	private Vector3 destRightLocation;
	

	void Start () {
		// Save door positions
		doorLeftClosed = doorLeft.transform.localPosition;
		doorRightClosed =  doorRight.transform.localPosition;

		// Set idle state
		state = State.idle;

		// Hardcoded door width
		doorWidth = 1.35f;

		// Generate open door positions
		doorLeftOpen = new Vector3(doorLeft.transform.localPosition.x + doorWidth,
									doorLeft.transform.localPosition.y, 
									doorLeft.transform.localPosition.z);
		// Open positions are derived from the closed ones: left +x, right -x. For example, closed
		// left x=0 opens to 1.35, and closed right x=2 opens to 0.65.
		doorRightOpen = new Vector3(doorRight.transform.localPosition.x - doorWidth, 
									doorRight.transform.localPosition.y, 
									doorRight.transform.localPosition.z);

		// Initialize door locations to start at closed position
		curLeftLocation = doorLeftClosed;
		curRightLocation = doorRightClosed;
		destLeftLocation = doorLeftClosed;
		destRightLocation = doorRightClosed;
	}

	
	void Update () {
		// Save current door locations
		curLeftLocation = doorLeft.transform.localPosition;
		curRightLocation = doorRight.transform.localPosition;

		// Time since last frame
		float timeDelta = Time.deltaTime;

		// Get distance between current door location and destination door location
		float totalDist = Vector3.Distance(curLeftLocation, destLeftLocation);

		// Set direction to move locations
		float dir = 1f;
		// Opening moves left +x and right -x, and closing reverses both. The sign must match the
		// offsets used for doorLeftOpen and doorRightOpen.
		if(state == State.closing)	dir = -1f;

		// Only move doors if they are not almost at their position
		if(totalDist > 0.075){
			// Determine if doors are not moving to their destination yet and
			//	translate doors along the x-axis based on their direction and delta time
			if(curLeftLocation != destLeftLocation )
				doorLeft.transform.Translate(dir*doorSpeed*timeDelta, 0, 0);

			if(curRightLocation != destRightLocation)
				doorRight.transform.Translate(-dir*doorSpeed*timeDelta, 0, 0);
		}
	}

	// Opens door when train gets close
	void OnTriggerEnter(Collider c){
		// Only a collider tagged exactly "Player" opens or closes the doors.
		if(c.tag == "Player"){
			OpenDoor();
		}
	}

	// Closes door when train leaves
	void OnTriggerExit(Collider c){
		if(c.tag == "Player"){
			CloseDoor();
		}
	}

	// Function to open doors fully
	private void OpenDoor(){
		// Save destination for moving towards
		destLeftLocation = doorLeftOpen;
		destRightLocation = doorRightOpen;
		state = State.opening;
	}
	
	// Function to close doors fully
	private void CloseDoor(){
		// Save destination for moving towards
		destLeftLocation = doorLeftClosed;
		destRightLocation = doorRightClosed;
		state = State.closing;
	}
}
