using UnityEngine;

public class ScoreManager : Singleton<ScoreManager> {

	public Score score;

  protected ScoreManager(){}
  void Awake(){

        score = Singleton<ScoreManager>.Instance.GetOrAddComponent<Score>();
        // The saved gold is loaded once, when the manager is first made.
        score.load_disk_status();
}

}
