/// <summary>
/// Creates one shared environment the first time Instance is read. The constructor loads the active
/// scene configuration with an empty name into a new SMSceneManager and attaches level progress
/// keyed by that configuration's name.
/// </summary>
public class SMGameEnvironment
{
    public SMGameEnvironment()
    {
        this.sceneManager = new SMSceneManager(SMSceneConfigurationLoader.LoadActiveConfiguration(string.Empty));
        this.sceneManager.LevelProgress = new SMLevelProgress(this.sceneManager.ConfigurationName);
    }

    public static SMGameEnvironment Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new SMGameEnvironment();
            }
            return instance;
        }
    }

    public SMSceneManager SceneManager
    {
        get
        {
            return this.sceneManager;
        }
    }

    private static SMGameEnvironment instance;

    private SMSceneManager sceneManager;
}
