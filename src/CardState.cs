/*
 * Card states: SHUFFLE is 0, NOMAL is 1, and the rest continue from 2 through 7.
 */
using UnityEngine;

public enum CardState
{
	SHUFFLE = 0,
	NOMAL=1,	
	MATCHING,
	NOTMATCHING,
	SOUND,	
	MATCHED,
	DESTROY,
	OPEN
}
