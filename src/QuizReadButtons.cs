/*
 * Read quiz buttons. RETRY reloads "QuizRead"; any other type destroys "Setting" and
 * "SelectedCard", then loads "QuizCardSelect".
 */
using UnityEngine;

public class QuizReadButtons : MonoBehaviour
{
    public QuizReadButtonsType btnType;


    void OnClick()
    {
        switch(btnType)
        {
            case QuizReadButtonsType.RETRY:
                Application.LoadLevelAsync("QuizRead");
                break;

            default:
                DestroyObject(GameObject.Find("Setting"));
                DestroyObject(GameObject.Find("SelectedCard"));
                Application.LoadLevelAsync("QuizCardSelect");
                break;


        }
    }
}
