/*
 * Builds a horizontal strip of cards for one category from a card-list prefab loaded from
 * Resources, copying its images, titles and sounds into parallel static lists. Each spawned card
 * is named after its texture, so matching a name against those lists recovers the card's index.
 * Centering callbacks update the page label and play the card's sound; ChangeReCenter jumps to a
 * chosen card, and ActiveON reloads everything.
 */
using UnityEngine;
using System.Collections.Generic;

public class GalleryListContainer : MonoBehaviour {

	public	GameObject tempObject;
	public	GameObject GalleryItemPrefeb;
	public	UILabel centerIndex;
	
	/// <summary>
	/// Static so other scripts can read the current cards; selectedCategory, selectedTitle and
	/// selectedAudio are parallel, and index i in each describes the same card.
	/// </summary>
	public	static List<Texture2D> selectedCategory;
	public	static List<Texture2D> selectedTitle;
	public	List<Texture2D> tempSelectedCategory;
	public	static List<AudioClip> selectedAudio;
	public	GameObject cardCamera;
	public	Vector3 defaultV3;
	public	Vector3 indexV3;
	public	UICenterOnChild center;
	public	UIScrollBar scroll;
	public	float offset;
	
	string preCenterName;

	void Awake(){
		selectedCategory = new List<Texture2D>();
		selectedAudio = new List<AudioClip>();
		selectedTitle = new List<Texture2D>();

	}
	void Start () {

		print ("start 111 ");
		GameObject temp =GameObject.Find("Setting");
		tempObject = Instantiate(Resources.Load("Prefebs/card/"+(temp.GetComponent<SelectedCard>().category).ToString()), Vector3.zero, Quaternion.identity) as GameObject;
		tempObject.name = "SelectedCard";
		selectedAudio.AddRange(tempObject.GetComponent<HCardList>().sound);
		selectedCategory.AddRange(tempObject.GetComponent<HCardList>().image);
		selectedTitle.AddRange(tempObject.GetComponent<HCardList>().title);
		center =GetComponent ("UICenterOnChild") as UICenterOnChild;

		CreateCard();
	}
	/// <summary>
	/// True lowers the centered card's image and enables its collider so it can be tapped; false
	/// does the reverse.
	/// </summary>
	void TouchFlag(bool touchFlag){
		if(touchFlag){
			center.centeredObject.SendMessage ("ImageMoveDown");
			center.centeredObject.GetComponentInChildren<BoxCollider>().collider.enabled = true;
			
		}else{
			center.centeredObject.SendMessage ("ImageMoveUp");
			center.centeredObject.GetComponentInChildren<BoxCollider>().collider.enabled = false;
			
		}
	}
	public void CenterSound()
	{
		print ( "center 1111 : " + center.centeredObject.name );
		for(int i=0; i<selectedCategory.Count; i++)
		{
			// Cards are named after their image texture, so a name match gives the index into the
			// audio list.
			if(center.centeredObject.name.CompareTo(selectedCategory[i].name) == 0)
			{
				print ( "selectedAudio : " + selectedAudio[i] );
				SendMessageUpwards ("CardSound",selectedAudio[i]);
				break;
			}
		}
		
	}
	void CreateCard()
	{
	 	defaultV3 =new Vector3(0f,0f,0f);
		indexV3 = new Vector3(-312f,-335f,-1f);

		for(int i=0; i<selectedCategory.Count; i++)
		{
			GameObject obj = Instantiate (GalleryItemPrefeb, Vector3.zero, Quaternion.identity)as GameObject;
			obj.name = selectedCategory[i].name;
			obj.transform.parent = transform;
			obj.transform.localScale = Vector3.one;
			obj.transform.localPosition = defaultV3;
			obj.SendMessage("ChangeImage",selectedCategory[i]);
			// Titles are read at the image's index, so the title list needs at least as many
			// entries as the image list.
			obj.SendMessage("ChangeTitle",selectedTitle[i]);
			// Cards are spaced 850 units apart, so the third card sits at x = 1700.
			defaultV3.x += 850f;
		}
		
		center.Recenter();
		
	}
	public void ChangeReCenter(GameObject go)
	{
		print (" ho hoshfoshfosdhfoshdfos : "+ go.name);
		foreach(Transform child in cardCamera.GetComponentInChildren<Transform>())
		{
			child.gameObject.SetActive(true);
		}
		int matchedIndex = 0;
		// Scroll position per card: with 5 cards the offset is 0.25, so matching card index 2 sets
		// the bar to 0.5 and the label to 3.
		offset = 1f/(selectedCategory.Count -1);
		for(int i=0; i<selectedCategory.Count; i++)
		{
			if(selectedCategory[i].name.CompareTo(go.name) == 0)
			{
				print ("Match Sucess" + selectedCategory[i].name  + "==" +go.name + (i).ToString());
				matchedIndex = i;
			}
		}
		print("matched : " +matchedIndex);
		centerIndex.text = (matchedIndex+1).ToString();
		scroll.scrollValue = matchedIndex*offset;
		center.Recenter();
		
	}
	void RecenterCalled()  {
			if(selectedCategory.Count>0)
			{
				for(int i=0; i<selectedCategory.Count; i++)
				{
					if(selectedCategory[i].name.CompareTo(center.centeredObject.name) == 0)
					{
						// Sound and label change only when the centered card differs from the last
						// one seen, so repeated callbacks for the same card stay silent.
						if(preCenterName!= center.centeredObject.name)
						{

							CenterSound();

							print ("Match Sucess" + selectedCategory[i].name  + "==" +center.centeredObject.name + i.ToString());
							centerIndex.text = (i+1).ToString();
						}
						preCenterName = center.centeredObject.name;
					}
				}
			}
	}

	void ActiveON()
	{
		//자식차일드 삭제 재로딩
		for(int i=0; i<transform.childCount; i++)
		{
			// Destroy takes effect at the end of the frame, so childCount stays fixed while this
			// loop runs.
			Destroy(transform.GetChild(i).gameObject);
		}
		Destroy (GameObject.Find("SelectedCard"));
		selectedCategory.Clear();
		selectedTitle.Clear();
		selectedAudio.Clear();

		GameObject temp =GameObject.Find("Setting");
		// Unlike Start, the prefab is chosen by categoryString, which the preview grid sets.
		tempObject = Instantiate(Resources.Load("Prefebs/card/"+temp.GetComponent<SelectedCard>().categoryString), Vector3.zero, Quaternion.identity) as GameObject;
		tempObject.name = "SelectedCard";
		selectedAudio.AddRange(tempObject.GetComponent<HCardList>().sound);
		selectedCategory.AddRange(tempObject.GetComponent<HCardList>().image);
		selectedTitle.AddRange(tempObject.GetComponent<HCardList>().title);
		center =GetComponent ("UICenterOnChild") as UICenterOnChild;

		CreateCard();
	}
}
