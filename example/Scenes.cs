/*
 * Builds the two scenes the game loads, "Title" and "Network Traveler", as builder methods that
 * Register puts into Application.levels, so Register must run before the first LoadLevel. Each
 * builder makes its objects through Add, Hidden, Text and Box, then assigns the public fields the
 * game's scripts read. Builders run while Application.loading is set, so Awake and OnEnable wait
 * until the builder returns, and every field assigned after AddComponent is already in place when
 * a script wakes. Both scenes get the camera rig from CameraRig; the game modes and the station
 * exist only in Network Traveler.
 */
using UnityEngine;

/// <summary>
/// What the editor holds for each scene: the objects the scripts look up and the public fields
/// they read. Game modes and hidden objects start inactive where the scripts turn them on.
/// </summary>
public static class Scenes {
	public static void Register() {
		// The keys are the names LoadLevel takes; a name with no entry here makes the levels[name]
		// lookup in EndFrame throw a KeyNotFoundException.
		Application.levels["Title"] = Title;
		Application.levels["Network Traveler"] = NetworkTraveler;
	}

	static void Title() {
		OculusController oculus = CameraRig();
		GameObject menu = Add("Title", null, 0, 0, 0);
		TitleController title = menu.AddComponent<TitleController>();
		title.oculusController = oculus.gameObject;
		title.menuItemAnchor = Add("Menu Anchor", menu, 0, 2, 0);
		title.menuCursor = Add("Menu Cursor", menu, -3, 2, 0);
		title.topScoreTodayText = Text("Top Score Today", menu);
		title.topScoreAllTimeText = Text("Top Score All Time", menu);
		// The prefab's holder stays inactive, so only its copies are shown.
		GameObject prefabs = Add("Prefabs", null, 0, 0, 0);
		prefabs.SetActive(false);
		// Under the inactive holder, Menu Item is skipped by FindObjectsOfType and
		// GameObject.Find, so Program prints no text for it; an Instantiate copy keeps its own
		// active flag but becomes a root, so it is active.
		title.menuItemPrefab = Text("Menu Item", prefabs);
	}

	static void NetworkTraveler() {
		OculusController oculus = CameraRig();
		oculus.gameObject.AddComponent<ViewTrackingController>();
		oculus.gameObject.AddComponent<SkyboxFollowerController>().skyboxPrefab1 = oculus.oculusSkybox;
		GameModeController modes = Add("Game Mode Controller", null, 0, 0, 0).AddComponent<GameModeController>();
		modes.viewController = oculus.gameObject;
		// Listed in the order of the first three values of GlobalSettingsController.gameEventType:
		// cannon, hangGlider, highDive.
		modes.gameModesArray = new GameObject[] {Cannon(modes.gameObject), HangGlider(modes.gameObject), HighDive(modes.gameObject)};
		Station();
	}

	// "_Global Settings", and the camera rig with its main camera, headset rig and skybox.
	static OculusController CameraRig() {
		new GameObject("_Global Settings").AddComponent<GlobalSettingsController>();
		GameObject rig = Add("Camera Rig", null, 0, 0, -10);
		OculusController oculus = rig.AddComponent<OculusController>();
		oculus.mainCameraObject = Add("Main Camera", rig, 0, 0, 0);
		oculus.oculusObject = Add("OVRCameraController", rig, 0, 0, 0);
		oculus.oculusSkybox = Add("Skybox", null, 0, 0, -10);
		return oculus;
	}

