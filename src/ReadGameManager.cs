using UnityEngine;

/// <summary>
/// Sends OnHit to the first collider in the mask within 50 units under the pointer when the left
/// button or a touch is released.
/// </summary>
public class ReadGameManager : MonoBehaviour {
	
	public LayerMask mask;
	RaycastHit hitObj;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0))
		{
			if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition) ,out hitObj,50,mask.value))
			{
				hitObj.collider.gameObject.SendMessage("OnHit",SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
