using UnityEngine;

public class OculusController : MonoBehaviour {

	private GameObject globalSettings;

	public bool oculusEnabled;
	public GameObject mainCameraObject;
	public GameObject oculusObject;
	public GameObject oculusSkybox;

	/// <summary>
	/// 0 means the main camera is active and 1 means the headset view. Only enableOculus and
	/// disableOculus set it.
	/// </summary>
	private int oculusState;					// Needed to cycle through the enable/disable toggle

	void Awake () {
		// Null when no "_Global Settings" object exists. Start and toggleOculus then skip reading
		// or saving the setting.
		globalSettings = GameObject.Find ("_Global Settings");
	}

	void Start () {
		// Prevent null reference. Can happen in choosing menu is removed between scenes.
		if (globalSettings == null)											return;
		

		oculusEnabled = globalSettings.GetComponent<GlobalSettingsController>().GetOculusEnabled();

		// The saved setting picks the starting view, which also sets oculusState to match.
		if(oculusEnabled)	enableOculus();
		else				disableOculus();
	}
	
	void Update () {
		if(Input.GetKeyDown("o"))	toggleOculus();

		// Follow player position if oculus/skybox is active
		if(oculusEnabled){
			// The skybox tracks the headset position every frame, but only while that view is on.
			oculusSkybox.transform.position = oculusObject.transform.position;
		}
	}

	// Cycles through choice of view
	public void toggleOculus () {
		switch(oculusState){
		case 0:
			enableOculus();
			break;
		case 1:
			disableOculus();
			break;
		case 2:
			disableOculus();
			break;
		}

		// Prevent null reference. Can happen in choosing menu is removed between scenes.
		if (globalSettings == null)											return;
		
		// Saves the new choice so the view persists through GlobalSettingsController.
		globalSettings.GetComponent<GlobalSettingsController>().SetOculusEnabled(oculusEnabled);
	}

	// Setup for Oculus
	private void enableOculus () {
		oculusEnabled = true;
		// Turn off main camera while the oculus takes over
		mainCameraObject.SetActive(false);
		
		// Enable oculus camera
		oculusObject.SetActive(true);

		oculusSkybox.SetActive(true);
		
		oculusState = 1;
	}
	
	// Setup for main camera
	private void disableOculus () {
		oculusEnabled = false;
		// Turn on main camera
		mainCameraObject.SetActive(true);
		
		// Disable sub-camera structure
		oculusObject.SetActive(false);

		oculusSkybox.SetActive(false);
		
		oculusState = 0;
	}


}
