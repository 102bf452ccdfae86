// Stand-in for the sound-manager asset, which is not in this repo: there is no audio here, so it only
// keeps the music volume that it is handed.
public static class SoundManager
{
	public static float musicVolume = 1f;

	public static void SetVolumeMusic(float volume) { musicVolume = volume; }
}
