/*
 * Tracks the run's score and writes it to PlayerPrefs every frame. HighScore keeps the best count,
 * GameOver holds the latest nonzero count for the game-over text, and Lhighscore holds the current
 * count. reachedThirty is set when count equals 30, and InfiniteObstcles reads it to widen its
 * choice of obstacles.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreCounter : MonoBehaviour
{
   
    public Text centreScore;
    public int count;
    public static int LeaderBoardHighScore;
    public Text highScore;
    public Text gameOver_score;
    public static bool reachedThirty;

    // Start is called before the first frame update
    void Start()
    {
        highScore.text = PlayerPrefs.GetInt("HighScore", 0).ToString();
        gameOver_score.text = PlayerPrefs.GetInt("GameOver", 0).ToString();
        LeaderBoardHighScore = PlayerPrefs.GetInt("Lhighscore", count);


    }

    // Update is called once per frame
    void Update()
    {
        High_Score();
        GameOVer_screenScore();

        // An equality check is enough here because Score_per_Square adds one point at a time, so
        // count passes through exactly 30.
        if (count == 30)
            reachedThirty = true;

        PlayerPrefs.SetInt("Lhighscore", count);
    



    }
    void High_Score()
    {
        if ( count > PlayerPrefs.GetInt("HighScore", 0))
        {
            PlayerPrefs.SetInt("HighScore", count);

            highScore.text = count.ToString();
        }
    }

    public void Score_per_Square()
    {
        count++;
        centreScore.text = count.ToString();
    }
    void GameOVer_screenScore()
    {
        // At zero the stored value is reset, but the label keeps the text it was given in Start.
        if (count > 0)
        {
            PlayerPrefs.SetInt("GameOver", count);
            gameOver_score.text = count.ToString();
        }
        else
            PlayerPrefs.SetInt("GameOver", 0);




    }
}
