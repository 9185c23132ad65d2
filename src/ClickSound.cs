using UnityEngine;
 
public class ClickSound : MonoBehaviour {
	
	GameObject soundManager;
	AudioClip mySound;
	
	// Use this for initialization
	void Start () {
		// The main camera must carry a SoundManager, or PlaySound has no receiver.
		soundManager = Camera.main.gameObject;
	}
	
	public void SetSound(AudioClip sound){
		mySound = sound;
	}
	
	// Called when the object is clicked on
	void OnClick () {
		// Sends a null clip if SetSound was never called.
		soundManager.SendMessage("PlaySound", mySound);
	}
	
}
