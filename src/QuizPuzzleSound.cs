/*
 * Plays any clip sent through Sound on this object's AudioSource, replacing the clip already set.
 */
using UnityEngine;

public class QuizPuzzleSound : MonoBehaviour {

    [SerializeField]
    private AudioSource cameraAudioSource;

	// Use this for initialization
	void Start () {
        cameraAudioSource = GetComponent<AudioSource>();
	}

    void Sound(AudioClip clip)
    {
        cameraAudioSource.clip = clip;
        cameraAudioSource.Play();
        
    }
}
