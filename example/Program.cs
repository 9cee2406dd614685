using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The engine's part of starting the game: registers the scenes, loads "Title" and runs frames from
/// the lines of standard input. Prints the Debug lines and each TextMesh whose text changed.
/// </summary>
public static class Program {
	static Dictionary<TextMesh, string> shown = new Dictionary<TextMesh, string>();

	public static void Main() {
		Scenes.Register();
		Application.LoadLevel("Title");
		string line;
		while((line = Console.ReadLine()) != null) Run(line);
	}

	// One line is one frame with its items, or S seconds of frames for "wait S".
	public static void Run(string line) {
		int frames = 1;
		bool look = false;
		foreach(string part in line.Split(',')) {
			string item = part.Trim();
			if(item.StartsWith("wait ")) frames = (int)Math.Round(Number(item.Substring(5)) / Time.deltaTime);
			else if(item == "look") look = true;
			else if(item.StartsWith("release ")) Input.buttonsUp.Add(item.Substring(8));
			else if(item.StartsWith("key ")) Input.keysDown.Add(item.Substring(4));
			else if(item.Contains("=")) Input.axes[item.Split('=')[0].Trim()] = Number(item.Split('=')[1]);
			else if(item != "") Input.buttonsDown.Add(item);
		}
		for(int i = 0; i < frames; i++) {
			Application.Frame();
			PrintTexts();
		}
		if(!look) return;
		foreach(Transform t in UnityEngine.Object.FindObjectsOfType(typeof(Transform)))
			Console.WriteLine("look " + Path(t) + " " + t.position + " " + t.eulerAngles);
	}

	static void PrintTexts() {
		Dictionary<TextMesh, string> now = new Dictionary<TextMesh, string>();
		foreach(TextMesh t in UnityEngine.Object.FindObjectsOfType(typeof(TextMesh))) {
			string before;
			if(shown.TryGetValue(t, out before) ? before != t.text : t.text != "")
				Console.WriteLine("text " + Path(t.transform) + ": " + t.text);
			now[t] = t.text;
		}
		shown = now;
	}

	static string Path(Transform t) {
		return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
	}

	static float Number(string s) {
		return float.Parse(s.Trim(), CultureInfo.InvariantCulture);
	}
}
