/*
 * Tells the object named Grid to rebuild its card gallery when the scene starts.
 */
using UnityEngine;

public class GalleryAnchor : MonoBehaviour {

	public GameObject listContainer;
	
	void Start () {
	
		listContainer = GameObject.Find("Grid");
		listContainer.GetComponent<GalleryListContainer>().SendMessage("ActiveON");
	
	}
}
