// One short test a job of ../shared/JOBS.md, started as the player starts it.
using System.IO;
using System.Linq;
using SA.Common.Pattern;
using UnityEngine;
using Xunit;
using static TestScene;
using static UIController.GameScreens;

/// <summary>
/// Each test builds its own scene through TestScene, so none depends on another's statics or saved
/// prefs; the assembly attribute in TestScene runs them one at a time.
/// </summary>
public class JobTests
{
	[Fact]
	public void Job01_StartRestoresStateAndConnectsServices()
	{
		Reset();
		// The score 7 goes to the fresh service manager that Reset installed, before the scene
		// exists, and the last assertion expects start-up to read the last unlocked level back
		// from it.
		Singleton<UM_GameServiceManager>.Instance.SubmitScore("leaderboard_loop_chain", 7, 0);
		UIController ui = new Scene().ui;
		// On an empty prefs file the coin label reads 200, and the sound sprite is index 1, the
		// one Job10 pairs with full volume.
		Assert.Equal(("200", ui.sp_sound[1]), (ui.txt_TotalCoins[0].text, ui.img_BtnsoundMainscreen.sprite));
		Assert.True(UM_InAppPurchaseManager.Client.IsConnected && UM_AdManager.IsRewardedVideoReady);
		Assert.Equal(7, LevelManager.LastUnlockedLevel);
	}

	[Fact]
	public void Job02_PlayLaysOutLevelZero()
	{
		UIController ui = Play().ui;
		Assert.Equal((PLAYSCREEN, "#0", true), (UIController.CurrentGameScreen, ui.txt_currentLevel.text, ui.txt_playTutorialMessage.gameObject.activeInHierarchy));
		// Tile positions run from 0, so the largest x and y plus one give the grid size: 3 wide by
		// 2 high, as Job06's row for level 0 says.
		Assert.Equal((3, 2), (Tiles.Max(tile => tile.transform.localPosition.x) + 1, Tiles.Max(tile => tile.transform.localPosition.y) + 1));
		Assert.Equal(gamemanager.Instance.puzzle.curValue + "/" + gamemanager.Instance.puzzle.winValue, ui.txt_currentLink.text);
		// (1, 0.5) is the middle of tile positions 0..2 by 0..1, so the camera is centred on the
		// grid.
		Assert.Equal(new Vector3(1, 0.5f, -10), ui.camtransform.localPosition);
	}

	[Fact]
	public void Job03_TapTurnsTileAndCountsItsLinks()
	{
		UIController ui = Play(2).ui;
		// A tile with 0 or 4 links looks the same after a turn, so only a tile with 1 to 3 links
		// proves that the tap turned it.
		piece tile = Tiles.First(t => t.values.Sum() is 1 or 2 or 3);
		// A turn shifts the sides down one index, so side 0 goes to the end: [1, 0, 0, 1] becomes
		// [0, 0, 1, 1].
		int[] turned = tile.values.Skip(1).Append(tile.values[0]).ToArray();
		Tap(tile);
		Assert.Equal(turned, tile.values);
		// The expected label counts the meeting links with TestScene's own count, not
		// gamemanager's.
		Assert.Equal(MeetingLinks() + "/" + gamemanager.Instance.puzzle.winValue, ui.txt_currentLink.text);
		// This opens the pause menu (see Job08), and the tap after it must leave the tile as it
		// was.
		ui.Btn_PlayMenu();
		Tap(tile);
		Assert.Equal(turned, tile.values);
	}

	[Fact]
	public void Job04_SolvingCompletesTheLevel()
	{
		Scene scene = Play();
		string log = Log(Solve);
		Assert.Equal((LEVELCOMPLETESCREEN, "#0", 1), (UIController.CurrentGameScreen, scene.ui.txt_completedLevel.text, LevelManager.LastUnlockedLevel));
		// Object's bool conversion is false for null or destroyed, so the help box is either gone
		// or destroyed.
		Assert.False(scene.helpBox);
		Assert.Equal(GameConfig.Instance.gamecolours[UIController.colorid].ShapeColor, Tiles[0].bordersprite.color);
		Assert.Contains("Leaderboard leaderboard_loop_chain: score 0 sent", log);
		Assert.Contains("Analytics: fb_mobile_level_achieved", log);
		// After completion a tap leaves the label at 2/2, the solved count of level 0.
		Tap(Tiles[0]);
		Assert.Equal("2/2", scene.ui.txt_currentLink.text);
	}

