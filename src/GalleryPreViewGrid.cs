/*
 * Builds the category preview strip, with one instance per category card prefab, named by its
 * dictionary key and spaced 1100 units apart, then scrolls to the category stored on the Setting
 * object. Whenever the strip recenters, the centered child's name is parsed back to a key, and
 * that category's name is written into Setting's categoryString, which the gallery later loads.
 */
using UnityEngine;
using System.Collections.Generic;
public class GalleryPreViewGrid : MonoBehaviour {

	/// <summary>
	/// Keys must cover 0 to Count-1 without gaps, since the loops index by position.
	/// </summary>
	public Dictionary<int,string> cardDic;
	public Vector3 panelV3;
	public UIScrollBar scroll;
	float offset;
	int categoryNum;
	public void ChangeReCenter()
	{
		int matchedIndex = 0;
		// With 10 categories the offset is 1/9, so categoryNum 4 scrolls to about 0.444.
		offset = 1f/(cardDic.Count -1);
		for(int i=0; i<cardDic.Count; i++)
		{
			if(cardDic[i].CompareTo(cardDic[categoryNum]) == 0)
			{
				matchedIndex = i;
			}
		}
		print("matched : " +matchedIndex);
		scroll.scrollValue = matchedIndex*offset;
		transform.GetComponent<UICenterOnChild>().Recenter();

	}
	void Start () {
		
		cardDic = new Dictionary<int, string>();
		cardDic.Add(0,CardCategory.ANIMAL.ToString());
		cardDic.Add(1,CardCategory.BIRD.ToString());
		cardDic.Add(2,CardCategory.FURNITURE.ToString());
		cardDic.Add(3,CardCategory.INSTRUMENTS.ToString());		
		cardDic.Add(9,CardCategory.BODY.ToString());
		cardDic.Add(5,CardCategory.COLOR.ToString());
		cardDic.Add(6,CardCategory.NUMBER.ToString());
		cardDic.Add(7,CardCategory.TRAN.ToString());
		cardDic.Add(4,CardCategory.FRUIT.ToString());		
		cardDic.Add(8,CardCategory.DINOSAUR.ToString());
		categoryNum = (int)(GameObject.Find("Setting").GetComponent<SelectedCard>().category);
		// Set before the strip is built, so categoryString is valid even if the strip never
		// recenters.
		GameObject.Find("Setting").GetComponent<SelectedCard>().categoryString = cardDic[categoryNum];
		print ("setting category  :" +categoryNum+", "+ cardDic[categoryNum]);
		
		for(int i=0; i<cardDic.Count; i++)
		{
			GameObject temp = Instantiate(Resources.Load("Prefebs/card/"+cardDic[i]), Vector3.zero, Quaternion.identity) as GameObject;
			temp.AddComponent("PreViewListContainer");
			temp.AddComponent("UIDragPanelContents");
			temp.AddComponent("BoxCollider");
			temp.GetComponent<BoxCollider>().size = new Vector3(1000f,800f,-1f);
			temp.name = (i).ToString();
			temp.layer = 8;
			temp.transform.parent = transform;
			temp.transform.localPosition = panelV3;
			temp.transform.localScale = Vector3.one;
			// Only the visuals are kept; HCardList is removed, and the added PreViewListContainer
			// builds the thumbnail grid.
			Destroy(temp.GetComponent<HCardList>());
			panelV3.x +=1100f;
		}
		ChangeReCenter();
	}
	void RecenterCalled()  {
		if(transform.GetComponent<UICenterOnChild>().centeredObject != null)
		{
			print ("previewGrid center : " + transform.GetComponent<UICenterOnChild>().centeredObject.name);
			int matchNum = int.Parse(transform.GetComponent<UICenterOnChild>().centeredObject.name);
			GameObject.Find("Setting").GetComponent<SelectedCard>().categoryString = cardDic[matchNum];
			
		}
		
	}

}
