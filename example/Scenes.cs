/*
 * Builds each scene in code when the engine's loader calls Build with a scene name. An unknown
 * name builds nothing, so the scene stays empty after the engine clears it. Small factories create
 * an object at a world position under an optional parent, and some add a BoxCollider, a clicked
 * event, a TextMesh, a tagged main camera or an animation clip with events. The three scene
 * methods then create objects and wire them into the game scripts' public fields. Order inside a
 * method matters where a step reads an earlier one, as Camera.main and the lookups into the level
 * groups do. ClipNames gathers every clip name added so the host can report which clip is playing.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// The engine's part of loading a scene: each scene's objects built in code, with only what the
/// game's scripts look up, each named as the field that points at it. Clickable objects sit at
/// z 1000, in front of the cameras, each at its own x,y.
/// </summary>
public static class Scenes
{
	private const float Front = 1000f;

	/// <summary>The names of the animation clips the scenes add.</summary>
	public static readonly System.Collections.Generic.HashSet<string> ClipNames = new System.Collections.Generic.HashSet<string>();

	/// <summary>
	/// Names must match exactly; all fifteen level groups live in the one scene Level_1.
	/// </summary>
	public static void Build(string name)
	{
		if (name == "Main Menu")
		{
			MainMenu();
		}
		else if (name == "Game Over")
		{
			GameOver();
		}
		else if (name == "Level_1")
		{
			Level();
		}
	}

	/// <summary>
	/// The position is set before the parent is attached, so callers give children absolute
	/// coordinates. For example, exitDialogYesButton repeats its dialog's y of -3.
	/// </summary>
	private static GameObject Make(string name, float x = 0, float y = 0, float z = 0, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform);
		}
		return go;
	}

	/// <summary>
	/// Returns the same object so it can wrap a Make call inline. The engine wakes only objects
	/// active in the hierarchy, so scripts under an inactive object get neither Awake nor Start
	/// until something activates it.
	/// </summary>
	private static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The BoxCollider is what the engine's press raycast hits, so a clickable object needs one.
	/// </summary>
	private static GameObject Button(string name, float x, float y, GameObject parent = null)
	{
		GameObject go = Make(name, x, y, Front, parent);
		go.AddComponent<BoxCollider>();
		return go;
	}

	/// <summary>
	/// Adds the script whose OnMouseDown raises TouchDown_Click_Event; the script also comes with a
	/// collider through Button.
	/// </summary>
	private static GameObject DialogButton(string name, float x, float y, GameObject parent = null)
	{
		GameObject go = Button(name, x, y, parent);
		go.AddComponent<DialogButton>();
		return go;
	}

	/// <summary>
	/// The tag is the value the game's scripts compare, so each tag string must match exactly.
	/// </summary>
	private static GameObject Box(string name, string tag, bool trigger, float x, float y, float z, GameObject parent = null)
	{
		GameObject go = Make(name, x, y, z, parent);
		go.tag = tag;
		BoxCollider box = go.AddComponent<BoxCollider>();
		// Either box being a trigger makes the engine send OnTrigger messages for the pair; two
		// solid boxes get OnCollision messages.
		box.isTrigger = trigger;
		if (trigger)
		{
			// Tall enough to meet a truck and someone on foot on the street.
			box.size = new Vector3(2, 4, 2);
		}
		return go;
	}

	private static GameObject Text(string name, GameObject parent = null)
	{
		GameObject go = Make(name, 0, 0, 0, parent);
		go.AddComponent<TextMesh>();
		return go;
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main is meant to find, and the engine's press raycast goes
	/// through Camera.main.
	/// </summary>
	private static Camera MainCamera(string name)
	{
		GameObject go = Make(name, 0, 5, -10);
		go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	/// <summary>
	/// events is read in pairs of time and method name. (2f, "progressBarFinished") gives one event
	/// at 2 s, and a trailing unpaired element is ignored. Times must be float values such as 2f,
	/// since the cast to float fails on a boxed int.
	/// </summary>
	private static Animation Animated(GameObject go, string clipName, params object[] events)
	{
		AnimationClip clip = new AnimationClip();
		for (int i = 0; i + 1 < events.Length; i += 2)
		{
			clip.AddEvent(new AnimationEvent { time = (float)events[i], functionName = (string)events[i + 1] });
		}
		// An existing Animation is reused, so PizzaBoyModel's two clips end up on one component.
		Animation animation = go.GetComponent<Animation>() ?? go.AddComponent<Animation>();
		animation.AddClip(clip, clipName);
		ClipNames.Add(clipName);
		return animation;
	}

	private static void MainMenu()
	{
		MainCamera("Main Camera");
		GameObject canvas = Make("Canvas");
		Make("Background", 0, 0, 0, canvas);
		Make("Logo", 0, 0, 0, canvas);
		MainMenuScript menu = Make("MainMenu").AddComponent<MainMenuScript>();
		menu.audioSource = menu.gameObject.AddComponent<AudioSource>();
		// Read after MainCamera has created the tagged camera, so Camera.main can resolve to it.
		menu.HudCamera = Camera.main;
		menu.playButton = DialogButton("playButton", 0, 0);
		menu.moreappsButton = DialogButton("moreappsButton", 2, 0);
		menu.feedbackButton = DialogButton("feedbackButton", 4, 0);
		menu.removeAds = DialogButton("removeAds", 6, 0);
		menu.restore = DialogButton("restore", 8, 0);
		menu.newremoveads = DialogButton("newremoveads", 10, 0);
		RemoveAdsInapp store = menu.newremoveads.AddComponent<RemoveAdsInapp>();
		// The lambda captures store, so each press of newremoveads calls BuyProduct on that
		// component with the product id remove_ads.
		menu.newremoveads.GetComponent<DialogButton>().TouchDown_Click_Event += sender => store.BuyProduct("remove_ads");
		menu.exitDialog = Make("exitDialog", 0, -3);
		menu.exitDialogYesButton = DialogButton("exitDialogYesButton", -1, -3, menu.exitDialog);
		menu.exitDialogNoButton = DialogButton("exitDialogNoButton", 1, -3, menu.exitDialog);
	}

	private static void GameOver()
	{
		Camera camera = MainCamera("Main Camera");
		// LevelComplete and the panel levelComplete differ only in case, and Program.Find's exact
		// comparison keeps them apart.
		Make("LevelComplete");
		GameOverScript over = Make("GameOver").AddComponent<GameOverScript>();
		over.effectAudioSource = over.gameObject.AddComponent<AudioSource>();
		over.camera = camera.gameObject;
		// These four panels start inactive, so nothing on them runs until something activates
		// them.
		over.crash = Inactive(Make("crash"));
		over.timeUp = Inactive(Make("timeUp"));
		over.levelComplete = Inactive(Make("levelComplete"));
		over.loading = Inactive(Make("loading"));
		over.buttons = Make("buttons");
		over.restartButton = Button("restartButton", 0, 0, over.buttons);
		over.mainMenuButton = Button("mainMenuButton", 2, 0, over.buttons);
		over.nextButton = Button("nextButton", 4, 0, over.buttons);
		over.earningTxt = Text("earningTxt");
		over.totalEarningTxt = Text("totalEarningTxt");
		over.timeTxt = Text("timeTxt");
		over.levelTxt = Text("levelTxt");
		over.dialog = Make("dialog", 0, -5);
		over.dialogYesButton = Button("dialogYesButton", 0, -5, over.dialog);
		over.dialogNoButton = Button("dialogNoButton", 2, -5, over.dialog);
		over.dialogFeedbackButton = Button("dialogFeedbackButton", 4, -5, over.dialog);
		over.newremoveadsgp = Make("newremoveadsgp");
	}

	private static void Level()
	{
		// This camera object is named MainCamera without a space, unlike the other scenes, but it
		// gets the same tag. Both follow scripts sit on this one object.
		Camera mainCamera = MainCamera("MainCamera");
		mainCamera.gameObject.AddComponent<SmoothFollowCSharp>();
		EVP.VehicleCameraController follow = mainCamera.gameObject.AddComponent<EVP.VehicleCameraController>();

		GameObject hudCamera = Make("Hud Camera", 0, 0, -10);
		HudCameraScript hud = hudCamera.AddComponent<HudCameraScript>();
		hud.HudCamera = hudCamera.AddComponent<Camera>();
		Inactive(Make("switchControl", 0, 0, 0, hudCamera));
		hud.hudObj = Make("hudObj");
		hud.pauseButton = Button("pauseButton", 0, 60, hud.hudObj);
		hud.lightButton = Button("lightButton", 2, 60, hud.hudObj);
		hud.raceButton = Button("raceButton", 4, 60, hud.hudObj);
		hud.breakButton = Button("breakButton", 6, 60, hud.hudObj);
		hud.gearButton = Button("gearButton", 8, 60, hud.hudObj);
		hud.nitroButton = Button("nitroButton", 10, 60, hud.hudObj);
		// Each HUD button gets a SpriteRenderer, so the show command reports a sprite for it.
		foreach (GameObject button in new[] { hud.lightButton, hud.raceButton, hud.breakButton, hud.gearButton, hud.nitroButton, hud.pauseButton })
		{
			button.AddComponent<SpriteRenderer>();
		}
		hud.pauseMenu = Inactive(Make("pauseMenu"));
		hud.pauseResumeButton = Button("pauseResumeButton", 0, 64, hud.pauseMenu);
		hud.pauseMainMenuButton = Button("pauseMainMenuButton", 2, 64, hud.pauseMenu);
		hud.pauseRestartButton = Button("pauseRestartButton", 4, 64, hud.pauseMenu);
		// progressBar starts inactive. Its ShowProgress clip fires progressBarFinished at 2 s, and
		// AnimationEventsScript passes that on through progressBarFinished_Event.
		hud.progressBar = Inactive(Make("progressBar"));
		hud.progressBar.AddComponent<AnimationEventsScript>();
		Animated(hud.progressBar, "ShowProgress", 2f, "progressBarFinished");
		hud.objectiveDialog = Make("objectiveDialog", 0, -5);
		hud.objectiveDialog.AddComponent<SpriteRenderer>();
		Text("objectiveDialogText", hud.objectiveDialog);
		hud.levelStrip = Make("levelStrip", -8);
		hud.levelStrip.AddComponent<SpriteRenderer>();
		hud.lifesNumber = Text("lifesNumber");
		// This field holds the TextMesh component, not its object.
		hud.objectiveTextpause = Text("objectiveTextpause").GetComponent<TextMesh>();
		hud.timeBar = Make("timeBar");
		hud.shifControl = Make("shifControl");
		hud.objectiveText = Make("objectiveText");
		hud.insideView = Make("insideView");
		hud.outsideView = Make("outsideView");
		hud.checkListDialog = Make("checkListDialog");
		hud.objectiveCheck = Make("objectiveCheck");
		hud.controls = Make("controls");
		Make("life and time");

		GameObject trucks = Make("MonsterTrucks");
		GameObject[] truck = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			// The four trucks start inactive at z -100 and share the tag Truck.
			truck[i] = Inactive(Box("Truck" + (i + 1), "Truck", false, 0, 1, -100, trucks));
			// A kinematic Rigidbody counts as a body for the engine's contact check, so the
			// trucks' boxes produce contact messages.
			truck[i].AddComponent<Rigidbody>().isKinematic = true;
			truck[i].AddComponent<VehicleControl>();
			truck[i].AddComponent<CollisionDetection>().hudCamera = hudCamera;
			truck[i].AddComponent<TruckFlipDetection>();
			truck[i].AddComponent<SwitchController>();
			// Every truck gets the one follow controller from the main camera, so whichever truck
			// is active can claim it.
			truck[i].AddComponent<EVPCameraAssign>().EvpVehicleCameraController = follow;
			truck[i].AddComponent<playCarCrashSound>();
			truck[i].AddComponent<setStartLocation>();
		}
		hud.Truck1 = truck[0];
		hud.Truck2 = truck[1];
		hud.Truck3 = truck[2];
		hud.Truck4 = truck[3];
		GameObject cube = Make("Cube");
		// Sixteen start points, Start0 to Start15, along x from 0 to 75 in steps of 5 under Cube.
		for (int i = 0; i <= 15; i++)
		{
			Make("Start" + i, i * 5, 1, -100, cube);
		}
		hud.TruckLights1 = Make("TruckLights1");
		hud.TruckLights2 = Make("TruckLights2");
		hud.TruckLights3 = Make("TruckLights3");
		hud.TruckLights4 = Make("TruckLights4");
		hud.OutSideCamera = Make("OutSideCamera");
		hud.OutSideCamera.AddComponent<SimpleSmoothFollow>();
		hud.mapCamera = Make("mapCamera");
		// The street is a solid box, so a contact with it sends collision messages, not trigger
		// messages.
		Box("Street", "Street", false, 0, -1, 0).GetComponent<BoxCollider>().size = new Vector3(4000, 2, 4000);

		LevelController levels = Make("LevelController").AddComponent<LevelController>();
		levels.hudCamera = hudCamera;
		// One flag per level, indexed 0 to 14 for Level1 to Level15.
		levels.loadingLevels = new bool[15];
		string[] stops = { "StartingStop", "GasStation", "Repair", "Sleep", "EndingStop" };
		string[] stopTags = { "startPosition", "gasStation", "repairShop", "sleepingPosition", "endPosition" };
		for (int level = 1; level <= 15; level++)
		{
			GameObject parent = Make("Level" + level, 0, 0, 0, levels.gameObject);
			// A plain position, which LevelController skips.
			Make("StartPosition", 0, 1, 100, parent);
			for (int i = 0; i < stops.Length; i++)
			{
				// Each level's five stops are triggers along x at 20, 40, 60, 80 and 100, with z
				// 100. Stops and tags pair by index: for i = 2, Repair at x 60 is tagged
				// repairShop.
				Box(stops[i], stopTags[i], true, (i + 1) * 20, 1, 100, parent);
			}
		}
		// The stop variants: the truck's start animation, and the two unloading ends.
		levels.transform.Find("Level13").Find("StartingStop").gameObject.tag = "startPosition1";
		levels.transform.Find("Level14").Find("EndingStop").gameObject.tag = "endPosition1";
		levels.transform.Find("Level15").Find("EndingStop").gameObject.tag = "endPosition2";
		MapScript map = Make("Map").AddComponent<MapScript>();
		map.level = levels.gameObject;
		// The five map markers sit together at y 30 under Map; MapScript gets them only through
		// these fields.
		map.startingPosition = Make("startingPosition", 0, 30, 0, map.gameObject);
		map.endingPosition = Make("endingPosition", 0, 30, 0, map.gameObject);
		map.gasStation = Make("gasStation", 0, 30, 0, map.gameObject);
		map.sleepingPoint = Make("sleepingPoint", 0, 30, 0, map.gameObject);
		map.repairShop = Make("repairShop", 0, 30, 0, map.gameObject);

		GameObject objectives = Make("Objectives");
		objectives.tag = "Objectives";
		hud.tObjectives = objectives.AddComponent<TargetObjectives>();
		string[] places = { "Shopping mall", "Petrol Pump", "Service Station", "Hospital", "Destination", "Destination1" };
		for (int level = 1; level <= 15; level++)
		{
			// Each group starts inactive. Level n holds n - 1 place boxes tagged carstolen and
			// then an EndingStop at x (n - 1) * 20. Level 3 gives Shopping mall at x 0, Petrol
			// Pump at x 20 and EndingStop at x 40.
			GameObject group = Inactive(Make("Objectives" + level, 0, 0, 0, objectives));
			for (int i = 0; i < level - 1; i++)
			{
				// i % places.Length wraps after six places, so from level 8 on a group holds two
				// boxes with the same name.
				Box(places[i % places.Length], "carstolen", true, i * 20, 1, 300, group);
			}
			Box("EndingStop", "endPosition", true, (level - 1) * 20, 1, 300, group);
		}
		GameObject pizzas = Make("PizzaAnimations");
		for (int i = 1; i <= 3; i++)
		{
			Make("Pizza" + i, 0, 0, 0, pizzas);
		}
		GameObject strip = Make("Objective");
		Text("ObjectiveText", strip);
		strip.AddComponent<ObjectivesText>().hudcamera = hudCamera;
		// ObjectiveAnimation fires animstart at 0 s and animEnd at 2 s on the Objective object.
		Animated(strip, "ObjectiveAnimation", 0f, "animstart", 2f, "animEnd");

		Box("CarStolen", "carstolen", true, 20, 1, 0);
		Box("PoliceChase", "policechase", true, 40, 1, 0);
		Box("Cargo", "cargodel", true, 60, 1, 0);
		// Hurdle is solid, while WalkersTrigger shares its tag Hardle as a trigger.
		Box("Hurdle", "Hardle", false, 80, 1, 0);
		GameObject walkers = Make("Walkers", 100, 1, 0);
		walkers.AddComponent<Way_Points>();
		Box("WalkersTrigger", "Hardle", true, 100, 1, 0, walkers);
		Make("Walker", 100, 1, 0, walkers).AddComponent<Animator>();
		Box("Building", "Untagged", false, 120, 1, 0).AddComponent<BuildingColliderDetection>();
		GameObject thief = Make("Thief", 160, 1, 0);
		GameObject police = Box("PoliceCar", "policecar", false, 140, 1, 0);
		police.AddComponent<NavMeshAgent>();
		gangsterChase chase = police.AddComponent<gangsterChase>();
		chase.target = thief.transform;
		// The chase starts disabled. The engine starts and updates only enabled behaviours, so the
		// police car stays put until the chase is switched on. The chase then heads for Thief
		// every frame.
		chase.enabled = false;
		police.AddComponent<SmoothFollowCSharp>().enabled = false;
		police.AddComponent<AudioSource>().enabled = false;
		// Carton starts above the street with a non-kinematic Rigidbody, so its contacts are
		// reported.
		GameObject carton = Box("Carton", "Untagged", false, 60, 5, 60);
		carton.AddComponent<cartonCollision>();
		carton.AddComponent<Rigidbody>();

		Transform[] goals = { Make("Goal1", 200, 1, 50).transform, Make("Goal2", 250, 1, 50).transform, Make("Goal3", 300, 1, 50).transform };
		GameObject traffic = Box("TrafficCar", "Traffic", false, 200, 1, 0);
		traffic.AddComponent<NavMeshAgent>();
		// Both traffic cars share the one goals array, so a change to it reaches both.
		traffic.AddComponent<NavMashTarget>().Goal = goals;
		traffic.AddComponent<Rigidbody>().isKinematic = true;
		// Spin has no events; it is added only so the Wheel has a clip.
		Animated(Make("Wheel", 200, 1, 0, traffic), "Spin");
		GameObject traffic2 = Box("TrafficCar2", "Traffic", false, 300, 1, 0);
		traffic2.AddComponent<NavMeshAgent>();
		traffic2.AddComponent<NavMashTarget>().Goal = goals;
		traffic2.AddComponent<Rigidbody>().isKinematic = true;
		// The van has no collider, so it never takes part in contacts.
		GameObject van = Make("Van", 220, 1, 20);
		van.AddComponent<NavMeshAgent>();
		van.AddComponent<targetOnly>().target = goals[0];

		GameObject pizzaBoy = Box("PizzaBoy", "Untagged", false, -50, 0, 0);
		JoyStickCharacter walker = pizzaBoy.AddComponent<JoyStickCharacter>();
		AnimatioAndObjectivesControl delivery = pizzaBoy.AddComponent<AnimatioAndObjectivesControl>();
		delivery.objectives = hud.tObjectives;
		delivery.hud = hud.hudObj;
		delivery.hCameraScript = hudCamera;
		// The kinematic body lets the pizza boy's box take part in contacts. The model he moves
		// carries its own non-kinematic Rigidbody.
		pizzaBoy.AddComponent<Rigidbody>().isKinematic = true;
		walker.CharacterToMove = Make("PizzaBoyModel", -50, 0, 0);
		walker.CharacterToMove.AddComponent<Rigidbody>();
		Animated(walker.CharacterToMove, "Run", 1f, "footstep");
		Animated(walker.CharacterToMove, "Standby", 1f, "idle");
		walker.moveJoystickObject = Button("Joystick", -10, 60);
		walker.moveJoystickObject.AddComponent<JoyStick>();
		// JumpButton has no handler attached here.
		DialogButton("JumpButton", -12, 60);
		Make("PizzaBoy_Anims");
		Make("PizzaAnimControl").AddComponent<PizzaAnimOpenOrClose>();
	}
}
