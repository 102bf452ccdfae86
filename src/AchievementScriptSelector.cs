/*
 * Shows, for each achievement pair it checks, either the done object or the undone object by
 * reading integer flags from PlayerPrefs. Each pair is two scene objects assigned in the
 * Inspector, and a single refresh method sets exactly one of each checked pair active. The refresh
 * runs in Start and again every time the component is enabled, so re-enabling the object picks up
 * any flags saved since it was last shown.
 */
using UnityEngine;

public class AchievementScriptSelector : MonoBehaviour {

	/// <summary>
	/// Each achievement has a done object and a matching _undone object; the refresh turns one on
	/// and the other off, so both objects of every checked pair must be assigned.
	/// </summary>
	public GameObject achivment_level_1;
    public GameObject achivment_level_1_undone;

	public GameObject achivment_level_2;
	public GameObject achivment_level_2_undone;

	public GameObject achivment_level_3;
	public GameObject achivment_level_3_undone;
	
	public GameObject achivment_level_4;
	public GameObject achivment_level_4_undone;
	
	public GameObject achivment_level_5;
	public GameObject achivment_level_5_undone;
	
	public GameObject achivment_level_6;
	public GameObject achivment_level_6_undone;
	
	public GameObject achivment_level_7;
	public GameObject achivment_level_7_undone;
	
	public GameObject achivment_level_8;
	public GameObject achivment_level_8_undone;
	
	public GameObject achivment_level_9;
	public GameObject achivment_level_9_undone;
	
	public GameObject achivment_level_10;
	public GameObject achivment_level_10_undone;
	
	public GameObject achivment_cash_10000;
	public GameObject achivment_cash_10000_undone;
	
	public GameObject achivment_cash_100000;
	public GameObject achivment_cash_100000_undone;
	
	public GameObject achivment_cash_500000;
	public GameObject achivment_cash_500000_undone;
	
	public GameObject achivment_buy_car_1;
	public GameObject achivment_buy_car_1_undone;
	
	public GameObject achivment_buy_car_2;
	public GameObject achivment_buy_car_2_undone;
	
	public GameObject achivment_buy_car_3;
	public GameObject achivment_buy_car_3_undone;
	
	public GameObject achivment_win_5;
	public GameObject achivment_win_5_undone;
	
	public GameObject achivment_win_10;
	public GameObject achivment_win_10_undone;
	
	public GameObject achivment_win_20;
	public GameObject achivment_win_20_undone;
	
	public GameObject achivment_up_to_100;
	public GameObject achivment_up_to_100_undone;
	
	public GameObject achivment_up_to_200;
	public GameObject achivment_up_to_200_undone;
	
	public GameObject achivment_up_to_300;
	public GameObject achivment_up_to_300_undone;

    // Use this for initialization
    void Start () {
		// On the first activation Unity calls OnEnable before Start, so the refresh runs twice
		// then; later reactivations run it only through OnEnable.
		update_achivment_status ();
	}

