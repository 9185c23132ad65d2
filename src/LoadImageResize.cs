/*
 * Sizes the GUITexture to fill the screen, centered on its position; on 800x480 the inset is
 * (-400, -240, 800, 480).
 */
using UnityEngine;
 
public class LoadImageResize : MonoBehaviour {
	void Start () {
		int l_screenWidth = Screen.width;
		int l_screenHeight = Screen.height;
		GetComponent<GUITexture>().pixelInset = new Rect(-(l_screenWidth / 2), -(l_screenHeight / 2), l_screenWidth, l_screenHeight);
	}
}