	[Fact]
	public void Job05_MovesBetweenOpenLevels()
	{
		UIController ui = Play().ui;
		Solve();
		ui.ChangeNextLevel();
		// Level 1 is now both current and last unlocked, so only Previous is open, as RuleTests'
		// row (2, 2) also shows.
		Assert.Equal(("#1", false, true), (ui.txt_currentLevel.text, ui.btn_nextlevel.interactable, ui.btn_previouslevel.interactable));
		ui.Btn_PreviousLevel();
		Assert.Equal(("#0", true, false), (ui.txt_currentLevel.text, ui.btn_nextlevel.interactable, ui.btn_previouslevel.interactable));
		ui.Btn_LoadNextLevel();
		Assert.Equal("#1", ui.txt_currentLevel.text);
	}

	/// <summary>
	/// Each row is a level, then its width, height and seed; level 1016 has height 10 while both of
	/// its neighbours have 11.
	/// </summary>
	[Theory]
	[InlineData(0, 3, 2, 1)]
	[InlineData(1, 3, 3, 0)]
	[InlineData(9, 3, 3, 8)]
	[InlineData(10, 3, 4, 0)]
	[InlineData(1015, 6, 11, 65)]
	[InlineData(1016, 6, 10, 126)]
	[InlineData(1017, 6, 11, 67)]
	public void Job06_LevelMap(int level, int width, int height, int seed)
	{
		// Start makes LevelManager.Instance on fresh statics; no level is played.
		Start();
		LevelManager.Instance.UpdateLevelInfo(level);
		Assert.Equal((width, height, seed), (LevelManager.levelinfo.width, LevelManager.levelinfo.height, LevelManager.levelinfo.seedvalue));
	}

	[Fact]
	public void Job07_ProgressIsThereOnTheNextRun()
	{
		// GetTempFileName creates an empty file, which PlayerPrefs reads as no saved values.
		string prefs = Path.GetTempFileName();
		UIController ui = Start(prefs).ui;
		ui.Btn_Play();
		Solve();
		ui.ChangeNextLevel();
		ui.Btn_Menu_Hint();
		ui.Btn_Menu_Sound();
		// The PlayerPrefs stub re-reads the disk only when the file path changes; under the same
		// path it would hand back the dictionary it already holds, so the copy under a new name
		// makes the second run load from disk.
		File.Copy(prefs, prefs + ".next");
		ui = Start(prefs + ".next").ui;
		// Solving level 0 unlocks level 1, the next-level step makes it current, and the hint
		// takes 200 down to 190.
		Assert.Equal((1, 1, "190"), (LevelManager.CurrentLevel, LevelManager.LastUnlockedLevel, ui.txt_TotalCoins[0].text));
		Assert.Equal(ui.sp_sound[0], ui.img_BtnsoundMainscreen.sprite);
	}

	[Fact]
	public void Job08_PauseMenuToggles()
	{
		UIController ui = Play().ui;
		Assert.Contains("BottomMenuAnimator-On", Log(ui.Btn_PlayMenu));
		// Paused, the camera widens from 7.5 to 12, and the half-opaque PlayBG takes the taps
		// (raycastTarget).
		Assert.Equal((true, 12f, 0.5f, true), (UIController.isPaused, Camera.main.orthographicSize, ui.PlayBG.color.a, ui.PlayBG.raycastTarget));
		ui.Btn_PlayMenu();
		Assert.Equal((false, 7.5f, 0f, false), (UIController.isPaused, Camera.main.orthographicSize, ui.PlayBG.color.a, ui.PlayBG.raycastTarget));
	}

	[Fact]
	public void Job09_ReplayLaysOutTheSameLevelAfresh()
	{
		UIController ui = Play(2).ui;
		// The value arrays are copied, so the snapshot stays as it was even if a tap changes those
		// arrays in place.
		int[][] start = Tiles.Select(tile => tile.values.ToArray()).ToArray();
		string label = ui.txt_currentLink.text;
		// Any turn of a one-link tile changes it, so the layout is sure to differ before the
		// replay.
		Tap(Tiles.First(tile => tile.values.Sum() == 1));
		ui.Btn_PlayMenu();
		ui.Btn_Menu_Reply();
		Assert.Equal(start, Tiles.Select(tile => tile.values));
		Assert.Equal(label, ui.txt_currentLink.text);
	}

