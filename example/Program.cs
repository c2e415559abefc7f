// The start: builds the game scene (or, with `sign`, the sign scene) and plays each line of standard input
// as the player's input for one frame, or for `for N` seconds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs a scene from standard input: Main builds the game or sign scene, then hands each line to
/// Step until input ends or the game quits. Step reads a line into held key names and directives,
/// acting on place, hover and click directives at once, then runs Engine.Frame enough times to
/// cover the asked seconds. Find is the name lookup the tests also use, and the two Show methods
/// print engine state or one object's components.
/// </summary>
public static class Program {
	public static void Main (string[] args) {
		if (args.Length > 0 && args[0] == "sign") Scenes.Sign(); else Scenes.Game();
		string line;
		while ((line = Console.ReadLine()) != null && Step(line)) { }
	}

	// Plays one input line; false once the game has quit.
	public static bool Step (string line) {
		// An empty line gives no words, and so one frame with no keys held, which lets the next
		// press count as newly down.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length > 0 && words[0] == "show") {
			if (words.Length == 1) Show(); else Show(Find(words[1]));
			return true;
		}
		var keys = new List<string>();
		float turn = 0, seconds = 0;
		Engine.mouseOver = null;
		for (int i = 0; i < words.Length; i++) {
			// The word after a directive is taken as its argument and skipped; past the line's end
			// it is the empty string.
			string next = i + 1 < words.Length ? words[i + 1] : "";
			switch (words[i]) {
				case "over": Engine.mouseOver = Find(next); i++; break;
				case "at": Stand(Find(next)); i++; break;
				case "turn": turn = float.Parse(next, CultureInfo.InvariantCulture); i++; break;
				case "for": seconds = float.Parse(next, CultureInfo.InvariantCulture); i++; break;
				case "click": Click(next); i++; break;
				case "shift": keys.Add("left shift"); break;
				default: keys.Add(words[i]); break;
			}
		}
		// The frame count comes from the frame length, not the time scale: at the default 1/60 s,
		// "for 1" gives 60 frames and a line with no "for" gives 1; with vSync off and 240 frames
		// a second, "for 1" gives 240.
		int frames = Math.Max(1, (int)Math.Round(seconds / Engine.FrameLength));
		// The mouse turn goes only into the first frame, and the loop stops as soon as the game
		// quits.
		for (int f = 0; f < frames && !Application.quit; f++) Engine.Frame(keys, f == 0 ? turn : 0);
		return !Application.quit;
	}

	public static GameObject Find (string name) {
		var found = Engine.objects.Find(o => o.name == name);
		if (found == null) Console.WriteLine("no object " + name);
		return found;
	}

	static void Stand (GameObject place) {
		var player = Find("Player");
		if (place == null || player == null) return;
		var to = place.transform.position;
		// Only x and z come from the place; the player keeps its own height.
		player.transform.position = new Vector3(to.x, player.transform.position.y, to.z);
	}

	static void Click (string button) {
		var menu = Find("PauseMenu");
		if (menu == null || !menu.activeSelf) { Console.WriteLine("no menu shows"); return; }
		var player = Find("Player");
		player.SendMessage("MEnter");
		player.SendMessage(button);
	}

	static void Show () {
		Console.WriteLine($"time scale {Time.timeScale}, frame rate {Application.targetFrameRate}, vsync {QualitySettings.vSyncCount}, sound paused {AudioListener.pause}, cursor locked {Screen.lockCursor}, "
			+ $"labels [{string.Join(" | ", Engine.labels)}], cover alpha {(Engine.cover == null ? "none" : Engine.cover.Value.ToString("F2"))}");
	}

	static void Show (GameObject o) {
		if (o == null) return;
		Console.WriteLine($"{o.name} at {o.transform.position} turned {o.transform.rotation}, active {o.activeSelf}");
		foreach (var c in o.components.Where(c => !(c is Transform))) {
			// Only members declared by Component subclasses show, so name, tag and transform are
			// left out while Behaviour's enabled stays; static and indexed properties are skipped.
			var fields = c.GetType().GetFields().Where(f => f.DeclaringType.IsSubclassOf(typeof(Component))).Select(f => f.Name + " " + Text(f.GetValue(c)));
			var properties = c.GetType().GetProperties().Where(p => p.DeclaringType.IsSubclassOf(typeof(Component)) && !p.GetMethod.IsStatic && p.GetIndexParameters().Length == 0);
			Console.WriteLine($"  {c.GetType().Name}: " + string.Join(", ", fields.Concat(properties.Select(p => p.Name + " " + Text(p.GetValue(c))))));
		}
	}

	/// <summary>
	/// Strings are tested first, since a string is also IEnumerable; other collections print their
	/// items recursively, and null prints "none".
	/// </summary>
	static string Text (object value) => value is string s ? s
		: value is Material m ? $"{m.name} (alpha {m.color.a}, {Text(m.floats)})"
		: value is IEnumerable items ? "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]"
		: value?.ToString() ?? "none";
}
