/*
 * Runs the garage screen. Start builds a linked list of four cars with prices and camera
 * positions, and reads each car's owned flag from PlayerPrefs for guests or from Idnet for
 * signed-in players. It then points the cursor node at a car. next and perv move node around the
 * list and tween the camera to it; current_status redraws the panel, price and buttons for that
 * car, and buy_car and race act on the same node. For signed-in players node stays null until the
 * totalGold reply arrives, so until then the arrows only log.
 */
using UnityEngine;
using Holoville.HOTween;
using System.Collections.Generic;
using UnityEngine.UI;

public class CarManager : MonoBehaviour {

	public Camera gameCamera;
	public GameObject buyButton;
	public GameObject readyButton;
	public GameObject price;
	public GameObject panel_1;
	public GameObject panel_2;
	public GameObject panel_3;
	public GameObject panel_4;
	public GameObject car_1;
	public GameObject car_2;
	public GameObject car_3;
	public GameObject car_4;
	public AudioClip purshase_sound;
	public AudioClip start_engine_sound;
	public Text piloat_name;
	public GameObject achivementsButton;
	public GameObject achivmentPannel;
	private SMSceneManager sceneManager;


	/// <summary>
	/// Cars in display order; next and perv wrap from the last entry to the first and back.
	/// </summary>
	private LinkedList<CarStatus> car_list;
	/// <summary>
	/// Cursor on the car now shown. It stays null until set_car_status runs, and buy_car and race
	/// dereference it without a check.
	/// </summary>
	private LinkedListNode<CarStatus> node;
	private Text _car_price;
	private int i;
	/// <summary>
	/// Set by race so that a second press, during the one second before the scene change, does not
	/// start the race twice.
	/// </summary>
	private bool starting_race;
	// Use this for initialization
	void Start () {

		car_list = new LinkedList<CarStatus> ();
		_car_price = price.GetComponentInChildren<Text>();
		sceneManager = SMGameEnvironment.Instance.SceneManager;
		CarStatus c = new CarStatus();
		c.price = 0;
		c.camera_postion = new Vector3(0,-0.17f,-8.33f);
		c.name = CarStatus.CAR_NAME_A;
		c.purchased = true;
		c.car = car_1;
		car_list.AddLast (c);
				
		c = new CarStatus();
		c.price = 50000;
		c.camera_postion = new Vector3(6.3f,-0.17f,-8.33f);
		c.name = CarStatus.CAR_NAME_B;
		// Signed-in players get the owned flag from an async server read that fills c later.
		// Guests read PlayerPrefs, where a missing key returns 0 and so counts as not owned.
		if (Idnet.User.LoggedIn())
		{
			get_car_value(GameSettings.GAME_BUNDLE + c.name,c);
		}else
		{
			c.purchased = PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE+c.name)==1;
		
		}

		c.car = car_2;
		car_list.AddLast (c);
				
