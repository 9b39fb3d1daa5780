/*
 * Lazily created singleton holding the current score and the best score. The best score is loaded
 * from the PlayerPrefs key "score" and written back whenever the current score beats it.
 */
using UnityEngine;

public class GameScore{

    public int score;
    public int maxScore;
    public bool isGameOver;

    //单例
    private static GameScore gameScore;

    private GameScore()
    {
        score = 0;
        maxScore = PlayerPrefs.GetInt("score", 0);
    }

    public static GameScore instance()
    {
        if (gameScore == null)
        {
            gameScore = new GameScore();
        }
        return gameScore;
    }

    public void resetScore()
    {
        score = 0;
    }

    public void setScore(int s)
    {
        // While isGameOver is true, score updates are ignored.
        if (isGameOver)
        {
            return;
        }
        // The score only rises here; a lower value leaves it unchanged.
        if (s > score)
        {
            score = s;
        }
        if (score > maxScore)
        {
            maxScore = score;
            PlayerPrefs.SetInt("score", score);
        }
    }

    public void AddScore()
    {
        score++;
        setScore(score);
    }
}
