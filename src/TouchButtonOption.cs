/*
 * On each click, this object's collider is switched off and switched back on two seconds later, so
 * repeat clicks are ignored for that time.
 */
using UnityEngine;
using System.Collections;

public class TouchButtonOption : MonoBehaviour
{
	
	void OnClick ()
	{
		collider.enabled = false;
		StartCoroutine(Delay());
	}
	
	IEnumerator Delay(){
		yield return new WaitForSeconds(2f);
		collider.enabled = true;
	}
}
