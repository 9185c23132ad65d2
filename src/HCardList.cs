/*
 * Holds parallel lists of card images, titles and sounds that the gallery copies by index.
 */
using UnityEngine;
using System.Collections.Generic;

public class HCardList : MonoBehaviour {

	public	List<Texture2D> image;
	public	List<Texture2D> title;
	public	List<AudioClip> sound ;


	void Awake () {
		
	}
}
