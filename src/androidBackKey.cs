/*
 * On Android, Escape triggers the BackButton object's OnClick in inner scenes and quits the app in
 * the Title or Menu scene.
 */
using UnityEngine;

public class androidBackKey : MonoBehaviour {
	public SceneName sceneName;
	// Use this for initialization
	void Start () {
		print("unity editor : "+Application.loadedLevelName);
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{
			print("unity editor : "+Application.loadedLevelName);
				string currentScene = Application.loadedLevelName;
				// Scene names are matched as strings against SceneName values.
				if(currentScene != SceneName.Title.ToString() && currentScene != SceneName.Menu.ToString())
				{
					GameObject.Find("BackButton").SendMessage("OnClick");
				}
				else
					Application.Quit();
			}
		}
	}
}
