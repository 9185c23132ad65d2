/*
 * Persistent singleton that plays a looping menu track and fits cameras after each scene change.
 * The Instance getter builds the object on first use, with an AudioSource holding the loop at 0.3
 * volume, and keeps it across loads. OnLevelWasLoaded is also called by hand from
 * ClickLoadLevel.Start.
 */
using UnityEngine;


public class BestFriendManager : MonoBehaviour {
	private static BestFriendManager instance;
	
	public static BestFriendManager Instance {
		get {
			if (instance == null) {
				// The object and its components are created lazily, on the first read of Instance.
				instance = new GameObject ("BestFriendManager").AddComponent<BestFriendManager>();
				instance.gameObject.AddComponent<AudioSource>();
				instance.gameObject.AddComponent<androidBackKey>();
				instance.gameObject.audio.clip = Resources.Load("Audio/Arcade/Arcadeloop") as AudioClip;
				instance.gameObject.audio.volume = 0.3f;
			}
			DontDestroyOnLoad(instance.gameObject);
			return instance;
		}
	}
	
	public void OnApplicationQuit() {
		// Clearing the static reference means a later read of Instance builds a new object.
		instance = null;
	}
	public void OnLevelWasLoaded() {
		Resources.UnloadUnusedAssets();
		
		// The music plays only in these menu scenes and pauses in any other scene. Play is skipped
		// if the track is already running, so it keeps going between menus.
		if(Application.loadedLevelName == SceneName.Menu.ToString() ||
		   Application.loadedLevelName == SceneName.GalleryCardSelect.ToString() ||
		   Application.loadedLevelName == SceneName.PuzzleSelect.ToString() ||
		   Application.loadedLevelName == SceneName.QuizCardSelect.ToString() ||
		   Application.loadedLevelName == SceneName.SettingGame.ToString() ||
		   Application.loadedLevelName == SceneName.Title.ToString()){
			if(!transform.audio.isPlaying) transform.audio.Play();
		}else{
			transform.audio.Pause();
		}
		
		float m = (768f/Screen.height);
		float n = (1024f/Screen.width);
		// The larger ratio is used. For example, on a 1280x720 screen m is about 1.067 and n is
		// 0.8, so every camera's orthographicSize becomes about 1.067.
		float newCameraScale = (m>n)?m:n;
		
		Camera[] gamecamera = Object.FindObjectsOfType(typeof(Camera)) as Camera[];
		foreach(Camera camera in gamecamera)
			camera.orthographicSize = newCameraScale;
		
		// Every loaded scene must contain an object named Loading with at least one child. Its
		// first child, shown by LoadingButtons, is hidden here.
		GameObject.Find("Loading").gameObject.transform.GetChild(0).gameObject.SetActive(false);
	}
	
}
