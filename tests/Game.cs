using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the game as the example does: scenes from its builders, input through its commands.
/// </summary>
internal static class Game
{
	public static void Reset()
	{
		Console.SetOut(TextWriter.Null);
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GameConstants.gamePlayCount = 0;
		GameConstants.firstRateUs = 0;
		GameConstants.alternativeRateUs = 0;
		Engine.SceneLoader = Scenes.Build;
	}

	/// <summary>Loads the scene and runs its first frame.</summary>
	public static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Program.Wait(1 / 60f);
	}

	public static void Level(int level)
	{
		Reset();
		PlayerPrefs.SetInt("Level", level);
		Load("Level_1");
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}

	public static GameObject Find(string name)
	{
		return Program.Find(name);
	}

	public static T Get<T>(string name)
	{
		return Find(name).GetComponent<T>();
	}

	public static HudCameraScript Hud
	{
		get { return Get<HudCameraScript>("Hud Camera"); }
	}

	/// <summary>Puts the chosen truck on the target for a frame.</summary>
	public static void Drive(string target)
	{
		Program.Run("move " + Hud.Truck.name + " \"" + target + "\"");
	}

	public static string Sprite(string name)
	{
		return Get<SpriteRenderer>(name).sprite.name;
	}

	public static string Text(string name)
	{
		return Get<TextMesh>(name).text;
	}
}
