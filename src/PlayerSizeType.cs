/*
 * Player counts whose numeric values equal the counts themselves, two to four.
 */
using UnityEngine;

public enum PlayerSizeType
{
	TWO = 0x02,
	THREE = 0x03,
	FOUR = 0x04	
}
