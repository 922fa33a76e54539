/*
 * Keeps the game-wide play flag and score behind a static instance, which is set only once Start
 * has run on a GameManager.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public bool play;

    private bool secondChance;
    private int score = 0;

    void Start()
    {
        instance = this;
    }

    public void setSecondChanceFalse()
    {
        secondChance = false;
    }

    public int getScore()
    {
        return score;
    }

    /// <summary>
    /// Nothing bounds the change, so negative points lower the score.
    /// </summary>
    public void scorePlus(int points)
    {
        score += points;
    }
}
