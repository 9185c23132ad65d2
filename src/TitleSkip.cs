/*
 * Notifies BestFriendManager on load, caps every camera's aspect at 16:9, and loads the Menu scene
 * on the first left click.
 */
using UnityEngine;

public class TitleSkip : MonoBehaviour
{
    bool starting;

	// Use this for initialization
	void Start ()
    {
        BestFriendManager.Instance.OnLevelWasLoaded();


        float targetaspect = Camera.main.aspect;

        // A screen aspect of 2.0 becomes about 1.78, while narrower screens keep their own aspect.
        targetaspect = Mathf.Min(16.0f / 9.0f, targetaspect);

        Camera[] support_cameras = FindObjectsOfType(typeof(Camera)) as Camera[];

        foreach (Camera c in support_cameras)
        {
            c.aspect = targetaspect;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Input.GetMouseButtonDown(0) && starting == false)
        {
            starting = true;

            Application.LoadLevelAsync("Menu");
        }
	}
}
