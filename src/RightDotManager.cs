/*
 * Right-hand dot: it takes a card's name, title and sound, and disables its collider once matched
 * so it can't be picked again.
 */
using UnityEngine;

public class RightDotManager : MonoBehaviour {

    public Renderer answerLabel;

    string answer;

    AudioClip mySound;

    public ClickSound soundBox;

    void SetAnswer(AnswerInfomation info)
    {
        name = info.name;

        answer = info.name;

        answerLabel.material.mainTexture = info.ImageTitle;

        soundBox.SendMessage("SetSound", info.sound);
        
    }

    public void Matched()
    {
        gameObject.collider.enabled = false;
    }
}
