// The host: it does the engine's part that can't be had here. It builds each scene's objects as
// the scene files would (scenes and art are not written), runs the engine stand-in's frames, feeds
// it input from typed commands, one a line, and prints what a player would see.
using System;
using UnityEngine;

public static class Host {

	static Host() {
		Engine.levels = new string[] { SceneName.MAIN_MENU, SceneName.ABOUT_INFO, SceneName.LOADING, SceneName.PLAY_MAIN, SceneName.SCORE_LIST, SceneName.CHOSE_MOTO };
		Engine.build = build;
	}

	public static void Main() {
		run("scene " + SceneName.MAIN_MENU);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			run(line);
		}
	}

	// Runs one command; a command that acts runs a frame after it, and one more for each scene it loads.
	public static void run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		try {
			switch (words[0]) {
			case "click":
				find(words[1]).SendMessage(words[2]);
				break;
			case "press":
				Input.held.Add(key(words[1]));
				break;
			case "release":
				Input.held.Remove(key(words[1]));
				break;
			case "tilt":
				Input.acceleration = new Vector3(float.Parse(words[1]), 0, 0);
				return;
			case "hit":
				hit(words[1]);
				break;
			case "wait":
				for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0 && !Engine.quit; i--) {
					Engine.Frame();
				}
				return;
			case "scene":
				Application.LoadLevel(words[1]);
				break;
			case "show":
				show();
				return;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
			}
			do {
				Engine.Frame();
			} while (Engine.pending != null);
		} catch (Exception e) {
			Console.WriteLine((e.InnerException ?? e).Message);
		}
	}

	public static GameObject find(string name) {
		GameObject found = Engine.objects.Find(o => o.name == name);
		if (found == null) {
			throw new ArgumentException("no object " + name + " in " + Application.loadedLevelName);
		}
		return found;
	}

	static string key(string name) {
		return name == "touch" ? "mouse0" : name.ToLower();
	}

	// What the physics engine does: OnTriggerEnter on the bike with a collider of that tag.
	static void hit(string tag) {
		GameObject bike = GameObject.FindGameObjectWithTag("Player");
		if (bike == null) {
			throw new ArgumentException("no bike in " + Application.loadedLevelName);
		}
		GameObject other = Engine.Prefab(new GameObject(tag));
		other.tag = tag;
		bike.SendMessage("OnTriggerEnter", other.AddComponent<Collider>(), SendMessageOptions.RequireReceiver);
	}

	static void show() {
		Console.WriteLine(Application.loadedLevelName);
		foreach (GameObject o in Engine.objects) {
			if (!o.activeInHierarchy) {
				continue;
			}
			string line = "  " + o.name + " " + o.transform.position;
			foreach (Component c in o.components) {
				if (c is UILabel label) line += " \"" + label.text + "\"";
				if (c is UIButton button) line += " sprite " + button.normalSprite;
				if (c is UIProgressBar bar) line += " bar " + bar.value.ToString("0.00");
				if (c is AudioSource sound && sound.isPlaying) line += " playing";
				if (c is Animation animation) line += " clip " + animation.clip;
				if (c is Renderer renderer && !renderer.enabled) line += " hidden";
			}
			Console.WriteLine(line);
		}
	}

	static GameObject add(string name, GameObject parent, float x = 0, float y = 0, float z = 0) {
		GameObject o = new GameObject(name);
		if (parent != null) {
			o.transform.parent = parent.transform;
		}
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static UILabel label(string name, GameObject parent, float x, float y) {
		return add(name, parent, x, y).AddComponent<UILabel>();
	}

	static GameObject layer(string name, GameObject parent) {
		GameObject o = add(name, parent);
		o.SetActive(false);
		return o;
	}

	static void build(string name) {
		Console.WriteLine("loads " + name);
		switch (name) {
		case "New_MainMenu": {
			GameObject menu = add("Menu", null);
			menu.AddComponent<MainMenu>();
			menu.AddComponent<MenuAction>().MusicIconSprite = add("SoundButton", menu, 200, -150).AddComponent<UIButton>();
			add("RateButton", null, -200, -150).AddComponent<RateSprite>();
			GameObject title = add("Title", null, -300, 120);
			title.AddComponent<UISprite>().width = 300;
			title.AddComponent<UITweenPostion>().moveDistance = new Vector3(0, -20, 0);
			break;
		}
		case "New_About_info":
			break;
		case "New_Loading":
			add("Loading", null).AddComponent<LoadingScript>();
			break;
		case "New_PlayMain": {
			GameObject camera = add("Main Camera", null, 0, 5, -10);
			MainCamera main = camera.AddComponent<MainCamera>();
			main.motoMoveSound = add("MoveSound", camera).AddComponent<AudioSource>();
			main.motoSpeedSound = add("SpeedSound", camera).AddComponent<AudioSource>();
			main.motoDeathSound = add("DeathSound", camera).AddComponent<AudioSource>();
			main.motoOtherSound = add("OtherSound", camera).AddComponent<AudioSource>();
			main.CarParfabs = new GameObject[] { car("Car_1"), car("Car_2") };
			main.roadPrefab = new GameObject[] { road("Road_1"), road("Road_2"), road("Road_3") };
			main.motorListPrefab = new GameObject[] { bike("Moto_1"), bike("Moto_2") };
			GameObject ui = add("UI", null);
			MotoPlayDataSprite data = ui.AddComponent<MotoPlayDataSprite>();
			data.mScore = label("Score", ui, -300, 200);
			data.mLevel = label("Level", ui, 0, 200);
			data.mSpeedNum = label("Speed", ui, 300, 200);
			data.progressBar = add("SpeedBar", ui, 300, 160).AddComponent<UIProgressBar>();
			MotoPlayButtonScript buttons = ui.AddComponent<MotoPlayButtonScript>();
			buttons.pauseLayer = layer("PauseLayer", ui);
			buttons.gamePverLayer = layer("GameOverLayer", ui);
			buttons.currentScore = label("CurrentScore", buttons.gamePverLayer, 0, 40);
			buttons.heightScore = label("HeightScore", buttons.gamePverLayer, 0, -40);
			buttons.firstLayer = layer("FirstLayer", ui);
			break;
		}
		case "New_ScoreList": {
			GameObject list = add("ScoreList", null);
			ScoreListScript scores = list.AddComponent<ScoreListScript>();
			scores.NoName = new UILabel[10];
			scores.NoScore = new UILabel[10];
			for (int i = 0; i < 10; i++) {
				scores.NoName[i] = label("Name" + (i + 1), list, -100, 200 - i * 40);
				scores.NoScore[i] = label("Score" + (i + 1), list, 100, 200 - i * 40);
			}
			break;
		}
		case "New_ChoseMoto": {
			GameObject scrollView = add("ScrollView", null);
			scrollView.AddComponent<SpringPanel>();
			GameObject grid = add("Grid", scrollView);
			grid.AddComponent<MotoChoseSprite>().playBtn = add("PlayButton", null, 0, -200).AddComponent<UIButton>();
			UIGrid cells = grid.AddComponent<UIGrid>();
			cells.cellWidth = 400;
			cells.cellHeight = 300;
			grid.AddComponent<UICenterOnChild>();
			item(grid, 1, 0);
			item(grid, 2, 9.98f);
			GameObject cellSize = add("CellSize", null);
			cellSize.transform.localScale = new Vector3(400, 300, 1);
			cellSize.AddComponent<MotoChoseUpdateGrid>().GridPanel = cells;
			break;
		}
		default:
			Console.WriteLine("no scene " + name);
			break;
		}
	}

	static GameObject car(string name) {
		GameObject o = Engine.Prefab(add(name, null));
		o.tag = "Car";
		o.AddComponent<Collider>();
		return o;
	}

	static GameObject road(string name) {
		Birdge piece = add(name, null, 0, 0, -1000).AddComponent<Birdge>();
		piece.createIndex = 0;
		piece.length = 100;
		return piece.gameObject;
	}

	static GameObject bike(string name) {
		GameObject root = add(name, null);
		root.tag = "Player";
		root.AddComponent<MotoPlay>();
		GameObject motor = add("motor", root);
		motor.AddComponent<MotoDeathAnim>();
		GameObject people = add("people", motor, 0, 1, 0);
		people.AddComponent<Animation>();
		people.AddComponent<MotoScript>();
		add("moto", motor);
		add("shadow", root).AddComponent<Renderer>();
		return Engine.Prefab(root);
	}

	static void item(GameObject grid, int number, float price) {
		GameObject text = add("Label_" + number, add("MotoItem_" + number, grid, (number - 1) * 400, 0), 0, -100);
		MotoChoseUpdateButtonText button = text.AddComponent<MotoChoseUpdateButtonText>();
		button.label = text.AddComponent<UILabel>();
		button.moto_number = (MotoChoseUpdateButtonText.MotoNumber)(number - 1);
		button.price = price;
	}
}
