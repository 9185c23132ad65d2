/*
 * Handles the single-player scene's buttons by type. BACK acts only while PLAYING: it lowers the
 * main camera's depth to -2 and puts GameManager in POPUP. YES, EXIT and REPLAY destroy the
 * Setting object and load a scene, and CONFIRM asks GameManager to save the score. SetCardActive
 * restores depth 0 and PLAYING, reversing BACK.
 */
using UnityEngine;

public class SingleGameButtons : MonoBehaviour {

	public SingleGameButtonType buttonType;
	
	public GameObject cardSet;

	
	void OnClick()
	{
	
		switch(buttonType)
		{
			case SingleGameButtonType.BACK :
				if(SingleGameManager.state ==  CardMatchGameState.PLAYING)
				{
					Camera.main.depth = -2f;
					GameObject.Find("GameManager").SendMessage("ChangeState",CardMatchGameState.POPUP);
				}
				
				break;
			
			case SingleGameButtonType.YES:
				Destroy(GameObject.Find("Setting"));
				Application.LoadLevelAsync("Menu");
				break;
			
			case SingleGameButtonType.NO:
				break;
			
			case SingleGameButtonType.REPLAY :
				Destroy(GameObject.Find("Setting"));
				Application.LoadLevelAsync("SingleCardMatch");
				break;
			
			case SingleGameButtonType.EXIT :
				Destroy(GameObject.Find("Setting"));
				Application.LoadLevelAsync("Menu");
				break;
			
			case SingleGameButtonType.CONFIRM :
			GameObject.Find("GameManager").SendMessage("ConfirmScore");
				break;
		}
	}

	void SetCardActive()
	{
		Camera.main.depth = 0f;
		GameObject.Find("GameManager").SendMessage("ChangeState",CardMatchGameState.PLAYING);
	}
	
}
