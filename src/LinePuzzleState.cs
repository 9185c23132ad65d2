/*
 * Line puzzle states, implicitly numbered 0 to 3: normal, popup, popdown and sound.
 */
using UnityEngine;

public enum LinePuzzleState { NORMAL, POPUP, POPDOWN ,SOUND}