	// Five cannons, each with its target 50 ahead, and the projectile that carries the camera.
	static GameObject Cannon(GameObject modes) {
		GameObject cannonEvent = Hidden("Cannon Event", modes);
		GameControllerCannon game = cannonEvent.AddComponent<GameControllerCannon>();
		for(int i = 0; i < game.cannons.Length; i++) {
			// Cannon i stands at x = i * 30, with its target at the same x and z 50; for i = 2,
			// Cannon 3 is at (60, 0, 0) and Target 3 at (60, 0, 50).
			game.cannons[i] = Add("Cannon " + (i + 1), cannonEvent, i * 30, 0, 0);
			GameObject barrel = Add("Barrel", game.cannons[i], 0, 1, 0);
			Add("Mount Point", barrel, 0, 0, 2);
			game.cannons[i].AddComponent<Cannon>().barrel = barrel;
			game.targets[i] = Add("Target " + (i + 1), cannonEvent, i * 30, 0, 50);
			Box(game.targets[i], "Target", 10, 10, 2, false);
			Add("Bullseye", game.targets[i], 0, 0, -1);
		}
		game.projectile = Add("Projectile", cannonEvent, 0, 1, 2);
		Box(game.projectile, "Untagged", 1, 1, 1, false);
		// Setting isKinematic zeroes the velocity, and the physics step skips kinematic bodies;
		// the Rigidbody still lets Collider.Test check this box against the targets and bounds,
		// which have none of their own.
		game.projectile.AddComponent<Rigidbody>().isKinematic = true;
		game.projectile.AddComponent<Projectile>().cannonGameController = cannonEvent;
		game.viewControllerMountPoint = Add("Camera Mount", game.projectile, 0, 0, 0);

		game.ui = Hidden("UI", cannonEvent);
		UICannon ui = game.ui.AddComponent<UICannon>();
		ui.uiDistance = Text("Distance", game.ui);
		ui.uiDistanceBackground = Text("Distance Background", game.ui);
		ui.uiMissed = Text("Missed", game.ui);
		ui.uiMissedBackground = Text("Missed Background", game.ui);
		ui.uiScore = Text("Score", game.ui);
		ui.uiScoreBackground = Text("Score Background", game.ui);

		game.powerSlider = Add("Power Slider", cannonEvent, -5, 0, 5);
		game.powerSlider.AddComponent<Renderer>();
		PowerSlider slider = game.powerSlider.AddComponent<PowerSlider>();
		slider.minPower = Add("Power Min", cannonEvent, -5, -2, 5);
		slider.maxPower = Add("Power Max", cannonEvent, -5, 2, 5);
		// Centred at (60, 0, 100) with size 400 x 200 x 400, this trigger spans x -140 to 260, y
		// -100 to 100 and z -100 to 300, so the projectile's start at (0, 1, 2) lies inside and
		// gets OnTriggerEnter once the event is active.
		Box(Add("Scene Bounds", cannonEvent, 60, 0, 100), "Scene Bounds", 400, 200, 400, true);
		return cannonEvent;
	}

	// Two courses: the first's rings lie straight ahead, the second's ring above the line, with a
	// rock beyond it.
	static GameObject HangGlider(GameObject modes) {
		GameObject gliderEvent = Hidden("Hang Glider Event", modes);
		GameControllerHangGlider game = gliderEvent.AddComponent<GameControllerHangGlider>();
		game.hangGlider = Add("Hang Glider", gliderEvent, 0, 20, 0);
		Box(game.hangGlider, "Untagged", 1, 1, 1, false);
		Rigidbody body = game.hangGlider.AddComponent<Rigidbody>();
		body.mass = 60;
		body.useGravity = false;
		// Kinematic and without gravity, so the physics step never moves the glider; its solid box
		// gets OnCollisionEnter from the rock and OnTriggerEnter from the trigger rings.
		body.isKinematic = true;
		game.hangGlider.AddComponent<HangGlider>().gameControllerHangGlider = gliderEvent;
		game.viewControllerMountPoint = Add("Camera Mount", game.hangGlider, 0, 0, 0);

		game.ui = Hidden("UI", gliderEvent);
		UIHangGlider ui = game.ui.AddComponent<UIHangGlider>();
		ui.score = Text("Score", game.ui);
		ui.scoreBackground = Text("Score Background", game.ui);
		ui.outOfBounds = Text("Out of Bounds", game.ui);
		ui.outOfBoundsBackground = Text("Out of Bounds Background", game.ui);

		game.courses[0] = Course("Course 1", gliderEvent, 0, new Vector3(0, 0, 3), new Vector3(0, 0, 6));
		// Course 2's root is at (10, 20, 0), so its one ring lies at world (10, 22, 4), two above
		// the glider's height of 20, and the rock at (10, 20, 10) spans z 8 to 12 beyond it.
		game.courses[1] = Course("Course 2", gliderEvent, 10, new Vector3(0, 2, 4));
		Box(Add("Rock", gliderEvent, 10, 20, 10), "Untagged", 4, 4, 4, false);
		Box(Add("Scene Bounds", gliderEvent, 5, 20, 5), "Scene Bounds", 40, 30, 40, true);
		return gliderEvent;
	}

