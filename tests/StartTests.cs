/*
 * Builds a fake host with Title and Menu scenes, then checks the music, the camera size and that a
 * tap moves to Menu.
 */
using UnityEngine;
using Xunit;

// Title starts the manager and a tap loads Menu.
public class StartTests
{
	static void Title(int width, int height)
	{
		// Reset first so the second call in a test starts from an empty host.
		Host.Reset();
		Host.SetScreen(width, height);
		Host.AddAsset("Audio/Arcade/Arcadeloop", new AudioClip("Arcadeloop"));
		Host.AddScene("Title", () => { Scene.MainCamera().gameObject.AddComponent<TitleSkip>(); Scene.Loading(); });
		Host.AddScene("Menu", () => Scene.MainCamera());
		Host.Load("Title");
		Host.Frame();
	}

	[Fact]
	public void TitleStartsTheMusicAndATapLoadsMenu()
	{
		Title(1024, 768);
		GameObject manager = GameObject.Find("BestFriendManager");
		Assert.True(manager.audio.isPlaying);
		Assert.Equal("Arcadeloop", manager.audio.clip.name);
		Assert.Equal(1f, Camera.main.orthographicSize, 4);
		Assert.False(GameObject.Find("Loading").transform.GetChild(0).gameObject.activeSelf);

		Host.Tap(new Vector2(100, 100));
		Assert.Equal("Menu", Application.loadedLevelName);
		// The same instance after the level change means the manager outlived the load.
		Assert.Same(manager, GameObject.Find("BestFriendManager"));
		Assert.True(manager.audio.isPlaying);
		Scene.Errorless();
	}

	[Fact]
	public void CamerasFitTheLargerRatio()
	{
		Title(1280, 720);
		// The expected size is the larger of 1024/width and 768/height: 1280x720 gives 0.8 and
		// about 1.067, and 1024x600 gives 1 and 1.28.
		Assert.Equal(768f / 720f, Camera.main.orthographicSize, 4);
		Title(1024, 600);
		Assert.Equal(1.28f, Camera.main.orthographicSize, 4);
	}
}
