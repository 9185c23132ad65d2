// The start: does the engine's part. Builds the Title and Menu scenes, loads Title, runs frames,
// taps once and runs on until Menu is loaded, printing each level and whether the menu music plays.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		Host.Reset();
		Host.AddAsset("Audio/Arcade/Arcadeloop", new AudioClip("Arcadeloop"));
		Host.AddScene("Title", () =>
		{
			MainCamera().AddComponent<TitleSkip>();
			GameObject loading = new GameObject("Loading");
			loading.AddComponent<Loading>();
			new GameObject("LoadingOverlay").transform.parent = loading.transform;
		});
		Host.AddScene("Menu", () =>
		{
			MainCamera();
			foreach (MainButtonType type in Enum.GetValues(typeof(MainButtonType)))
				new GameObject(type.ToString()).AddComponent<MainButton>().btnType = type;
		});

		Host.Load("Title");
		Host.Run(1f);
		Report();
		Host.Tap(new Vector2(512, 384));
		while (Application.loadedLevelName != "Menu") Host.Frame();
		Host.Run(1f);
		Report();
	}

	static GameObject MainCamera()
	{
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		return camera;
	}

	static void Report()
	{
		GameObject manager = GameObject.Find("BestFriendManager");
		Console.WriteLine("Level loaded: " + Application.loadedLevelName + ", menu music playing: "
			+ (manager != null && manager.audio.isPlaying));
	}
}
