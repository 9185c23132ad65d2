/*
 * Listen quiz buttons. RETRY reloads "QuizListen", and LISTEN replays the current question by
 * sending the manager's quizStruct upward as CardSound. Any other type destroys "Setting" and
 * "SelectedCard", then loads "QuizCardSelect".
 */
using UnityEngine;

// buttons
public class QuizListenButtons : MonoBehaviour
{
    public QuizListenButtonsType btnType;

    void OnClick()
    {
        switch (btnType)
        {
            case QuizListenButtonsType.RETRY:
                Application.LoadLevelAsync("QuizListen");
                break;

            case QuizListenButtonsType.LISTEN:
                QuizListenManager manager = GameObject.Find("ListenManager").GetComponent<QuizListenManager>();
                SendMessageUpwards("CardSound", manager.quizStruct);
                break;

            default:
                DestroyObject(GameObject.Find("Setting"));
                DestroyObject(GameObject.Find("SelectedCard"));
                Application.LoadLevelAsync("QuizCardSelect");
                break;

        }
    }
}
