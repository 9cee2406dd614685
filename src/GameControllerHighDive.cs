using UnityEngine;

/// <summary>
/// Only mounts the camera and allows a return to Title; no courses are run yet.
/// </summary>
public class GameControllerHighDive : MonoBehaviour {
	public enum State {perched, flying, collided, complete};
    public static State state;

    // Use to get access to View Controller
    private GameObject gameController;
    
    // Use to assign view controller
    private GameObject viewController;
    public GameObject viewControllerMountPoint;

    public GameObject ui;

    public GameObject[] courses = new GameObject[2];
    private int curCourse;
    
    void Awake () {
        gameController = transform.parent.gameObject;
        viewController = gameController.GetComponent<GameModeController>().viewController;
    }

	// Use this for initialization
	void Start () {
        ui.SetActive(true);

        viewController.transform.parent = viewControllerMountPoint.transform;
        viewController.transform.localPosition = Vector3.zero;
        viewController.transform.localEulerAngles = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
        // The r key always returns to the title scene.
        if(Input.GetKeyDown("r")) {
            Application.LoadLevel("Title");
        }     
	}
}
