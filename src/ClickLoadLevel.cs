/*
 * Loads the scene named in SceneName asynchronously on click; Start reruns the manager's scene
 * setup.
 */
using UnityEngine;
 
public class ClickLoadLevel : MonoBehaviour
{
	public string SceneName;
	void Start()
	{
		BestFriendManager.Instance.OnLevelWasLoaded();
	}
	
	void OnClick()
	{
		Application.LoadLevelAsync (SceneName);
	}
}
