/*
 * Deals a 24-card board of twelve pairs for the category stored in the Setting object. Start fills
 * numbers with each index twice and copies the category's image, title and sound lists from a
 * temporary prefab instance. It shuffles numbers, then spawns one card every 0.05 seconds in a 4
 * by 6 grid and sends each card its data through SetCardInfo. One second after the last card, it
 * enables the back button and sets the matching manager's static state to PLAYING, which is what
 * lets card clicks begin.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CardGenerator : MonoBehaviour {

	
	public CardCategoryTitle cardCategory;
	public CardMatchType matchType;

	public CardInfomaion cardInfo;

	public GameObject card;
	public GameObject backButton;

	GameObject[] cards;
	int[] numbers;
	
	List<Texture2D> cardImage;
	List<Texture2D> cardTitle;
	List<AudioClip> cardSound;
	
	public AudioClip newCrad;
	
	IEnumerator Start () 
	{
		
		cards = new GameObject[24];
		numbers = new int[24];
		
		
		for(int i = 0; i < 12; i++)
		{
			// Each pair starts side by side before shuffling: i = 3 writes 3 at indices 6 and 7.
			numbers[i*2] = i;
			numbers[i*2 + 1] = i;
		}
		
		
		cardCategory = GameObject.Find("Setting").GetComponent<SettingTogetherGame>().gameStruct.cardCategory;
		GameObject cardSet = Instantiate(Resources.Load("Prefebs/card/" + cardCategory.ToString()),
						 Vector3.zero,Quaternion.identity) as GameObject ;
		
		cardImage = new List<Texture2D>();
		cardTitle = new List<Texture2D>();
		cardSound = new List<AudioClip>();
		
		cardImage.AddRange(cardSet.GetComponent<HCardList>().image);
		cardTitle.AddRange(cardSet.GetComponent<HCardList>().title);
		cardSound.AddRange(cardSet.GetComponent<HCardList>().sound);
		
		// The three lists already hold the clips and textures, so the prefab instance is no longer
		// needed.
		Destroy(cardSet);
		
		Shuffle();
		
		float posX = -1f;
		float posY = 0.4f;
		int cardName = 0;
		
		audio.clip = newCrad;			
		audio.Play();
		
		
		for(int i = 0; i < 4; i ++)
		{
			for(int j = 0; j <6; j ++) 
			{
				cards[i*6 + j] = Instantiate(card,transform.position,transform.rotation) as GameObject;
				
				// The shuffled value picks the image, sound and title from the same index, so both
				// cards of a pair get the same content and the same random value.
				cardInfo.random = numbers[i*6 + j];
				cardInfo.image = cardImage[numbers[i*6 + j]];
				cardInfo.sound = cardSound[numbers[i*6 + j]];

				cardInfo.pos = new Vector3(posX,posY,-0.1f);
				cardInfo.name = cardName++;
				cardInfo.title =cardTitle[numbers[i*6 + j]]; 

				cards[i*6 + j].SendMessage("SetCardInfo",cardInfo);
				cards[i*6 + j].transform.parent = GameObject.Find("CardSet").transform;
				posX += 0.4f;
				
				yield return new WaitForSeconds(0.05f);
			}
			// Columns step 0.4 from x = -1 to 1, and rows step down 0.39 from y = 0.4, so the rows
			// sit at about 0.4, 0.01, -0.38 and -0.77.
			posX = -1f;
			posY -= 0.39f;
		}
		
		if(matchType == CardMatchType.SINGLE)
		{
			yield return new WaitForSeconds(1f);
			backButton.collider.enabled =true; 
			SingleGameManager.state = CardMatchGameState.PLAYING;
			
		}
		else
		{
			yield return new WaitForSeconds(1f);
			backButton.collider.enabled =true; 
			TogetherGameManager.state = CardMatchGameState.PLAYING;
		}
		
		
	}
	
	void Shuffle()
	{
		// Fifty random swaps of two positions; a draw where both indices are equal is skipped.
		// Swapping keeps every value, so each value still appears exactly twice.
		for(int i = 0; i < 50; i ++)
		{
			int one = Random.Range(0,numbers.Length);
			int two = Random.Range(0,numbers.Length);
			
			if(one != two)
			{
				int number = numbers[one];
				numbers[one] = numbers[two];
				numbers[two] = number;
			}
			
		}
		
	}
	  
}
