/*
 * Read answer states: DEFAULT is an alias equal to NOMAL, value 0.
 */
using UnityEngine;

public enum ReadAnswerState { NOMAL , SOUNDSTART, DEFAULT = NOMAL }
