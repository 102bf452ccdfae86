/*
 * Plays each job of the game through the shared harness, starting from the fresh, signed-out main
 * menu that the base constructor sets up for every test. Play commands drive the game with clicks,
 * waits, slider moves, keys and race events such as lap, place, speed and finish. The checks then
 * read the screen listing, component fields, PlayerPrefs, the id.net server and the printed
 * console output. Values saved in one step are read back by a later scene load, so the order of
 * steps within a test matters. Guests keep progress in PlayerPrefs, while signed-in players go
 * through the id.net calls on I.
 */
using System.Linq;
using Holoville.HOTween;
using Idnet;
using NSRacing3DDemo;
using RacingGameKit;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each job of the game, played as the example plays it.</summary>
public class JobTests : GameTest
{
	/// <summary>
	/// Key prefix under which the options panel's music and sound volumes are saved and read back
	/// here.
	/// </summary>
	const string Bundle = "com.example.Super_Racing";

	[Fact]
	public void Job01_MainMenuOpensWithSavedVolumesSignedInPlayerAndServerGold()
	{
		// The gold is posted and the music volume saved before the main menu is loaded again, so
		// the fresh menu reads both back at start-up. The sound volume was never saved, so its
		// slider shows 1.
		SignIn("ann");
		I.Post(GameSettings.GAME_BUNDLE + "totalGold", 777);
		PlayerPrefs.SetFloat(Bundle + "MusicSavedVolume", 0.3f);
		Load(GameSettings.MAIN_MENU);
		Play("click MenuManager.options_pannel_ppal_on_off");
		Assert.Equal(0.3f, Active<OptionsPannel>().mainMusicSlider.value);
		Assert.Equal(1f, Active<OptionsPannel>().mainSoundSlider.value);
		Assert.Equal(777, Gold);
		Assert.Contains("Welcome, ann", Screen);
	}

	[Fact]
	public void Job02_MainMenuPanelsSwitch()
	{
		// The menu shows one panel at a time. Opening options hides the main panel, the login
		// toggle swaps options for login, and logginStuffSelection moves between login and main.
		Play("click MenuManager.options_pannel_ppal_on_off");
		Assert.Contains("MenuManager/OptionsPannel\n", Screen);
		Assert.DoesNotContain("MainPanel", Screen);
		Play("click MenuManager.options_pannel_loggin_on_off");
		Assert.Contains("MenuManager/LogginPannel", Screen);
		Assert.DoesNotContain("OptionsPannel", Screen);
		// Closing login and then options brings back the main panel, and logginStuffSelection
		// opens login from there.
		Play("click MenuManager.options_pannel_loggin_on_off", "click MenuManager.options_pannel_ppal_on_off", "click MenuManager.logginStuffSelection");
		Assert.Contains("MenuManager/LogginPannel", Screen);
		Assert.DoesNotContain("MainPanel", Screen);
		Play("click MenuManager.logginStuffSelection");
		Assert.Contains("MenuManager/MainPanel", Screen);
	}

	[Fact]
	public void Job03_SignInGreetsAndPlayLeadsToTheGarage()
	{
		// The garage is streamed in while the menu shows. As a guest, play_game stays on the main
		// menu and the sign-up button remains.
		Assert.Contains("StreamingInfo: Garage has been fully streamed!", Screen);
		Play("click UserManager.play_game");
		Assert.Equal(GameSettings.MAIN_MENU, Application.loadedLevelName);
		Assert.Contains("UserManager/SignUpButton", Screen);
		SignIn("bob");
		Assert.Contains("UserManager/NickName: Welcome, bob", Screen);
		Assert.DoesNotContain("SignUpButton", Screen);
		// Once signed in, play_game moves on to car selection. start_game instead leaves the
		// player signed out and named Guest.
		Play("click UserManager.play_game");
		Assert.Equal(GameSettings.CAR_SELECTION, Application.loadedLevelName);
		Load(GameSettings.MAIN_MENU);
		Play("click UserManager.start_game");
		Assert.False(User.LoggedIn());
		Assert.Contains("PilotName: Guest", Screen);
	}

