/*
 * Turns a short tap into an OnHit message: a press and release on the same layer-9 collider count
 * as a tap when the pointer moved less than 50 pixels horizontally.
 */
using UnityEngine;

public class GalleryScriptManager : MonoBehaviour {

	public	LayerMask mask;
	RaycastHit hitObj;
	public Vector3 downV3;
	GameObject tempObj;
	void Awake()
	{
		mask = 0;
		mask = (1<<9);
	}

	void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{
			tempObj = null;
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitObj,1000, mask.value))
			{
				tempObj = hitObj.collider.gameObject;
				downV3 = Input.mousePosition;
			}
		}
		if(Input.GetMouseButtonUp(0))
		{
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitObj,1000, mask.value))
			{
				Vector3 upV3 = Input.mousePosition;
				// Only horizontal travel counts: a press at x 300 and a release at x 340 give 40,
				// which is a tap.
				float distance = System.Math.Abs((downV3.x - upV3.x));
				if(distance <50 && tempObj == hitObj.collider.gameObject){
					hitObj.collider.gameObject.SendMessage("OnHit");
				}
				
			}
		}
	}
}
