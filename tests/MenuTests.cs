/*
 * Drives the menu and game-over scenes through scripted key, click, pref and wait commands. It
 * checks dialog visibility, collider enabling, time scale, saved preferences and scene changes.
 * Console output is captured to observe URL opening and store results. PlayerPrefs and
 * GameConstants values carry across steps, so each test starts with Game.Reset and later
 * assertions depend on state left by earlier steps.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuExitDialogFeedbackPlayAndRemoveAds()
	{
		Game.Reset();
		Game.Load("Main Menu");
		// The main menu runs at a slowed time scale, and leaving it through Play restores 1.
		Assert.Equal(0.2f, Time.timeScale);
		Game.Run("key Escape");
		Assert.True(Game.Find("exitDialog").activeSelf);
		// While the exit dialog is open, the canvas's second child is hidden and the buttons stop
		// taking clicks.
		Assert.False(Game.Find("Canvas").transform.GetChild(1).gameObject.activeSelf);
		Assert.False(Game.Get<BoxCollider>("playButton").enabled);
		Game.Run("click exitDialogNoButton");
		Assert.False(Game.Find("exitDialog").activeSelf);
		Assert.True(Game.Find("Canvas").transform.GetChild(1).gameObject.activeSelf);
		Assert.True(Game.Get<BoxCollider>("feedbackButton").enabled);
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Game.Run("click feedbackButton");
		Assert.Contains("OpenURL mailto:", output.ToString());
		Game.Run("click playButton");
		Assert.Equal("Level Selection", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);

		Game.Load("Main Menu");
		// The wait lets the menu react to the preference set after the scene loaded.
		Game.Run("pref RemoveAds 1", "wait 0.1");
		Assert.False(Game.Find("removeAds").activeSelf);
		Assert.False(Game.Find("newremoveads").activeSelf);
	}

	[Fact]
	public void RemoveAdsStaysUnpaidUntilTheStoreReportsSuccess()
	{
		Game.Reset();
		Game.Load("Main Menu");
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Game.Run("click newremoveads", "wait 0.1");
		Assert.Contains("Store: remove_ads not purchased", output.ToString());
		// A failed purchase leaves the flag at 0, and only the success listener sets it.
		Assert.Equal(0, PlayerPrefs.GetInt("RemoveAds"));
		Assert.True(Game.Find("removeAds").activeSelf);
		Game.Get<MainMenuScript>("MainMenu").StoreSuccessfullEventListener("remove_ads");
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAds"));
		Assert.False(Game.Find("removeAds").activeSelf);
	}

	private static void GameOver(string outcome, int level, int unlocked = 0)
	{
		// Sets the outcome, level and unlocked level that the Game Over scene reads, then loads
		// it.
		Game.Run("pref GameOver " + outcome, "pref Level " + level, "pref UnlockedLevel " + unlocked);
		Game.Load("Game Over");
	}

	[Fact]
	public void GameOverScreenUnlocksStoresAndOffersNext()
	{
		Game.Reset();
		Game.Run("pref TotalEarning 500", "pref Earning 120", "pref Time 87");
		GameOver("LevelComplete", 3, 3);
		// Completing level 3 with 3 unlocked raises it to 4, and 500 + 120 gives the 620 total.
		Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
		Assert.Equal(620, PlayerPrefs.GetInt("TotalEarning"));
		Assert.Equal(" 620 $", Game.Text("totalEarningTxt"));
		Assert.Equal(" 120 $", Game.Text("earningTxt"));
		Assert.Equal(" 87 Sec", Game.Text("timeTxt"));
		Assert.Equal("3", Game.Text("levelTxt"));
		Assert.True(Game.Find("levelComplete").activeSelf);
		Game.Run("click nextButton");
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Assert.Equal("Level_1", Application.loadedLevelName);

		GameOver("LevelComplete", 2, 3);
		// Completing level 2 while 3 is unlocked leaves the unlocked level at 3.
		Assert.Equal(3, PlayerPrefs.GetInt("UnlockedLevel"));
		GameOver("TimeUp", 2);
		Assert.True(Game.Find("timeUp").activeSelf);
		Assert.False(Game.Find("nextButton").activeSelf);
		Assert.False(Game.Find("LevelComplete").activeSelf);
		GameOver("LevelComplete", 10);
		// Completing level 10 hides Next and moves Restart to Next's position.
		Assert.False(Game.Find("nextButton").activeSelf);
		Assert.Equal(Game.Find("nextButton").transform.position, Game.Find("restartButton").transform.position);
	}

	[Fact]
	public void RateUsDialogSlidesInOnOddCompletionsFromTheThirdUntilYes()
	{
		Game.Reset();
		for (int completion = 1; completion <= 7; completion++)
		{
			GameOver("LevelComplete", 1);
			Program.Wait(1.1f);
			// The loop has no Reset, so the completion count keeps growing. After Yes on the fifth
			// completion, the seventh no longer shows the dialog.
			bool shown = completion == 3 || completion == 5;
			Assert.Equal(shown ? 0f : -5f, Game.Find("dialog").transform.position.y, 3);
			if (completion == 3)
			{
				Game.Run("click dialogNoButton", "wait 1.1");
				Assert.Equal(-5f, Game.Find("dialog").transform.position.y, 3);
			}
			if (completion == 5)
			{
				Game.Run("click dialogYesButton");
			}
		}
	}
}