	static GameObject Course(string name, GameObject gliderEvent, float x, params Vector3[] rings) {
		GameObject course = Add(name, gliderEvent, x, 20, 0);
		HangGliderCourse hangGliderCourse = course.AddComponent<HangGliderCourse>();
		hangGliderCourse.mountPoint = Add("Mount Point", course, 0, 0, 0);
		hangGliderCourse.rings = new GameObject[rings.Length];
		for(int i = 0; i < rings.Length; i++) {
			hangGliderCourse.rings[i] = Add("Ring " + (i + 1), course, rings[i].x, rings[i].y, rings[i].z);
			Box(hangGliderCourse.rings[i], "Ring", 2, 2, 1, true);
		}
		return course;
	}

	static GameObject HighDive(GameObject modes) {
		GameObject diveEvent = Hidden("High Dive Event", modes);
		GameControllerHighDive game = diveEvent.AddComponent<GameControllerHighDive>();
		game.viewControllerMountPoint = Add("Dive Mount", diveEvent, 0, 30, 0);
		game.ui = Hidden("UI", diveEvent);
		UIHighDive ui = game.ui.AddComponent<UIHighDive>();
		ui.outOfBounds = Text("Out of Bounds", game.ui);
		ui.outOfBoundsBackground = Text("Out of Bounds Background", game.ui);
		return diveEvent;
	}

	// A train on a track along z, a stop near each end and a door pair where it passes.
	static void Station() {
		GameObject station = Add("Station", null, 500, 0, 0);
		GameObject train = Add("Train", station, 0, 0, 40);
		Box(train, "Player", 3, 3, 10, false);
		Rigidbody body = train.AddComponent<Rigidbody>();
		body.mass = 100;
		body.useGravity = false;
		train.AddComponent<TrainController>();
		// Stop A spans z -62 to -58 and Stop B z 58 to 62 within the station; the train, starting
		// at z 40 with length 10, spans z 35 to 45 and touches neither at first.
		Box(Add("Train Stop A", station, 0, 0, -60), "Train Stop", 6, 6, 4, true);
		Box(Add("Train Stop B", station, 0, 0, 60), "Train Stop", 6, 6, 4, true);
		GameObject doors = Add("Doors", station, 0, 0, 0);
		Box(doors, "Untagged", 10, 10, 20, true);
		DoorController door = doors.AddComponent<DoorController>();
		door.doorLeft = Add("Door Left", doors, 1, 0, 0);
		door.doorRight = Add("Door Right", doors, -1, 0, 0);
	}

	static GameObject Add(string name, GameObject parent, float x, float y, float z) {
		GameObject go = new GameObject(name);
		// The parent is set before localPosition because setting a parent keeps the world pose and
		// rewrites localPosition; in the other order the given offset would be lost.
		if(parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Hidden(string name, GameObject parent) {
		GameObject go = Add(name, parent, 0, 0, 0);
		go.SetActive(false);
		return go;
	}

	static TextMesh Text(string name, GameObject parent) {
		// The text starts empty, so Program prints a label only after a script sets its text while
		// the label is active in the hierarchy.
		return Add(name, parent, 0, 0, 0).AddComponent<TextMesh>();
	}

	static void Box(GameObject go, string tag, float x, float y, float z, bool isTrigger) {
		go.tag = tag;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(x, y, z);
		box.isTrigger = isTrigger;
	}
}
