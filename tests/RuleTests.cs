// The rules that the jobs rest on: link counting, the unlock rule and the next/previous buttons.
using System.Linq;
using Xunit;
using static TestScene;

public class RuleTests
{
	[Fact]
	public void LinksAreCountedAtEdgesAndInside()
	{
		// Via unlockLevelTest, Play(300) lays out a level far past the early grids.
		Play(300);
		gamemanager.Puzzle puzzle = gamemanager.Instance.puzzle;
		for (int x = 0; x < puzzle.width; x++)
		{
			// Meeting looks neighbours up by position among all the tiles, so a side facing off
			// the grid counts nothing, and the sweep value is expected to do the same.
			for (int y = 0; y < puzzle.height; y++)
				Assert.Equal(Meeting(x, y), gamemanager.Instance.GetPieceSweepValue(x, y));
		}
		Assert.Equal(MeetingLinks(), puzzle.curValue);
		// Each link in the answer has one end on each of its two tiles, so all the ends together
		// number twice the win value.
		Assert.Equal(Tiles.Sum(tile => tile.values.Sum()), 2 * puzzle.winValue);
		foreach (piece tile in Tiles)
			tile.values = tile.Ansvalues;
		Assert.Equal(puzzle.winValue, MeetingLinks());
	}

	[Fact]
	public void OnlyTheLastUnlockedLevelUnlocksTheNext()
	{
		// unlockLevelTest(7) leaves current level 6 (Job20); solving a level below the last
		// unlocked one keeps the last unlocked level at 7.
		Scene scene = Play(7);
		string log = Log(Solve);
		Assert.Equal((UIController.GameScreens.LEVELCOMPLETESCREEN, 7), (UIController.CurrentGameScreen, LevelManager.LastUnlockedLevel));
		Assert.Contains("Ads: interstitial shown", log);
		scene.ui.ChangeNextLevel();
		Solve();
		Assert.Equal(8, LevelManager.LastUnlockedLevel);
	}

	[Theory]
	[InlineData(0, 0, false, false)]
	[InlineData(0, 2, true, false)]
	[InlineData(1, 2, true, true)]
	[InlineData(2, 2, false, true)]
	public void NextAndPreviousFollowTheOpenLevels(int current, int lastUnlocked, bool next, bool previous)
	{
		// Next is open only while the current level is below the last unlocked one, and Previous
		// only above level 0; with both at 0, neither is open.
		Scene scene = Start();
		LevelManager.CurrentLevel = current;
		LevelManager.LastUnlockedLevel = lastUnlocked;
		scene.ui.NextPreviousBtnState();
		Assert.Equal((next, previous), (scene.ui.btn_nextlevel.interactable, scene.ui.btn_previouslevel.interactable));
	}
}
