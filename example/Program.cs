// Plays the engine's host part: builds the two scenes as their scene files would, loads
// main_scene, and plays the user's input lines from standard input (see README).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {

	/// <summary>
	/// Start loads main_scene and runs one frame; then each input line is played until the input
	/// ends or Application.Quit sets Engine.quit, which is checked before each read.
	/// </summary>
	public static void Main(string[] args) {
		Start(args);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Play(line);
	}

	// Arguments: the platform (a RuntimePlatform name) and the system language.
	public static void Start(params string[] args) {
		// Enum.Parse throws on a name that is not in the enum; with no arguments the run is
		// Android in English.
		Application.platform = args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.Android;
		Application.systemLanguage = args.Length > 1 ? Enum.Parse<SystemLanguage>(args[1]) : SystemLanguage.English;
		Engine.quit = false;
		// The builders must be registered before LoadScene, because Engine.Load looks up the
		// builder by scene name at the end of a frame.
		Engine.builders["main_scene"] = BuildMainScene;
		Engine.builders["game_scene"] = BuildGameScene;
		SceneManager.LoadScene("main_scene");
		// This frame builds main_scene at its end and sends Awake; the objects' Start methods run
		// in the next frame.
		Engine.Frame();
	}

	public static void Play(string line) {
		// An empty or blank line gives no words and ends in the default case, where no frame
		// passes.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Action input = null;
		switch (words.Length == 0 ? "" : words[0]) {
			case "wait":
				// Seconds become frames at 60 per second, so wait 0.5 plays 30 frames; zero or
				// less plays none, and a quit stops early.
				for (int frames = (int)Math.Round(float.Parse(words[1]) * Engine.framesPerSecond); frames > 0 && !Engine.quit; frames--) Engine.Frame();
				return;
			case "tap":
			case "drag":
				Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0);
				Input.mouseHeld = true;
				// Both flags last one frame, since Engine.Frame clears them at its end; drag holds
				// the button without a new press.
				Input.mouseDown = words[0] == "tap";
				break;
			// Object messages run inside the frame, after new behaviours have started and before
			// Update.
			case "click": input = () => Send(words[1], "OnClick"); break;
			case "touch": input = () => Send(words[1], "OnMouseDown"); break;
			case "key": Input.key = Enum.Parse<KeyCode>(words[1]); break;
			// The singleton names its object after the type, so the popup answers only while it is
			// active.
			case "popup": input = () => Send("PopupManager", "OnButtonClick", int.Parse(words[1])); break;
			case "pause":
			case "resume":
				input = () => {
					// Inactive objects are told too, but prefabs are not; the copied list keeps
					// the loop steady if a handler adds or removes objects.
					foreach (GameObject go in Engine.scene.ToArray()) go.SendMessage("OnApplicationPause", words[0] == "pause");
				};
				break;
			default:
				Console.WriteLine("Unknown input: " + line);
				return;
		}
		Engine.Frame(input);
	}

	static void Send(string name, string message, object value = null) {
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("No active object named " + name);
		else go.SendMessage(message, value);
	}

	static GameObject Make(string name, GameObject parent = null) {
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	// A prefab is kept out of the scene; only its copies play.
	static GameObject Prefab(string name) {
		GameObject go = Make(name);
		// Load sends Awake only to objects in the scene, so the prefab's components never wake,
		// start or update; Instantiate wakes each copy.
		Engine.scene.Remove(go);
		return go;
	}

	static GameObject MakeCamera() {
		GameObject camera = Make("Main Camera");
		camera.AddComponent<Camera>().orthographicSize = 5;
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	static void BuildMainScene() {
		MakeCamera();
		// The buttons are children of LevelSelect, so hiding it also hides them from Find and from
		// the frame loop.
		GameObject levelSelect = Make("LevelSelect");
		Make("Easy", levelSelect).AddComponent<LevelSelect_Easy>();
		Make("Hard", levelSelect).AddComponent<LevelSelect_Hard>();
		Make("Exit", levelSelect).AddComponent<LevelSelect_Exit>().levelSelect = levelSelect;

		GameObject background = Make("Background");
		background.AddComponent<SpriteRenderer>().sprite = new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(10, 10, 0)) };
		background.AddComponent<MAIN_Background>().levelSelect = levelSelect;

		GameObject character = Make("Character");
		character.AddComponent<Collider>();
		character.AddComponent<MAIN_Ezreal>().levelSelect = levelSelect;

		Make("PrivacyPolicy").AddComponent<Privacy_Policy_Btn>();
		Make("ExitPopup").AddComponent<ExitPopupScript>();
	}

	static void BuildGameScene() {
		MakeCamera().AddComponent<Camera_Settings>();
		GameObject shooter = Make("Shooter");
		shooter.transform.position = new Vector3(-2, -20, 0);

		GameObject enemy = Prefab("Enemy");
		enemy.AddComponent<Animator>();
		// With the shot's default radius of 0.5, the two touch when their centres are less than 3
		// units apart.
		enemy.AddComponent<Collider>().radius = 2.5f;
		enemy.AddComponent<EnemyTestScript>().enemy = enemy;

		GameObject shot = Prefab("Shot");
		shot.AddComponent<Collider>();
		shot.AddComponent<Shot>().speed = 200;

		GameObject stageString = Make("StageString");
		Test_Stage_Camera stage = Make("StageCamera").AddComponent<Test_Stage_Camera>();
		stage.stageString = stageString;
		stage.stageLabel = stageString.AddComponent<UILabel>();
		stage.enemyObject = enemy;
		stage.touch_to_start = Make("TouchToStart");

		// This button shares its name with the Shot prefab, but only the button is in the scene,
		// so click Shot reaches it.
		UI_Shot shotButton = Make("Shot").AddComponent<UI_Shot>();
		shotButton.shot = shot;
		shotButton.shooter = shooter;
		Make("ShotTarget").AddComponent<UI_Shot_Target>().shooter = shooter;

		GameObject timer = Make("Timer");
		timer.AddComponent<UILabel>();
		timer.AddComponent<UI_Timer_Text>();

		// The minimap is 400 x 400 pixels at the bottom right; the main map is 48 units wide.
		GameObject minimap = Make("Minimap");
		minimap.AddComponent<RectTransform>().sizeDelta = new Vector2(400, 400);
		GameObject mainmap = Make("MainMap");
		mainmap.AddComponent<SpriteRenderer>().bounds = new Bounds(Vector3.zero, new Vector3(48, 48, 0));
		GameObject dragger = Make("MapDragger");
		dragger.AddComponent<RectTransform>();
		Map_Dragger map = dragger.AddComponent<Map_Dragger>();
		map.minimap = minimap;
		map.mainmap = mainmap;

		Make("NextStage").AddComponent<UISprite>().gameObject.AddComponent<NextStageButton>();
		Make("PrevStage").AddComponent<UISprite>().gameObject.AddComponent<PrevStageButton>();
		// Each scene builds its own ExitPopup, since a scene load removes all objects.
		Make("ExitPopup").AddComponent<ExitPopupScript>();
	}
}
