/*
 * Handles the multiplayer scene's buttons. BACK acts only while PLAYING: it drops the main
 * camera's depth to -2 and puts GameManager in POPUP. YES and CONFIRM destroy the Setting object
 * and load SettingGame, and NO does nothing. SetCardActive restores depth 0 and PLAYING.
 */
using UnityEngine;

public class TogetherGameButtons : MonoBehaviour {

	public TogetherGameButtonsType buttonType;
	
	public GameObject cardSet;

	
	void OnClick()
	{
	
		switch(buttonType)
		{
			case TogetherGameButtonsType.BACK :
				if( TogetherGameManager.state ==  CardMatchGameState.PLAYING)
				{
					Camera.main.depth = -2f;
					GameObject.Find("GameManager").SendMessage("ChangeState",CardMatchGameState.POPUP);
				}
				
				break;
			
			case TogetherGameButtonsType.YES:
				Destroy(GameObject.Find("Setting"));
				Application.LoadLevelAsync("SettingGame");
				break;
			
			case TogetherGameButtonsType.NO:
				break;
			
			case TogetherGameButtonsType.CONFIRM :
				Destroy(GameObject.Find("Setting"));
				Application.LoadLevelAsync("SettingGame");
				break;

		}
	}
	
	
	void SetCardActive()
	{
		Camera.main.depth = 0f;
		GameObject.Find("GameManager").SendMessage("ChangeState",CardMatchGameState.PLAYING);
	}
	
}
