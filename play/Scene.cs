// The host's part, which Unity does from the game's scene file: makes the objects that the scripts expect, wires
// their public fields, starts the scene and runs its frames. No game rule lives here.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Scene
{
	/// <summary>
	/// Every object hangs under this root, and each frame runs only the behaviours found under it
	/// while they are active.
	/// </summary>
	public readonly GameObject root = new GameObject("Scene");
	public readonly UIController ui;
	public readonly GameObject helpBox;

	public Scene()
	{
		// Wired while asleep, then woken, as a scene is loaded.
		root.SetActive(false);
		// The Camera added here becomes Camera.main, which Print reads.
		GameObject camera = Child(root, "Main Camera");
		Camera view = camera.AddComponent<Camera>();
		view.orthographic = true;
		view.orthographicSize = 7.5f;
		camera.AddComponent<ResizeCamera>().CamTrans = camera.transform;
		camera.AddComponent<CameraOverlay>();
		// The camera's first child; Print finds the background by that position.
		Child(camera, "Background").transform.localPosition = new Vector3(0, 0, 20);

		GameObject managers = Child(root, "Managers");
		GameObject prefabs = Child(root, "Prefabs");
		// Kept inactive so the prefab tiles never wake, run frames or show up in Print and Tap.
		prefabs.SetActive(false);
		// One prefab for each shape: blank, end, straight, corner, T and cross; each cell's links
		// match just one of them under some turn, so GeneratePuzzle picks it by shape, e.g. left
		// and right links {0,1,0,1} pick Tile1010, turned.
		managers.AddComponent<gamemanager>().piecePrefabs = new[] { Tile(prefabs, 0, 0, 0, 0), Tile(prefabs, 1, 0, 0, 0), Tile(prefabs, 1, 0, 1, 0), Tile(prefabs, 1, 1, 0, 0), Tile(prefabs, 1, 1, 1, 0), Tile(prefabs, 1, 1, 1, 1) };
		LevelManager levels = managers.AddComponent<LevelManager>();
		// The level map is made as the author made it in the editor: by its context menu entry, once.
		typeof(LevelManager).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic).First(m => m.GetCustomAttribute<ContextMenu>()?.menuItem == "GenerateLevelsGrieds").Invoke(levels, null);
		managers.AddComponent<GameConfig>();
		SoundController sound = managers.AddComponent<SoundController>();
		sound.AS_SFX = managers.AddComponent<AudioSource>();
		// Two sources on one object, kept apart by these fields.
		sound.AS_BG = managers.AddComponent<AudioSource>();
		sound.clip_ButtonClick = new AudioClip { name = "ButtonClick" };
		sound.clip_ShapeTap = new AudioClip { name = "ShapeTap" };
		sound.clip_LevelComplete = new AudioClip { name = "LevelComplete" };
		sound.clip_levelChange = new AudioClip { name = "LevelChange" };

		GameObject canvas = Child(root, "Canvas");
		ui = canvas.AddComponent<UIController>();
		// Only the main screen starts shown; screensparent takes them in this order.
		GameObject main = Panel(canvas, "MainScreen", true), play = Panel(canvas, "PlayScreen", false), complete = Panel(canvas, "LevelCompleteScreen", false), shop = Panel(canvas, "ShopScreen", false);
		ui.screensparent = new[] { main, play, complete, shop };
		ui.camtransform = camera.transform;
		ui.txt_currentLevel = Make<Text>(play, "Level");
		ui.btn_nextlevel = Make<Button>(play, "NextLevel");
		ui.btn_previouslevel = Make<Button>(play, "PreviousLevel");
		ui.PlayBG = Make<Image>(play, "PlayBG");
		// Fully transparent at start; Print reports this alpha as dim.
		ui.PlayBG.color = new Color(0, 0, 0, 0);
		ui.PlayBG.raycastTarget = false;
		ui.materialrippleplay = Make<MaterialUI.MaterialRipple>(play, "Ripple");
		ui.BGMaterial = new Material { name = "Background" };
		ui.txt_currentLink = Make<Text>(play, "Links");
		ui.txt_TotalCoins = new[] { Make<Text>(main, "Coins"), Make<Text>(play, "Coins"), Make<Text>(shop, "Coins") };
		ui.panelBottonMenuAnimator = Make<Animator>(play, "BottomMenu");
		ui.panelUpperMenuAnimator = Make<Animator>(play, "UpperMenu");
		ui.txt_playTutorialMessage = Make<Text>(play, "Tutorial");
		ui.sp_sound = new[] { new Sprite { name = "SoundOff" }, new Sprite { name = "SoundOn" } };
		ui.img_BtnsoundMainscreen = Make<Image>(main, "Sound");
		ui.img_BtnsoundPlayscreen = Make<Image>(play, "Sound");
		ui.txt_completedLevel = Make<Text>(complete, "Level");
		ui.txt_tutorialLevelComplete = Make<Text>(complete, "Tutorial");
		ui.Btn_RewardVideoAds = Make<Button>(shop, "RewardVideo");
		ui.Btn_RemoveAds = Make<Button>(shop, "RemoveAds");
		helpBox = Make<RemoveHelpBox>(play, "HelpBox").gameObject;

		// Root was inactive, so this wakes every behaviour on an active object: Awake once, then
		// OnEnable; hidden panels and the prefabs stay asleep.
		root.SetActive(true);
		// A first frame gives each behaviour its Start before the first Print.
		Frame();
	}

	public void Frame()
	{
		MonoBehaviour.RunFrame(root);
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.SetParent(parent.transform);
		return child;
	}

	static T Make<T>(GameObject parent, string name) where T : Component, new()
	{
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>
	/// SetActive here wakes nothing, since root is still inactive.
	/// </summary>
	static GameObject Panel(GameObject canvas, string name, bool shown)
	{
		GameObject panel = Make<CPanel>(canvas, name).gameObject;
		panel.SetActive(shown);
		return panel;
	}

	// A tile prefab: its sides up, right, down, left, a sprite and a border sprite on a child, both blank.
	static GameObject Tile(GameObject prefabs, params int[] values)
	{
		// Named by its sides, so the sides 1,0,1,0 give Tile1010.
		piece tile = Make<piece>(prefabs, "Tile" + string.Concat(values));
		// The params array itself becomes the tile's values.
		tile.values = values;
		tile.sprite = tile.gameObject.AddComponent<SpriteRenderer>();
		tile.bordersprite = Make<SpriteRenderer>(tile.gameObject, "Border");
		return tile.gameObject;
	}
}
