/*
 * Groups a picture, a title picture, a sound clip and a name for one answer.
 */
using UnityEngine;

public struct AnswerInfomation
{
	public Texture2D Image;
	public Texture2D ImageTitle;
	public AudioClip sound;
	public string name;
}
