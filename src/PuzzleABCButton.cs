/*
 * BACK removes SelectedCard and returns to PuzzleSelect. SKIP removes it at once and tells
 * quizContainer to skip the stage.
 */
using UnityEngine;

public class PuzzleABCButton : MonoBehaviour {
    public QuizPuzzleButtonType buttonType;
    public GameObject quizContainer;
    
    void OnClick()
    {
        switch (buttonType)
        {
            case QuizPuzzleButtonType.BACK:
                Destroy(GameObject.Find("SelectedCard"));
                Application.LoadLevelAsync("PuzzleSelect");
                break;
            case QuizPuzzleButtonType.SKIP:
                DestroyImmediate(GameObject.Find("SelectedCard"));
                quizContainer.SendMessage("SkipStage");
                break;
        }
    }

    /// <summary>
    /// ABCAnswer calls this with false when a tile is pressed and true when it is dropped.
    /// </summary>
    void ColliderCheck(bool check)
    {
        if (check)
        {
            transform.collider.enabled = true;
        }
        else
        {
            transform.collider.enabled = false;
        }
    }
}
