/*
 * Quiz puzzle buttons: BACK is 0 and SKIP follows as 1.
 */
using UnityEngine;

public enum QuizPuzzleButtonType { BACK = 0 , SKIP}