	[Fact]
	public void Job10_SoundToggles()
	{
		UIController ui = Start().ui;
		ui.Btn_Menu_Sound();
		Assert.Equal((0f, 0, ui.sp_sound[0]), (AudioListener.volume, PlayerPrefs.GetInt("VolumeState"), ui.img_BtnsoundPlayscreen.sprite));
		ui.Btn_Menu_Sound();
		Assert.Equal((1f, 1, ui.sp_sound[1]), (AudioListener.volume, PlayerPrefs.GetInt("VolumeState"), ui.img_BtnsoundPlayscreen.sprite));
	}

	[Fact]
	public void Job11_HintTurnsOneWrongTileForTenCoins()
	{
		UIController ui = Play(2).ui;
		// Tiles lists the grid x by x, so this is the first wrong tile in that order, the one the
		// hint is expected to turn.
		piece wrong = Tiles.First(tile => !tile.isValidShape());
		ui.Btn_Menu_Hint();
		Assert.True(wrong.isValidShape());
		Assert.Equal(("190", MeetingLinks()), (ui.txt_TotalCoins[0].text, gamemanager.Instance.puzzle.curValue));
		// Up to nine more hints, ten in all, must finish the level; the loop stops once the screen
		// changes.
		for (int hint = 0; hint < 9 && UIController.CurrentGameScreen == PLAYSCREEN; hint++)
			ui.Btn_Menu_Hint();
		Assert.Equal(LEVELCOMPLETESCREEN, UIController.CurrentGameScreen);
		ui.ChangeNextLevel();
		// Nine coins is one short of a hint's ten, so the hint must open the shop and take
		// nothing.
		LevelManager.TotalCoins = 9;
		ui.Btn_Menu_Hint();
		Assert.Equal((SHOPSCREEN, 9), (UIController.CurrentGameScreen, LevelManager.TotalCoins));
	}

	[Fact]
	public void Job12_HomeClearsThePuzzleAndAsksForARatingEveryTenthTime()
	{
		Scene scene = Play();
		scene.ui.Btn_PlayMenu();
		string log = Log(() => { for (int home = 0; home < 10; home++) scene.ui.Btn_Home(); });
		Assert.Equal((MAINSCREEN, false), (UIController.CurrentGameScreen, UIController.isPaused));
		Assert.Empty(scene.root.GetComponentsInChildren<piece>());
		// Ten presses from the same start give exactly one rate popup line.
		Assert.Single(log.Split('\n'), line => line.StartsWith("Rate popup"));
		// Once isRated is set, ten more presses show no popup.
		PlayerPrefs.SetInt("isRated", 999);
		Assert.DoesNotContain("Rate popup", Log(() => { for (int home = 0; home < 10; home++) scene.ui.Btn_Home(); }));
	}

	[Fact]
	public void Job13_ShopOpensOverTheScreenAndCloses()
	{
		UIController ui = Play().ui;
		// A video shown through the ad manager before the shop opens still leaves the shop's
		// reward button interactable.
		UM_AdManager.ShowRewardedVideoAd();
		ui.Btn_Shop();
		Assert.Equal((SHOPSCREEN, true, true), (UIController.CurrentGameScreen, ui.screensparent[1].activeSelf, ui.Btn_RewardVideoAds.interactable));
		ui.Btn_CloseShop();
		Assert.Equal((PLAYSCREEN, false), (UIController.CurrentGameScreen, ui.screensparent[3].activeSelf));
	}

	[Fact]
	public void Job14_RewardedVideoPaysFiftyCoins()
	{
		UIController ui = Start().ui;
		// Watching pays 50 coins (200 to 250) and disables the button.
		Assert.Contains("Analytics: Reward Video", Log(ui.Btn_WatchVideoAds));
		Assert.Equal(("250", false), (ui.txt_TotalCoins[0].text, ui.Btn_RewardVideoAds.interactable));
	}

