// Stand-in for the scene-manager asset (SMSceneManager, SMSceneConfigurationLoader, SMLevelProgress),
// which is not in this repo: a small working replacement. LoadScreen loads the scene of that name.
using UnityEngine;

public class SMSceneConfiguration
{
	public string name;
}

public static class SMSceneConfigurationLoader
{
	public static SMSceneConfiguration LoadActiveConfiguration(string name)
	{
		return new SMSceneConfiguration { name = name };
	}
}

public class SMLevelProgress
{
	public SMLevelProgress(string configurationName) { }
}

public class SMSceneManager
{
	public SMSceneManager(SMSceneConfiguration configuration) { ConfigurationName = configuration.name; }

	public string ConfigurationName { get; private set; }
	public SMLevelProgress LevelProgress { get; set; }

	public void LoadScreen(string screenName) { Application.LoadLevel(screenName); }
}
