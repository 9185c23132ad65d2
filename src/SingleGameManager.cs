/*
 * Runs the single-player match. While the state is PLAYING, Update turns clicks on the card layer
 * into up to two open cards, and MatchingCheck compares their tags after one second. A match
 * counts the pair: one card flies off and the other is destroyed. After 12 pairs, EndGame shows
 * the score panel, compares the time with the best saved in PlayerPrefs, and plays the end sound.
 * The timer starts only at the first pick, and ConfirmScore saves a new best.
 */
using UnityEngine;
using System.Collections;

public class SingleGameManager : MonoBehaviour {

	/// <summary>
	/// The field is static so the buttons and CardGenerator can read or set it without a reference.
	/// Start resets it to START, and CardGenerator sets it to PLAYING after dealing.
	/// </summary>
	public static CardMatchGameState state;
	
	public GameObject ScorePanel;
	
	public GameObject playingGamePanel;
	public GameObject bestScoreLabel;
	
	public GameObject backButton;
	
	public GameObject goodMark;
	
	GameObject selectCardOne;
	GameObject selectCardTwo; //현재 선택한 카드
	public UISprite reportMark;
	
	public AudioClip matchingCard;
	public AudioClip notMatchingCard;
	public AudioClip generatorCard;
	public AudioClip endGame;
	
	public UILabel bestScore;
	public UILabel preBestName;
	
	/// <summary>
	/// Number of cards picked this turn (0, 1 or 2); MatchingCheck resets it to 0.
	/// </summary>
	int cardCheck;
	/// <summary>
	/// Pairs matched so far; 12 means the 24-card board is empty.
	/// </summary>
	int cardNum;
	
	float time =0f;
	float bestTime;
	string bestName;
	
	public UILabel scoreLabel;
	public UILabel timeLabel;
	
	public LayerMask cardLayer;
	RaycastHit hitCard;
	
	Camera mainCamera;
	
	bool timeStart = false;
	
	
	void Start () 
	{
		bestName = "Best";
		mainCamera = Camera.main;
		state = CardMatchGameState.START;
	}
	
	
	void Update () 
	{
		if(state == CardMatchGameState.PLAYING)
		{
			if(Input.GetMouseButtonUp(0))
			{
				if(Physics.Raycast(mainCamera.ScreenPointToRay(Input.mousePosition), out hitCard, 50,cardLayer.value))
				{
					if(cardCheck == 0)
					{
						selectCardOne = hitCard.collider.gameObject;
						// Disabling the collider stops the same card from being picked again as
						// the second card.
						selectCardOne.collider.enabled = false;
						selectCardOne.SendMessage("ChangeState",CardState.OPEN);	
						
						backButton.collider.enabled = false;
						timeStart = true;
						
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
		
		if(timeStart && state == CardMatchGameState.PLAYING)
		{
			time += Time.deltaTime;
			timeLabel.text = "Time : " + time.ToString("f0");
		}
		
	}
	
	IEnumerator MatchingCheck()
	{
	
		// Leaving PLAYING makes Update ignore further clicks and disables the back button during
		// the one-second reveal.
		ChangeState(CardMatchGameState.MATCHINGCHECK);
		yield return new WaitForSeconds(1f);
		
		if(selectCardOne.tag == selectCardTwo.tag) 
		{
			//matching
			audio.clip = matchingCard;
			audio.Play();
			// On a match, the state is not reset here; the MATCHING card restores PLAYING itself
			// once it has moved past x = -2.
			selectCardOne.SendMessage("ChangeState",CardState.MATCHING);
			selectCardTwo.SendMessage("ChangeState",CardState.DESTROY);
			cardNum++;
			

			if(cardNum == 12)
			{	

				playingGamePanel.SetActive(false);
				state = CardMatchGameState.END;
				timeStart = false;
				StartCoroutine(EndGame());
				
				
			}
			
		}
		else 
		{
			audio.clip = notMatchingCard;
			audio.Play();
			selectCardOne.SendMessage("ChangeState",CardState.NOTMATCHING);
			selectCardTwo.SendMessage("ChangeState",CardState.NOTMATCHING);
			
			selectCardOne.collider.enabled = true;
			selectCardTwo.collider.enabled =true;
			
			yield return new WaitForSeconds(0.6f);
			ChangeState(CardMatchGameState.PLAYING);
			
		}
		cardCheck = 0;
		
	}
	
	/// <summary>
	/// Shows the current time as the best under the given name; nothing is saved to PlayerPrefs
	/// until ConfirmScore runs.
	/// </summary>
	public void SetBestName(string bName)
	{
		bestName = bName;
		bestScore.text = time.ToString("f0");
		preBestName.text = bestName;
	}
	
	
	
	IEnumerator EndGame()
	{
	
		yield return new WaitForSeconds(3.5f);
		
		ScorePanel.SetActive(true);
		
		
		if(PlayerPrefs.HasKey("singleNickLite") )
		{
			
			bestTime = PlayerPrefs.GetFloat("timeLite");
			
			
			// A lower time is better. When the saved best is less than or equal to this run, the
			// report shows good, and the best-score label becomes unclickable and reads GOOD.
			if(bestTime <= time)
			{
				reportMark.spriteName = "good";
				bestScoreLabel.collider.enabled = false;
				bestScoreLabel.GetComponentInChildren<UILabel>().text = "GOOD";
			}
			
			bestScore.text = PlayerPrefs.GetFloat("timeLite").ToString("f0");
			preBestName.text = PlayerPrefs.GetString("singleNickLite");
		
		} 
		
		scoreLabel.text = time.ToString("f0");
		yield return new WaitForSeconds(1f);
		
		audio.clip = endGame;
		audio.Play();
			
		// Any run under 60 seconds shows the good mark, whatever the stored record.
		if(time < 60f)
		{
			goodMark.SetActive(true);
		}
		
		
	}
 	
	public void ConfirmScore()
	{
		ScorePanel.SetActive(false);
		
		// Saves when this time beats the loaded best, or when no record exists. bestTime is only
		// loaded in EndGame when the key exists, so without a key it stays 0 and only the second
		// test passes.
		if(bestTime > time || !PlayerPrefs.HasKey("singleNickLite")) 
		
		{
			bestTime = time;
			PlayerPrefs.SetFloat("timeLite",bestTime);
			PlayerPrefs.SetString("singleNickLite",bestName);
			
		}
		
	}
	
	public void ChangeState(CardMatchGameState s)
	{
		print("ChangeState");	
		state = s;
		
		switch(state)
		{
			case CardMatchGameState.POPUP :
				backButton.collider.enabled =false;
				break;
			case CardMatchGameState.PLAYING :
				backButton.collider.enabled =true;
				break;
			case CardMatchGameState.OPENCARD :
				backButton.collider.enabled =false;
				break;
				
			case CardMatchGameState.MATCHINGCHECK :
				backButton.collider.enabled =false;
				break;
		}
	}
}
