/*
 * Fills the final score popup. Above 70 the sprite changes to "exellent", and StempCheck plays the
 * stamp animation only for a perfect 100.
 */
using UnityEngine;

// final score evaluation
public class QuizFinalScore : MonoBehaviour
{
    public UILabel lblscore;
    public UISprite goodSprite;

    public int myScore;

    void ShowFinalScore(int score)
    {
        myScore = score;

        lblscore.text = score.ToString();

        if (score > 70)
        {
            goodSprite.spriteName = "exellent";
        }
        animation.Play("Popup");
    }

    void StempCheck()
    {
        if (myScore == 100)
        {
            animation.Play("QuizStemp");
        }
    }
}
