/*
 * Pairs a UIAtlas reference with a string name as one value.
 */
using UnityEngine;

public struct ABCStruct
{
	public UIAtlas atlas;
	public string name;
}
