using UnityEngine;
using UnityEngine.UI;
using Idnet;
using System;

public class MenuManager : MonoBehaviour {
	
	public GameObject panel;
	public GameObject optionsPannel;
	public GameObject logginPannel;
	
	SMSceneManager sceneManager;
	
	void Awake(){
		// Initialize Idnet
		Idnet.I.Initialize("YOUR_IDNET_APP_ID", false);
	}

	// Use this for initialization
	void Start () {
		sceneManager = SMGameEnvironment.Instance.SceneManager;

		Singleton<VolumeManager>.Instance.volume.setUp ();
		optionsPannel.GetComponent<OptionsPannel>().init();
		optionsPannel.GetComponent<OptionsPannel>().volume_sound_change();
		optionsPannel.GetComponent<OptionsPannel>().volume_music_change();
		
		// then, try auto login (provided that user has previously logged in while using Idnet) by passing in a callback of type Action<User, Exception> to AutoLogin
		Idnet.I.AutoLogin((user, autoLoginException) => {
			if (autoLoginException != null) {
				// log in failed
				Debug.LogError("Auto login failed.");
				Debug.LogException(autoLoginException);
			}
		
		// Once auto login has answered, gold is read from the server only for a signed-in user;
		// otherwise totalGold keeps whatever value it already holds.
		if(User.LoggedIn()){			
			Idnet.I.Get<int>(GameSettings.GAME_BUNDLE+"totalGold", (keyValuePair, getException) => {
				if (getException != null) {
					// get failed
					Debug.LogError("Get failed for '" + keyValuePair.Key + "'");
					Debug.Log("Probably no data on server,so load the game level here");
					// Any failed read, including when the server holds no value yet, falls back to
					// the gold in the local save.
					Singleton<ScoreManager>.Instance.score.load_disk_status();
				} else {
					Singleton<ScoreManager>.Instance.score.totalGold = keyValuePair.Value;	
				}
			});
		}	
		});
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void options_pannel_ppal_on_off(){
		// Any open Idnet window is closed before the panels are switched.
		Idnet.I.CloseGui();
		// Both panels are flipped together, so one shows while the other hides only if they start
		// in opposite states.
		optionsPannel.SetActive(!optionsPannel.activeInHierarchy);
		panel.SetActive(!panel.activeInHierarchy);
	}
	
	public void options_pannel_loggin_on_off(){
		Idnet.I.CloseGui();
		optionsPannel.SetActive(!optionsPannel.activeInHierarchy);
		logginPannel.SetActive(!logginPannel.activeInHierarchy);
	}
	
	public void car_select(){
		sceneManager.LoadScreen(GameSettings.CAR_SELECTION);
	}
	
	public void logginStuffSelection(){
		Idnet.I.CloseGui();
		logginPannel.SetActive(!logginPannel.activeInHierarchy);
		panel.SetActive(!panel.activeInHierarchy);
	}
	
	public void display_scores(){
		// Show leaderboard data
		Idnet.I.ShowLeaderboard("final Score Leaderboard"); // string argument is the leaderboard name
	}
}
