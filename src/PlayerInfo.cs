/*
 * Holds one player's name and an integer score as a value.
 */
using UnityEngine;

public struct PlayerInfo
{
	public string name;
	public int score;
}
