// Plays the engine's part for the game: loads its scene (the objects built in code, with their
// inspector fields set), runs the frames and passes typed taps and clicks on. Art is a blank
// placeholder: named clips and plain materials.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Length of every frame the example runs; "wait" turns seconds into a count of frames of this
	/// length.
	/// </summary>
	public const float FRAME = 1f / 60f;
	const string USAGE = "commands: tap | wait <seconds> | click more|sound|retry|close | dialog | quit";

	/// <summary>
	/// Set by Build on each load and read by Run and Status, so they are null until Load has run.
	/// </summary>
	public static UIManager uiManager;
	public static GameScene gameScene;
	public static DialogDemo dialogDemo;
	public static GameObject background, picture, sceneBackground;
	public static Dictionary<string, GameObject> buttons;
	/// <summary>An asset: kept from one load to the next, shader and all, as a shared material is.</summary>
	static readonly Material backgroundMaterial = new Material(Shader.Find("Diffuse"));

	/// <summary>
	/// Load must come first, since Status reads the fields that Build sets.
	/// </summary>
	static void Main()
	{
		Load();
		Console.WriteLine(Status());
		string line;
		// Input ends at end of stream or on "quit", with surrounding spaces trimmed, so "quit"
		// itself never reaches Run.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") {
			Console.WriteLine(Run(line));
		}
		// Sends OnApplicationQuit, destroys every object and resets the clock and the random seed,
		// so a later Load starts over.
		Engine.Quit();
	}

	/// <summary>Loads the scene on a screen of the given size and runs its first frame.</summary>
	public static void Load(int width = 1080, int height = 1920)
	{
		Screen.width = width;
		Screen.height = height;
		// Build runs with Awake held back, so each script wakes only after every object and
		// inspector field is in place.
		Engine.Load(Build);
		// The first frame sends Start and then Update to the live scripts.
		Engine.Frame(FRAME);
	}

	public static string Run(string command)
	{
		// Repeated spaces give no empty words, so "wait   2" still has two words.
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		if (words.Length == 1 && words[0] == "tap") {
			// What NGUI sends for a touch on the input catcher.
			sceneBackground.SendMessage("OnPress", true);
			// Down and then up in the same frame; SendMessage reaches only live scripts on
			// sceneBackground itself, not its parent or children.
			sceneBackground.SendMessage("OnPress", false);
		} else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			// At least one frame: "wait 0.5" gives 0.5 / (1/60) = 30 frames, while "wait 0" or a
			// negative time gives 1.
			for (int i = Math.Max(1, (int)Math.Round(seconds / FRAME)); i > 0; i--) {
				Engine.Frame(FRAME);
			}
		} else if (words.Length == 2 && words[0] == "click" && buttons.ContainsKey(words[1])) {
			// A button under a hidden parent, such as "close" before "dialog", has no live
			// scripts, so the click reaches nothing.
			buttons[words[1]].SendMessage("OnClick");
		} else if (words.Length == 1 && words[0] == "dialog") {
			// The first dialog shown gets depth 100; showing the same one again finds it already
			// stored under its key, so the count is 1 and it gets 110.
			Singleton<UIStateManager>.Instance.ShowDialog(dialogDemo);
		} else {
			// Printed here, and Status is still returned below.
			Console.WriteLine(USAGE);
		}
		return Status();
	}

	/// <summary>What the screen shows: labels, retry, tips, the dialog, the pens and the fruits.</summary>
	public static string Status()
	{
		// Shown reads activeSelf, so an object under a hidden parent can still report "shown".
		string status = "score " + uiManager.scoreCurrent.text + " | " + uiManager.scoreHighest.text
			+ " | retry " + Shown(uiManager.buttonRetry) + " | tips " + Shown(uiManager.textTips) + " | dialog " + Shown(dialogDemo.gameObject);
		// Only objects active in the hierarchy are found, so the hidden prefabs and the idle
		// copies never appear.
		foreach (PenMove pen in UnityEngine.Object.FindObjectsOfType<PenMove>()) {
			status += " | pen " + pen.transform.position;
		}
		foreach (AppleMove fruit in UnityEngine.Object.FindObjectsOfType<AppleMove>()) {
			status += " | " + fruit.type + " " + fruit.transform.position;
		}
		return status;
	}

	static string Shown(GameObject go) { return go.activeSelf ? "shown" : "hidden"; }

	static void Build()
	{
		GameObject prefabs = new GameObject("prefabs");
		// Hidden before its children are added, so the prefab scripts never wake or start;
		// Instantiate makes parentless, live copies of them.
		prefabs.SetActive(false);
		PenMove pen = Body(Child("pen", prefabs), 1f, 0.5f).AddComponent<PenMove>();
		pen.speedUp = 16f;
		ObjectPooling normal = Particles("particleFruitsNormal", prefabs);
		ObjectPooling bigger = Particles("particleFruitsBigger", prefabs);

		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>().orthographic = true;
		background = new GameObject("background");
		background.AddComponent<Renderer>().sharedMaterial = backgroundMaterial;
		background.AddComponent<ColorChangableBackground>().colorChangeB.hue = 0.5f;
		camera.AddComponent<GameCamera>().planeBg = background;

		GameObject sound = new GameObject("SoundManager");
		sound.AddComponent<DontDestroyed>();
		AudioSource music = sound.AddComponent<AudioSource>();
		music.clip = Clip("music");
		music.loop = true;
		// The order must match SoundIds: button at 0 through shoot_miss at 5.
		sound.AddComponent<SoundManager>().clips = new[] { "button", "shoot_ok", "apple", "pinapple", "ppap", "shoot_miss" }.Select(Clip).ToArray();
		new GameObject("UIEventManager").AddComponent<UIEventManager>();
		new GameObject("UIStateManager").AddComponent<UIStateManager>();

		GameObject root = new GameObject("UI Root");
		// Same height as the design height that GlobalDefine scales against.
		root.AddComponent<UIRoot>().activeHeight = 1920;
		// Made again on each load, and it must exist before the first call to Button fills it.
		buttons = new Dictionary<string, GameObject>();
		uiManager = root.AddComponent<UIManager>();
		uiManager.buttonMoreGame = Button("more", root);
		uiManager.buttonSound = Button("sound", root);
		uiManager.buttonRetry = Button("retry", root);
		uiManager.scoreCurrent = Child("scoreCurrent", root).AddComponent<UILabel>();
		uiManager.scoreHighest = Child("scoreHighest", root).AddComponent<UILabel>();
		uiManager.gameTitle = Child("gameTitle", root);
		uiManager.textTips = Child("textTips", root);
		uiManager.faceAnimator = Child("faceAnimator", root);
		uiManager.faceAnimator.AddComponent<Animation>();
		sceneBackground = Child("sceneBackground", root);
		gameScene = root.AddComponent<GameScene>();
		gameScene.sceneBackground = sceneBackground;
		gameScene.particleMaterials = new[] { new Material(Shader.Find("Particles/Additive")) { name = "apple" }, new Material(Shader.Find("Particles/Additive")) { name = "pinapple" } };
		gameScene.particleFruitsNormal = normal;
		gameScene.particleFruitsBigger = bigger;
		FruitsManager fruits = root.AddComponent<FruitsManager>();
		fruits.penPrefab = pen.gameObject;
		fruits.applePrefab = Fruit("apple", ObjectType.APPLE, prefabs);
		fruits.pinapplePrefab = Fruit("pinapple", ObjectType.PINAPPLE, prefabs);

		picture = new GameObject("picture");
		// Covers the whole 1080 by 1920 design screen.
		picture.AddComponent<GUITexture>().pixelInset = new Rect(0f, 0f, 1080f, 1920f);
		picture.AddComponent<PicFitScreen>();

		GameObject dialog = new GameObject("DialogDemo");
		dialogDemo = dialog.AddComponent<DialogDemo>();
		// The close button is a child of the dialog and is listed in buttons as "close".
		dialogDemo.buttonClose = Button("close", dialog).GetComponent<UIButton>();
		// Hidden last, so DialogDemo is skipped at load and wakes only when ShowDialog activates
		// it.
		dialog.SetActive(false);
	}

	static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// All objects start at the origin, so the world position that the parent setter keeps is
		// zero.
		go.transform.parent = parent.transform;
		return go;
	}

	static GameObject Button(string name, GameObject parent)
	{
		GameObject go = Child(name, parent);
		go.AddComponent<UIButton>();
		go.AddComponent<ButtonClickListener>();
		// A second button with the same name would replace the first in the lookup.
		buttons[name] = go;
		return go;
	}

	static GameObject Body(GameObject go, float mass, float radius)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.mass = mass;
		// Gravity is off, so only the game's scripts move these bodies.
		body.useGravity = false;
		go.AddComponent<SphereCollider>().radius = radius;
		return go;
	}

	static GameObject Fruit(string name, ObjectType type, GameObject prefabs)
	{
		// Fruits are heavier and larger than the pen: mass 10 and radius 1 against 1 and 0.5.
		GameObject go = Body(Child(name, prefabs), 10f, 1f);
		go.AddComponent<AppleMove>().type = type;
		return go;
	}

	/// <summary>A particle prefab and the pool that copies it.</summary>
	static ObjectPooling Particles(string name, GameObject prefabs)
	{
		GameObject prefab = Child(name, prefabs);
		prefab.AddComponent<ParticleSystem>();
		prefab.AddComponent<Renderer>().sharedMaterial = new Material(Shader.Find("Particles/Additive"));
		// The pool is a root of its own, not under the hidden prefabs, so its Awake runs at load
		// and makes its copies then.
		ObjectPooling pool = new GameObject(name).AddComponent<ObjectPooling>();
		// The field is typed SelfDisable, so this component must derive from it; the pool copies
		// the object that carries it.
		pool.particlePrefab = prefab.AddComponent<ParticleSysSelfDisable>();
		return pool;
	}

	/// <summary>
	/// One-second placeholder clips that carry only their name.
	/// </summary>
	static AudioClip Clip(string name) { return new AudioClip { name = name, length = 1f }; }
}
