/*
 * Plays through levels of the truck game by loading a level with Game.Level, moving time forward
 * with Program.Wait, and pressing HUD buttons or entering triggers through Game.Run and
 * Game.Drive. Each test then checks HUD fields, which objects are active, PlayerPrefs and the
 * loaded scene name. The tests share the running game's global state, such as Time.timeScale,
 * PlayerPrefs and the loaded scene. Each test therefore begins by loading a level itself, and any
 * test that touches HUD buttons first waits HudBack.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class LevelTests
{
	// The objective strip hides the HUD camera for the level's first 2 s.
	private const float HudBack = 2.1f;

	[Fact]
	public void LevelStartSetsTimeLivesTextTruckAndControls()
	{
		// Truck2 is the one that would be freed whichever truck was chosen.
		do
		{
			Game.Level(3);
		}
		while (Game.Hud.Truck == Game.Hud.Truck2);
		HudCameraScript hud = Game.Hud;
		Assert.Equal(175f, hud.totalTime);
		Assert.Equal(5, hud.lifes);
		Assert.Equal("Drive the truck\nrefill the fuel.", Game.Text("objectiveTextpause"));
		// Exactly one of the four truck objects may be active, and the next line checks that it is
		// the chosen one.
		Assert.Single(Array.FindAll(new[] { hud.Truck1, hud.Truck2, hud.Truck3, hud.Truck4 }, t => t.activeSelf));
		Assert.True(hud.Truck.activeSelf);
		Assert.Equal("l3", Game.Sprite("levelStrip"));
		// At 2.9 s the controls are still hidden and the truck's rigidbody is kinematic; by 3.1 s
		// both have switched, so the handover happens between those two times.
		Program.Wait(2.9f);
		Assert.False(Game.Find("controls").activeSelf);
		Assert.True(hud.Truck.GetComponent<Rigidbody>().isKinematic);
		Program.Wait(0.2f);
		Assert.True(Game.Find("controls").activeSelf);
		Assert.False(hud.Truck.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void CountdownEarningsAndTimeUp()
	{
		Game.Level(1);
		Program.Wait(HudBack);
		HudCameraScript hud = Game.Hud;
		// Each fraction of totalTime left maps to an earning band: 0.65 gives 150, 0.5 gives 120,
		// 0.3 gives 90 and 0.9 gives 200. A single 1/60 s step is enough for the HUD to recompute
		// earning.
		float[] left = { 0.65f, 0.5f, 0.3f, 0.9f };
		int[] earning = { 150, 120, 90, 200 };
		for (int i = 0; i < left.Length; i++)
		{
			hud.mytime = hud.totalTime * left[i];
			Program.Wait(1 / 60f);
			Assert.Equal(earning[i], hud.earning);
		}
		// Letting mytime reach zero ends the run as TimeUp and stores zero for both Earning and
		// Time.
		hud.mytime = 0;
		Program.Wait(1 / 60f);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("TimeUp", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(0, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(0, PlayerPrefs.GetInt("Time"));
	}

	[Fact]
	public void HurdleTakesOneLifePerCooldownAndTheLastEndsTheLevel()
	{
		Game.Level(1);
		Program.Wait(HudBack);
		// Neither this hit nor the repeat after Start1 lowers lifes straight away. After the 1.3 s
		// wait, with lifes forced to 1, the next hit ends the level as a Crash.
		Game.Drive("Hurdle");
		Assert.Equal(5, Game.Hud.lifes);
		Game.Drive("Start1");
		Game.Drive("Hurdle");
		Assert.Equal(5, Game.Hud.lifes);
		Game.Drive("Start1");
		Program.Wait(1.3f);
		Game.Hud.lifes = 1;
		Game.Drive("Hurdle");
		Program.Wait(1 / 60f);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
	}

	[Fact]
	public void PauseMenuAndLightButtons()
	{
		Game.Level(1);
		Program.Wait(HudBack);
		// The lights object's name comes from the truck's name, so "Truck1" becomes
		// "TruckLights1".
		GameObject lights = Game.Find(Game.Hud.Truck.name.Replace("Truck", "TruckLights"));
		Game.Run("click lightButton");
		Assert.Equal("HeadlightOff", Game.Sprite("lightButton"));
		Assert.False(lights.activeSelf);
		Game.Run("click lightButton");
		Assert.Equal("HeadlightOn", Game.Sprite("lightButton"));
		Assert.True(lights.activeSelf);
		// Pausing sets timeScale to 0 and swaps hudObj for pauseMenu; resuming reverses both.
		Game.Run("click pauseButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Game.Find("pauseMenu").activeSelf);
		Assert.False(Game.Find("hudObj").activeSelf);
		Game.Run("click pauseResumeButton");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Game.Find("pauseMenu").activeSelf);
		Assert.True(Game.Find("hudObj").activeSelf);
		// Game.Run runs its commands in order, so the pause menu is open before the restart button
		// is clicked.
		Game.Run("click pauseButton", "click pauseRestartButton");
		Assert.Equal("Level_1", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Game.Find("pauseMenu").activeSelf);
		Program.Wait(HudBack);
		// The "wait 0.1" gives the main menu scene time to load, and that scene is expected to
		// leave timeScale at 0.2.
		Game.Run("click pauseButton", "click pauseMainMenuButton", "wait 0.1");
		Assert.Equal("Main Menu", Application.loadedLevelName);
		Assert.Equal(0.2f, Time.timeScale);
	}

	[Fact]
	public void RaceAndGearTouches()
	{
		Game.Level(1);
		Program.Wait(HudBack);
		// The race sprite changes on touch begin and changes back on touch end.
		Game.Run("touch raceButton began");
		Assert.Equal("Race1", Game.Sprite("raceButton"));
		Game.Run("touch raceButton ended");
		Assert.Equal("Race", Game.Sprite("raceButton"));
		// Each ended touch on the gear button toggles direction: the first sets reverse (-1) with
		// Gear3, the second sets forward (1) with Gear1.
		Game.Run("touch gearButton ended");
		Assert.Equal(-1f, Game.Hud.direction);
		Assert.Equal("Gear3", Game.Sprite("gearButton"));
		Game.Run("touch gearButton ended");
		Assert.Equal(1f, Game.Hud.direction);
		Assert.Equal("Gear1", Game.Sprite("gearButton"));
	}

	[Fact]
	public void OnlyTheCurrentStopFillsTheProgressBarThenTheNextStopAndItsTextShow()
	{
		Game.Level(1);
		// Driving into Cargo is not the current stop, so it must not show the progress bar.
		Game.Drive("Cargo");
		Assert.False(Game.Find("progressBar").activeSelf);
		Game.Drive("Level1/StartingStop");
		Assert.True(Game.Find("progressBar").activeSelf);
		// About 2 s at the current stop fills the bar and sets startPosition. The next stop,
		// GasStation, appears about 3 s after that, and its dialog text changes 2 s later.
		Program.Wait(2.1f);
		Assert.True(Game.Hud.startPosition);
		Assert.False(Game.Find("progressBar").activeSelf);
		Assert.False(Game.Find("Level1/StartingStop").activeSelf);
		Assert.False(Game.Find("Level1/GasStation").activeSelf);
		Program.Wait(3.1f);
		Assert.True(Game.Find("Level1/GasStation").activeSelf);
		Assert.Equal("Drive to Fuel Depot to Get Fuel", Game.Text("objectiveDialog/objectiveDialogText"));
		Program.Wait(2f);
		Assert.Equal("Current Objective Achieved", Game.Text("objectiveDialog/objectiveDialogText"));
	}

	[Fact]
	public void OnlyTheCurrentEndStopCompletesTheLevelWithTheEarningsOfItsTimeBand()
	{
		Game.Level(4);
		// This end stop is not yet the current objective, so level 4 keeps running. Its scene is
		// still named Level_1.
		Game.Drive("Objectives4/EndingStop");
		Program.Wait(4f);
		Assert.Equal("Level_1", Application.loadedLevelName);
		LevelController levels = Game.Get<LevelController>("LevelController");
		// Four calls move the objective forward to level 4's end stop.
		for (int i = 0; i < 4; i++)
		{
			levels.enableNextObjective();
		}
		HudCameraScript hud = Game.Hud;
		// With 65% of the time left, the band pays 150, matching the countdown test. The Time pref
		// stores lapsetime truncated to an int.
		hud.mytime = hud.totalTime * 0.65f;
		Game.Drive("Level4/EndingStop");
		Program.Wait(2.1f);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(150, PlayerPrefs.GetInt("Earning"));
		Assert.InRange(hud.lapsetime, 66f, 67f);
		Assert.Equal((int)hud.lapsetime, PlayerPrefs.GetInt("Time"));
	}

	[Fact]
	public void ObjectivesAdvanceTheStripUntilTheTarget()
	{
		Game.Level(2);
		TargetObjectives objectives = Game.Get<TargetObjectives>("Objectives");
		Assert.Equal("Take goods to Shopping Mall", Game.Text("ObjectiveText"));
		Game.Drive("Shopping mall");
		Assert.Equal("Park the Vehicle", Game.Text("ObjectiveText"));
		Assert.False(objectives.isTargetAchieved);
		// The end stop counts as the second objective and marks the target as achieved.
		Game.Drive("Objectives2/EndingStop");
		Program.Wait(1 / 60f);
		Assert.Equal(2, objectives.count);
		Assert.True(objectives.isTargetAchieved);
		// The strip hides the HUD for 2 s, then the delay timer runs.
		Program.Wait(3.5f);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("LevelComplete", PlayerPrefs.GetString("GameOver"));
	}

	[Fact]
	public void PizzaDeliveryPausesTheHudThenCounts()
	{
		Game.Level(2);
		TargetObjectives objectives = Game.Get<TargetObjectives>("Objectives");
		// Moving PizzaBoy into Cargo shows the pizza and hides the HUD. The delivery is counted
		// only once the HUD comes back, between 2.9 s and 3.1 s.
		Game.Run("move PizzaBoy Cargo");
		Assert.True(Game.Find("Pizza1").activeSelf);
		Assert.False(Game.Find("hudObj").activeSelf);
		Program.Wait(2.9f);
		Assert.Equal(0, objectives.count);
		Program.Wait(0.2f);
		Assert.True(Game.Find("hudObj").activeSelf);
		Assert.Equal(1, objectives.count);
		// The second delivery, at CarStolen, is counted at once.
		Game.Run("move PizzaBoy CarStolen");
		Assert.Equal(2, objectives.count);
	}

	[Fact]
	public void CarStolenAndPoliceChaseTriggers()
	{
		Game.Level(1);
		// The CarStolen trigger shows switchControl and deactivates itself, so it fires only once.
		Game.Drive("CarStolen");
		Assert.True(Game.Find("Hud Camera/switchControl").activeSelf);
		Assert.False(Game.Find("CarStolen").activeSelf);
		// The chase turns on the police car's chase, follow and audio components and turns off the
		// main camera's follow.
		Game.Drive("PoliceChase");
		Assert.True(Game.Get<gangsterChase>("PoliceCar").enabled);
		Assert.True(Game.Get<SmoothFollowCSharp>("PoliceCar").enabled);
		Assert.True(Game.Get<AudioSource>("PoliceCar").enabled);
		Assert.False(Game.Get<SmoothFollowCSharp>("MainCamera").enabled);
		Program.Wait(1f);
		// After 1 s the police agent is heading for the Thief's position and has moved beyond x =
		// 140.
		Assert.Equal(Game.Find("Thief").transform.position, Game.Get<NavMeshAgent>("PoliceCar").destination);
		Assert.True(Game.Find("PoliceCar").transform.position.x > 140f);
	}

	[Fact]
	public void PoliceCrashEndsWithNoEarning()
	{
		Game.Level(1);
		// The stored earning is preset so the test can see the crash reset it to zero.
		Game.Run("pref Earning 150");
		Game.Drive("PoliceCar");
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(0, PlayerPrefs.GetInt("Earning"));
	}

	[Fact]
	public void WalkersHaltInsideTheirTriggerAndOnlyThePathResumes()
	{
		Game.Level(1);
		// Entering the walkers' trigger stops both the path and the animation. Driving to Start1
		// restores the path but leaves the Animator off.
		Game.Drive("WalkersTrigger");
		Assert.False(Game.Get<Way_Points>("Walkers").enabled);
		Assert.False(Game.Get<Animator>("Walker").enabled);
		Assert.False(Game.Find("progressBar").activeSelf);
		Game.Drive("Start1");
		Assert.True(Game.Get<Way_Points>("Walkers").enabled);
		Assert.False(Game.Get<Animator>("Walker").enabled);
	}

	[Fact]
	public void CartonOnTheStreetEndsTheLevelAfterItsFallWithNoEarning()
	{
		Game.Level(1);
		// The carton's fall takes between 1.4 s and 1.6 s before the crash. The crash zeroes
		// Earning but leaves TotalEarning at 1000.
		Game.Run("pref Earning 200", "pref TotalEarning 1000", "move Carton Street", "wait 1.4");
		Assert.Equal("Level_1", Application.loadedLevelName);
		Program.Wait(0.2f);
		Assert.Equal("Game Over", Application.loadedLevelName);
		Assert.Equal("Crash", PlayerPrefs.GetString("GameOver"));
		Assert.Equal(0, PlayerPrefs.GetInt("Earning"));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalEarning"));
	}

	[Fact]
	public void FlippedTruckIsRightedAndLiftedAfterTwoSeconds()
	{
		Game.Level(1);
		Transform truck = Game.Hud.Truck.transform;
		// Turning 180 degrees about x flips the truck. At 1.9 s it is still upside down at y = 1;
		// by 2.1 s it sits 10 units higher with its rotation reset. The final argument to
		// Assert.Equal is the number of decimal places compared.
		Game.Run("turn " + truck.name + " 180 0 0", "wait 1.9");
		Assert.Equal(1f, truck.position.y, 3);
		Assert.Equal(-1f, truck.TransformDirection(Vector3.up).y, 3);
		Program.Wait(0.2f);
		Assert.Equal(11f, truck.position.y, 3);
		Assert.Equal(Quaternion.identity, truck.rotation);
	}

	[Fact]
	public void WaypointsShowOneAtATime()
	{
		Game.Level(1);
		LevelController levels = Game.Get<LevelController>("LevelController");
		string[] stops = { "StartingStop", "GasStation", "Repair", "Sleep", "EndingStop" };
		Assert.True(Game.Find("Level1/StartPosition").activeSelf);
		// The loop runs six times, and stop i must be active once i < shown, so each call adds the
		// next stop while earlier ones stay visible. The sixth call goes past the last stop, and
		// waypointIndex stays at 4, the last of the five indices.
		for (int shown = 1; shown <= stops.Length + 1; shown++)
		{
			for (int i = 0; i < stops.Length; i++)
			{
				Assert.Equal(i < shown, Game.Find("Level1/" + stops[i]).activeSelf);
			}
			levels.enableNextObjective();
		}
		Assert.Equal(4, levels.waypointIndex);
	}

	[Fact]
	public void MapMarksActiveStopsAndTheEndOnceAllAreDone()
	{
		Game.Level(1);
		GameObject marker = Game.Find("startingPosition");
		Vector3 stop = Game.Find("Level1/StartingStop").transform.position;
		Assert.True(marker.activeSelf);
		// The map marker keeps the stop's x and z and is placed at height 30.
		Assert.Equal(new Vector3(stop.x, 30, stop.z), marker.transform.position);
		Assert.False(Game.Find("gasStation").activeSelf);
		Assert.False(Game.Find("endingPosition").activeSelf);
		Game.Drive("Level1/StartingStop");
		Program.Wait(5.2f);
		Assert.False(marker.activeSelf);
		Assert.True(Game.Find("gasStation").activeSelf);
		HudCameraScript hud = Game.Hud;
		// The end marker appears only once all four stop flags are true, so setting sleepStation
		// last is what turns it on.
		hud.startPosition = hud.gasStation = hud.repairShop = true;
		Program.Wait(0.1f);
		Assert.False(Game.Find("endingPosition").activeSelf);
		hud.sleepStation = true;
		Program.Wait(0.1f);
		Assert.True(Game.Find("endingPosition").activeSelf);

		// Level 0 shows none of the map markers.
		Game.Level(0);
		foreach (string name in new[] { "startingPosition", "endingPosition", "gasStation", "repairShop", "sleepingPoint" })
		{
			Assert.False(Game.Find(name).activeSelf);
		}
	}

	[Fact]
	public void TrafficPicksNewGoalsStopsForTrucksAndVanHeadsForGoalOne()
	{
		Game.Level(1);
		NavMeshAgent agent = Game.Get<NavMeshAgent>("TrafficCar");
		Vector3 goal = agent.destination;
		// Placing the traffic car at its goal makes it choose a new destination within 1 s.
		Game.Find("TrafficCar").transform.position = goal;
		Program.Wait(1f);
		Assert.NotEqual(goal, agent.destination);
		// A truck in the traffic car's path stops it and its wheel animation; moving the truck
		// away lets both resume.
		Game.Drive("TrafficCar");
		Vector3 stopped = agent.transform.position;
		Program.Wait(0.5f);
		Assert.Equal(stopped, agent.transform.position);
		Assert.False(Game.Get<Animation>("Wheel").enabled);
		Game.Drive("Start1");
		Program.Wait(0.5f);
		Assert.NotEqual(stopped, agent.transform.position);
		Assert.True(Game.Get<Animation>("Wheel").enabled);
		Assert.Equal(Game.Find("Goal1").transform.position, Game.Get<NavMeshAgent>("Van").destination);
	}

	[Fact]
	public void JoystickWalksAndJumpLifts()
	{
		Game.Level(1);
		Transform boy = Game.Find("PizzaBoy").transform;
		Animation model = Game.Get<Animation>("PizzaBoyModel");
		// Dragging forward moves the boy past z = 2 in 0.5 s while Run plays. Dragging sideways
		// only rotates him and does not move him.
		Game.Run("press Joystick", "drag 0 1", "wait 0.5");
		Assert.True(boy.position.z > 2f);
		Assert.True(model.IsPlaying("Run"));
		Game.Run("release");
		Assert.True(model.IsPlaying("Standby"));
		Vector3 standing = boy.position;
		Game.Run("press Joystick", "drag 1 0", "wait 0.5", "release");
		Assert.Equal(standing, boy.position);
		Assert.NotEqual(Quaternion.identity, boy.rotation);
		Game.Run("click JumpButton");
		Assert.True(boy.position.y > 0f);
		// Presses in the air add nothing: one jump peaks below 1 / (2 x 13).
		Game.Run("click JumpButton", "click JumpButton");
		Assert.True(boy.position.y < 0.038f);
		// After standing a while, a fall starts from rest.
		Program.Wait(2f);
		boy.position = boy.position + Vector3.up * 10;
		Program.Wait(1 / 60f);
		// Starting from rest, a single frame of falling drops the boy by less than 0.1.
		Assert.True(boy.position.y > 9.9f);
	}

	[Fact]
	public void CameraFollowsTheChosenTruckFromTheLevelsStart()
	{
		Game.Level(4);
		GameObject truck = Game.Hud.Truck;
		// The chosen truck starts at Start4, and the camera follows its transform using the centre
		// of mass.
		Assert.Equal(Game.Find("Start4").transform.position, truck.transform.position);
		EVP.VehicleCameraController follow = Game.Get<EVP.VehicleCameraController>("MainCamera");
		Assert.Same(truck.transform, follow.target);
		Assert.True(follow.followCenterOfMass);
	}

	[Fact]
	public void PizzaAnimsHideAndObjectiveStripHidesTheHudForItsLength()
	{
		Game.Level(1);
		// At the start of the level the pizza animations are hidden and the HUD camera is off. The
		// HUD camera is back on by 2 s.
		Assert.False(Game.Find("PizzaBoy_Anims").activeSelf);
		Assert.False(Game.Find("Hud Camera").activeSelf);
		Program.Wait(2f);
		Assert.True(Game.Find("Hud Camera").activeSelf);
	}
}
