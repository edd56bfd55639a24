using UnityEngine;
using GooglePlayGames;

/// <summary>
/// The trigger just below the hoop's upper one. A ball entering it while ScoreControl has set
/// triggered came through the hoop from above, so the shot counts.
/// </summary>
public class Basket : MonoBehaviour {

    public bool triggered;

    // The game's score, from 0 each time the scene loads.
    private int score;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "ball" && triggered)
        {
            score++;
            Debug.Log("Score: " + score);

            // A new best is saved, for the location unlock, and reported to the leaderboard.
            if (score > PlayerPrefs.GetInt("highscore"))
            {
                PlayerPrefs.SetInt("highscore", score);
                PlayGamesPlatform.Instance.ReportScore(score, GPGSIds.leaderboard_ballers, (bool success) => { });
            }
        }
    }
}
