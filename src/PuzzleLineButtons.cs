/*
 * Clicking removes the Setting object and loads the scene named in sceneName.
 */
using UnityEngine;

public class PuzzleLineButtons : MonoBehaviour 
{
    public string sceneName;

	void OnClick ()
	{
        Destroy(GameObject.Find("Setting").gameObject);

        Application.LoadLevelAsync(sceneName);
	}
}
