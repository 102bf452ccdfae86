/*
 * Level-select buttons: each loads the loading scene and records the level number and its a or b
 * variant in GameSettings statics, which persist across scenes.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	private SMSceneManager sceneManager;
	void Start () {
		sceneManager = SMGameEnvironment.Instance.SceneManager;

	}
	
	public void start_level_a(int i)
	{
		Application.LoadLevel(GameSettings.LOADING);
		GameSettings.level = i;
		GameSettings.state = "a";
	}

	public void start_level_b(int i)
	{
		Application.LoadLevel(GameSettings.LOADING);
		GameSettings.level = i;
		GameSettings.state = "b";
	}
	
	
	public void back_to_menu()
	{
		// Goes back through the scene manager fetched in Start, so Start must have run first.
		sceneManager.LoadScreen (GameSettings.CAR_SELECTION);
	}
}
