/*
 * The answer card of the puzzle round. It shows the round's image and title and keeps the clip
 * whose name equals the image name. A click plays that clip upward through Sound. ChangePosition
 * moves the card to the centre by animation. ReturnPosition hides the title and asks the parent
 * for the next stage.
 */
using UnityEngine;

public class PuzzleQuizItem : MonoBehaviour {
    public Renderer front;
    public Renderer title;
    public AudioClip myAudioClip;

    public BoxCollider col;

	void ChangeImage(Texture2D image)
    {
        front.material.mainTexture = image;
        // If several clips share the name, the last one wins. If none matches, myAudioClip keeps
        // its previous clip.
        foreach (AudioClip clip in transform.parent.GetComponent<PuzzleQuizContainer>().selectedAudio)
        {
            if (clip.name == image.name)
            {
                myAudioClip = clip;
            }
        }
    }

    void ChangeTitle(Texture2D t)
    {
        title.material.mainTexture = t;
    }

    void ClickPuzzleAnswer()
    {
        SendMessageUpwards("Sound", myAudioClip);
    }

    void ChangePosition()
    {
        title.gameObject.SetActive(true);
        animation.Play("PuzzleAnswerCenter");
        col.enabled = false;
    }

    void ReturnPosition()
    {
        title.gameObject.SetActive(false);
        transform.parent.SendMessage("EndStage");
        col.enabled = true;

    }
}
