/*
 * Runs the race HUD. Each frame it reads Race_Manager to show the countdown, time, lap and
 * position, fires speed achievements and handles the pause key. On the first frame after the
 * finish, guarded by isEndedEnable, it shows the well-done panel, pays the first-place prize,
 * saves gold and level completion, and lists the racers. GameSettings.level and state choose the
 * level label and the completion key written. The time scale is saved in aux_timer before pausing
 * and restored by close_menu and OnDisable.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using RacingGameKit;
using System;

public class GameManager : MonoBehaviour {
	
	/// <summary>
	/// Money added to totalGold when the player finishes first.
	/// </summary>
	public int first_position = 10000;
	public int second_position = 5000;
	public int third_position = 1000;

	public GameObject racemanager;
	public GameObject menuPannel;
	public GameObject pausePannel;
	public GameObject wellDonePannel;
	public GameObject welldonepanelscoreposition;
	public GameObject optionsPannel;


	public Text totalTime;
	public Text laps;
	public Text position;
	public Text timeCounter;
	public Text total_money;
	public Text level_price;
	public Text speedCounter;
	public Text level_name;
	public GameObject racer_item;
	/// <summary>
	/// Player's finishing time, used by save_value and submit_score after the race.
	/// </summary>
	private float levelScore_time;


	private Race_Manager _raceManager;
	private List<Racer_Detail> racerList;		
	private Racer_Detail PlayerDetails;
	/// <summary>
	/// Stays false until a racer marked IsPlayer is found, so Update rescans racerList every frame
	/// until then.
	/// </summary>
	private bool PlayerChecked;
	private float currentCount;
	private bool isGoShowing;
	/// <summary>
	/// Set once the finish screen is built, so the finish branch runs a single time and the pause
	/// key is blocked afterward.
	/// </summary>
	private bool isEndedEnable;
	private GameObject _player;
	private Rigidbody _player_rigidbody;
	/// <summary>
	/// Makes the countdown removal be scheduled only once.
	/// </summary>
	private bool call_counter_remover = true;
	private float aux_timer;
	
	void Start () {
	
		aux_timer = Time.timeScale;
		_raceManager = racemanager.GetComponent(typeof(Race_Manager)) as Race_Manager;
		racerList = _raceManager.RegisteredRacers;
		PlayerChecked = false;
		
		// Each level has two variants, so the label is 2*level-1 for state a and 2*level for state
		// b. Level 3 with state b shows Level 6/10, and level 5 with state b shows Final Level.
		// Any other level or state leaves the label unchanged.
		switch (GameSettings.level)
		{

			case 1:
				if (GameSettings.state=="a")
				{
					level_name.text = "Level " + GameSettings.level.ToString() + "/10";
				}
				if (GameSettings.state=="b")
				{
					level_name.text = "Level " + (GameSettings.level+1).ToString() + "/10";
				}
			break;
			case 2:
				if (GameSettings.state=="a")
				{
					level_name.text = "Level " + (GameSettings.level+1).ToString() + "/10";
				}
				if (GameSettings.state=="b")
				{
					level_name.text = "Level " + (GameSettings.level+2).ToString() + "/10";
				}
				break;
				
			case 3:
				if (GameSettings.state=="a")
				{
					level_name.text = "Level " + (GameSettings.level+2).ToString()+ "/10";
				}
				if (GameSettings.state=="b")
				{
					level_name.text = "Level " + (GameSettings.level+3).ToString() + "/10";
				}
				break;
			
			case 4:
				if (GameSettings.state=="a")
				{
					level_name.text = "Level " + (GameSettings.level+3).ToString() + "/10";
				}
				if (GameSettings.state=="b")
				{
					level_name.text = "Level " + (GameSettings.level+4).ToString() + "/10";
				}
				break;
			case 5:
				if (GameSettings.state=="a")
				{
					level_name.text = "Level " + (GameSettings.level+4).ToString() + "/10";
				}
				if (GameSettings.state=="b")
				{
					level_name.text = "Final Level";
				}
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {	
		// The player object may appear after Start, so it is searched for by tag each frame until
		// found.
		if( _player == null )
		{
			_player = GameObject.FindGameObjectWithTag("Player");
			if (_player != null) _player_rigidbody = _player.GetComponent<Rigidbody>();
			
		}

		// P toggles pause only during a running race, and only while neither options nor the
		// finish panel is open. A time scale of 0 means the game is already paused.
		if (Input.GetKeyDown("p") && !isEndedEnable && _raceManager.IsRaceStarted && !optionsPannel.activeInHierarchy && !wellDonePannel.activeInHierarchy)
		{
			Debug.Log("p");
			if (Time.timeScale != 0)
			{
					open_menu();
			}else{
					close_menu ();
			}
		}
		string position_racer= "-";
		string timeText = (_raceManager.CurrentCount).ToString();
		
		
		if (!PlayerChecked ) {
			for (int i=0; i< racerList.Count; i++)
			{
				if (racerList[i].IsPlayer)
				{
					PlayerDetails = racerList[i];
					PlayerChecked = true;
				}
			}
		}

		if (_player_rigidbody != null)
		{
			// Velocity is in metres per second and times 3.6 gives km/h: 35 m/s is 126 km/h and
			// notifies the 100 and 125 events. These notifications repeat every frame the speed
			// stays above a threshold.
			if ((_player_rigidbody.velocity.magnitude * 3.6f) >= 100) {
				Singleton<Achivment>.Instance.doNotify(AchivmentList.EVENT_UP_TO_100);
				if ((_player_rigidbody.velocity.magnitude * 3.6f) >= 125) {
					Singleton<Achivment>.Instance.doNotify(AchivmentList.EVENT_UP_TO_125);
				}
				if ((_player_rigidbody.velocity.magnitude * 3.6f) >= 150) {
					Singleton<Achivment>.Instance.doNotify(AchivmentList.EVENT_UP_TO_150);
				}
			}
		}
		
		if(PlayerDetails!=null)
		{
			position_racer = (PlayerDetails.RacerStanding).ToString();
		}
		
		// At zero the counter shows Go! and is hidden one second later.
		if (_raceManager.CurrentCount == 0 )
		{
			timeText = "Go!";
			isGoShowing = true;
			if (call_counter_remover){
				Invoke("remove_main_counter",1);
				call_counter_remover = false;
			}
		}
		
		timeCounter.text = timeText;
		
		if(!_raceManager.IsRaceFinished )
		{
			totalTime.text = "Time: " + TimeFormat.FormatTime(_raceManager.TimeTotal, ShowFraction: true, FractionDecimals: 2);
			laps.text ="Lap:  " +  _raceManager.RaceActiveLap.ToString()+"/"+_raceManager.RaceLaps.ToString();
			position.text ="Pos:  " + position_racer+"/"+racerList.Count.ToString();
		}
		else if (!isEndedEnable) {
			menuPannel.SetActive(false);
			wellDonePannel.SetActive(true);

			SpeedometerUI speedC = _player.GetComponent<SpeedometerUI>();
			SpeedometerUIVehicleConnector speedU = _player.GetComponent<SpeedometerUIVehicleConnector>();
			if (speedC != null ) {
				speedC.enabled = false;
			}
			if (speedU != null ) {
				speedU.enabled = false;
			}
			
			
			string prize = "0";
			// Runs before the per-racer loop, so the level just won is already marked in
			// PlayerPrefs when save_position_money checks the keys.
			save_race_position(Int32.Parse(position_racer));

			
			// Only first place earns money; any other standing shows a prize of 0.
			switch (position_racer)
			{
			case "1":
				Singleton<ScoreManager>.Instance.score.totalGold +=first_position;
				prize = first_position.ToString();
				break;

			}
			
			if (Idnet.User.LoggedIn())
			{				
				Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+ "totalGold", Singleton<ScoreManager>.Instance.score.totalGold);
			}else
			{
				Singleton<ScoreManager>.Instance.score.saveStatus();
			}
			
			
			level_price.text = "Price: " + prize;
			total_money.text = "Total Money: " + Singleton<ScoreManager>.Instance.score.totalGold.ToString();

			// Each gold threshold reached notifies its own achievement, so a balance above all
			// three sends three notifications.
			if (Singleton<ScoreManager>.Instance.score.totalGold >= AchivmentList.GOLD_A_AMOUNT) {
				Singleton<Achivment>.Instance.doNotify(AchivmentList.GOLD_A_COLLECTED);
			}
			if (Singleton<ScoreManager>.Instance.score.totalGold >= AchivmentList.GOLD_B_AMOUNT) {
				Singleton<Achivment>.Instance.doNotify(AchivmentList.GOLD_B_COLLECTED);
			}
			if (Singleton<ScoreManager>.Instance.score.totalGold >= AchivmentList.GOLD_C_AMOUNT) {
				Singleton<Achivment>.Instance.doNotify(AchivmentList.GOLD_C_COLLECTED);
			}

			// Creates one results entry per racer under the score panel; the player's entry also
			// shows the total time.
			foreach (Racer_Detail racer in racerList) {
				GameObject prefb = (GameObject)MonoBehaviour.Instantiate (racer_item, Vector3.zero, transform.rotation);

				if (racer.IsPlayer) {
					prefb.GetComponent<Text> ().text = racer.RacerName + " " + TimeFormat.FormatTime (_raceManager.TimeTotal, ShowFraction: true, FractionDecimals: 2);
					levelScore_time = _raceManager.TimeTotal;
					
					if (Idnet.User.LoggedIn ()) {
						// Signed-in players post the whole-second time under a key built from the
						// scene name and state.
						save_value (Application.loadedLevelName + GameSettings.state + "total");
					}else
					{
						save_position_money(GameSettings.GAME_BUNDLE+"level1");
						save_position_money(GameSettings.GAME_BUNDLE+"level2");
						save_position_money(GameSettings.GAME_BUNDLE+"level3");
						save_position_money(GameSettings.GAME_BUNDLE+"level4");
						save_position_money(GameSettings.GAME_BUNDLE+"level5");
						save_position_money(GameSettings.GAME_BUNDLE+"level6");
						save_position_money(GameSettings.GAME_BUNDLE+"level7");
						save_position_money(GameSettings.GAME_BUNDLE+"level8");
						save_position_money(GameSettings.GAME_BUNDLE+"level9");
						save_position_money(GameSettings.GAME_BUNDLE+"level10");
					}
				} else {
					prefb.GetComponent<Text> ().text = racer.RacerName;
				}
				
				prefb.transform.parent = welldonepanelscoreposition.transform;
				
				
				
			}
			isEndedEnable = true;
		}
		
	}
	/// <summary>
	/// The cast drops the fraction, so 83.76 seconds is stored as 83.
	/// </summary>
	private void save_value(string name)
	{
		Idnet.I.Post<int>(name, (int)levelScore_time);
	}

	
	private void remove_main_counter()
	{
		timeCounter.enabled = false;
	}
	
	/// <summary>
	/// Saves the current time scale before freezing so that close_menu can restore it.
	/// </summary>
	public void open_menu()
	{
		menuPannel.SetActive(false);
		pausePannel.SetActive(true);
		aux_timer = Time.timeScale;
		Time.timeScale = 0;
	}
	
	public void restart_level()
	{
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void open_options()
	{
		optionsPannel.SetActive(true);
		pausePannel.SetActive(false);
		
	}
	
	public void close_options()
	{
		pausePannel.SetActive(true);
		optionsPannel.SetActive(false);
	}
	
	public void close_menu()
	{
		menuPannel.SetActive(true);
		pausePannel.SetActive(false);
		Time.timeScale  = aux_timer;
	}
	
	
	/// <summary>
	/// Restores the time scale so that leaving the scene while paused does not keep the game
	/// frozen.
	/// </summary>
	void OnDisable() {
		Time.timeScale = aux_timer;
	}

	/// <summary>
	/// After the last race (level 5, state b) loads the WellDoneGame scene, otherwise car
	/// selection. For signed-in players it also closes the Idnet interface.
	/// </summary>
	public void go_to_main_menu()
	{
		if (GameSettings.level == 5 && GameSettings.state=="b")
		{
			Application.LoadLevel("WellDoneGame");
			
		}else
		{
			Application.LoadLevel(GameSettings.CAR_SELECTION);			
		}
		if (Idnet.User.LoggedIn()) {
			Idnet.I.CloseGui();
		}
	}
	
	
	public void goto_garge()
	{
		Application.LoadLevel(GameSettings.CAR_SELECTION);
		
	}
	
	/// <summary>
	/// Posts the whole-second time to the leaderboard named from this scene and state, and shows
	/// that leaderboard only if the post succeeds.
	/// </summary>
	public void submit_score ()
	{
		if (Idnet.User.LoggedIn ()) {
			Idnet.I.SubmitScore((int)levelScore_time,Application.loadedLevelName+GameSettings.state+"Leaderboard",(score,postHighscoreException)=>{
				
				if (postHighscoreException != null) {
					Debug.Log ("Posting highscore failed.");
					Debug.LogException(postHighscoreException);
				} else {
					Debug.Log ("Posted highscore successfully: " + score);
					Idnet.I.ShowLeaderboard(Application.loadedLevelName+GameSettings.state+"Leaderboard");        
				}
				
				return;
			});
		}
		
	}
	
	public void show_score () {

		if (Idnet.User.LoggedIn()) {
			Idnet.I.ShowLeaderboard(Application.loadedLevelName+GameSettings.state+"Leaderboard");
		}
	}
	
	/// <summary>
	/// Adds this race time to total_time_scoer for each level key not marked done. With levels 1
	/// and 2 done, the ten calls add it eight times.
	/// </summary>
	private void save_position_money(string id)
	{
		if(PlayerPrefs.GetInt(id)!=1)
		{
			Singleton<ScoreManager>.Instance.score.total_time_scoer +=  _raceManager.TimeTotal;
		}
	}
	
	/// <summary>
	/// Only a first place counts. Level and state give the level index as in Start: 2*level-1 for
	/// state a and 2*level for any other state. It then notifies that level's achievement and marks
	/// its key done, on the server or in PlayerPrefs.
	/// </summary>
	private void save_race_position(int _race_position)
	{
		if(_race_position==1)
		{
			if (GameSettings.level==1)
			{
				if (GameSettings.state == "a")
				{
					Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_1_COMPLETED);
					if (Idnet.User.LoggedIn())
					{
						Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"level1",1);
					}else{
						PlayerPrefs.SetInt (GameSettings.GAME_BUNDLE+"level1",1);
					}
				}else
				{
					Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_2_COMPLETED);
					if (Idnet.User.LoggedIn())
					{
						Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"level2",1);
					}else{
						PlayerPrefs.SetInt (GameSettings.GAME_BUNDLE+"level2",1);
					}
				}				
			}
			
			
			if (GameSettings.level==2)
			{
				if (GameSettings.state == "a")
				{
					Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_3_COMPLETED);
					if (Idnet.User.LoggedIn())
					{
						Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"level3",1);
					}else{
						PlayerPrefs.SetInt (GameSettings.GAME_BUNDLE+"level3",1);
					}
				}else
				{
					Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_4_COMPLETED);
					if (Idnet.User.LoggedIn())
					{
						Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"level4",1);
					}else{
						PlayerPrefs.SetInt (GameSettings.GAME_BUNDLE+"level4",1);
					}
				}				
			}
			if (GameSettings.level==3)
			{
				if (GameSettings.state == "a")
				{
					Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_5_COMPLETED);
					if (Idnet.User.LoggedIn())
					{
						Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"level5",1);
					}else{
						PlayerPrefs.SetInt (GameSettings.GAME_BUNDLE+"level5",1);
					}
				}else
				{
					Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_6_COMPLETED);
					if (Idnet.User.LoggedIn())
					{
						Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"level6",1);

					}else{
						PlayerPrefs.SetInt (GameSettings.GAME_BUNDLE+"level6",1);
					}
				}				
			}
			if (GameSettings.level==4)
			{
				if (GameSettings.state == "a")
				{
					Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_7_COMPLETED);
					if (Idnet.User.LoggedIn())
					{
						Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"level7",1);
					}else{
						PlayerPrefs.SetInt (GameSettings.GAME_BUNDLE+"level7",1);
					}
				}else
				{
					Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_8_COMPLETED);
					if (Idnet.User.LoggedIn())
					{
						Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"level8",1);
					}else{
						PlayerPrefs.SetInt (GameSettings.GAME_BUNDLE+"level8",1);
					}
				}				
			}
			if (GameSettings.level==5)
			{
				if (GameSettings.state == "a")
				{
					Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_9_COMPLETED);
					if (Idnet.User.LoggedIn())
					{
						Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"level9",1);
					}else{
						PlayerPrefs.SetInt (GameSettings.GAME_BUNDLE+"level9",1);
					}
				}else
				{
					Singleton<Achivment>.Instance.doNotify(AchivmentList.LEVEL_10_COMPLETED);
					if (Idnet.User.LoggedIn())
					{
						Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"level10",1);
					}else{
						PlayerPrefs.SetInt (GameSettings.GAME_BUNDLE+"level10",1);
					}
				}
			}
		}
	}
	
	
}
