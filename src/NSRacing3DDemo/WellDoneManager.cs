using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

using Idnet;


namespace NSRacing3DDemo{
public class WellDoneManager : MonoBehaviour {
	
	SMSceneManager sceneManager;

     string nick;
     public Text notice;
     public Text totalscore;

     /// <summary>
     /// Slots 0 to 9 mark which of the ten race totals came back from the server.
     /// </summary>
     bool[] total = new bool[10];
    // Use this for initialization
    void Start () {

        // Reset before the requests so their callbacks sum from zero.
        Singleton<ScoreManager>.Instance.score.total_time_scoer = 0;
        sceneManager = SMGameEnvironment.Instance.SceneManager;

        // A signed-in user with an empty nickname is also shown as Guest.
        if (User.LoggedIn() &&  User.Current.Nickname != String.Empty)
        {
            nick = Idnet.User.Current.Nickname;

           
        }
        else {
            nick = "Guest";
        }

        notice.text = nick + "\nGreat Job!!";

        // Ten requests, keys Level_1atotal, Level_1btotal ... Level_5btotal. Each reply adds its value
        // and refreshes the text, in whatever order replies arrive.
        for (int i = 0; i < 10; i++)
        {
         calculate_final_time("Level_"+(i/2+1)+(i%2==0?"a":"b")+"total",i);

        }

        Invoke("runAchivment", 1f);
        
      

    

    }

    void calculate_final_time(string key_store,int _i) {

         if (User.LoggedIn())
         {
             I.Get<int>(key_store, delegate(KeyValuePair<string, int> keyValuePair, Exception getException)
             {
                 if (getException != null)
                 {

                     // On failure the slot stays false, which blocks submit_score.
                     Debug.LogError("Get failed for '" + keyValuePair.Value + "'");

                     Debug.Log("Probably no data on server,so load the game level here");
                     Debug.Log("here" + keyValuePair.Value);
                     total[_i] = false;

                 }
                 else
                 {

                     // Values are seconds summed into a float. For example, 62 + 75 = 137 displays
                     // as 02:17.00.
                     Singleton<ScoreManager>.Instance.score.total_time_scoer += keyValuePair.Value;
                     totalscore.text = "Total Time: " + TimeFormat.FormatTime(Singleton<ScoreManager>.Instance.score.total_time_scoer, true, 2);
                     total[_i] = true;
                     Debug.Log("here");

                 }


             });

         }else{
             Debug.Log("not logged in");
             // Not signed in: the total is still 0 from Start, so this shows 00:00:00.
             totalscore.text = "Total Time: " + TimeFormat.FormatTime(Singleton<ScoreManager>.Instance.score.total_time_scoer, true, 2);


         }

        

       
    }
	
	public void go_back(){
		
		I.CloseGui();
		sceneManager.LoadScreen(GameSettings.MAIN_MENU);

            // Clears every PlayerPrefs key, including gold, volume levels and the first-run flag.
            PlayerPrefs.DeleteAll();//dev only
	
	}


    void runAchivment()
    {
        AchivmentWellDonePannel.achivment.Push(new Item(AchivmentList.LEVEL_COMPLETED, AchivmentList.LEVEL_COMPLETED));

    }

	
		public void submit_score(){

        // Submits only when all ten totals arrived. A failed reply, or pressing before replies
        // come in, skips the submit silently.
        bool allTrue = true;

        for (int i = 0; i < 10; i++ )
        {
            
            if (!total[i])
            {

                Debug.Log("total[i]" + i + total[i]);
                allTrue = false;
                break;
            }
            
        }

        if (allTrue)
        {
            if (User.LoggedIn())
            {
                // The cast drops any fraction of the summed seconds.
                I.SubmitScore((int)Singleton<ScoreManager>.Instance.score.total_time_scoer, "final Score Leaderboard");

                I.ShowLeaderboard("final Score Leaderboard");

            }

        }

    }
	


	// Update is called once per frame
	void Update () {
	
	}
	
}


}
