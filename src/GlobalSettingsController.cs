using UnityEngine;

/// <summary>
/// Sits on the "_Global Settings" object of each scene. The chosen event is static, so it outlives
/// the scene load, and the view choice is saved in PlayerPrefs for the next scene.
/// </summary>
public class GlobalSettingsController : MonoBehaviour {
	/// <summary>
	/// Kept in the order of TitleController.gameEvent and GameModeController.gameModeTypes, which
	/// are cast to and from it.
	/// </summary>
	public enum gameEventType {cannon, hangGlider, highDive, noSelection};
	public static gameEventType selectedEventType = gameEventType.noSelection;

	private const string OCULUS_ENABLED_STRING = "Oculus Enabled";

	public bool GetOculusEnabled () {
		return PlayerPrefs.GetInt(OCULUS_ENABLED_STRING, 0) == 1;
	}

	public void SetOculusEnabled (bool oculusEnabled) {
		PlayerPrefs.SetInt(OCULUS_ENABLED_STRING, oculusEnabled ? 1 : 0);
	}
}
