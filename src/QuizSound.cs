/*
 * Plays quiz audio on this object's AudioSource in response to messages: a result effect picked by
 * keyword, or a card clip carried in a QuizStruct.
 */
using UnityEngine;
using System;

public class QuizSound : MonoBehaviour {
	
	//정답 효과음
	public AudioClip[] checkAudio;
	AudioSource cameraAudioSource;
	// Use this for initialization
	void Start () 
	{	
		cameraAudioSource = GetComponent<AudioSource>();
	}

	void MatchingSound(string s)
	{
		//해당하는 음원을 재생
		if(s.CompareTo("answer") == 0)
		{
			cameraAudioSource.clip = checkAudio[0];
			cameraAudioSource.PlayOneShot(cameraAudioSource.clip);
		}
		else if(s.CompareTo("endGame") ==0)
		{
			print("endGame sound");
			cameraAudioSource.clip = checkAudio[2];
			cameraAudioSource.PlayOneShot(cameraAudioSource.clip);
		}
		else
		{
			// Any other string, such as wrongAnswer, falls through to element 1.
			cameraAudioSource.clip = checkAudio[1];
			cameraAudioSource.PlayOneShot(cameraAudioSource.clip);
		}
	}
	void CardSound(QuizStruct s)
	{//uesr가 읽어준 선택한소리
		cameraAudioSource = GetComponent<AudioSource>();
		cameraAudioSource.clip= s.clip;
		// Play replaces whatever the source is playing, unlike the overlapping one-shot effects
		// above.
		cameraAudioSource.Play();
	}
}
