/*
 * On click, shows the Loading object's first child, stores the chosen player count in Setting, and
 * starts loading the together-game scene asynchronously.
 */
using UnityEngine;

public class PlayerSizeButtons : MonoBehaviour {

	public PlayerSizeType playerSize;
	
	void OnClick()
	{
		GameObject.Find("Loading").gameObject.transform.GetChild(0).gameObject.SetActive(true);
		
		GameObject.Find("Setting").SendMessage("SetPlayerSize",playerSize);
		
		
		Application.LoadLevelAsync("TogetherCardMathch");
	}
}
