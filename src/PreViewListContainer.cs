using UnityEngine;
using System.Collections;

/// <summary>
/// Lays out every card of the current category as a grid and opens the detail view for the tapped
/// card.
/// </summary>
public class PreViewListContainer : MonoBehaviour {

	public GameObject galleryPreViewItemPrefeb;
	public GameObject galleryContainer;
	public GameObject detailView;
	public GameObject preView;
	
	public Vector3 set1stLineV3;
	public Vector3 set2ndLineV3;
	public Vector3 set3rdLineV3;
	

	void Awake () {
		// Added at run time by GalleryPreViewGrid, so the scene objects are looked up by name. The
		// detail view stays hidden until a tap, where GameObject.Find cannot see it, so it is found
		// beside the preview.
		galleryContainer = GameObject.Find("Grid");
		preView = GameObject.Find("PreView");
		detailView = preView.transform.parent.Find("DetailView").gameObject;
	}
	
	// Use this for initialization
	void Start ()
	{
		galleryPreViewItemPrefeb = Resources.Load("Prefebs/GalleryPreViewCardSet") as GameObject;
		set1stLineV3 = new Vector3(-338,-39+200, 0);
		set2ndLineV3 = new Vector3(-338,-39, 0);
		set3rdLineV3 = new Vector3(-338,-39-200, 0);
		// Reads GalleryListContainer's static lists, so those must already be filled.
		for(int i=0; i<GalleryListContainer.selectedCategory.Count; i++)
		{
			
			GameObject obj =Instantiate (galleryPreViewItemPrefeb, set1stLineV3, Quaternion.identity)as GameObject;
			obj.name = GalleryListContainer.selectedCategory[i].name;
			obj.transform.parent = transform;
			obj.transform.localScale = Vector3.one;
			obj.SendMessage("ChangeImage",GalleryListContainer.selectedCategory[i]);
			obj.SendMessage("ChangeTitle",GalleryListContainer.selectedTitle[i]);

			// Rows hold four cards, 226 units apart, and rows are 200 units apart. Index 5 lands
			// in the second row at x = -338 + 226 = -112. Index 8 and above all go to the third
			// row.
			if(i<4)
			{
				obj.transform.localPosition = set1stLineV3;
				set1stLineV3.x += 226;
			}else if(i>3 && i<8)
			{
				obj.transform.localPosition = set2ndLineV3;
				set2ndLineV3.x += 226;
			}else
			{
				obj.transform.localPosition = set3rdLineV3;
				set3rdLineV3.x += 226;
			}
			
		}
	}
	public IEnumerator preViewItemClick(GameObject go)
	{
		detailView.SetActive(true);
		// Waits until the end of the frame after enabling the detail view before recentring it. It
		// waits once more before hiding the preview.
		yield return new WaitForEndOfFrame();
		print(" preview list container preView item Click");
		galleryContainer.SendMessage("ChangeReCenter",go);
		yield return new WaitForEndOfFrame();
		preView.SetActive(false);
	}
	void OnClick()
	{
		print("onClick : " + transform.name);
	}
	
}
