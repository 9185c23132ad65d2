/*
 * Clicking turns on the collider assigned to box.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour {
	public Collider box;
	void OnClick(){
		box.enabled = true;
	}
}
