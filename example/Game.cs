// The engine's part that Unity's player and the scene files would play: the scene list, each scene's
// objects with the game's components and their fields filled as the scene would fill them, the frame
// loop, and the commands that stand for the player's clicks, keys and driving.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using NSRacing3DDemo;
using RacingGameKit;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
	/// <summary>A fresh start of the player at the main menu.</summary>
	public static void Start()
	{
		Engine.Reset();
		// The list is the build order: Application.LoadLevel(int) picks a scene by its index here
		// and loadedLevel is set to that index, so MainMenu is 0 and WellDoneGame is 9.
		SceneManager.scenes = new[] { "MainMenu", "Loading", "CarSelect", "LevelSelect", "Level_1", "Level_2", "Level_3", "Level_4", "Level_5", "WellDoneGame" }.ToList();
		SceneManager.build = Build;
		// LoadLevel only marks the scene as pending; the Frame below does the load and then starts
		// the new scene.
		Application.LoadLevel(GameSettings.MAIN_MENU);
		Frame();
	}

	/// <summary>Runs one command line; what it prints goes to standard output.</summary>
	public static void Run(string line)
	{
		// Text after '#' is dropped and the rest is cut into at most three words, so the third
		// keeps inner spaces: "click A.B some text # note" gives "click", "A.B" and "some text".
		string[] w = line.Split('#')[0].Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		Console.WriteLine("> " + string.Join(" ", w));
		try
		{
			// A one-word command gets two nulls here, which match no type name, so type stays
			// null.
			string[] member = w.Length > 1 ? w[1].Split('.') : new string[2];
			// Types are matched by short name in the game's assembly; when two share a name, the
			// first found wins.
			Type type = typeof(GameManager).Assembly.GetTypes().FirstOrDefault(t => t.Name == member[0]);
			switch (w[0])
			{
				case "click":
					MethodInfo m = type.GetMethod(member[1]);
					int number;
					// At most one argument is passed: an int when the third word parses as one,
					// else the text itself, so "click A.B 3" passes 3 and "click A.B three" passes
					// "three".
					object[] args = w.Length < 3 ? new object[0] : new[] { int.TryParse(w[2], out number) ? (object)number : w[2] };
					// A static method is called without an instance; any other goes to the first
					// component of that type on an active object, and Active throws when there is
					// none.
					m.Invoke(m.IsStatic ? null : Active(type), args);
					break;
				case "slide": ((Slider)type.GetField(member[1]).GetValue(Active(type))).value = float.Parse(w[2]); break;
				case "key": Engine.PressKey(w[1]); break;
				case "wait":
					// The loop steps seconds divided by the frame time, so "wait 1" runs about 30
					// frames of 1/30 s; it returns without Frame, so a scene loaded in the last
					// step has not had its Start yet.
					for (int i = 0; i < float.Parse(w[1]) / Engine.frameTime; i++) Engine.Step();
					return;
				// The speed is read in km/h and divided by 3.6 into units a second along x, so
				// "speed 108" gives 30; tags match only active objects, so this finds the spawned
				// player car, not its inactive prefab.
				case "speed": GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().velocity = new Vector3(float.Parse(w[1]) / 3.6f, 0, 0); break;
				case "lap": Race().RaceActiveLap = int.Parse(w[1]); break;
				// Only the player's standing changes; the other racers keep theirs, so two racers
				// can share a place.
				case "place": Race().RegisteredRacers.First(r => r.IsPlayer).RacerStanding = int.Parse(w[1]); break;
				case "finish": Race().IsRaceFinished = true; break;
				// show returns before Frame, so looking at the screen lets no time pass.
				case "show": Console.Write(Show()); return;
				default: Console.WriteLine("unknown command"); return;
			}
			// Each other command is followed by a frame, so its effects, such as a scene it
			// loaded, are in place before the next command.
			Frame();
		}
		catch (Exception e)
		{
			// Invoke wraps the game's exception in TargetInvocationException, so the inner message
			// is printed; an unknown type or member also ends here.
			Console.WriteLine("cannot: " + (e.InnerException ?? e).Message);
		}
	}

	/// <summary>The scene's name, then each active object by its path, with the text it shows.</summary>
	public static string Show()
	{
		StringBuilder screen = new StringBuilder(Application.loadedLevelName + "\n");
		foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			string path = g.name;
			for (Transform p = g.transform.parent; p != null; p = p.parent) path = p.gameObject.name + "/" + path;
			Text text = g.GetComponent<Text>();
			// Newlines are written as \n so each object stays on one line; a disabled Text shows
			// no text.
			screen.Append("  " + path + (text != null && text.enabled ? ": " + text.text.Replace("\n", "\\n") : "") + "\n");
		}
		return screen.ToString();
	}

	public static Component Active(Type type)
	{
		Component c = (Component)Object.FindObjectOfType(type);
		if (c == null) throw new InvalidOperationException("no active " + type.Name + " in " + Application.loadedLevelName);
		return c;
	}

	static Race_Manager Race() { return (Race_Manager)Active(typeof(Race_Manager)); }

	/// <summary>One frame, and one more when it loaded a scene, so the new scene has started.</summary>
	static void Frame()
	{
		// A scene loaded in a frame is only woken at its end; the second Step gives its components
		// their Start.
		if (Engine.Step()) Engine.Step();
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.SetActive(active);
		return g;
	}

	static T Add<T>(string name, GameObject parent = null) where T : Component
	{
		// While Build runs, the engine holds back Awake, so fields set after this call are in
		// place when the component wakes, once the whole scene exists.
		return Obj(name, parent).AddComponent<T>();
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>Gives each GameObject field of c still empty a child object of that name.</summary>
	static void Fill(Component c, bool active)
	{
		// Only single GameObject fields still null are filled, so fields set by hand before the
		// call are kept; the active flag decides whether the new children start active.
		foreach (FieldInfo f in c.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.GetValue(c) == null))
			f.SetValue(c, Obj(f.Name, c.gameObject, active));
	}

	static AnimationClip PopUp()
	{
		// A two-second clip whose events call anim_started at its start and anim_ended at its end
		// on each component of the object playing it.
		return new AnimationClip { length = 2f, events = new[] { new AnimationEvent { time = 0f, functionName = "anim_started" }, new AnimationEvent { time = 2f, functionName = "anim_ended" } } };
	}

	static GameObject Options(GameObject parent)
	{
		// The panel starts inactive, so its buttons and sliders, active themselves, stay inactive
		// in the hierarchy until it is shown.
		OptionsPannel options = Obj("OptionsPannel", parent, false).AddComponent<OptionsPannel>();
		options.musicButton = Obj("MusicButton", options.gameObject);
		Label("Label", options.musicButton, "Music On");
		options.soundButton = Obj("SoundButton", options.gameObject);
		Label("Label", options.soundButton, "Sound On");
		options.mainMusicSlider = Add<Slider>("MusicSlider", options.gameObject);
		options.mainSoundSlider = Add<Slider>("SoundSlider", options.gameObject);
		return options.gameObject;
	}

	static GameObject Car(string name, string tag)
	{
		// Cars are inactive prefabs; Instantiate gives active copies that keep the tag and the
		// Rigidbody the speed command moves.
		GameObject car = Obj(name, null, false);
		car.tag = tag;
		car.AddComponent<Rigidbody>();
		return car;
	}

	static void Build(string scene)
	{
		if (scene == GameSettings.MAIN_MENU)
		{
			MenuManager menu = Add<MenuManager>("MenuManager");
			menu.panel = Obj("MainPanel", menu.gameObject);
			menu.optionsPannel = Options(menu.gameObject);
			menu.logginPannel = Obj("LogginPannel", menu.gameObject, false);
			UserManager user = Add<UserManager>("UserManager");
			user.sign_up_button = Obj("SignUpButton", user.gameObject);
			user.nick_name_text = Obj("NickName", user.gameObject, false);
			user._nickname = user.nick_name_text.AddComponent<Text>();
			user.streaming_info = Label("StreamingInfo", user.gameObject);
			Add<BrandingScript>("Branding");
		}
		else if (scene == GameSettings.CAR_SELECTION)
		{
			CarManager cars = Add<CarManager>("CarManager");
			cars.gameCamera = Add<Camera>("Main Camera");
			cars.price = Obj("Price", cars.gameObject);
			Label("Text", cars.price);
			cars.piloat_name = Label("PilotName", cars.gameObject);
			cars.purshase_sound = new AudioClip { name = "purchase" };
			cars.start_engine_sound = new AudioClip { name = "start engine" };
			cars.achivementsButton = Obj("AchievementsButton", cars.gameObject, false);
			cars.achivmentPannel = Obj("AchievementsPannel", cars.gameObject, false);
			Fill(cars.achivmentPannel.AddComponent<AchievementScriptSelector>(), true);
			// Fill must come before the loop, since it makes the car_1 to car_4 objects the loop
			// gives lights to.
			Fill(cars, true);
			foreach (GameObject car in new[] { cars.car_1, cars.car_2, cars.car_3, cars.car_4 })
			{
				car.AddComponent<LightController>();
				Add<Light>("Headlight", car);
				Add<Light>("Headlight", car);
			}
			Label("Cash", null).gameObject.AddComponent<CashUpdater>();
		}
		else if (scene == GameSettings.LEVEL_SELECTION)
		{
			Add<LevelManager>("LevelManager");
			LevelSeter seter = Add<LevelSeter>("LevelSeter");
			seter.levelButtonList = Enumerable.Range(1, 10).Select(i => Obj("Level " + i, seter.gameObject)).ToArray();
			// The ten blocked buttons start inactive, while the ten level buttons start active.
			seter.levelButtonBlockedList = Enumerable.Range(1, 10).Select(i => Obj("Level " + i + " blocked", seter.gameObject, false)).ToArray();
			seter.idnet_loading = Label("IdnetLoading", seter.gameObject, "id.net loading").gameObject;
		}
		else if (scene == GameSettings.LOADING)
		{
			Loader loader = Add<Loader>("Loader");
			loader.text = Label("Text", loader.gameObject);
			// Adding a RectTransform replaces the object's Transform, so this component is the one
			// that moves.
			loader.progress = Obj("ProgressBar").AddComponent<RectTransform>();
			loader.progress.localPosition = new Vector3(-400, 0, 0);
		}
		else if (scene.StartsWith(GameSettings.LEVEL_))
		{
			GameManager gm = Add<GameManager>("GameManager");
			gm.menuPannel = Obj("HUD", gm.gameObject);
			gm.level_name = Label("LevelName", gm.menuPannel);
			gm.timeCounter = Label("Countdown", gm.menuPannel);
			gm.totalTime = Label("Time", gm.menuPannel);
			gm.laps = Label("Laps", gm.menuPannel);
			gm.position = Label("Position", gm.menuPannel);
			gm.speedCounter = Label("Speed", gm.menuPannel);
			gm.pausePannel = Obj("PausePannel", gm.gameObject, false);
			gm.optionsPannel = Options(gm.gameObject);
			gm.wellDonePannel = Obj("WellDonePannel", gm.gameObject, false);
			gm.level_price = Label("Prize", gm.wellDonePannel);
			gm.total_money = Label("TotalMoney", gm.wellDonePannel);
			gm.welldonepanelscoreposition = Obj("Results", gm.wellDonePannel);
			gm.racer_item = Label("RacerItem", null).gameObject;
			gm.racer_item.SetActive(false);

			GameObject player = Car("RGKCar - Player", "Player");
			player.AddComponent<SpeedometerUI>();
			player.AddComponent<SpeedometerUIVehicleConnector>();
			GameObject[] ai = { Car("RGKCar - AI Basic 1", "AI"), Car("RGKCar - AI Basic 2-A", "AI"), Car("RGKCar - AI Basic 3-B", "AI") };
			SetUpLevel setUp = Add<SetUpLevel>("SetUpLevel");
			setUp.guimanager = gm.gameObject;
			foreach (string track in new[] { "a", "b" })
			{
				// Each track's Race_Manager sits on an inactive object, so it spawns no cars until
				// something activates it.
				Race_Manager race = Obj("RacingGameKit_" + track, null, false).AddComponent<Race_Manager>();
				race.HumanRacerPrefab = player;
				race.AIRacerPrefabs = ai;
				GameObject camera = Obj("Camera_" + track, null, false);
				camera.AddComponent<Camera>();
				camera.AddComponent<CameraFilterPack_AAA_SuperComputer>();
				camera.AddComponent<CameraFilterPack_Antialiasing_FXAA>();
				// The fields are found by names built from the track letter: racingGameKit_a,
				// camera_a and so on.
				typeof(SetUpLevel).GetField("racingGameKit_" + track).SetValue(setUp, race.gameObject);
				typeof(SetUpLevel).GetField("camera_" + track).SetValue(setUp, camera);
			}
			// Fill comes after the tracks are set, so it adds inactive children only for
			// SetUpLevel fields still empty.
			Fill(setUp, false);

			GameObject popUp = Obj("AchivmentPannel");
			popUp.AddComponent<Animation>().clip = PopUp();
			AchivmentGUIManager gui = popUp.AddComponent<AchivmentGUIManager>();
			gui.achivment_pannel = popUp;
			Fill(gui, false);
			IaMapPoins map = Add<IaMapPoins>("Minimap");
			Fill(map, true);
			// Fill has made player_dot and dot_1 to dot_3 first; each then gets a Follower.
			foreach (GameObject dot in new[] { map.player_dot, map.dot_1, map.dot_2, map.dot_3 }) dot.AddComponent<Follower>();
			CarSwitcher switcher = Add<CarSwitcher>("CarSwitcher");
			Fill(switcher, false);
			Add<DS_SkinnedDecals>("DS_SkinnedDecals");
		}
		else if (scene == "WellDoneGame")
		{
			WellDoneManager done = Add<WellDoneManager>("WellDoneManager");
			done.notice = Label("Notice", done.gameObject);
			done.totalscore = Label("TotalScore", done.gameObject);
			GameObject popUp = Obj("AchivmentWellDonePannel");
			popUp.AddComponent<Animation>().clip = PopUp();
			AchivmentWellDonePannel panel = popUp.AddComponent<AchivmentWellDonePannel>();
			panel.achievmentPannel = popUp;
			Fill(panel, false);
		}
	}
}
