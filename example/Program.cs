/*
 * Builds the scene, runs one frame, then reads a command per line until input ends: a tap, a
 * button press or a popup answer each runs one frame, and run plays several. Every known command
 * ends with Show, which prints the last OnGUI pass, each row's height and gap lane, the player's
 * lane and any open popups.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: builds the scene, then runs the game from commands on standard input, printing
/// what the screen shows after each one. The stand-ins print what they do as they do it.
/// </summary>
public static class Program {

	const string commands = "commands: left | right | press <button> | answer <popup button> | run <frames>";

	public static void Main() {
		Scene scene = new Scene();
		scene.Frame();
		Console.WriteLine(commands);
		Show(scene);
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Two parts at most, so the argument keeps its inner spaces, as in a two-word label.
			string[] words = line.Trim().Split(' ', 2);
			string argument = words.Length > 1 ? words[1].Trim() : "";
			int frames;
			if (words[0] == "left" || words[0] == "right") {
				// At 480 wide, this taps at 120 or 360, on either side of the 240 middle.
				scene.Tap(words[0] == "left" ? Screen.width / 4 : Screen.width * 3 / 4);
			} else if (words[0] == "press") {
				if (!scene.Press(argument)) Console.WriteLine("no button " + argument + " on the screen");
				scene.Frame();
			} else if (words[0] == "answer") {
				if (!Phone.Answer(argument)) Console.WriteLine("no popup shows " + argument);
				scene.Frame();
			} else if (words[0] == "run" && int.TryParse(argument, out frames)) {
				scene.Frames(frames);
			} else {
				Console.WriteLine("unknown: " + line);
				Console.WriteLine(commands);
				continue;
			}
			Show(scene);
		}
	}

	static void Show(Scene scene) {
		Console.WriteLine("screen: " + string.Join(" ", GUI.drawn));
		foreach (GameObject row in scene.blocks.blocks) {
			Transform gap = Scene.Gap(row);
			string lane = gap == null ? "level gap" : "gap lane " + Math.Round(gap.position.x);
			Console.WriteLine("  " + row.name + " at " + row.transform.position.y.ToString("f1") + ", " + lane);
		}
		Console.WriteLine("player lane: " + scene.controlPlayer.playerPos);
		foreach (Phone.Popup popup in Phone.popups)
			Console.WriteLine("popup: " + popup.title + " [" + string.Join("] [", popup.buttons) + "]");
	}
}
