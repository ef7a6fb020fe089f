// The start: builds the scene, then reads one command a line (see README.md), runs one frame after each, and
// prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
	// A tile drawn from its sides: up 1, right 2, down 4, left 8.
	const string Glyphs = "·╵╶└╷│┌├╴┘─┴┐┤┬┼";

	static void Main()
	{
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Scene scene = new Scene();
		Print(scene);
		string line;
		// Reading stops at the end of input or at a line that is quit once trimmed; that line is
		// not echoed and runs no frame.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A blank line runs no frame and prints nothing.
			if (words.Length == 0)
				continue;
			Console.WriteLine("> " + line);
			// Any other first word, a click with no name, or a tap without two whole numbers gets
			// the usage line.
			if (words[0] == "click" && words.Length > 1)
				Click(scene.ui, words[1], words.Skip(2).FirstOrDefault());
			else if (words[0] == "tap" && words.Length == 3 && int.TryParse(words[1], out int x) && int.TryParse(words[2], out int y))
				Tap(scene, x, y);
			else
				Console.WriteLine("commands: click NAME [N], tap X Y, quit");
			// A frame runs after every non-blank command, even one that printed usage or failed.
			scene.Frame();
			Print(scene);
		}
	}

	static void Click(UIController ui, string name, string argument)
	{
		// DeclaredOnly limits the choice to public instance methods UIController declares itself,
		// so inherited MonoBehaviour members cannot be called; the match is case-sensitive.
		MethodInfo method = typeof(UIController).GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
		if (method == null)
		{
			Console.WriteLine("UIController has no method " + name);
			return;
		}
		// Ties these method names to their buttons, so a disabled button blocks the command; any
		// other name is called without a check.
		var buttons = new Dictionary<string, Button> { { "Btn_LoadNextLevel", ui.btn_nextlevel }, { "Btn_PreviousLevel", ui.btn_previouslevel }, { "Btn_WatchVideoAds", ui.Btn_RewardVideoAds }, { "Btn_BuyRemoveAds", ui.Btn_RemoveAds } };
		if (buttons.TryGetValue(name, out Button button) && !button.interactable)
		{
			Console.WriteLine(name + ": the button is disabled");
			return;
		}
		// A method with a parameter gets the third word as one int, so click NAME 3 calls NAME(3);
		// a missing or non-numeric word prints the message instead.
		if (method.GetParameters().Length == 0)
			method.Invoke(ui, null);
		else if (int.TryParse(argument, out int number))
			method.Invoke(ui, new object[] { number });
		else
			Console.WriteLine(name + " takes a whole number");
	}

	static void Tap(Scene scene, int x, int y)
	{
		// Tiles sit at whole-number local positions, so exact comparison works; tiles under
		// inactive objects, such as the prefabs, are not searched.
		piece tile = scene.root.GetComponentsInChildren<piece>().FirstOrDefault(p => p.transform.localPosition.x == x && p.transform.localPosition.y == y);
		if (tile)
			tile.gameObject.SendMessage("OnMouseDown");
		else
			Console.WriteLine("no tile at " + x + " " + y);
	}

	static void Print(Scene scene)
	{
		Console.WriteLine($"[{UIController.CurrentGameScreen}{(UIController.isPaused ? ", paused" : "")}] " + string.Join("  ", scene.root.GetComponentsInChildren<Text>().Select(text => text.gameObject.name + ": " + text.text.Replace("\n", " "))));
		Camera camera = Camera.main;
		// Index 0 is the camera's own Transform, so 1 is its first child, the Background that
		// Scene adds.
		Vector3 background = camera.gameObject.GetComponentsInChildren<Transform>()[1].localScale;
		Console.WriteLine("  " + string.Concat(scene.root.GetComponentsInChildren<Button>().Select(button => button.gameObject.name + (button.interactable ? " on, " : " off, "))) + (scene.helpBox && scene.helpBox.activeInHierarchy ? "help box, " : "") + $"dim {scene.ui.PlayBG.color.a}, camera ({camera.transform.localPosition.x}, {camera.transform.localPosition.y}, {camera.transform.localPosition.z}) size {camera.orthographicSize}, background {background.x:0.##} x {background.y:0.##}");
		var tiles = scene.root.GetComponentsInChildren<piece>().ToDictionary(t => ((int)t.transform.localPosition.x, (int)t.transform.localPosition.y));
		// Rows run from the top down, since y grows upward; with no active tiles, the grid is
		// skipped.
		for (int row = gamemanager.Instance.puzzle.height - 1; tiles.Count > 0 && row >= 0; row--)
			Console.WriteLine("  " + string.Concat(Enumerable.Range(0, gamemanager.Instance.puzzle.width).Select(column => Glyph(tiles[(column, row)]))));
	}

	static char Glyph(piece tile)
	{
		// Each side is 0 or 1 and adds its bit, so up and down links {1,0,1,0} give 1 + 4 = 5, the
		// vertical bar.
		return Glyphs[tile.values[0] + 2 * tile.values[1] + 4 * tile.values[2] + 8 * tile.values[3]];
	}
}
