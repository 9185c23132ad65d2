/*
 * Plays clips sent by message on this object's AudioSource; card sounds cut in at once, while
 * chalk sounds wait until nothing is playing.
 */
using UnityEngine;

public class GallerySound : MonoBehaviour {
	

	AudioSource cameraAudioSource;
	void Awake()
	{
		cameraAudioSource =  GetComponent("AudioSource") as AudioSource;
	}

	void CardSound(AudioClip c)
	{
		print ("card Sound : " + c.name);
		cameraAudioSource.clip = c;
		cameraAudioSource.Play();
	}

	void ChalkSound(AudioClip c)
	{
		if(!cameraAudioSource.isPlaying)
		{
			cameraAudioSource.clip = c;
			cameraAudioSource.Play();
		}
	}
}
