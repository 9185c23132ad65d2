/*
 * Three gallery item states, normal and two button-down states, numbered 0 to 2.
 */
using UnityEngine;

public enum GalleryItemState { NOMAL = 0 , WRITE_BUTTON_DOWN = 1, WRITECOLSE_BUTTON_DOWN=2 }
