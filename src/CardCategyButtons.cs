/*
 * Handles a category button. On click it swaps to the pressed sprite, turns its label and moves it
 * 25 units left, and disables its own collider so it cannot be clicked again. It then sends its
 * category to the Setting object. CloseBook undoes each of these changes and re-enables the
 * collider.
 */
using UnityEngine;

public class CardCategyButtons : MonoBehaviour {

	public CardCategoryTitle buttonType;
	public UISlicedSprite atlas;
	public Transform categoryName;
	
	void OnClick()
	{
		atlas.spriteName = "carddeckbutton_2";
		categoryName.localRotation = Quaternion.Euler(0,40,0);
		
		categoryName.localPosition = new Vector3(categoryName.transform.localPosition.x -25f, 
		categoryName.transform.localPosition.y, categoryName.transform.localPosition.z);
		this.gameObject.collider.enabled = false;
		

		GameObject.Find("Setting").SendMessage("SetCardCategory",buttonType);
		
	}
	
	
	public void CloseBook()
	{
		this.gameObject.collider.enabled = true;
		
		atlas.spriteName = "carddeckbutton";
		categoryName.localRotation = Quaternion.Euler(0,0,0);
		
		categoryName.localPosition = new Vector3(categoryName.transform.localPosition.x + 25f, 
		categoryName.transform.localPosition.y, categoryName.transform.localPosition.z);
	
	}
	
}
