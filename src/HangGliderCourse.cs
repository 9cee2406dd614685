/*
 * Counts the rings a glider passes through on this course, keeps the ring score shown on the hang
 * glider UI, and asks the controller for the next course once every ring is taken. It expects to
 * be a child of the object carrying GameControllerHangGlider.
 */
using UnityEngine;

public class HangGliderCourse : MonoBehaviour {
    private GameObject gameControllerHangGlider;

    public GameObject mountPoint;
    public GameObject[] rings;

    private int courseRings;
    private int ringsCollected;

	// Use this for initialization
	void Awake () {
        gameControllerHangGlider = transform.parent.gameObject;
        if(gameControllerHangGlider == null) {
            Debug.LogError ("Game controller not found.");
        }
        if(mountPoint == null) {
            Debug.LogWarning ("Mount point not found.");
        }
	}

    void Start () {
        ringsCollected = 0;
        courseRings = rings.Length;
        Debug.Log ("This course has " + courseRings + " rings");
        DisplayScore();
    }
	// Update is called once per frame
	void Update () {	
	}
    public GameObject GetMountPoint() {
        return mountPoint;
    }
    public void CollectRing(GameObject ring) {
        Debug.Log("Ring collected");
        ringsCollected++;
        Destroy(ring);
        DisplayScore();

        // Each collected ring is destroyed. With three rings, the third call makes ringsCollected
        // 3 and completes the course.
        if(ringsCollected >= courseRings) {
            CompleteCourse();
        }
    }
    public void DisplayScore() {
        gameControllerHangGlider.GetComponent<GameControllerHangGlider>().ui.GetComponent<UIHangGlider>().DisplayScore(ringsCollected, courseRings);
    }
    void CompleteCourse() {
        Debug.Log("Couse completed");
        gameControllerHangGlider.GetComponent<GameControllerHangGlider>().SelectNextCourse();
    }
}