	[Fact]
	public void Job15_PurchasesAnswerUnpaidUnlessATestPays()
	{
		UIController ui = Start().ui;
		// The fresh client has nothing marked paid, so both purchases fail: the status bar keeps
		// the last failure, and coins and the remove-ads button stay as they were.
		ui.Btn_BuyCoins(0);
		ui.Btn_BuyRemoveAds();
		Assert.Equal(("Product removeads purchase Failed", 200, true), (UM_ExampleStatusBar.text, LevelManager.TotalCoins, ui.Btn_RemoveAds.interactable));
		string[] packs = { "250coins", "550coins", "1200coins", "1500coins", "removeads" };
		foreach (string pack in packs)
			UM_InAppPurchaseManager.Client.SetPaidForTest(pack);
		for (int pack = 0; pack < 4; pack++)
		{
			int coins = LevelManager.TotalCoins;
			ui.Btn_BuyCoins(pack);
			// Button index i must buy packs[i]; the coins it adds are the number in its id, e.g.
			// "550coins" gives 550.
			Assert.Equal(coins + int.Parse(packs[pack].Replace("coins", "")), LevelManager.TotalCoins);
		}
		ui.Btn_BuyRemoveAds();
		Assert.Equal((false, true), (ui.Btn_RemoveAds.interactable, UM_AdManager.isAdRemoved));
	}

	[Fact]
	public void Job16_LeaderboardShowsWhenConnectedElseConnects()
	{
		UIController ui = Start().ui;
		Assert.Contains("Leaderboard leaderboard_loop_chain shown", Log(ui.Btn_LeaderBoard));
		// The manager forgets its connection; pressing then connects it without showing the board.
		Singleton<UM_GameServiceManager>.Instance.ConnectionSate = UM_ConnectionState.UNDEFINED;
		Assert.DoesNotContain("shown", Log(ui.Btn_LeaderBoard));
		Assert.Equal(UM_ConnectionState.CONNECTED, Singleton<UM_GameServiceManager>.Instance.ConnectionSate);
	}

	[Fact]
	public void Job17_ShareHandsAScreenshotAtTheEndOfTheFrame()
	{
		Scene scene = Start();
		Assert.DoesNotContain("Share:", Log(() => { scene.ui.Btn_Share(); scene.ui.Btn_ShareLevelComplete(); }));
		string log = Log(scene.Frame);
		// The share label is logged only when the frame runs; each share logs one picture the size
		// of the Screen stub's default, 1080 by 1920, so the label appears twice.
		Assert.Equal(2, log.Split("picture 1080 x 1920").Length - 1);
		Assert.Contains(GameConfig.RateLink, log);
	}

	[Fact]
	public void Job18_RateOpensTheRateLink()
	{
		UIController ui = Start().ui;
		Assert.Contains("Open URL http://share.example/puzzle", Log(ui.Btn_Rate));
	}

	[Fact]
	public void Job19_CameraFitsTheGridAndTheBackgroundFillsTheView()
	{
		Scene scene = Play(11);
		Camera camera = Camera.main;
		camera.transform.localPosition = new Vector3();
		camera.gameObject.SendMessage("Start");
		// (1, 1.5) is the middle of tile positions 0..2 by 0..3, a 3 by 4 grid, re-fitted by the
		// camera's Start.
		Assert.Equal(new Vector3(1, 1.5f, -10), camera.transform.localPosition);
		Transform background = camera.gameObject.GetComponentsInChildren<Transform>()[1];
		// The unpaused orthographic size is 7.5 (Job08), so the view is 15 high and 15 times the
		// aspect wide.
		Assert.Equal((15 * camera.aspect, 15f), (background.localScale.x, background.localScale.y));
		camera.orthographic = false;
		scene.Frame();
		// In perspective the background height is expected to be tan 30° times 40, about 23.094,
		// to three decimals.
		Assert.Equal(Mathf.Tan(30 * Mathf.Deg2Rad) * 40, background.localScale.y, 3);
		// A quad nearer than the near plane, off to one side, moves straight away from the camera.
		background.localPosition = new Vector3(0.2f, 0, 0.1f);
		scene.Frame();
		// The background's start offset is (0.2, 0, 0.1) from the camera, whose length is √0.05 ≈
		// 0.2236, so the frame moves it 0.33 further along that line.
		Assert.Equal(0.2236f + 0.33f, Vector3.Distance(background.position, camera.transform.position), 3);
	}

	[Fact]
	public void Job20_UnlockForTesting()
	{
		// unlockLevelTest(n) leaves n as the last unlocked level and n − 1 as the current one.
		Start().ui.unlockLevelTest(7);
		Assert.Equal((6, 7), (LevelManager.CurrentLevel, LevelManager.LastUnlockedLevel));
	}
}
