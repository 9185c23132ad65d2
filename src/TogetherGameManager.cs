/*
 * Runs a turn-based match for the player count stored in Setting, activating one info box per
 * player. Picking and comparing work as in the single game. A match adds MATCHING_POINT to the
 * current player and keeps the turn; a miss takes NOTMATCHING_POINT from a non-zero score and
 * passes the turn. After 12 pairs, Ranking sorts players by score and spawns one ranking row each,
 * giving tied scores the same rank.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class TogetherGameManager : MonoBehaviour {

	public PlayerInfo infoStruct;
	
	public static CardMatchGameState state;
	
	public GameObject rankingPanel;
	
	public GameObject playingPanel;
	
	public GameObject[] rankingItem;
	
	public BoxCollider backButton;
	
	public GameObject[] playerInfoBox;
	public UISprite[] playerBox;
	public UILabel[] scores;
	public Transform TurnBox;
	
	GameObject selectCardOne;
	GameObject selectCardTwo; //현재 선택한 카드

	/// <summary>
	/// One score per player, indexed by turnIndex.
	/// </summary>
	int[] scoreArray;
	int cardCheck;
	int cardNum;
	/// <summary>
	/// The current player, from 0 to playerSize - 1, advanced and wrapped by SendTurn.
	/// </summary>
	int turnIndex;
	int playerSize;


	public AudioClip matchingCard;
	public AudioClip notMatchingCard;
	public AudioClip endGame;
	

	/// <summary>
	/// Points gained per match and lost per miss, editable in the inspector.
	/// </summary>
	public int MATCHING_POINT = 30;
	public int NOTMATCHING_POINT = 5;
	
	public LayerMask cardLayer;
	RaycastHit hitCard;
	
	Camera mainCamera;
	
	List<PlayerInfo> playerList;
	
	void Start () 
	{
		state = CardMatchGameState.START;
		
		mainCamera =Camera.main;
		playerSize = GameObject.Find("Setting").GetComponent<SettingTogetherGame>().gameStruct.palyerSize;
		scoreArray = new int[playerSize];
		playerList = new List<PlayerInfo>();
		
		
		print("start" + playerSize);
		
		for(int i = 0; i < playerSize; i ++)
		{
			playerInfoBox[i].SetActive(true);
			playerList.Insert(i,new PlayerInfo());
			print(playerList[i].name + " : " + playerList[i].score);
		}
		
		print(playerList.Count + "dddddd");
	}
	
	
	void Update () 
	{
		print("state : " + state);
		
		if(state == CardMatchGameState.PLAYING)
		{
			if(Input.GetMouseButtonUp(0))
			{
				if(Physics.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out hitCard, 50,cardLayer.value))
				{
					if(cardCheck == 0)
					{
						selectCardOne = hitCard.collider.gameObject;
						selectCardOne.collider.enabled = false;
						selectCardOne.SendMessage("ChangeState",CardState.OPEN);	
						backButton.enabled = false;
						
						cardCheck ++;
					}
					else if(cardCheck == 1)
					{
						selectCardTwo = hitCard.collider.gameObject; 
						selectCardTwo.collider.enabled = false;
						selectCardTwo.SendMessage("ChangeState",CardState.OPEN);
						cardCheck++;
						
						StartCoroutine(MatchingCheck());
						
					}	
				}
			}
		}
	}
	
	
	IEnumerator MatchingCheck()
	{
	
		ChangeState(CardMatchGameState.MATCHINGCHECK);
		yield return new WaitForSeconds(1f);
		
		if(selectCardOne.tag == selectCardTwo.tag) 
		{
			//matching
			audio.clip = matchingCard;
			audio.Play();
			selectCardOne.SendMessage("ChangeState",CardState.MATCHING);
			selectCardTwo.SendMessage("ChangeState",CardState.DESTROY);
			cardNum++;
			scoreArray[turnIndex] += MATCHING_POINT;
			scores[turnIndex].text = scoreArray[turnIndex].ToString();

			// A match keeps the turn, and the state stays MATCHINGCHECK until the departing card
			// sends PLAYING from CardManager.
			if(cardNum == 12)
			{
				StartCoroutine(Ranking());
			}
			
		}	
		else 
		{
			print("not Match");
			
			audio.clip = notMatchingCard;
			audio.Play();
			
			selectCardOne.SendMessage("ChangeState",CardState.NOTMATCHING);
			selectCardTwo.SendMessage("ChangeState",CardState.NOTMATCHING);
			
			selectCardOne.collider.enabled = true;
			selectCardTwo.collider.enabled =true;
			
			// Scores change in steps of 30 and 5, so a score of 5 drops to 0 and further misses
			// leave it at 0, never going negative.
			if(scoreArray[turnIndex] != 0)
			{
				scoreArray[turnIndex] -= NOTMATCHING_POINT;
			}
			scores[turnIndex].text = scoreArray[turnIndex].ToString();	
			
			SendTurn();
			
			yield return new WaitForSeconds(0.6f);
			ChangeState(CardMatchGameState.PLAYING);
			
		}
		
		cardCheck = 0;
	}
	
	void SendTurn()
	{	
		
		// With 3 players, index 2 becomes 3 and wraps to 0.
		turnIndex ++;
		if(turnIndex == playerSize)
		{
			turnIndex = 0;
		}
		
		// Moves the turn highlight onto the new current player's box.
		TurnBox.position = playerBox[turnIndex].transform.position;
	}

	public void ChangeState(CardMatchGameState s)
	{
		print("changeState");
		
		state = s;
		
		switch(state)
		{
			case CardMatchGameState.POPUP :
				backButton.enabled =false;
				break;
			case CardMatchGameState.PLAYING :
				backButton.enabled =true;
				break;
			case CardMatchGameState.OPENCARD :
				backButton.enabled =false;
				break;
				
			case CardMatchGameState.MATCHINGCHECK :
				backButton.enabled =false;
				break;
		}
	}
	
	
	IEnumerator Ranking()
	{
		yield return new WaitForSeconds(3f);
		
		playingPanel.SetActive(false);
		rankingPanel.SetActive(true);
		
		
		for(int i = 0; i < playerSize; i ++)
		{
			infoStruct.score = scoreArray[i];
			infoStruct.name = "Player" + (i+1).ToString();
			
			playerList.Insert(i,infoStruct);
		}

		// Bubble sort in descending order: each pass swaps neighbours whenever the later score is
		// higher.
		for(int j = 0; j < playerList.Count - 1; j ++)
		{
			for(int z = 0; z < playerList.Count -1; z ++)
			{
				
				if(playerList[z].score < playerList[z+1].score)
				{
					PlayerInfo temp = playerList[z+1];
					playerList[z+1] = playerList[z];
					playerList[z] = temp;
				}
				
			}
			
		}
		
		
		int rank = 0;
		Vector3 rankItemRect = new Vector3(0,0,-2);
		
		// A score equal to the row above reuses that row's prefab: scores 60, 60, 30 use prefab
		// indices 0, 0, 1, and 60, 60, 60 use 0, 0, 0.
		for(int i = 0; i < playerSize; i ++)
		{
			if(rank > 0)
			{
				int scoreOne = playerList[i - 1].score;
				int scoreTwo = playerList[i].score; 
				
				Debug.Log("score One : " + scoreOne + " score Two : " + scoreTwo);
				if(scoreOne == scoreTwo)
				{
					rank --;
				}
			}
			
			// rankingItem is indexed by rank, so it needs at least as many prefabs as there are
			// distinct ranks shown.
			GameObject rankItem = Instantiate(rankingItem[rank],rankItemRect,Quaternion.identity) as GameObject;
			rankItem.SendMessage("SetRankingMark",playerList[i], SendMessageOptions.DontRequireReceiver);
			
			
			print("Rank Position : " + transform.position);
			
			rankItem.transform.parent = rankingPanel.transform;
			rankItem.transform.localPosition = rankItemRect;
			rankItem.transform.localScale = Vector3.one;
			
			print("Rank Local Position : " + transform.localPosition);
			
			rank ++;
			// Each row is placed 57 units below the previous one in the panel's local space.
			rankItemRect.y -= 57;

		}
		audio.clip = endGame;
		audio.Play();
	}
}
