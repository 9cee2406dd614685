using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Resets the static state, loads "Title" from the example's scenes and plays input lines as the
/// example reads them.
/// </summary>
public abstract class SceneTest {
	protected SceneTest() {
		Reset();
		Scenes.Register();
		Application.LoadLevel("Title");
	}

	public static void Reset() {
		PlayerPrefs.DeleteAll();
		GlobalSettingsController.selectedEventType = GlobalSettingsController.gameEventType.noSelection;
		GameControllerCannon.state = GameControllerCannon.State.targetting;
		GameControllerHangGlider.state = GameControllerHangGlider.State.perched;
		foreach(Type type in new Type[] {typeof(Messenger), typeof(MessengerInternal), typeof(OVRMessenger)})
			((IDictionary)type.GetField("eventTable", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null)).Clear();
	}

	protected static void Play(params string[] lines) {
		foreach(string line in lines) Program.Run(line);
	}

	// Title → Select Mode → Select Event → the event that many steps below Cannon → Network
	// Traveler → Easy, then the frames that start the event.
	protected static void PlayEvent(int downs) {
		Play("", "Fire", "Fire");
		for(int i = 0; i < downs; i++) Play("Direction Down");
		Play("Fire", "Fire", "Fire", "", "");
	}

	// The object at the path from an active root, active or not.
	protected static GameObject Find(string path) {
		string[] names = path.Split('/');
		Transform t = GameObject.Find(names[0]).transform;
		foreach(string name in names.Skip(1)) t = t.FindChild(name);
		return t.gameObject;
	}

	protected static T Get<T>(string path) where T : Component {
		return Find(path).GetComponent<T>();
	}

	protected static string Text(string path) {
		return Get<TextMesh>(path).text;
	}

	protected static string Menu() {
		return string.Join(",", Find("Title/Menu Anchor").transform.Cast<Transform>().Select(t => t.name));
	}
}
