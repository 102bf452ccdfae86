/*
 * Holds gold counts and a race time total, and saves only totalGold to PlayerPrefs under the
 * GAME_BUNDLE key.
 */
using UnityEngine;

public class Score : Singleton<Score>
{


    public int totalGold;
    public int levelGold;

  public readonly string GAME_GOLD = GameSettings.GAME_BUNDLE;

  protected Score(){}
  static Score Instance { get { return null; } }

    public void setUp()
    {
        totalGold = 0;


    }

    public void saveStatus()
    {
        PlayerPrefs.SetInt(GAME_GOLD, totalGold);

    }
    public void load_disk_status()
    {
        // GetInt returns 0 when the key is absent.
        totalGold = PlayerPrefs.GetInt(GAME_GOLD);

    }


    public void fixStatus()
    {
        // For example, 100 total plus 25 level gives 125, and level resets to 0; call saveStatus
        // to persist it.
        totalGold += levelGold;
        levelGold = 0;

    }

    public float total_time_scoer;
}
