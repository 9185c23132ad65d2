/*
 * Puzzle mode button. BACK loads "Menu", while ABC and LINE start loading "PuzzleABC" or
 * "PuzzleLine"; other values do nothing.
 */
using UnityEngine;

// puzzle select button
public class PuzzleSelectButton : MonoBehaviour
{
    public PuzzleSelectButtonType btnType;

    void OnClick()
    {
        switch (btnType)
        {
            case PuzzleSelectButtonType.BACK:
                Application.LoadLevelAsync("Menu");
                break;

            case PuzzleSelectButtonType.ABC:
                // The collider is switched off first, so further clicks are ignored while the
                // scene loads.
                transform.collider.enabled = false;
                Application.LoadLevelAsync("PuzzleABC");
                break;

            case PuzzleSelectButtonType.LINE:
                transform.collider.enabled = false;
                Application.LoadLevelAsync("PuzzleLine");
                break;
        }
    }
}
