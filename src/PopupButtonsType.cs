/*
 * Popup button ids, implicitly 0 to 3: close, listen, read and back.
 */
using UnityEngine;

public enum PopupButtonsType {CLOSE , LISTEN , READ , BACK }
