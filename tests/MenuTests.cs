/*
 * Checks the Menu scene's buttons and the back key against small scenes registered in code. The
 * first test loads Title once, then Menu before each of the three main buttons, and checks the
 * camera size and background inset for a 1280 by 720 screen. The second test presses Escape first
 * on the default platform, where nothing is expected to change, and then on Android, where one
 * held press goes back and a second press quits.
 */
using UnityEngine;
using Xunit;

// The menu and shared buttons, and the Android back key.
public class MenuTests
{
	public MenuTests()
	{
		Host.Reset();
		Host.AddAsset("Audio/Arcade/Arcadeloop", new AudioClip("Arcadeloop"));
	}

	static T Button<T>(string name) where T : Component
	{
		T button = Scene.Add<T>(name);
		Scene.Box(button.gameObject);
		return button;
	}

	[Fact]
	public void MenuAndSharedButtons()
	{
		Host.SetScreen(1280, 720);
		foreach (string other in new[] { "QuizCardSelect", "PuzzleSelect", "GalleryCardSelect", "SingleCardMatch" })
			Host.AddScene(other, () => Scene.MainCamera());
		Host.AddScene("Title", () => { Scene.MainCamera(); Scene.Loading(); });
		Host.AddScene("Menu", () =>
		{
			Scene.MainCamera();
			// The three main buttons are named after their types, which the loop below uses to
			// find them.
			foreach (MainButtonType type in new[] { MainButtonType.QUIZ, MainButtonType.PUZZLE, MainButtonType.GALLERY })
				Scene.Add<MainButton>(type.ToString()).btnType = type;
			Button<ClickLoadLevel>("Single").SceneName = "SingleCardMatch";
			Scene.Add<LoadingButtons>("Load");
			Scene.Add<MenuButtons>("Menu").box = Button<TouchButtonOption>("Option").collider;
			Scene.Add<LiteButtons>("Lite");
			Scene.Add<GUITexture>("Background").gameObject.AddComponent<LoadImageResize>();
		});
		// The expected scene for each main button, in the order QUIZ, PUZZLE, GALLERY.
		string[] scenes = { "QuizCardSelect", "PuzzleSelect", "GalleryCardSelect" };
		Host.Load("Title");
		Host.Frame();
		for (int i = 0; i < 3; i++)
		{
			Host.Load("Menu");
			Host.Frame();
			// The camera size is compared to three decimal places.
			Assert.Equal(1.0667f, Camera.main.orthographicSize, 3);
			// The cast relies on QUIZ, PUZZLE and GALLERY having the values 0, 1 and 2, matching
			// scenes[i].
			Scene.Click(GameObject.Find(((MainButtonType)i).ToString()));
			Host.Frame();
			Assert.Equal(scenes[i], Application.loadedLevelName);
		}

		Host.Load("Menu");
		Host.Frame();
		// BestFriendManager is found by name after Menu loads; its audio is expected to play until
		// SingleCardMatch loads.
		GameObject manager = GameObject.Find("BestFriendManager");
		GameObject overlay = GameObject.Find("Loading").transform.GetChild(0).gameObject;
		Assert.True(manager.audio.isPlaying);
		Assert.False(overlay.activeSelf);
		// The inset is expected to centre a full-screen rectangle: -640 and -360 are half of 1280
		// and 720.
		Assert.Equal(new Rect(-640, -360, 1280, 720), GameObject.Find("Background").GetComponent<GUITexture>().pixelInset);

		Scene.Click(GameObject.Find("Load"));
		Assert.True(overlay.activeSelf);

		Collider option = GameObject.Find("Option").collider;
		Scene.Click(option.gameObject);
		Assert.False(option.enabled);
		// After a click the option collider stays off for at least 1.9 s and is back on by 2.1 s.
		Host.Run(1.9f);
		Assert.False(option.enabled);
		Host.Run(0.2f);
		Assert.True(option.enabled);
		// Clicking Menu is expected to turn a disabled option collider back on at once.
		option.enabled = false;
		Scene.Click(GameObject.Find("Menu"));
		Assert.True(option.enabled);

		Scene.Click(GameObject.Find("Lite"));
		Assert.Equal(GameObject.Find("Lite").GetComponent<LiteButtons>().proAppURL, Host.OpenedURL);

		Scene.Click(GameObject.Find("Single"));
		Host.Frame();
		Assert.Equal("SingleCardMatch", Application.loadedLevelName);
		Assert.False(manager.audio.isPlaying);
		Scene.Errorless();
	}

	[Fact]
	public void BackKeyClicksBackButtonOrQuits()
	{
		Host.AddScene("Title", () => { Scene.MainCamera(); Scene.Loading(); });
		Host.AddScene("Menu", () => Scene.MainCamera());
		Host.AddScene("PuzzleSelect", () =>
		{
			Scene.MainCamera();
			Button<PuzzleSelectButton>("BackButton").btnType = PuzzleSelectButtonType.BACK;
		});
		Host.Load("Title");
		// OnLevelWasLoaded is called directly on the instance before the first frame.
		BestFriendManager.Instance.OnLevelWasLoaded();
		Host.Frame();
		Host.Load("PuzzleSelect");

		// Escape on the default platform is expected to leave PuzzleSelect loaded.
		Host.Key(KeyCode.Escape, true);
		Host.Frame();
		Assert.Equal("PuzzleSelect", Application.loadedLevelName);
		Host.Key(KeyCode.Escape, false);

		// One press, held over several frames, acts once.
		Host.Platform = RuntimePlatform.Android;
		Host.Key(KeyCode.Escape, true);
		Host.Frame(); Host.Frame(); Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(Host.QuitCalled);
		Host.Key(KeyCode.Escape, false);
		// Releasing and pressing again, now in Menu, is expected to quit.
		Host.Key(KeyCode.Escape, true);
		Host.Frame();
		Assert.True(Host.QuitCalled);
		Scene.Errorless();
	}
}
