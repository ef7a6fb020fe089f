// Builds the scene through play/'s own code for each test, on its own PlayerPrefs file, with the static state that
// the scripts and the stand-ins keep reset. The tests run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using SA.Common.Pattern;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestScene
{
	public static void Reset(string prefsFile = null)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile ?? Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
		UIController.CurrentGameScreen = UIController.GameScreens.MAINSCREEN;
		UIController.isPaused = false;
		typeof(gamemanager).GetField("OnLevelCompleted", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		UM_InAppPurchaseManager.Client = new UM_InAppPurchaseManager();
		Singleton<UM_GameServiceManager>.Instance = new UM_GameServiceManager();
		UM_GameServiceManager.OnPlayerConnected = null;
		UM_GameServiceManager.OnPlayerDisconnected = null;
		UM_AdManager.isAdRemoved = false;
	}

	public static Scene Start(string prefsFile = null)
	{
		Reset(prefsFile);
		return new Scene();
	}

	// Btn_Play on the level after unlockLevelTest(unlockLevel), then the frame that follows it.
	public static Scene Play(int unlockLevel = 0)
	{
		Scene scene = Start();
		if (unlockLevel > 0)
			scene.ui.unlockLevelTest(unlockLevel);
		scene.ui.Btn_Play();
		scene.Frame();
		return scene;
	}

	public static piece[] Tiles
	{
		get { return gamemanager.Instance.puzzle.pieces.Cast<piece>().ToArray(); }
	}

	public static void Tap(piece tile)
	{
		tile.gameObject.SendMessage("OnMouseDown");
	}

	// Taps each wrong tile until it is right; the level completes on the last turn.
	public static void Solve()
	{
		foreach (piece tile in Tiles)
		{
			for (int turn = 0; turn < 3 && !tile.isValidShape(); turn++)
				Tap(tile);
		}
	}

	// How many links on tile (x, y) meet a link on its neighbour, counted apart from gamemanager's own count.
	public static int Meeting(int x, int y)
	{
		piece[,] tiles = gamemanager.Instance.puzzle.pieces;
		int[] stepX = { 0, 1, 0, -1 }, stepY = { 1, 0, -1, 0 };
		return Enumerable.Range(0, 4).Count(side => tiles[x, y].values[side] == 1 && Tiles.Any(other => other.transform.localPosition.x == x + stepX[side]
			&& other.transform.localPosition.y == y + stepY[side] && other.values[(side + 2) % 4] == 1));
	}

	public static int MeetingLinks()
	{
		return Tiles.Sum(tile => Meeting((int)tile.transform.localPosition.x, (int)tile.transform.localPosition.y)) / 2;
	}

	// What the stand-ins and the scripts report on the console while the action runs.
	public static string Log(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
