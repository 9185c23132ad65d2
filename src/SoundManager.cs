using UnityEngine;
    
public class SoundManager : MonoBehaviour {
 
	
	 
	// Call this to play a sound
	void PlaySound(AudioClip sound) {
		audio.clip = sound; // Tells the audiosource which sound we want to player
		audio.Play(); // Tells the audiosource to actually play the sound
	}
	
	
}
