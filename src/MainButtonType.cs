/*
 * Main menu buttons numbered 0 to 2: quiz, puzzle and gallery.
 */
using UnityEngine;

public enum MainButtonType
{
	QUIZ = 0,
	PUZZLE = 1,
	GALLERY = 2,
}