    void OnEnable() {
        update_achivment_status();
    }
    /// <summary>
    /// GetInt returns 0 for a key that was never saved, so a missing flag shows the undone object.
    /// Only the exact value 1 counts as done; any other stored number, such as 2, also shows the
    /// undone object. The checks do not depend on each other, but an unassigned object field makes
    /// SetActive throw, which stops the method and leaves every later pair unchanged.
    /// </summary>
    private void update_achivment_status() {
        if (PlayerPrefs.GetInt("Level 1 Done") == 1){
            achivment_level_1.SetActive(true);
            achivment_level_1_undone.SetActive(false);
        }
        else
        {
            achivment_level_1.SetActive(false);
            achivment_level_1_undone.SetActive(true);
        }

		if (PlayerPrefs.GetInt("Level 2 Done") == 1){
			achivment_level_2.SetActive(true);
			achivment_level_2_undone.SetActive(false);
		}
		else{
			achivment_level_2.SetActive(false);
			achivment_level_2_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level 3 Done") == 1){
			achivment_level_3.SetActive(true);
			achivment_level_3_undone.SetActive(false);
		}
		else{
			achivment_level_3.SetActive(false);
			achivment_level_3_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level 4 Done") == 1){
			achivment_level_4.SetActive(true);
			achivment_level_4_undone.SetActive(false);
		}
		else{
			achivment_level_4.SetActive(false);
			achivment_level_4_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level 5 Done") == 1){
			achivment_level_5.SetActive(true);
			achivment_level_5_undone.SetActive(false);
		}
		else{
			achivment_level_5.SetActive(false);
			achivment_level_5_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level 6 Done") == 1){
			achivment_level_6.SetActive(true);
			achivment_level_6_undone.SetActive(false);
		}
		else{
			achivment_level_6.SetActive(false);
			achivment_level_6_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level 7 Done") == 1){
			achivment_level_7.SetActive(true);
			achivment_level_7_undone.SetActive(false);
		}
		else{
			achivment_level_7.SetActive(false);
			achivment_level_7_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level 8 Done") == 1){
			achivment_level_8.SetActive(true);
			achivment_level_8_undone.SetActive(false);
		}
		else{
			achivment_level_8.SetActive(false);
			achivment_level_8_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level 9 Done") == 1){
			achivment_level_9.SetActive(true);
			achivment_level_9_undone.SetActive(false);
		}
		else{
			achivment_level_9.SetActive(false);
			achivment_level_9_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("Level 10 Done") == 1){
			achivment_level_10.SetActive(true);
			achivment_level_10_undone.SetActive(false);
		}
		else{
			achivment_level_10.SetActive(false);
			achivment_level_10_undone.SetActive(true);
		}
		
		// The cash achievements use the bare amounts as PlayerPrefs key names, so "10000" here is
		// a key to look up, not a comparison against a cash total.
		if (PlayerPrefs.GetInt("10000") == 1){
			achivment_cash_10000.SetActive(true);
			achivment_cash_10000_undone.SetActive(false);
		}
		else{
			achivment_cash_10000.SetActive(false);
			achivment_cash_10000_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("100000") == 1){
			achivment_cash_100000.SetActive(true);
			achivment_cash_100000_undone.SetActive(false);
		}
		else{
			achivment_cash_100000.SetActive(false);
			achivment_cash_100000_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("500000") == 1){
			achivment_cash_500000.SetActive(true);
			achivment_cash_500000_undone.SetActive(false);
		}
		else{
			achivment_cash_500000.SetActive(false);
			achivment_cash_500000_undone.SetActive(true);
		}
		
		// Keys with the UP TO prefix are read the same way as the level keys; whatever writes
		// these flags must store 1 under exactly these strings.
		if (PlayerPrefs.GetInt("UP TO 100") == 1){
			achivment_up_to_100.SetActive(true);
			achivment_up_to_100_undone.SetActive(false);
		}
		else{
			achivment_up_to_100.SetActive(false);
			achivment_up_to_100_undone.SetActive(true);
		}
		
		if (PlayerPrefs.GetInt("UP TO 200") == 1){
			achivment_up_to_200.SetActive(true);
			achivment_up_to_200_undone.SetActive(false);
		}
		else{
			achivment_up_to_200.SetActive(false);
			achivment_up_to_200_undone.SetActive(true);
		}
		
		// This check reads the key "UP TO 250" but toggles the objects named up_to_300, so the
		// code that sets this flag has to use that exact key for this pair to show as done.
		if (PlayerPrefs.GetInt("UP TO 250") == 1){
			achivment_up_to_300.SetActive(true);
			achivment_up_to_300_undone.SetActive(false);
		}
		else{
			achivment_up_to_300.SetActive(false);
			achivment_up_to_300_undone.SetActive(true);
		}
        
    }
    // Update is called once per frame
    void Update () {
	
	}
}
