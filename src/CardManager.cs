/*
 * Drives one card. SetCardInfo applies its textures, tag, name, sound and position, then plays
 * Close. ChangeState plays the animation for the new state or destroys the card. A MATCHING card
 * glides toward a point in front of the board; on arrival it plays its sound and the left
 * animation. Once it has moved past x = -2, it tells GameManager to return to PLAYING and destroys
 * itself.
 */
using UnityEngine;

public class CardManager : MonoBehaviour {

	public Renderer front;
	public Renderer chipName;
	
	CardState state;
	
	bool matched;
	Vector3 targetPosition;
	Vector3 matchingPosition;
	
	void Start () 
	{
		matchingPosition = new Vector3(0,0,-1.45f);
	}
	
	
	void Update () 
	{
		if( state == CardState.MATCHING)
		{				
			transform.position= Vector3.Lerp(transform.position,matchingPosition,Time.deltaTime * 10f);
			
			// Vector3 == compares within a small tolerance, so the Lerp eventually counts as
			// having arrived.
			if(transform.position == matchingPosition)
			{
				ChangeState(CardState.SOUND);
			}
		}
		
		if(transform.position.x <-2 && matched == false)
		{
			GameObject.Find("GameManager").SendMessage("ChangeState",CardMatchGameState.PLAYING);
			Destroy(gameObject);
			
			matched =true;
			
		}
	}
	
	public void SetCardInfo(CardInfomaion cardInfo)
	{
		front.material.mainTexture = cardInfo.image;
		// The managers compare these tags to detect a match, so both cards of a pair carry the
		// same tag, for example CARD7.
		tag = "CARD" + cardInfo.random.ToString();
		name = "card" + cardInfo.name;
		
		chipName.material.mainTexture = cardInfo.title;
		
		targetPosition = cardInfo.pos;

		audio.clip = cardInfo.sound;

		transform.position = targetPosition;
		
		animation.Play("Close");	
	}
	
	public void ChangeState(CardState s)
	{
		state = s;
		
		switch(state)
		{
			case CardState.OPEN :
				animation.Play("Open");
				break;	
				
			case CardState.NOTMATCHING :
				animation.Play("Close");
				break;
				
			case CardState.MATCHING :
				break;
			
			case CardState.DESTROY :
				Destroy(gameObject);
				break;
				
			case CardState.SOUND :
				 Debug.Log("Sound");
				audio.Play();
				animation.Play("left");
				break;
		}
		
		
	}
	
	public void OpenCard()
	{
		GameObject.Find("GameManager").SendMessage("ChangeState",CardMatchGameState.PLAYING);
	}
	
}
