/*
 * Stores the sound and music volumes in PlayerPrefs under keys prefixed with the game status
 * bundleID. setUp treats the integer stored under the bare bundleID as a first-run flag: 0
 * (absent) sets both volumes to 1.0, sets the flag to 1 and saves; any other value loads the saved
 * floats.
 */
using UnityEngine;

public class Volume : Singleton<Volume>
{
   

    public float soundVolume = 1.0f;
    public float musicVolume = 1.0f;
    public readonly string SOUND_VOLUME = "SoundSavedVolume";
    public readonly string MUSIC_VOLUME = "MusicSavedVolume";

    protected Volume() { }
    static Volume Instance { get { return null; } }

    public void setUp()
    {
  
        if (PlayerPrefs.GetInt(Singleton<GameStatusManager>.Instance.gamestatus.bundleID) == 0)
        {
    
         soundVolume = 1.0f;
         musicVolume = 1.0f;
         PlayerPrefs.SetInt(Singleton<GameStatusManager>.Instance.gamestatus.bundleID, 1);
         saveStatus();
        }else
        {
            
         // GetFloat returns 0 for a missing key, so if the flag exists but the float keys were
         // deleted, the volume loads as 0.
         soundVolume = PlayerPrefs.GetFloat(Singleton<GameStatusManager>.Instance.gamestatus.bundleID + SOUND_VOLUME);
         musicVolume = PlayerPrefs.GetFloat(Singleton<GameStatusManager>.Instance.gamestatus.bundleID + MUSIC_VOLUME);
        }
        
        

    }

    public void saveStatus()
    {
        PlayerPrefs.SetFloat(Singleton<GameStatusManager>.Instance.gamestatus.bundleID + SOUND_VOLUME, soundVolume);
        PlayerPrefs.SetFloat(Singleton<GameStatusManager>.Instance.gamestatus.bundleID + MUSIC_VOLUME, musicVolume);

    }


}
