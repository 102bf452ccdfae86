/*
 * Holds scene names, the storage key prefix, and the static level and state that LevelManager
 * writes and GameManager reads.
 */
using UnityEngine;

public class GameSettings {

	public static string GAME_BUNDLE		="com.y8.supercarracing";
	public static string MAIN_MENU			="MainMenu";
	public static string CAR_SELECTION		="CarSelect";
	public static string LEVEL_SELECTION	="LevelSelect";
	public static string LOADING			="Loading";
	public static string LEVEL_				="Level_";

	public static int level = 1;
	public static string state = "a";
}