		c = new CarStatus();
		c.price = 100000;
		c.camera_postion = new Vector3(11.722f,-0.17f,-8.33f);
		c.name = CarStatus.CAR_NAME_C;
		if (Idnet.User.LoggedIn())
		{
			get_car_value(GameSettings.GAME_BUNDLE + c.name,c);
		}else
		{
			c.purchased = PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE+c.name)==1;
			
		}
		c.car = car_3;
		car_list.AddLast (c);
				
		c = new CarStatus();
		c.price = 250000;
		c.camera_postion = new Vector3(16.634f,-0.17f,-8.33f);
		c.name = CarStatus.CAR_NAME_D;
		if (Idnet.User.LoggedIn())
		{
			get_car_value(GameSettings.GAME_BUNDLE + c.name,c);
		}else
		{
			c.purchased = PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE+c.name)==1;

			
		}

		car_list.AddLast (c);					

		c.car = car_4;
		if (Idnet.User.LoggedIn()) {
			piloat_name.text = Idnet.User.Current.Nickname;
			// The panels and buttons are refreshed inside this callback and each car's reply, so for
			// signed-in players the price colour waits until totalGold has loaded.
			Idnet.I.Get<int>(GameSettings.GAME_BUNDLE+"totalGold",(key,getException)=>{
				// On a failed read the gold is loaded from disk instead, and the car view is still
				// set up so the screen becomes usable.
				if (getException != null) {
					Debug.LogError("Get failed for '" + key.Value + "'");
					Debug.Log("Probably no data on server,so load the game level here");
					Singleton<ScoreManager>.Instance.score.load_disk_status();
					set_car_status();
					current_status(node);
					return;
				}
				
				Singleton<ScoreManager>.Instance.score.totalGold = key.Value;
				set_car_status();
				current_status(node);
			});
			achivementsButton.SetActive(true);
		} else {
			piloat_name.text = "Guest";
			set_car_status();
			current_status(node);
		}
	}
	
	/// <summary>
	/// Points node at the car last raced with, matched by name against CarSelection, and tweens the
	/// camera to it. With no earlier choice it takes the first car without moving the camera. If no
	/// name matches, the walk stops on the last node, so the last car becomes current with no
	/// tween.
	/// </summary>
	private void set_car_status()
	{
		if( Singleton<CarSelectManager>.Instance.carSelect.currentCar==null)
		{
			node = car_list.First;
		}else{
			node = car_list.First;
			while (node != null)
			{	
				if(Singleton<CarSelectManager>.Instance.carSelect.currentCar.Value.name == node.Value.name)
				{
					HOTween.To(gameCamera.transform, 2f,"position", node.Value.camera_postion);
					break;
				}
				if (node.Next == null)
				{
					break;
				}
				node = node.Next;
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void next()
	{
		if (node!=null) {	
			// Input is ignored while the two-second camera tween runs, so the cursor cannot get
			// ahead of the camera.
			if(!HOTween.IsTweening(gameCamera.transform))
			{
			
				// Wraps around: from the fourth car, next goes back to the first.
				if (node.Next == null)
				{	
					node = car_list.First;
				}else{
					node = node.Next ;
				}
			
				HOTween.To(gameCamera.transform, 2f,"position", node.Value.camera_postion);
				current_status(node);
			}
		}else
		{
			Debug.Log ("idnet loading cars");
		}
	}

	public void perv()
	{
		if (node!=null) {
			if(!HOTween.IsTweening(gameCamera.transform))
			{
				if (node.Previous == null)
				{	
					node = car_list.Last;
				}else{
					node = node.Previous;
				}
			
				HOTween.To(gameCamera.transform, 2f,"position", node.Value.camera_postion);
				current_status(node);
			}
		}else
		{
			Debug.Log ("idnet loading cars");
		}

	}
		
	/// <summary>
	/// Shows only the panel matching the car name; a name matching none of the four leaves the
	/// panels as they were.
	/// </summary>
	private void set_pannel_status(string name)
	{
		if (name == CarStatus.CAR_NAME_A)
		{	
			panel_1.SetActive(true);
			panel_2.SetActive(false);
			panel_3.SetActive(false);
			panel_4.SetActive(false);
		}

		if (name == CarStatus.CAR_NAME_B)
		{	
			panel_1.SetActive(false);
			panel_2.SetActive(true);
			panel_3.SetActive(false);
			panel_4.SetActive(false);
		}
		
		if (name == CarStatus.CAR_NAME_C)
		{	
			panel_1.SetActive(false);
			panel_2.SetActive(false);
			panel_3.SetActive(true);
			panel_4.SetActive(false);
		}
		
		if (name == CarStatus.CAR_NAME_D)
		{	
			panel_1.SetActive(false);
			panel_2.SetActive(false);
			panel_3.SetActive(false);
			panel_4.SetActive(true);
		}
	}
	private void current_status(LinkedListNode<CarStatus> n)
	{
		if (n!=null)
		{				
			set_pannel_status(n.Value.name);

			// Owned cars show Ready and become the selected name. Others show Buy and the price,
			// red when the price exceeds totalGold and green otherwise; for example, 100000
			// against 60000 gold shows red.
			if (n.Value.purchased)
			{

				buyButton.SetActive(false);
				price.SetActive(false);
				readyButton.SetActive(true);
				Singleton<CarSelectManager>.Instance.carSelect.name = n.Value.name;
			}else{
				buyButton.SetActive(true);
				price.SetActive(true);
				readyButton.SetActive(false);
				
				_car_price.text =  "$" + n.Value.price.ToString();
				if (node.Value.price > Singleton<ScoreManager>.Instance.score.totalGold)
				{
					_car_price.color = Color.red;
				}else
				{
					_car_price.color = Color.green;
				}
			}
		}else
		{
			price.SetActive(false);
		}
	}
	/// <summary>
	/// Charges the price of the car under node if totalGold covers it (60000 gold buying a 50000
	/// car leaves 10000). It then saves the balance and the owned flag to the server when signed
	/// in, or to PlayerPrefs otherwise, and redraws.
	/// </summary>
	public void buy_car()
	{
		if (node.Value.price <= Singleton<ScoreManager>.Instance.score.totalGold)
		{

			Singleton<ScoreManager>.Instance.score.totalGold = Singleton<ScoreManager>.Instance.score.totalGold - node.Value.price;
			AudioSource.PlayClipAtPoint(purshase_sound, gameCamera.transform.position, Singleton<VolumeManager>.Instance.volume.soundVolume);

			
			if (Idnet.User.LoggedIn())
			{
				Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+node.Value.name, 1);
				Idnet.I.Post<int>(GameSettings.GAME_BUNDLE+"totalGold", Singleton<ScoreManager>.Instance.score.totalGold);

			}else
			{
				Singleton<ScoreManager>.Instance.score.saveStatus();
				PlayerPrefs.SetInt(GameSettings.GAME_BUNDLE+node.Value.name,1);
			}
			
			node.Value.purchased = true;
			current_status(node);
			
		}else
		{
			// This message replaces the price text until current_status next redraws it.
			_car_price.text = "not enough money!";
		}
	}

	/// <summary>
	/// Async read of one car's owned key. A successful reply marks the car owned whatever its
	/// value, and a failed read marks it not owned. Either way the view is redrawn for the car
	/// under node.
	/// </summary>
	private void get_car_value(string name,CarStatus _c)
	{
		Idnet.I.Get<int>(name, (keyValuePair, getException)=>{
			if (getException != null ) {
				Debug.LogError("Get failed for '" + keyValuePair.Value + "'");
				
				Debug.Log ("Probably no data on server,so load the game level here");
				_c.purchased = false;
			} else {
				_c.purchased = true;
			}
			current_status(node);
			return;
		});
	}

	/// <summary>
	/// Stores node in CarSelection so the garage reopens on this car, then loads level selection
	/// one second later through start_race.
	/// </summary>
	public void race()
	{
		if (!starting_race)
		{
			node.Value.car.GetComponent<LightController>().lights_on_off();
		
			Singleton<CarSelectManager>.Instance.carSelect.currentCar = node;
			AudioSource.PlayClipAtPoint(start_engine_sound, gameCamera.transform.position, Singleton<VolumeManager>.Instance.volume.soundVolume);
			Invoke("start_race",1);
			starting_race=true;
		}
	}

	public void go_to_main_menu()
	{
		sceneManager.LoadScreen (GameSettings.MAIN_MENU);
	}
	
	private void start_race()
	{
		sceneManager.LoadScreen (GameSettings.LEVEL_SELECTION);
	}

	/// <summary>
	/// Signed-in players get the Idnet achievements list; for guests each press toggles the local
	/// panel.
	/// </summary>
	public void display_achivments () {
		Idnet.I.CloseGui();

		if (Idnet.User.LoggedIn()) {
			Idnet.I.ListAchievements((listAchievementsException) => {
				if (listAchievementsException != null ) {
					Debug.LogError("ListAchievements were unable to be displayed.");
					Debug.LogException(listAchievementsException);
				} else {
					Debug.Log("User has seen and closed their achievements.");
				}
			});
		} else {
			achivmentPannel.SetActive(!achivmentPannel.activeInHierarchy);
		}
	}
}
