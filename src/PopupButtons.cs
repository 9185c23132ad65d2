/*
 * Acts on btnType. CLOSE tells CardContainer to re-enable its items. LISTEN and READ disable this
 * collider, then start loading the quiz scene. BACK destroys the persistent "Setting" object
 * before loading "Menu".
 */
using UnityEngine;

// sub page button control
public class PopupButtons : MonoBehaviour {
    public PopupButtonsType btnType;

	void OnClick()
    {
        switch(btnType)
        {
            case PopupButtonsType.CLOSE:
                GameObject.Find("CardContainer").SendMessage("PopupClose");
                break;

            case PopupButtonsType.LISTEN:
                transform.collider.enabled = false;
                Application.LoadLevelAsync("QuizListen");
                break;

            case PopupButtonsType.READ:
                transform.collider.enabled = false;
                Application.LoadLevelAsync("QuizRead");
                break;

            case PopupButtonsType.BACK:
                Destroy(GameObject.Find("Setting"));
                Application.LoadLevelAsync("Menu");
                break;
        }
    }
}
