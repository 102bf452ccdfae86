/*
 * Checks, one at a time, the rules that the jobs rest on: the achievement notifier, time
 * formatting, race numbering, where signed-in progress is stored, the gold fallback, when pause is
 * refused, lost races, portal domains and the end-screen totals. It uses the same harness,
 * starting from the signed-out main menu.
 */
using System.Collections.Generic;
using Idnet;
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest
{
	[Fact]
	public void AnAchievementEventSavesItsFlagAndQueuesItsPopUpOnce()
	{
		// The pop-up stack is static, so it is reset here to drop anything left by earlier play. A
		// repeated event queues no second pop-up, and an unknown event is ignored.
		AchivmentGUIManager.achivment = new Stack<Item>();
		Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_3_COMPLETED);
		Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_3_COMPLETED);
		Singleton<Achivment>.Instance.doNotify("no such event");
		Assert.Equal(1, PlayerPrefs.GetInt("Level 3 Done"));
		Assert.Equal("ACHIEVEMENT_KEY_LEVEL_3", Assert.Single(AchivmentGUIManager.achivment).code);
		// With the "10000" flag already saved, the gold event queues nothing.
		PlayerPrefs.SetInt("10000", 1);
		Singleton<Achivment>.Instance.doNotify(AchivmentList.GOLD_A_COLLECTED);
		Assert.Single(AchivmentGUIManager.achivment);
	}

	/// <summary>
	/// decimals sets the number of fraction digits: 83.47 seconds with 2 reads 01:23.47. Zero with
	/// a fraction takes the 00:00:00 form.
	/// </summary>
	[Theory]
	[InlineData(0f, true, 2f, "00:00:00")]
	[InlineData(0f, false, 2f, "00:00")]
	[InlineData(83.47f, true, 2f, "01:23.47")]
	[InlineData(83.05f, true, 1f, "01:23.5")]
	[InlineData(59.995f, true, 2f, "00:59.00")]
	[InlineData(125f, false, 2f, "02.05")]
	public void TimeFormatForms(float seconds, bool fraction, float decimals, string shown)
	{
		Assert.Equal(shown, TimeFormat.FormatTime(seconds, fraction, decimals));
	}

	/// <summary>
	/// The race number is level*2-1 on track a and level*2 on track b, so level 3 track b is race
	/// 6. Race 10 is named Final Level.
	/// </summary>
	[Theory]
	[InlineData(1, "a", "1")]
	[InlineData(1, "b", "2")]
	[InlineData(2, "a", "3")]
	[InlineData(2, "b", "4")]
	[InlineData(3, "a", "5")]
	[InlineData(3, "b", "6")]
	[InlineData(4, "a", "7")]
	[InlineData(4, "b", "8")]
	[InlineData(5, "a", "9")]
	[InlineData(5, "b", "10")]
	public void LoaderAndHudNumberTheTenRaces(int level, string track, string shown)
	{
		Load(GameSettings.LEVEL_SELECTION);
		Play("click LevelManager.start_level_" + track + " " + level);
		Assert.Contains("Loader/Text: Loading Level " + shown + "\n", Screen);
		Play("wait 2.1");
		Assert.Contains(shown == "10" ? "LevelName: Final Level" : "LevelName: Level " + shown + "/10", Screen);
	}

	/// <summary>
	/// Signed in, the purchase, the unlock, the gold and the race total go to the server, and the
	/// saved keys stay 0. Race 3b is the sixth race, hence level6, and its total key is the scene
	/// name plus track plus "total".
	/// </summary>
	[Fact]
	public void SignedInProgressGoesToTheServerNotTheSave()
	{
		SignIn("hal");
		I.Post(GameSettings.GAME_BUNDLE + "totalGold", 60000);
		Play("click UserManager.play_game", "click CarManager.next", "wait 2", "click CarManager.buy_car");
		Race(3, "b");
		Play("wait 2.5", "place 1", "finish");
		Assert.Equal(0, PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE + CarStatus.CAR_NAME_B));
		Assert.Equal(0, PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE + "level6"));
		Assert.Equal(0, PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE));
		AssertOnServer(GameSettings.GAME_BUNDLE + CarStatus.CAR_NAME_B, 1);
		AssertOnServer(GameSettings.GAME_BUNDLE + "level6", 1);
		AssertOnServer(GameSettings.GAME_BUNDLE + "totalGold", 20000);
		AssertOnServer("Level_3btotal", 4);
	}

	/// <summary>
	/// I.Get answers through a callback, so the checks run inside it.
	/// </summary>
	static void AssertOnServer(string key, int value)
	{
		I.Get<int>(key, (pair, error) => { Assert.Null(error); Assert.Equal(value, pair.Value); });
	}

	/// <summary>
	/// A guest sees the saved 3000. Signed in, with the gold zeroed, reloading the menu brings back
	/// 3000 from the save. Car B then still shows ready and car C shows buy.
	/// </summary>
	[Fact]
	public void AFailedServerReadFallsBackToTheSavedGold()
	{
		PlayerPrefs.SetInt(GameSettings.GAME_BUNDLE, 3000);
		Play("click MenuManager.car_select");
		Assert.Contains("Cash: $3000", Screen);
		Load(GameSettings.MAIN_MENU);
		SignIn("ivy");
		Gold = 0;
		Load(GameSettings.MAIN_MENU);
		Assert.Equal(3000, Gold);
		Gold = 0;
		I.Post(GameSettings.GAME_BUNDLE + CarStatus.CAR_NAME_B, 0);
		Play("click UserManager.play_game");
		Assert.Contains("Cash: $3000", Screen);
		Assert.Contains("CarManager/readyButton", Play("click CarManager.next", "wait 2", "show"));
		Assert.Contains("CarManager/buyButton", Play("click CarManager.next", "wait 2", "show"));
	}

	/// <summary>
	/// p is ignored during the countdown and again on the results.
	/// </summary>
	[Fact]
	public void PauseIsRefusedInTheCountdownAndOnTheResults()
	{
		Load(GameSettings.LEVEL_SELECTION);
		Play("click LevelManager.start_level_a 1", "wait 2.5", "key p");
		Assert.Equal(1f, Time.timeScale);
		Play("wait 3", "finish", "key p");
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain("PausePannel", Screen);
	}

	/// <summary>
	/// Second place earns 0 prize and saves neither the level1 unlock nor the achievement flag.
	/// </summary>
	[Fact]
	public void ALostRaceEarnsNoPrizeAndUnlocksNoLevel()
	{
		Race(1, "a");
		Play("place 2", "finish");
		Assert.Contains("Prize: Price: 0", Screen);
		Assert.Equal(0, PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE + "level1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Level 1 Done"));
	}

	/// <summary>
	/// On an id.net page the logo and more-games links open nothing, while the id.net link still
	/// opens.
	/// </summary>
	[Fact]
	public void PortalDomainsSwitchThePortalLinksOff()
	{
		Application.absoluteURL = "http://www.id.net/games/racing";
		Load(GameSettings.MAIN_MENU);
		Assert.DoesNotContain("open:", Play("click BrandingScript.ClickedLogo", "click BrandingScript.ClickedMoreGames"));
		Assert.Contains("open: http://www.id.net", Play("click BrandingScript.IdnetLink"));
	}

	/// <summary>
	/// A guest sees Guest and the zero form 00:00:00. Signed in, with only the five track-a totals
	/// posted at 10 each, the total reads 50 seconds and submitting prints no leaderboard.
	/// </summary>
	[Fact]
	public void EndScreenForAGuestAndWithARaceTotalMissing()
	{
		Load("WellDoneGame");
		Assert.Contains("Notice: Guest\\nGreat Job!!", Screen);
		Assert.Contains("TotalScore: Total Time: 00:00:00", Screen);
		Load(GameSettings.MAIN_MENU);
		SignIn("jon");
		for (int level = 1; level <= 5; level++) I.Post("Level_" + level + "atotal", 10);
		Load("WellDoneGame");
		Assert.Contains("TotalScore: Total Time: 00:50.00", Screen);
		Assert.DoesNotContain("leaderboard", Play("click WellDoneManager.submit_score"));
	}
}
