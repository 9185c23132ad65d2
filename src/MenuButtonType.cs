/*
 * Menu choices for single or together play, implicitly 0 and 1.
 */
using UnityEngine;

public enum MenuButtonType { SINGLE, TOGETHER}
