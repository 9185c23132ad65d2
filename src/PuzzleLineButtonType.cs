/*
 * Line puzzle buttons: BACK is 0 and PASS is 1.
 */
using UnityEngine;

public enum PuzzleLineButtonType
{
	BACK = 0,
	PASS=1
}
