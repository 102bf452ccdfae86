/*
 * Tracks achievement unlocks and drives several pieces of race UI. Achivment loads a fixed table
 * of event keys into Item objects and registers an Achievement observer on an AchivmentSubject.
 * doNotify passes an event key through that subject to the observer. The observer reports the
 * unlock to the Idnet service when a user is logged in and, once per PlayerPrefs key, pushes the
 * Item onto AchivmentGUIManager's static stack. That manager's Update starts a panel animation
 * while the stack holds items, and anim_started and anim_ended pop an Item, then show and hide its
 * badge. The other MonoBehaviours run the minimap dots, the level buttons, the loading bar, the
 * cash label and the lights.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using Idnet;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene-level holder that, on Awake, fetches or attaches an Achivment component through the
/// inherited Instance and keeps it in achievement.
/// </summary>
public class AchievmentManager:Singleton<Achivment> {
	
	
	public Achivment achievement ;
	
	//Make the constructor protected
	protected AchievmentManager(){}
	void Awake()
	{
		achievement = Instance.GetOrAddComponent<Achivment>();
	}
}

public class Achivment: Singleton<Achivment> 
{
	/// <summary>
	/// Keyed by event name, the name attribute in the table below; each Item carries the service
	/// code and an unlocked flag. The Achievement observer receives this same dictionary object, so
	/// status changes it makes are visible here.
	/// </summary>
	private Dictionary<string,Item> achivmentLevelStored = new Dictionary<string, Item>();
	private Dictionary<string,Item> achivmentCashStored = new Dictionary<string, Item> ();
	private Dictionary<string, Item> eventsStored = new Dictionary<string, Item> ();
	private Dictionary<string, Item> eventsByCar = new Dictionary<string, Item> ();

	AchivmentSubject achivments = new AchivmentSubject();	

	/// <summary>
	/// The table is built on construction, so every key exists before the first doNotify call.
	/// </summary>
	protected Achivment ()
	{
		
		XmlDocument doc = new XmlDocument();
		doc.LoadXml("<resources>"+
		            "	      \r\n" +
		            "              <string name=\"Level 1 Done\">ACHIEVEMENT_KEY_LEVEL_1</string>\r\n" +
		            "              <string name=\"Level 2 Done\">ACHIEVEMENT_KEY_LEVEL_2</string>\r\n" +
		            "              <string name=\"Level 3 Done\">ACHIEVEMENT_KEY_LEVEL_3</string>\r\n" +
		            "              <string name=\"Level 4 Done\">ACHIEVEMENT_KEY_LEVEL_4</string>\r\n" +
		            "              <string name=\"Level 5 Done\">ACHIEVEMENT_KEY_LEVEL_5</string>\r\n" +
		            "              <string name=\"Level 6 Done\">ACHIEVEMENT_KEY_LEVEL_6</string>\r\n" +
		            "              <string name=\"Level 7 Done\">ACHIEVEMENT_KEY_LEVEL_7</string>\r\n" +
		            "              <string name=\"Level 8 Done\">ACHIEVEMENT_KEY_LEVEL_8</string>\r\n" +
		            "              <string name=\"Level 9 Done\">ACHIEVEMENT_KEY_LEVEL_9</string>\r\n" +
		            "              <string name=\"Level 10 Done\">ACHIEVEMENT_KEY_LEVEL_10</string>\r\n" +
		            "              <string name=\"10000\">ACHIEVEMENT_KEY_CASH_10000</string>\r\n" +
		            "              <string name=\"100000\">ACHIEVEMENT_KEY_CASH_100000</string>\r\n" +
		            "              <string name=\"500000\">ACHIEVEMENT_KEY_CASH_500000</string>\r\n" +
		            "              <string name=\"UP TO 100\">ACHIEVEMENT_KEY_UP_TO_100</string>\r\n" +
		            "              <string name=\"UP TO 200\">ACHIEVEMENT_KEY_UP_TO_125</string>\r\n" +
		            "              <string name=\"UP TO 250\">ACHIEVEMENT_KEY_UP_TO_150</string>\r\n" +
		            "       "+     
		            "</resources>");
		
		XmlNodeList nodes = doc.GetElementsByTagName("string"); 
		
		// Each string element becomes one entry: the name attribute is both the key and Item.name,
		// and the inner text is Item.code. For example, name "Level 1 Done" with text
		// ACHIEVEMENT_KEY_LEVEL_1 gives key "Level 1 Done" mapped to an Item with that code and
		// name.
		foreach(XmlElement node in nodes){
			// The indexer assigns rather than adds, so a repeated name would replace the earlier
			// entry instead of throwing.
			achivmentLevelStored[node.Attributes.GetNamedItem("name").InnerText] = new Item(node.InnerText,node.Attributes.GetNamedItem("name").InnerText);
		}
		
		// The only observer registered, so doNotify reaches achievement handling alone.
		achivments.addObserver(new Achievement(achivmentLevelStored));
		
		
	}
	
	static Achivment Instance
	{
		get
		{
			
			return null;
		}
	}
	/// <summary>
	/// Forwards an event key such as AchivmentList.LEVEL_3_COMPLETED to every registered observer.
	/// A key missing from the table has no visible effect, because the observer discards the lookup
	/// exception.
	/// </summary>
	public void doNotify(string evento)
	{
		
		achivments.onNotify (evento);
	} 
	public void generate()
	{
		// Only logs; the table itself is loaded in the constructor.
		Debug.Log("loading achievements....");
	}
	
}

/// <summary>
/// The string constants are keys into the achievement table and must equal its name attributes
/// exactly. For example, EVENT_UP_TO_125 holds "UP TO 200", which matches the table row with that
/// name.
/// </summary>
public class AchivmentList
{
	public const string  LEVEL_1_COMPLETED = "Level 1 Done";
	public const string  LEVEL_2_COMPLETED = "Level 2 Done";
	public const string  LEVEL_3_COMPLETED = "Level 3 Done";
	public const string  LEVEL_4_COMPLETED = "Level 4 Done";
	public const string  LEVEL_5_COMPLETED = "Level 5 Done";
	public const string  LEVEL_6_COMPLETED = "Level 6 Done";
	public const string  LEVEL_7_COMPLETED = "Level 7 Done";
	public const string  LEVEL_8_COMPLETED = "Level 8 Done";
	public const string  LEVEL_9_COMPLETED = "Level 9 Done";
	public const string  LEVEL_10_COMPLETED = "Level 10 Done";

	public const string LEVEL_COMPLETED = "Level";
		
	public const string  GOLD_A_COLLECTED = "10000";
	/// <summary>
	/// Each amount is the numeric form of the gold key above it; for example, GOLD_B_AMOUNT 100000
	/// pairs with the key "100000".
	/// </summary>
	public const decimal  GOLD_A_AMOUNT = 10000;
		
	public const string  GOLD_B_COLLECTED = "100000";
	public const decimal  GOLD_B_AMOUNT = 100000;
		
	public const string  GOLD_C_COLLECTED = "500000";
	public const decimal  GOLD_C_AMOUNT = 500000;
				
	public const string  EVENT_UP_TO_100 = "UP TO 100";
	public const string  EVENT_UP_TO_125 = "UP TO 200";
	public const string  EVENT_UP_TO_150 = "UP TO 250";


				
		
}

/// <summary>
/// Observer that reports unlocks to the online service and queues a one-time popup for the GUI.
/// </summary>
public class Achievement:Observer
{
	protected Dictionary<string, Item> _aList;

	List<Item> lista = new List<Item>();

	public Achievement (Dictionary<string,Item> aList):base (aList)
	{
		_aList = aList;

	}
	/// <summary>
	/// Runs two independent steps. When a user is logged in, the unlock is sent on every arrival of
	/// the event. The popup is queued only if the Item is not yet flagged and PlayerPrefs still
	/// holds 0 under its name; both are then set, so repeats are skipped in this session and in
	/// later ones. Any exception, such as one from an unknown key, is caught and dropped.
	/// </summary>
	public override void onNotify (string evento)
	{
		try{
			if(User.LoggedIn()){
			
				AchievementUnlocker achievement = new AchievementUnlocker(_aList[evento].name, _aList[evento].code);
				I.UnlockAchievement(achievement, null);
			}
			// PlayerPrefs.GetInt returns 0 for a missing key, so a first-ever unlock passes this
			// check.
			if (!_aList[evento].status && PlayerPrefs.GetInt(_aList[evento].name)==0) {
				_aList[evento].status = true;
				
				
				PlayerPrefs.SetInt(_aList[evento].name,1);

				// Requires AchivmentGUIManager.Start to have run, because that is where the stack
				// is created.
				AchivmentGUIManager.achivment.Push( _aList[evento]);
				
				
				
			}
			
		}
		catch{}
	}
	
}

/// <summary>
/// Like Achievement, except that the local popup path runs only when no user is logged in;
/// logged-in users get only the online unlock.
/// </summary>
public class EventGameList:Observer 
{
	protected Dictionary<string, Item> _aList;
	public EventGameList (Dictionary<string,Item> aList):base (aList)
	{
		_aList = aList;
	}

	public override void onNotify (string evento)
	{
		try{
			if(User.LoggedIn()){
		
			AchievementUnlocker achievement = new AchievementUnlocker(_aList[evento].name, _aList[evento].code);
			I.UnlockAchievement(achievement, null);
		
		}
		else
		{
			// Same once-only rule as Achievement: the in-memory flag and the PlayerPrefs value
			// must both be unset.
			if (!_aList [evento].status && PlayerPrefs.GetInt(_aList[evento].name)==0) {
				Debug.Log(evento);
				_aList [evento].status = true;
				PlayerPrefs.SetInt(_aList[evento].name,1);
				AchivmentGUIManager.achivment.Push (_aList [evento]);

			}	
		}
		}catch{}
	}
}

/// <summary>
/// Item.code is the service key, Item.name is the event key and also the PlayerPrefs key, and
/// Item.status marks an unlock in memory.
/// </summary>
public class Item 
{
	private string _name;
	private string _code;
	private bool _status;
	
	/// <summary>
	/// The constructor takes the code first and the name second, the reverse of how callers might
	/// read the fields.
	/// </summary>
	public Item (string _c,string _n)
	{
		_status = false;
		_name = _n;
		_code = _c;
	}

	#region accessors'
	public string name {
		get {
			return this._name;
		}
		set {
			_name = value;
		}
	}
	public string code {
		get {
			return this._code;
		}
		set {
			_code = value;
		}
	}
	public bool status {
		get {
			return this._status;
		}
		set {
			_status = value;
		}
	}
	#endregion

}

/// <summary>
/// The base constructor ignores the dictionary, so each subclass keeps its own reference; the
/// default onNotify does nothing.
/// </summary>
public class Observer 
{
	protected Observer(Dictionary<string, Item> list){}
	public virtual void onNotify(string evento){}
}

/// <summary>
/// Created on the first read of Instance; every later read returns that same object.
/// </summary>
public class SingletonAchivment
{
    
    private static SingletonAchivment instance;
    
	private SingletonAchivment()
	{
		
	}
	
    
    
    public static SingletonAchivment Instance
    {
        get 
        {
            if (instance == null)
            {
                instance = new SingletonAchivment();
            }
            return instance;
        }
    }
}

/// <summary>
/// Observers are called in the order they were added. Adding the same observer twice makes it run
/// twice per event, and List.Remove drops only its first occurrence.
/// </summary>
public class Subject
{
	private List<Observer> _observers = new List<Observer>();
	
	public void addObserver(Observer observer)
	{
		_observers.Add(observer);	
	}	
	public void removeObserver(Observer observer){_observers.Remove(observer);}
	public void onNotify(string evento)
	{
		for(int i = 0;i < _observers.Count;i++)
		_observers[i].onNotify(evento);
	}
}

public class AchivmentSubject:Subject
{

}

/// <summary>
/// Plain data holder for a car's camera position, price, performance numbers, purchase state and
/// GameObject.
/// </summary>
public class CarStatus
{

	/// <summary>
	/// These are static fields rather than const, so other code can reassign them at runtime.
	/// </summary>
	public static string CAR_NAME_A= "FordA";
	public static string CAR_NAME_B= "FordB";
	public static string CAR_NAME_C= "FordC";
	public static string CAR_NAME_D= "FordD";
	
	private Vector3 _camera_postion;
	private bool _purchased;
	private string _name =string.Empty;
	private int _price;
	private int _speed;
	private int _top_speed;
	private int _acc;
	private GameObject _car;
	
	
	#region accessors'

	public string name {
		get {
			return this._name;
		}
		set {
			_name = value;
		}
	}
	public GameObject car {
		get {
			return this._car;
		}
		set {
			_car = value;
		}
	}
	public bool purchased {
		get {
			return this._purchased;
		}
		set {
			_purchased = value;
		}
	}
	public Vector3 camera_postion {
		get {
			return this._camera_postion;
		}
		set {
			_camera_postion = value;
		}
	}
	public int price {
		get {
			return this._price;
		}
		set {
			_price = value;
		}
	}
	public int speed {
		get {
			return this._speed;
		}
		set {
			_speed = value;
		}
	}
	public int top_speed {
		get {
			return this._top_speed;
		}
		set {
			_top_speed = value;
		}
	}
	public int acc {
		get {
			return this._acc;
		}
		set {
			_acc = value;
		}
	}
	#endregion
}

/// <summary>
/// On Start this spawns only car1, at this object's position and rotation; car2 to car4 are not
/// instantiated here.
/// </summary>
public class CarSwitcher : MonoBehaviour {

	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	// Use this for initialization
	void Start () {
		Instantiate( car1,transform.position,transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

public class CashUpdater : MonoBehaviour {

	private Text cash;
	// Use this for initialization
	void Start () {
		// Needs a Text component on the same GameObject; Update relies on it.
		cash = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Rewrites the label every frame; for example, a totalGold of 2500 shows "$2500".
		cash.text = "$" + ScoreManager.Instance.score.totalGold.ToString();
	}
}

/// <summary>
/// Moves this object, a map dot, along with targ.
/// </summary>
public class Follower : MonoBehaviour {

	public GameObject targ;
	private bool move_postiion = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Unity's bool conversion is false for a null or destroyed target, which leaves the dot
		// where it is.
		if (targ) {

			// On the first frame with a target, the dot jumps straight to it instead of sliding
			// there from its start position.
			if(move_postiion)
			{
				transform.position = targ.transform.position;
				move_postiion = false;
			}
			// The step cap is 10 units per frame and is not scaled by deltaTime, so a target that
			// moves less than 10 units in a frame is matched exactly.
			transform.position = Vector3.MoveTowards(transform.position, targ.transform.position, 10f);
		}
	}
}

public class GameStatusManager:Singleton<GameStatusManager> {

	
	
	public GameStatus gamestatus ;
	
	//Make the constructor protected
	protected GameStatusManager(){}
	void Awake()
	{
		gamestatus = Instance.GetOrAddComponent<GameStatus>();
	}
}

/// <summary>
/// Per-race flags; resetAll clears both so the next race starts fresh.
/// </summary>
public class GameStatus :Singleton<GameStatus>{

	public bool isLevelDone;
	public bool isPlayerCrashed;
	public string bundleID = "com.example.Super_Racing";
	
	protected GameStatus () {}
	static GameStatus Instance
	{
		get{
			
			
			return null;
		}
	}
	public void resetAll()
	{
		isLevelDone = false;
		isPlayerCrashed = false;
		
	}
}

/// <summary>
/// Assigns targets to four map dots: one for the player and one for each of three AI racer groups.
/// </summary>
public class IaMapPoins : MonoBehaviour {

	public GameObject player_dot;
	public GameObject dot_1;
	public GameObject dot_2;
	public GameObject dot_3;

	private GameObject[] racerList;
	private Follower fallow_1;
	private Follower fallow_2;
	private Follower fallow_3;
	private Follower fallow_4;

	private static Dictionary< string ,int> ih;

	// Use this for initialization
	void Start () {
	
		fallow_1	= player_dot.GetComponent<Follower>();
		fallow_2	= dot_1.GetComponent<Follower>();
		fallow_3	= dot_2.GetComponent<Follower>();
		fallow_4	= dot_3.GetComponent<Follower>();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Searched again every frame until an object tagged Player exists.
		if (fallow_1.targ == null) {
			fallow_1.targ = GameObject.FindGameObjectWithTag("Player");		
		}

		// FindGameObjectsWithTag returns an empty array, not null, when nothing is tagged, so this
		// search and the assignments below run only once, on the first Update.
		if (racerList == null) {

			racerList = GameObject.FindGameObjectsWithTag("AI");

			foreach(GameObject _racer in racerList)
			{		
				Debug.Log(_racer.name);
			
				// Clone names decide the dot: Basic 1 variants go to dot_1, Basic 2 variants and
				// 4-A go to dot_2, and Basic 3 variants go to dot_3. Other names get no dot, and
				// when two racers map to the same dot, the later one in the array wins.
				switch (_racer.name){
					
				case "RGKCar - AI Basic 1(Clone)":
					fallow_2.targ = _racer;
					break;	
				case "RGKCar - AI Basic 1-A(Clone)":
					fallow_2.targ = _racer;
					break;
				case "RGKCar - AI Basic 1-B(Clone)":
					fallow_2.targ = _racer;
					break;
				case "RGKCar - AI Basic 1-C(Clone)":
					fallow_2.targ = _racer;
					break;
				case "RGKCar - AI Basic 2(Clone)":
					fallow_3.targ = _racer;
					break;
				case "RGKCar - AI Basic 2-A(Clone)":
					fallow_3.targ = _racer;
					break;
				case "RGKCar - AI Basic 2-B(Clone)":
					fallow_3.targ = _racer;
					break;
				case "RGKCar - AI Basic 2-C(Clone)":
					fallow_3.targ = _racer;
					break;
				case "RGKCar - AI Basic 3(Clone)":
					fallow_4.targ = _racer;
					break;
				case "RGKCar - AI Basic 3-A(Clone)":
					fallow_4.targ = _racer;
					break;
				case "RGKCar - AI Basic 3-B(Clone)":
					fallow_4.targ = _racer;
					break;
				case "RGKCar - AI Basic 3-C(Clone)":
					fallow_4.targ = _racer;
					break;
				case "RGKCar - AI Basic 4-A(Clone)":
					fallow_3.targ = _racer;
					break;

				}				
			}			
			
		}

	}
}

public class LevelSeter : MonoBehaviour {

	public GameObject[] levelButtonList;
	public GameObject[] levelButtonBlockedList;
	private SMSceneManager sceneManager;
	public GameObject idnet_loading;

	// Use this for initialization
	void Start () {

		// The loop starts at 1, so button 0 keeps the state set in the scene.
		for (int i = 1; i < levelButtonList.Length; i++) {			
			// Logged in: level state comes back asynchronously from the service, and the loading
			// label is shown meanwhile.
			if(Idnet.User.LoggedIn()){
				Debug.Log("online saving data");
				
				restore_value(GameSettings.GAME_BUNDLE+"level"+i.ToString(),i);
				idnet_loading.SetActive(true);
				
			}
			else{		
				Debug.Log("offlie saving data");
				idnet_loading.SetActive(false);
				
				
				// For i = 3 the key is GAME_BUNDLE + "level3". A value of 1 unlocks the button; a
				// missing key reads as 0 and leaves it locked.
				if(PlayerPrefs.GetInt(GameSettings.GAME_BUNDLE+"level"+i.ToString()) == 1) { 
					
					levelButtonList[i].SetActive(true);
					levelButtonBlockedList[i].SetActive(false);
				}
				else{
					levelButtonList[i].SetActive(false);
					levelButtonBlockedList[i].SetActive(true);
				}	
			}
		}

	}
	
	/// <summary>
	/// Asks the service for the stored level value and applies the same 1-means-unlocked rule as
	/// the offline path in the callback.
	/// </summary>
	private void restore_value(string name,int _i)
	{
		Idnet.I.Get<int>(name, (keyValuePair, getException) => {
			if (getException != null)
			{
				Debug.LogError("Get failed for '" + keyValuePair.Value + "'");	
				
				Debug.Log("Probably no data on server,so load the game level here");
				levelButtonList[_i].SetActive(false);
				levelButtonBlockedList[_i].SetActive(true);
				idnet_loading.GetComponent<Text>().text = "id.net ready";
				
				// The loading label is hidden only when the fetch for index 9 fails; after a
				// successful fetch it stays visible with updated text.
				if(_i == 9)
					idnet_loading.SetActive(false);
				
			}
			else
			{
				if(idnet_loading)
				idnet_loading.GetComponent<Text>().text = "id.net level loaded";
				
				if(keyValuePair.Value == 1) { 
					
					levelButtonList[_i].SetActive(true);
					levelButtonBlockedList[_i].SetActive(false);
				}
				else{
					levelButtonList[_i].SetActive(false);
					levelButtonBlockedList[_i].SetActive(true);
				}	
				
				
			}
		});
	}
}

/// <summary>
/// Toggles every child Light; lights_on_off relies on Start having filled lightList.
/// </summary>
public class LightController : MonoBehaviour {

	private Light[] lightList;
	// Use this for initialization
	void Start () {

		lightList = GetComponentsInChildren<Light> ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void lights_on_off()
	{

		foreach (Light _l in lightList) {
		
			_l.enabled = !_l.enabled;
		}
	}
}

public class Loader : MonoBehaviour {

	public RectTransform progress;
	public Text text;
	AsyncOperation async;
	float total_var_size;
	Vector3 local_movment;
	// Use this for initialization
	void Start () {
	
		// Begins loading the scene named GameSettings.LEVEL_ plus the level number, without
		// blocking.
		async = Application.LoadLevelAsync(GameSettings.LEVEL_+ GameSettings.level);

			// The bar's starting x offset is used as the full length that shrinks to 0 as loading
			// proceeds.
			total_var_size = progress.localPosition.x;
			
			local_movment = new Vector3(0,0,0);
			
			// The label shows level + (level - 1) for state "a" and level + level for state "b";
			// for example, level 3 shows 5 or 6. Levels outside 1 to 5 leave the text as it was.
			switch(GameSettings.level)
			{
			case 1:
				if(GameSettings.state == "a")
				{
					text.text = "Loading Level "+GameSettings.level.ToString();
				}
				if(GameSettings.state == "b")
				{
					text.text = "Loading Level "+(GameSettings.level+1).ToString();
					
				}
				
				break;
			case 2:
				if(GameSettings.state == "a")
				{
					
					text.text = "Loading Level "+(GameSettings.level+1).ToString();					
				}
				if(GameSettings.state == "b")
				{	
					text.text = "Loading Level "+(GameSettings.level+2).ToString();
				}
				
				break;
			case 3:
				
				if(GameSettings.state == "a")
				{
					
					text.text = "Loading Level "+(GameSettings.level+2).ToString();					
				}
				if(GameSettings.state == "b")
				{	
					text.text = "Loading Level "+(GameSettings.level+3).ToString();
				}	
				
				break;
			case 4:
				
				if(GameSettings.state == "a")
				{
					
					text.text = "Loading Level "+(GameSettings.level+3).ToString();					
				}
				if(GameSettings.state == "b")
				{	
					text.text = "Loading Level "+(GameSettings.level+4).ToString();
				}	
				
				break;
			case 5:
				
				if(GameSettings.state == "a")
				{
					
					text.text = "Loading Level "+(GameSettings.level+4).ToString();					
				}
				if(GameSettings.state == "b")
				{	
					text.text = "Loading Level "+(GameSettings.level+5).ToString();
				}
				
				break;
				
				
			}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		Debug.Log(total_var_size);
		// For example, a starting x of 200 and a progress of 0.5 place the bar at 100.
		local_movment.x = total_var_size* (1f-async.progress);
		progress.localPosition = local_movment;
	}
}

/// <summary>
/// Plays a popup for each unlocked Item. Observers push onto the static stack, Update starts the
/// panel animation, and anim_started and anim_ended show and hide the matching badge.
/// </summary>
public class AchivmentGUIManager : MonoBehaviour {
	
	private Item aux_achivment;
	
	
	/// <summary>
	/// Static so the observers can push without a reference to this component; it stays null until
	/// Start runs.
	/// </summary>
	public static Stack<Item> achivment = null;
	public GameObject achivment_pannel;
	public GameObject achivment_level_1;
	public GameObject achivment_level_2;
	public GameObject achivment_level_3;
	public GameObject achivment_level_4;
	public GameObject achivment_level_5;
	public GameObject achivment_level_6;
	public GameObject achivment_level_7;
	public GameObject achivment_level_8;
	public GameObject achivment_level_9;
	public GameObject achivment_level_10;
	
	public GameObject achivment_cash_10000;
	public GameObject achivment_cash_100000;
	public GameObject achivment_cash_500000;
	
	public GameObject achivment_buy_car_1;
	public GameObject achivment_buy_car_2;
	public GameObject achivment_buy_car_3;
	
	public GameObject achivment_win_5;
	public GameObject achivment_win_10;
	public GameObject achivment_win_20;
	
	public GameObject achivment_up_to_100;
	public GameObject achivment_up_to_125;
	public GameObject achivment_up_to_150;
	
	
	
	
	private Animation enter_on_screen;
	/// <summary>
	/// True from the start of an animation until anim_ended, so only one popup plays at a time.
	/// </summary>
	private bool moving_gui_achivment;
	// Use this for initialization
	void Start () {
		
		enter_on_screen = achivment_pannel.GetComponent<Animation>();
		achivment = new Stack<Item>();
		moving_gui_achivment = false;
	}	
	
	/// <summary>
	/// The badge is chosen by comparing evento with the AchivmentList keys; keys without a branch
	/// change nothing.
	/// </summary>
	public void unlock_level_achivement(string evento,string element,bool state)
	{
		if(evento == AchivmentList.LEVEL_1_COMPLETED)
			achivment_level_1.SetActive(state);
		if(evento == AchivmentList.LEVEL_2_COMPLETED)
			achivment_level_2.SetActive(state);
		if(evento == AchivmentList.LEVEL_3_COMPLETED)
			achivment_level_3.SetActive(state);
		if(evento == AchivmentList.LEVEL_4_COMPLETED)
			achivment_level_4.SetActive(state);
		if(evento == AchivmentList.LEVEL_5_COMPLETED)
			achivment_level_5.SetActive(state);
		if(evento == AchivmentList.LEVEL_6_COMPLETED)
			achivment_level_6.SetActive(state);
		if(evento == AchivmentList.LEVEL_7_COMPLETED)
			achivment_level_7.SetActive(state);
		if(evento == AchivmentList.LEVEL_8_COMPLETED)
			achivment_level_8.SetActive(state);
		if(evento == AchivmentList.LEVEL_9_COMPLETED)
			achivment_level_9.SetActive(state);
		if(evento == AchivmentList.LEVEL_10_COMPLETED)
			achivment_level_10.SetActive(state);
		if(evento == AchivmentList.GOLD_A_COLLECTED)
			achivment_cash_10000.SetActive(state);
		if(evento == AchivmentList.GOLD_B_COLLECTED)
			achivment_cash_100000.SetActive(state);
		if(evento == AchivmentList.GOLD_C_COLLECTED)
			achivment_cash_500000.SetActive(state);
		if(evento == AchivmentList.EVENT_UP_TO_100)
			achivment_up_to_100.SetActive(state);
		if(evento == AchivmentList.EVENT_UP_TO_125)
			achivment_up_to_125.SetActive(state);
		if(evento == AchivmentList.EVENT_UP_TO_150)
			achivment_up_to_150.SetActive(state);
		
		
		
	}
	
	
	
	
	
	
	// Update is called once per frame
	void Update () {
		
		
		
		
		// Starts at most one animation per popup; the next one can start only after anim_ended
		// clears the flag.
		if (achivment.Count != 0 && !moving_gui_achivment) {
			
			enter_on_screen.Play();
			moving_gui_achivment = true;
		}
		
		
	}
	
	/// <summary>
	/// Must follow anim_started, which sets aux_achivment; this hides the badge and frees the panel
	/// for the next Item.
	/// </summary>
	public void anim_ended()
	{
		
		
		unlock_level_achivement(aux_achivment.name,aux_achivment.code,false);			
		aux_achivment = null;	
		moving_gui_achivment = false;
		
	}
	
	public void anim_started()
	{
		
		// The stack is last-in, first-out, so the most recent unlock is shown first.
		aux_achivment = achivment.Pop();
		unlock_level_achivement(aux_achivment.name,aux_achivment.code,true);		
		
	}
	
	
}
