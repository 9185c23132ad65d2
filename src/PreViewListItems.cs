/*
 * Shows a card's image and title textures and, when tapped, passes its own object to the parent's
 * preViewItemClick.
 */
using UnityEngine;

public class PreViewListItems : MonoBehaviour {

	public Renderer front;
	public Renderer title;
	
	
	void ChangeImage(Texture2D image)
	{
		front.material.mainTexture = image;
	}
	void ChangeTitle(Texture2D t)
	{
		title.material.mainTexture = t;
	}
	void OnHit()
	{
		transform.parent.SendMessage("preViewItemClick", gameObject, SendMessageOptions.DontRequireReceiver);
	}

}
