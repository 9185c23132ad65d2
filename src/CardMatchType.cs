/*
 * Card matching play modes: SINGLE is 0 and TOGETHER is 1.
 */
using UnityEngine;

public enum CardMatchType
{
	SINGLE	= 0,
	TOGETHER = 1
}
