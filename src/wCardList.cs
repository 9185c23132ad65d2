/*
 * Holds three inspector-set lists of images, titles and sounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class wCardList : MonoBehaviour {
 
	public List<Texture2D> image;
	public List<Texture2D> title;
	public List<AudioClip> sound;
	
}
