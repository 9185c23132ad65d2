/*
 * Keeps the game setup across scene loads so the game scenes can read the chosen category and
 * player count. SetCardCategory remembers the clicked book and shows the wall. PopUpCancel closes
 * that book and hides the wall, so it depends on SetCardCategory having run first.
 */
using UnityEngine;

public class SettingTogetherGame : MonoBehaviour {

	public SetTogetherGameStruct gameStruct;

	GameObject openBook;
	public GameObject wall;

	void Start () 
	{
		DontDestroyOnLoad(this);
		gameStruct.cardCategory = CardCategoryTitle.ANIMAL;

	}

	
	public void SetCardCategory(CardCategoryTitle c)
	{
		gameStruct.cardCategory = c;
		
		openBook = GameObject.Find(c.ToString()).gameObject;
		wall.SetActive(true);
	}
	
	public void SetPlayerSize(PlayerSizeType size)
	{
		print((int)size + "size");
		gameStruct.palyerSize = (int)size;
	}
	
	public void PopUpCancel()
	{
		openBook.SendMessage("CloseBook");
		wall.SetActive(false);
	}
}
