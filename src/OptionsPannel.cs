/*
 * Binds the music and sound sliders to the shared Volume settings. Start fills the sliders from
 * VolumeManager, then Update writes the slider values back every frame and saves each time; music
 * is also passed to SoundManager. The mute buttons store the slider value in a static field and
 * zero the slider, then restore it on the next press. The mute flags and stored values are static,
 * so they carry across panel instances.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsPannel : MonoBehaviour {

	
	public GameObject musicButton;
    public GameObject soundButton;
   
    public Slider mainMusicSlider;
    public Slider mainSoundSlider;

    Text musicButtonText;

	Text soundButtonText;

    /// <summary>
    /// True means muted, and the button then reads "Music Off".
    /// </summary>
    static bool _music_status = false;
    static bool _sound_status = false;

    /// <summary>
    /// Holds the pre-mute value: slider 0.7, mute gives aux 0.7 and slider 0, and unmute sets the
    /// slider back to 0.7.
    /// </summary>
    static float musicValueAux = 0.0F;
    static float soundValueAux = 0.0F;

    bool valueChanged = false;


    void Start(){

		musicButtonText = musicButton.GetComponentInChildren<Text>();
       
		mainMusicSlider.value = VolumeManager.Instance.volume.musicVolume;

        soundButtonText = soundButton.GetComponentInChildren<Text>();

        mainSoundSlider.value = VolumeManager.Instance.volume.soundVolume;

       
    }

    /// <summary>
    /// Reloads the sliders from the stored volumes when the panel is shown again after Start.
    /// </summary>
    public void init() {
        mainMusicSlider.value = VolumeManager.Instance.volume.musicVolume;
        mainSoundSlider.value = VolumeManager.Instance.volume.soundVolume;
    }
	
	void Update () {

        // Runs every frame, so slider moves take effect with no event hook, and each call writes
        // through saveStatus.
        volume_sound_change();
        volume_music_change();

    }

	

	
	public void mute_music(){
	
		Debug.Log("mute music on/off");

        //volume off
        if (!_music_status)
        {
            musicValueAux = mainMusicSlider.value;
            mainMusicSlider.value = 0.0f;
        }else{
            mainMusicSlider.value = musicValueAux;
        }

        _music_status = !_music_status;
        musicButtonText.text = _music_status ? "Music Off" : "Music On";

        // Applies the change now instead of waiting for the next Update.
        volume_music_change();
	
	}

	
	public void mute_sound(){
	
		Debug.Log("mute sound on/off");

        //volume off
        if (!_sound_status)
        {
            soundValueAux = mainSoundSlider.value;
            mainSoundSlider.value = 0.0f;
        }
        else
        {
            mainSoundSlider.value = soundValueAux;
        }

        _sound_status = !_sound_status;
        soundButtonText.text = _sound_status ? "Sound Off" : "Sound On";

        volume_sound_change();
	
	}
	
	public void volume_sound_change(){

        Debug.Log("volume_sound_change " + mainSoundSlider.value);
		
        VolumeManager.Instance.volume.soundVolume = mainSoundSlider.value;
        VolumeManager.Instance.volume.saveStatus();

	}
	
	
	public void volume_music_change(){
	
        VolumeManager.Instance.volume.musicVolume = mainMusicSlider.value;
        VolumeManager.Instance.volume.saveStatus();

        SoundManager.SetVolumeMusic(VolumeManager.Instance.volume.musicVolume);
	
	}




		
}
