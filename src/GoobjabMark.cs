/*
 * Caches its sprite on start and plays the attached animation whenever ChangeImage is messaged.
 */
using UnityEngine;

public class GoobjabMark : MonoBehaviour {

	public UISprite mySprite;
	void Start () {

		mySprite = GetComponent("UISprite") as UISprite;
	}
	void ChangeImage (int i) {
		int maxNum = Mathf.Min (3,i);
		int minNum = Mathf.Max(1,maxNum);
		animation.Play();
	
	}
}
