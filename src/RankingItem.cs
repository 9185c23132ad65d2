/*
 * Fills one ranking row's two labels with a player's name and score.
 */
using UnityEngine;

public class RankingItem : MonoBehaviour {

	public UILabel naem;
	public UILabel score;
	
	public void SetRankingMark(PlayerInfo p)
	{
		naem.text = p.name;
		score.text = p.score.ToString();
		
	}
}
