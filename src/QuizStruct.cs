using UnityEngine;

/// <summary>
/// An audio clip and a string tag, sent together as one message argument.
/// </summary>
public struct QuizStruct
{
	public AudioClip clip;
	public string type;
}
