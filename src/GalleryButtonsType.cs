/*
 * Gallery button ids, numbered 0 through 5 from BACK to ERASER.
 */
using UnityEngine;

public enum GalleryButtonsType {
	BACK = 0,
	LISTEN = 1,
	WRITE = 2,
	LIST = 3,
	WRITE_CLOSE = 4,
	ERASER = 5
}
