/*
 * Serializable card record: picture, title texture, sound clip, position and two integers.
 */
using UnityEngine;

[System.Serializable]
public struct CardInfomaion
{
	public Texture2D image ;
	public Texture2D title;//그림에 텍스쳐
	public AudioClip sound;

	public Vector3 pos;
	public int random;
	public int name;
}
