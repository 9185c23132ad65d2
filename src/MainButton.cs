/*
 * At start it applies the resolution through Singleton, and a click asynchronously loads the quiz,
 * puzzle or gallery select scene chosen by btnType.
 */
using UnityEngine;

public class MainButton : MonoBehaviour {
    public MainButtonType btnType;

    void Start () {
        Singleton.Instance.SetResolution();
    }

    void OnClick(){
        switch (btnType) {
            case MainButtonType.QUIZ :
                Application.LoadLevelAsync("QuizCardSelect");
                break;
            case MainButtonType.PUZZLE :
                Application.LoadLevelAsync("PuzzleSelect");
                break;
            case MainButtonType.GALLERY :
                Application.LoadLevelAsync("GalleryCardSelect");
                break;
        }
    }
}
