/*
 * Clicking opens the URL in proAppURL, set in the inspector.
 */
using UnityEngine;

public class LiteButtons : MonoBehaviour
{
	public string proAppURL = "https://play.google.com/store/apps/details?id=com.ixsarix.bestfriend";
	void OnClick ()
	{
		Application.OpenURL (proAppURL);
	}
}
