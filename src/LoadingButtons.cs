/*
 * Clicking shows the first child of the object named Loading.
 */
using UnityEngine;

public class LoadingButtons : MonoBehaviour {
	
	void OnClick(){
		GameObject.Find("Loading").gameObject.transform.GetChild(0).gameObject.SetActive(true);
	}
}
