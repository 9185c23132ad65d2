/*
 * Scene names; the ToString of each value is compared with loaded level names.
 */
using UnityEngine;

public enum SceneName {
	
	Title,
	Menu,
	PuzzleLine,
	SettingGame,
	SingleCardMatch,
	TogetherCardMathch,
	Gallery,
	GalleryCardSelect,
	PuzzleABC,
	PuzzleSelect,
	QuizCardSelect,
	QuizListen,
	QuizRead
	
}
