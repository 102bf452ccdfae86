/*
 * Activates one of two prepared level setups, a or b, by GameSettings.state, and gives that
 * setup's race kit to the GameManager on guimanager.
 */
using UnityEngine;
namespace NSRacing3DDemo
{
    public class SetUpLevel : MonoBehaviour
    {

        public GameObject racingGameKit_a;
        public GameObject camera_a;       
        public GameObject spawn_ponts_a;
        public GameObject way_ponts_a;

        public GameObject racingGameKit_b;
        public GameObject camera_b;
        public GameObject spawn_ponts_b;
        public GameObject way_ponts_b;

        public GameObject guimanager;


        void Awake()
        {

            // Achievements are generated before either setup is switched on.
            Singleton<Achivment>.Instance.generate();
            // The match is exact, so any other value, null included, picks setup b.
            if (GameSettings.state == "a")
            {
                camera_a.SetActive(true);
                spawn_ponts_a.SetActive(true);
                way_ponts_a.SetActive(true);
                racingGameKit_a.SetActive(true);
                guimanager.GetComponent<GameManager>().racemanager = racingGameKit_a;
            }else{
                camera_b.SetActive(true);
                spawn_ponts_b.SetActive(true);
                way_ponts_b.SetActive(true);
                racingGameKit_b.SetActive(true);
                       guimanager.GetComponent<GameManager>().racemanager = racingGameKit_b;
    }





        }








    }
}
