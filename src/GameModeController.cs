/*
 * Picks which game mode object to show: the event stored from the title menu if there is one,
 * otherwise the value set in the Inspector. It then deactivates every mode object and activates
 * the one at that mode's index.
 */
using UnityEngine;

public class GameModeController : MonoBehaviour {
    public GameObject viewController;

    public enum gameModeTypes {cannon, hangGlider, highDive};

    public gameModeTypes curGameMode;
    public GameObject[] gameModesArray = new GameObject[3];

	// Use this for initialization
	void Start () {
        if(GlobalSettingsController.selectedEventType != GlobalSettingsController.gameEventType.noSelection) {
            curGameMode = (gameModeTypes)GlobalSettingsController.selectedEventType;
        } else {
            Debug.Log("No event selected. Using public value");
        }
        DisplayCurGameMode();
	}
	
	// Update is called once per frame
	void Update () {	
	}
    private void DisplayCurGameMode() {
        Debug.Log ("Game mode = " + curGameMode + " (" + (int)curGameMode + ")");
        foreach(GameObject m in gameModesArray) {
            m.SetActive(false);
        }
        // The index follows the enum order, so gameModesArray must hold the cannon, hang glider
        // and high dive objects in that order.
        gameModesArray[(int)curGameMode].SetActive(true);
    }
    public GameObject GetViewController() {
        return viewController;
    }
}
