using UnityEngine;

/// <summary>
/// Buttons in the together game.
/// </summary>
public enum TogetherGameButtonsType { BACK = 0, YES = 1 , NO =2,  CONFIRM = 3}
