using System;
using System.IO;
using Idnet;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh at the main menu, signed out, and plays it through the example.</summary>
public abstract class GameTest
{
	protected GameTest()
	{
		I.Logout(e => { });
		Environment.SetEnvironmentVariable("IDNET_USER", null);
		Application.absoluteURL = "http://localhost/";
		BrandingScript.CanClick = true;
		Game.Start();
	}

	/// <summary>Runs the example's commands and returns what they printed.</summary>
	protected static string Play(params string[] commands)
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { foreach (string command in commands) Game.Run(command); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	protected static string Screen { get { return Game.Show(); } }

	protected static T Active<T>() where T : Component { return (T)Game.Active(typeof(T)); }

	protected static int Gold
	{
		get { return Singleton<ScoreManager>.Instance.score.totalGold; }
		set { Singleton<ScoreManager>.Instance.score.totalGold = value; }
	}

	/// <summary>Signs in from the main menu through the id.net dialog.</summary>
	protected static void SignIn(string nick)
	{
		Environment.SetEnvironmentVariable("IDNET_USER", nick);
		Play("click UserManager.play_game");
	}

	protected static void Load(string scene)
	{
		Application.LoadLevel(scene);
		Play("wait 0.1");
	}

	/// <summary>From the level select into a race whose countdown is over.</summary>
	protected static void Race(int level, string track)
	{
		Load(GameSettings.LEVEL_SELECTION);
		Play("click LevelManager.start_level_" + track + " " + level, "wait 3", "wait 4");
	}
}
