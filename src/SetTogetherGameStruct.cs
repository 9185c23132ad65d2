/*
 * Settings for together play: the chosen card category title and a player count.
 */
using UnityEngine;

public struct SetTogetherGameStruct
{
	public CardCategoryTitle cardCategory;
	public int palyerSize;
}