	[Fact]
	public void Job04_OptionsSaveSlidersAndMuteRestoresTheLevel()
	{
		// Each slider move is saved at once under Bundle, and the music slider also sets the live
		// music volume.
		Play("click MenuManager.options_pannel_ppal_on_off", "slide OptionsPannel.mainMusicSlider 0.4", "slide OptionsPannel.mainSoundSlider 0.7");
		Assert.Equal(0.4f, PlayerPrefs.GetFloat(Bundle + "MusicSavedVolume"));
		Assert.Equal(0.7f, PlayerPrefs.GetFloat(Bundle + "SoundSavedVolume"));
		Assert.Equal(0.4f, SoundManager.musicVolume);
		// Muting sets the live music volume and the saved sound volume to 0 and flips both labels
		// to Off. A second click restores 0.4 and 0.7, so the level from before muting is kept
		// apart from the saved key.
		Play("click OptionsPannel.mute_music", "click OptionsPannel.mute_sound");
		Assert.Contains("MusicButton/Label: Music Off", Screen);
		Assert.Contains("SoundButton/Label: Sound Off", Screen);
		Assert.Equal(0f, SoundManager.musicVolume);
		Assert.Equal(0f, PlayerPrefs.GetFloat(Bundle + "SoundSavedVolume"));
		Play("click OptionsPannel.mute_music", "click OptionsPannel.mute_sound");
		Assert.Contains("MusicButton/Label: Music On", Screen);
		Assert.Contains("SoundButton/Label: Sound On", Screen);
		Assert.Equal(0.4f, SoundManager.musicVolume);
		Assert.Equal(0.7f, PlayerPrefs.GetFloat(Bundle + "SoundSavedVolume"));
	}

	[Fact]
	public void Job05_MainMenuShowsTheFinalLeaderboard()
	{
		// The leaderboard is shown by the id.net call, whose printed line names the final Score
		// Leaderboard.
		Assert.Contains("id.net leaderboard final Score Leaderboard", Play("click MenuManager.display_scores"));
	}

	[Fact]
	public void Job06_PortalLinksCarryThePageHost()
	{
		// Each portal link carries the host of Application.absoluteURL, which the base constructor
		// sets to localhost, as utm_source, plus a utm_medium that differs per button. The id.net
		// link opens the plain site.
		Assert.Contains("utm_source=localhost&utm_medium=g_menulogo", Play("click BrandingScript.ClickedLogo"));
		Assert.Contains("utm_source=localhost&utm_medium=g_prelogo", Play("click BrandingScript.ClickedPreLoader"));
		Assert.Contains("utm_source=localhost&utm_medium=g_moregames", Play("click BrandingScript.ClickedMoreGames"));
		Assert.Contains("open: http://www.id.net", Play("click BrandingScript.IdnetLink"));
	}

	[Fact]
	public void Job07_GarageBrowsingWrapsGlidesColoursPricesAndReopensAtTheRacedCar()
	{
		// Car B is marked as owned and the gold is set before the garage opens.
		PlayerPrefs.SetInt(GameSettings.GAME_BUNDLE + CarStatus.CAR_NAME_B, 1);
		Gold = 60000;
		// perv from the first car wraps round to the far end. The camera glides by a HOTween tween
		// that is still running right after the click. The second perv is clicked during that
		// glide, and after two seconds the tween is done and the camera rests on panel_4.
		Play("click MenuManager.car_select", "click CarManager.perv");
		Transform camera = Active<CarManager>().gameCamera.transform;
		Assert.True(HOTween.IsTweening(camera));
		Play("click CarManager.perv", "wait 2");
		Assert.False(HOTween.IsTweening(camera));
		Assert.Equal(16.634f, camera.position.x, 3);
		Assert.Contains("CarManager/panel_4\n", Screen);
		// The panel_4 car costs $250000, more than the 60000 gold, so its price is drawn red.
		Assert.Contains("Price/Text: $250000", Screen);
		Assert.Equal(Color.red, Active<CarManager>().price.GetComponentInChildren<Text>().color);
		// Two next clicks from panel_4 wrap past the end and land on panel_2, the owned car B,
		// which offers the ready button instead of a price.
		Play("click CarManager.next", "wait 2", "click CarManager.next", "wait 2");
		Assert.Contains("CarManager/panel_2\n", Screen);
		Assert.Contains("CarManager/readyButton", Screen);
		// Racing and then backing out of the level select reopens the garage at panel_2, the car
		// just raced, with the camera gliding there again.
		Play("click CarManager.race", "wait 2", "click LevelManager.back_to_menu");
		Assert.Contains("CarManager/panel_2\n", Screen);
		Assert.True(HOTween.IsTweening(Active<CarManager>().gameCamera.transform));
		// After the gold is raised to 100000, moving to the next car shows its price in green.
		Gold = 100000;
		Play("wait 2", "click CarManager.next", "wait 2");
		Assert.Equal(Color.green, Active<CarManager>().price.GetComponentInChildren<Text>().color);
	}

