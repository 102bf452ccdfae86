/*
 * Drives the main menu's login state through the Idnet API. Start shows the welcome nickname if
 * the user is already logged in; otherwise it tries AutoLogin and updates the same UI on success.
 * play_game goes to car selection when the user is logged in and otherwise starts login.
 * start_game logs out and loads car selection. Update shows how far level 2 has streamed, every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

using Idnet;

public class UserManager : MonoBehaviour
{
    public GameObject idNetPannel;
    public GameObject LocalPannel;
    public GameObject sign_up_button;
    public GameObject nick_name_text;

    public Text _nickname;
    string WELLCOME = "Welcome, ";

    SMSceneManager sceneManager;

    public Text streaming_info;
    float percentageLoaded;
    

    void Awake()
    {
      
    }



    // Use this for initialization
    void Start()
    {
        // Cached for the LoadScreen calls in start_game and play_game.
        sceneManager = SMGameEnvironment.Instance.SceneManager;

        if (User.LoggedIn())
        {
            Debug.Log("User logged in: ");

            sign_up_button.SetActive(false);
            nick_name_text.SetActive(true);

            // The two toggles and the welcome text are set the same way in the AutoLogin and
            // LoginRegister callbacks, so change all three together.
            _nickname.text = WELLCOME + Idnet.User.Current.Nickname; 


        }
        else
        {
            I.AutoLogin(delegate(User user, Exception autoLoginException)
            {
                if (autoLoginException != null)
                {
                    Debug.LogError("Auto login failed.");
                    Debug.LogException(autoLoginException);
                    // On failure the sign-up button stays visible.
                    return;
                }

                if (User.LoggedIn())
                {

                    sign_up_button.SetActive(false);
                    nick_name_text.SetActive(true);

                    _nickname.text = WELLCOME + Idnet.User.Current.Nickname;

                    // Logged in.
                }
                else
                {
                    Debug.Log("User cancelled AutoLogin.");
                    // User cancelled AutoLogin.
                }
            });
        }









    }


    public void logg_in_iddotnet() {

        // On failure the error is logged and the UI stays as it was.
        I.LoginRegister(delegate(Exception loginRegisterException)
        {
            if (loginRegisterException != null)
            {
                Debug.LogError("Login or register failed.");
                Debug.LogException(loginRegisterException);
                return;
            }

            if (User.LoggedIn())
            {
                Debug.Log("User logged in: ");

                sign_up_button.SetActive(false);
                nick_name_text.SetActive(true);

                _nickname.text = WELLCOME + Idnet.User.Current.Nickname; 

                // Logged in.
            }
            else
            {
                Debug.Log("User decided not to login.");
                // User decided not to login.
            }
        });


    }

    public void start_game()
    {
        I.Logout(delegate(Exception logoutException)
        {
            if (logoutException != null)
            {
                Debug.LogError("Something went wrong when logging out.");
                Debug.LogException(logoutException);
                return;
            }

            Debug.Log("User logged out successfully.");
        });
        // LoadScreen runs right after Logout starts, not in its callback, so the scene load
        // neither waits for the logout nor depends on it.
        sceneManager.LoadScreen(GameSettings.CAR_SELECTION);
    }

    public void play_game()
    {

        if (User.LoggedIn())
        {
            sceneManager.LoadScreen(GameSettings.CAR_SELECTION); 
        }
        else
        {
            // A successful login here doesn't load a scene, so the player has to press play again.
            logg_in_iddotnet();
        }

    }






    public void display_scores()
    {

    }


    public void Update()
    {
        // Progress runs from 0 to 1, and 1 means fully streamed. A value of 0.425 shows as "42.5",
        // with no percent sign.
        if (Application.GetStreamProgressForLevel(2) == 1){
            streaming_info.text = "Garage has been fully streamed!";
        }else{
            percentageLoaded = Application.GetStreamProgressForLevel(2) * 100;

            streaming_info.text = percentageLoaded.ToString();
        }
    }


}
