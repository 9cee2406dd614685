/*
 * Runs the hang glider event: on start it mounts the shared camera rig on this object, hides every
 * course and shows the first, then steps through perched, flying and finished states on the Fire
 * button. SetupCourse moves the glider onto the course's mount point, hands it that course and
 * clears the UI. SelectNextCourse hides the current course and either sets up the next one or
 * returns to the Title scene after the last. The state is a static field, so HangGlider writes it
 * directly as well as through SetState.
 */
using UnityEngine;

public class GameControllerHangGlider : MonoBehaviour {
	public enum State {perched, flying, collided, complete};
    public static State state;

    // Use to get access to View Controller
    private GameObject gameController;
    
    // Use to assign view controller
    private GameObject viewController;
    public GameObject viewControllerMountPoint;

    // Use to assign glider instance
    public GameObject hangGlider;

    public GameObject ui;

    public GameObject[] courses = new GameObject[2];
    private int curCourse;
    private int courseRings;

    /// <summary>
    /// This object must be a child of the object carrying GameModeController, whose view controller
    /// is fetched here so Start can reparent it.
    /// </summary>
    void Awake () {
        gameController = transform.parent.gameObject;
        viewController = gameController.GetComponent<GameModeController>().viewController;
    }

	// Use this for initialization
	void Start () {
        ui.SetActive(true);

        // Parenting the rig and zeroing its local pose puts the camera exactly on the mount point
        // with the mount point's facing.
        viewController.transform.parent = viewControllerMountPoint.transform;
        viewController.transform.localPosition = Vector3.zero;
        viewController.transform.localEulerAngles = Vector3.zero;

        // Hide all courses and set up the first one
        for (int i = 0; i < courses.Length; i++) {
            HideCourse(i);
        }
        curCourse = 0;
        SetupCourse(curCourse);
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetButtonDown("Fire")) {
            // Fire does nothing while flying.
            switch(state) {
            
            case State.perched:
                Messenger.Broadcast("LaunchGlider");
                state = State.flying;
                break;
            case State.complete:
            case State.collided:
                // Fire after a crash or a finish moves on to the next course rather than retrying
                // this one.
                SelectNextCourse();
                state = State.perched;
                break;
            }
        }

        if(Input.GetKeyDown("r")) {
            Application.LoadLevel("Title");
        }     
	}

    void HideCourse(int i) {
        courses[i].SetActive(false);
    }
    void SetupCourse(int i) {
        courses[i].SetActive(true);
        hangGlider.GetComponent<HangGlider>().SetCurrentCourse(courses[i]);
        ui.GetComponent<UIHangGlider>().ClearUI();

        Transform hangGliderMountPoint = courses[i].GetComponent<HangGliderCourse>().GetMountPoint().transform;
        hangGlider.transform.parent = hangGliderMountPoint;
        hangGlider.transform.localPosition = Vector3.zero;
        hangGlider.transform.localEulerAngles = Vector3.zero;

        state = State.perched;
    }

    public void SelectNextCourse () {
        HideCourse(curCourse);
        curCourse++;

        // With two courses, curCourse reaching 2 ends the event.
        if(curCourse > courses.Length - 1) {
            EventOver();
            return;
        }

        SetupCourse(curCourse);        
    }    
    public void SetState(State s) {
        state = s;
    }
    void EventOver() {
        Application.LoadLevel("Title");
    }    
}