	[Fact]
	public void Job08_BuyingACarPaysAndSavesThePurchase()
	{
		// Gold of exactly 50000 pays for car B and leaves 0. The spent gold and the ownership
		// flag, keyed by GAME_BUNDLE plus the car name, are saved for a guest.
		Gold = 50000;
		Play("click MenuManager.car_select", "click CarManager.next", "wait 2");
		Assert.Contains("sound: purchase at volume 1", Play("click CarManager.buy_car"));
		Assert.Equal(0, Gold);
		Assert.Equal(0, PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE));
		Assert.Equal(1, PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE + CarStatus.CAR_NAME_B));
		Assert.Contains("CarManager/readyButton", Screen);
		// Car C is beyond the 0 gold left, so buying it shows the warning and saves no flag.
		Play("click CarManager.next", "wait 2", "click CarManager.buy_car");
		Assert.Contains("Price/Text: not enough money!", Screen);
		Assert.Equal(0, PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE + CarStatus.CAR_NAME_C));
	}

	[Fact]
	public void Job09_RacingFromTheGarageOpensTheLevelSelect()
	{
		Play("click MenuManager.car_select");
		Light headlight = Active<CarManager>().car_1.GetComponentInChildren<Light>();
		// race is clicked twice but the engine sound plays once. The count is taken by splitting:
		// one occurrence gives two parts, hence Length - 1. The headlight goes off and car A is
		// recorded as the current car.
		string printed = Play("click CarManager.race", "click CarManager.race");
		Assert.Equal(1, printed.Split("sound: start engine").Length - 1);
		Assert.False(headlight.enabled);
		Assert.Equal(CarStatus.CAR_NAME_A, Singleton<CarSelectManager>.Instance.carSelect.currentCar.Value.name);
		// The scene change is delayed: the garage is still loaded after 0.9 seconds and the level
		// select after 1.1.
		Play("wait 0.9");
		Assert.Equal(GameSettings.CAR_SELECTION, Application.loadedLevelName);
		Play("wait 0.2");
		Assert.Equal(GameSettings.LEVEL_SELECTION, Application.loadedLevelName);
		Load(GameSettings.CAR_SELECTION);
		Play("click CarManager.go_to_main_menu");
		Assert.Equal(GameSettings.MAIN_MENU, Application.loadedLevelName);
	}

	[Fact]
	public void Job10_GarageAchievementsAndGold()
	{
		// For a guest the achievements panel follows the saved "Level 1 Done" flag: level 1 shows
		// done and level 2 shows undone, next to the saved gold.
		PlayerPrefs.SetInt("Level 1 Done", 1);
		Gold = 12500;
		Play("click MenuManager.car_select", "click CarManager.display_achivments");
		Assert.Contains("AchievementsPannel/achivment_level_1\n", Screen);
		Assert.Contains("AchievementsPannel/achivment_level_2_undone", Screen);
		Assert.Contains("Cash: $12500", Screen);
		Play("click CarManager.display_achivments");
		Assert.DoesNotContain("AchievementsPannel", Screen);
		Load(GameSettings.MAIN_MENU);
		// Signed in, the achievements button prints the player's id.net achievements, which
		// include the one just unlocked, and the local panel stays hidden.
		SignIn("cleo");
		I.UnlockAchievement(new AchievementUnlocker("Level 1 Done", "KEY"), null);
		Play("click UserManager.play_game");
		Assert.Contains("CarManager/AchievementsButton", Screen);
		Assert.Contains("id.net achievements of cleo: Level 1 Done", Play("click CarManager.display_achivments"));
		Assert.DoesNotContain("AchievementsPannel", Screen);
	}

	[Fact]
	public void Job11_LevelSelectUnlocksFromSavedFlagsAndStartsALevel()
	{
		// For a guest the saved level1 flag unlocks Level 2 only, and no id.net loading indicator
		// appears. back_to_menu from here returns to the garage.
		PlayerPrefs.SetInt(GameSettings.GAME_BUNDLE + "level1", 1);
		Load(GameSettings.LEVEL_SELECTION);
		Assert.Contains("LevelSeter/Level 2\n", Screen);
		Assert.Contains("LevelSeter/Level 3 blocked", Screen);
		Assert.DoesNotContain("IdnetLoading", Screen);
		Play("click LevelManager.back_to_menu");
		Assert.Equal(GameSettings.CAR_SELECTION, Application.loadedLevelName);
		Load(GameSettings.MAIN_MENU);
		// Signed in, unlocks come from the server instead: level2 posted there opens Level 3,
		// while the saved level1 no longer opens Level 2.
		SignIn("dan");
		I.Post(GameSettings.GAME_BUNDLE + "level2", 1);
		Load(GameSettings.LEVEL_SELECTION);
		Assert.Contains("LevelSeter/Level 2 blocked", Screen);
		Assert.Contains("LevelSeter/Level 3\n", Screen);
		Assert.Contains("IdnetLoading: id.net", Screen);
		// Starting a level goes through the loading scene and stores the level number and track
		// letter in GameSettings.
		Play("click LevelManager.start_level_b 3");
		Assert.Equal(GameSettings.LOADING, Application.loadedLevelName);
		Assert.Equal(3, GameSettings.level);
		Assert.Equal("b", GameSettings.state);
	}

	[Fact]
	public void Job12_LoadingShowsTheLevelAndSlidesTheBar()
	{
		// Track b of level 4 is the eighth race. After one second the progress bar lies between
		// -300 and -100, and Level_4 has loaded after 2.1 seconds.
		Load(GameSettings.LEVEL_SELECTION);
		Play("click LevelManager.start_level_b 4");
		Assert.Contains("Loader/Text: Loading Level 8", Screen);
		Play("wait 1");
		float x = Active<Loader>().progress.localPosition.x;
		Assert.InRange(x, -300f, -100f);
		Play("wait 1.1");
		Assert.Equal("Level_4", Application.loadedLevelName);
	}

	[Fact]
	public void Job13_RaceSetUpSwitchesOnTheTrackAndPlacesTheCars()
	{
		// Only the chosen track's objects are active: the b race kit and camera are listed and no
		// object ending in _a is. The player car clone, the decal renderer and the achievement
		// object are set up.
		Race(2, "b");
		Assert.Contains("  RacingGameKit_b\n", Screen);
		Assert.Contains("  Camera_b\n", Screen);
		Assert.DoesNotContain("_a\n", Screen);
		Assert.Equal("RacingGameKit_b", Active<GameManager>().racemanager.name);
		Assert.Contains("  car1(Clone)", Screen);
		Assert.NotNull(Active<DS_SkinnedDecals>().GetComponent<DS_SkinnedDecalsMeshRenderer>());
		Assert.Contains("  Achivment\n", Screen);
	}

	[Fact]
	public void Job14_RaceHudCountsDownAndShowsTimeLapAndPosition()
	{
		// Waits count from the click. At 2.1 seconds the race shows its countdown at 3 and names
		// the race 6 of 10. Three seconds later it reads Go!, and one second after that the
		// countdown text is empty.
		Load(GameSettings.LEVEL_SELECTION);
		Play("click LevelManager.start_level_b 3", "wait 2.1");
		Assert.Contains("HUD/LevelName: Level 6/10", Screen);
		Assert.Contains("HUD/Countdown: 3", Screen);
		Play("wait 3");
		Assert.Contains("HUD/Countdown: Go!", Screen);
		Play("wait 1");
		Assert.Contains("HUD/Countdown\n", Screen);
		// The HUD shows 3 laps and 4 racers, and the time reads about one second after Go.
		Play("lap 2", "place 3");
		Assert.Contains("HUD/Laps: Lap:  2/3", Screen);
		Assert.Contains("HUD/Position: Pos:  3/4", Screen);
		Assert.Matches("HUD/Time: Time: 00:01\\.\\d\\d", Screen);
	}

	[Fact]
	public void Job15_PauseStopsAndResumesTime()
	{
		// Race returns after the countdown, so p pauses: the time scale drops to 0 and the pause
		// panel appears.
		Race(1, "a");
		Play("key p");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("GameManager/PausePannel", Screen);
		// The race clock is read before waiting. While the options panel is open, p does not
		// resume, so the clock and the time scale stay put.
		float clock = Active<Race_Manager>().TimeTotal;
		Play("wait 1", "click GameManager.open_options", "key p");
		Assert.Equal(clock, Active<Race_Manager>().TimeTotal);
		Assert.Equal(0f, Time.timeScale);
		// After the options are closed, p resumes. Pausing again and restarting also restores time
		// scale 1 and resets the countdown to 3.
		Play("click GameManager.close_options", "key p");
		Assert.Equal(1f, Time.timeScale);
		Play("key p", "click GameManager.restart_level");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(3, Active<Race_Manager>().CurrentCount);
	}

	[Fact]
	public void Job16_RaceEndPaysTheWinnerAndSavesProgress()
	{
		// Winning level 1a as a guest pays a 10000 prize into the total. The gold, the level1
		// unlock and the "10000" flag are saved, the results list four rows, the player's
		// speedometer is disabled and the total time is positive.
		Race(1, "a");
		Play("place 1", "finish");
		Assert.Contains("WellDonePannel/Prize: Price: 10000", Screen);
		Assert.Contains("WellDonePannel/TotalMoney: Total Money: 10000", Screen);
		Assert.Equal(10000, PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE));
		Assert.Equal(1, PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE + "level1"));
		Assert.Equal(1, PlayerPrefs.GetInt("10000"));
		Assert.Equal(4, Active<GameManager>().welldonepanelscoreposition.GetComponentsInChildren<Text>().Length);
		Assert.Matches("Results/RacerItem\\(Clone\\): Player 00:02\\.\\d\\d", Screen);
		Assert.False(GameObject.FindGameObjectWithTag("Player").GetComponent<SpeedometerUI>().enabled);
		Assert.True(Singleton<ScoreManager>.Instance.score.total_time_scoer > 0);
	}

	[Fact]
	public void Job17_RaceLeaderboardsTakeTheRaceTime()
	{
		// The race is finished 3.5 seconds after the countdown. Submitting posts to the
		// leaderboard named Level_2a after the scene and track, and the entry reads 5 in both
		// outputs.
		SignIn("eve");
		Race(2, "a");
		Play("wait 3.5", "finish");
		Assert.Contains("id.net leaderboard Level_2aLeaderboard:\n  eve 5", Play("click GameManager.submit_score"));
		Assert.Contains("  eve 5", Play("click GameManager.show_score"));
	}

	[Fact]
	public void Job18_AfterTheRaceToTheGarageOrTheEndScreen()
	{
		// Leaving after any race before the last returns to the garage. The tenth race, level 5
		// track b, is labelled Final Level and leaves to WellDoneGame instead.
		Race(4, "b");
		Play("finish", "click GameManager.go_to_main_menu");
		Assert.Equal(GameSettings.CAR_SELECTION, Application.loadedLevelName);
		Race(5, "b");
		Assert.Contains("HUD/LevelName: Final Level", Screen);
		Play("finish", "click GameManager.go_to_main_menu");
		Assert.Equal("WellDoneGame", Application.loadedLevelName);
	}

	[Fact]
	public void Job19_SpeedAchievements()
	{
		// Speed flags are saved as thresholds are passed: 110 sets UP TO 100, 130 sets UP TO 200
		// and 160 sets UP TO 250, each time leaving the next one unset.
		Race(1, "a");
		Play("speed 110");
		Assert.Equal(1, PlayerPrefs.GetInt("UP TO 100"));
		Assert.Equal(0, PlayerPrefs.GetInt("UP TO 200"));
		Play("speed 130");
		Assert.Equal(1, PlayerPrefs.GetInt("UP TO 200"));
		Assert.Equal(0, PlayerPrefs.GetInt("UP TO 250"));
		Play("speed 160");
		Assert.Equal(1, PlayerPrefs.GetInt("UP TO 250"));
	}

	[Fact]
	public void Job20_AchievementPopUpsUnlockOnlineAndShowOnceOneAtATime()
	{
		// A single speed of 130 earns two pop-ups. The last one earned, up_to_125, shows first and
		// up_to_100 follows about two seconds later, as a stack gives. After both have shown, the
		// queue is empty.
		SignIn("fay");
		Race(1, "a");
		Play("speed 130", "wait 0.1");
		Assert.Contains("AchivmentPannel/achivment_up_to_125", Screen);
		Assert.DoesNotContain("achivment_up_to_100", Screen);
		Play("wait 2.1");
		Assert.Contains("AchivmentPannel/achivment_up_to_100", Screen);
		Assert.DoesNotContain("achivment_up_to_125", Screen);
		Play("wait 2.1");
		Assert.DoesNotContain("AchivmentPannel/", Screen);
		Assert.Empty(AchivmentGUIManager.achivment);
		// Signed in, both unlocks reached id.net and are listed from the garage.
		Assert.Contains("UP TO 100, UP TO 200", Play("click GameManager.go_to_main_menu", "click CarManager.display_achivments"));
	}

	[Fact]
	public void Job21_MinimapDotsFollowTheCars()
	{
		// The car drives at 108 for a second and then stops, so the dots are compared at rest. The
		// player dot sits on the tagged player, and each AI dot follows its own named clone.
		Race(1, "a");
		Play("speed 108", "wait 1", "speed 0");
		IaMapPoins map = Active<IaMapPoins>();
		Assert.Equal(GameObject.FindGameObjectWithTag("Player").transform.position, map.player_dot.transform.position);
		Assert.True(map.player_dot.transform.position.x > 25);
		Assert.Equal("RGKCar - AI Basic 1(Clone)", map.dot_1.GetComponent<Follower>().targ.name);
		Assert.Equal("RGKCar - AI Basic 2-A(Clone)", map.dot_2.GetComponent<Follower>().targ.name);
		Assert.Equal("RGKCar - AI Basic 3-B(Clone)", map.dot_3.GetComponent<Follower>().targ.name);
		Assert.Equal(map.dot_3.GetComponent<Follower>().targ.transform.position, map.dot_3.transform.position);
	}

	[Fact]
	public void Job22_EndScreenSumsTheTenRacesAndSubmitsTheFinalScore()
	{
		// Plays all ten races, levels 1 to 5 with track a before b, each finished 2.5 seconds
		// after the countdown. The end screen greets the player and totals 40 seconds.
		SignIn("gus");
		foreach (int level in Enumerable.Range(1, 5))
			foreach (string track in new[] { "a", "b" })
			{
				Race(level, track);
				Play("wait 2.5", "finish");
			}
		Play("click GameManager.go_to_main_menu");
		Assert.Contains("Notice: gus\\nGreat Job!!", Screen);
		Assert.Contains("TotalScore: Total Time: 00:40.00", Screen);
		// The all-levels pop-up appears after about a second. Going back clears the saved level1
		// flag, so progress starts over.
		Play("wait 1.1");
		Assert.Contains("AchivmentWellDonePannel/achivment_level_all_done", Screen);
		Assert.Contains("final Score Leaderboard:\n  gus 40", Play("click WellDoneManager.submit_score"));
		Play("click WellDoneManager.go_back");
		Assert.Equal(GameSettings.MAIN_MENU, Application.loadedLevelName);
		Assert.Equal(0, PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE + "level1"));
	}

	[Fact]
	public void Job23_CameraFiltersApplyTheSharedSettingsEachFrame()
	{
		// The filter and its FXAA companion get their shaders at race start. The static
		// ChangeRadius is copied into the filter's Radius on the next frame.
		Race(1, "a");
		CameraFilterPack_AAA_SuperComputer filter = Active<CameraFilterPack_AAA_SuperComputer>();
		Assert.Equal("CameraFilterPack/Antialiasing_FXAA", filter.GetComponent<CameraFilterPack_Antialiasing_FXAA>().SCShader.name);
		CameraFilterPack_AAA_SuperComputer.ChangeRadius = 0.5f;
		Play("wait 0.1");
		Assert.Equal(0.5f, filter.Radius);
		Assert.Equal("CameraFilterPack/AAA_Super_Computer", filter.SCShader.name);
	}
}
