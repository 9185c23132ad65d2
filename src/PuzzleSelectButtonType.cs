/*
 * Puzzle select buttons numbered 0 to 2: back, line and ABC.
 */
using UnityEngine;

public enum PuzzleSelectButtonType { BACK=0, LINE = 1, ABC=2}
