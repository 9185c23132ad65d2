using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The card match settings, the single game and the together game.
public class CardMatchTests
{
	/// <summary>
	/// Cards sit on layer 11, and the managers get the mask 1 &lt;&lt; 11 = 2048 to match that
	/// layer.
	/// </summary>
	const int CardLayer = 11;

	public CardMatchTests()
	{
		// xUnit builds a new instance for each test, and the stub engine keeps its state in
		// statics, so every test starts from a reset.
		Host.Reset();
		Scene.CardSet("ANIMAL", Scene.Animals);
		// The bird set appends "bird" to every animal name, which the together test checks on a
		// card texture.
		Scene.CardSet("BIRD", Scene.Animals.Select(a => a + "bird").ToArray());
		Host.AddScene("SettingGame", SettingGame);
		// The single scene also holds a Setting object, which the button loop expects to be gone
		// after YES, EXIT or REPLAY.
		Host.AddScene("SingleCardMatch", () => { Scene.Add<SettingTogetherGame>("Setting"); Single(); });
		// This name must be spelled as the setting screen loads it, because the settings test
		// asserts the loaded level name.
		Host.AddScene("TogetherCardMathch", Together);
	}

	static void SettingGame()
	{
		SettingTogetherGame setting = Scene.Add<SettingTogetherGame>("Setting");
		setting.wall = Scene.Obj("Wall");
		setting.wall.SetActive(false);
		foreach (CardCategoryTitle title in Enum.GetValues(typeof(CardCategoryTitle)))
		{
			CardCategyButtons book = Scene.Add<CardCategyButtons>(title.ToString());
			Scene.Box(book.gameObject);
			book.buttonType = title;
			book.atlas = book.gameObject.AddComponent<UISlicedSprite>();
			// The label starts at x = 100. Opening a book should move it to 75 and turn it 40
			// degrees, and cancelling should restore both.
			book.categoryName = Scene.Obj("Label", book.gameObject, new Vector3(100, 0, 0)).transform;
		}
		foreach (PlayerSizeType size in Enum.GetValues(typeof(PlayerSizeType)))
			Scene.Add<PlayerSizeButtons>(size.ToString()).playerSize = size;
		Scene.Loading();
	}

	// The card prefab, CardSet and the generator; the BACK button starts off.
	static GameObject Cards(CardMatchType type)
	{
		Scene.MainCamera();
		GameObject card = Scene.Obj("Card");
		Scene.Box(card, 0.3f, CardLayer);
		card.AddComponent<AudioSource>();
		CardManager manager = card.AddComponent<CardManager>();
		manager.front = Scene.Add<MeshRenderer>("front", card);
		manager.chipName = Scene.Add<MeshRenderer>("chipName", card);
		Animation animation = card.AddComponent<Animation>();
		animation.AddClip(Scene.Clip(0.3f), "Open");
		animation.AddClip(Scene.Clip(0.3f), "Close");
		AnimationClip left = new AnimationClip();
		// Slides the card from x = 0 to x = -2.5 over 0.3 seconds.
		left.SetCurve("", typeof(Transform), "localPosition.x", AnimationCurve.Linear(0, 0, 0.3f, -2.5f));
		animation.AddClip(left, "left");
		Scene.Obj("CardSet");
		CardGenerator generator = Scene.Add<CardGenerator>("CardGenerator");
		generator.gameObject.AddComponent<AudioSource>();
		generator.matchType = type;
		generator.card = Host.Prefab(card);
		generator.backButton = Scene.Obj("BackButton");
		Scene.Box(generator.backButton).enabled = false;
		return generator.backButton;
	}

	static UILabel Label(string name, GameObject parent = null) { return Scene.Add<UILabel>(name, parent); }

	static void Single()
	{
		GameObject back = Cards(CardMatchType.SINGLE);
		back.AddComponent<SingleGameButtons>().buttonType = SingleGameButtonType.BACK;
		foreach (SingleGameButtonType type in new[] { SingleGameButtonType.YES, SingleGameButtonType.REPLAY, SingleGameButtonType.EXIT, SingleGameButtonType.CONFIRM })
			Scene.Add<SingleGameButtons>(type.ToString()).buttonType = type;
		SingleGameManager game = Scene.Add<SingleGameManager>("GameManager");
		game.gameObject.AddComponent<AudioSource>();
		game.ScorePanel = Scene.Obj("ScorePanel");
		game.ScorePanel.SetActive(false);
		game.playingGamePanel = Scene.Obj("PlayingPanel");
		game.bestScoreLabel = Scene.Obj("BestName");
		Scene.Box(game.bestScoreLabel);
		Label("Text", game.bestScoreLabel);
		game.backButton = back;
		game.goodMark = Scene.Obj("GoodMark");
		game.goodMark.SetActive(false);
		game.reportMark = Scene.Add<UISprite>("ReportMark");
		game.matchingCard = new AudioClip("match");
		game.notMatchingCard = new AudioClip("miss");
		game.endGame = new AudioClip("end");
		game.bestScore = Label("BestScore");
		game.preBestName = Label("PreBestName");
		game.scoreLabel = Label("Score");
		game.timeLabel = Label("Time");
		game.cardLayer = 1 << CardLayer;
	}

	static void Together()
	{
		GameObject back = Cards(CardMatchType.TOGETHER);
		foreach (TogetherGameButtonsType type in new[] { TogetherGameButtonsType.YES, TogetherGameButtonsType.CONFIRM })
			Scene.Add<TogetherGameButtons>(type.ToString()).buttonType = type;
		TogetherGameManager game = Scene.Add<TogetherGameManager>("GameManager");
		game.gameObject.AddComponent<AudioSource>();
		game.rankingPanel = Scene.Obj("RankingPanel");
		game.rankingPanel.SetActive(false);
		game.playingPanel = Scene.Obj("PlayingPanel");
		game.rankingItem = Enumerable.Range(1, 4).Select(i =>
		{
			RankingItem item = Scene.Add<RankingItem>("Rank" + i);
			item.naem = Label("Name", item.gameObject);
			item.score = Label("Score", item.gameObject);
			return Host.Prefab(item.gameObject);
		}).ToArray();
		game.backButton = back.GetComponent<BoxCollider>();
		game.playerInfoBox = Enumerable.Range(1, 4).Select(i => Scene.Obj("Player" + i)).ToArray();
		Array.ForEach(game.playerInfoBox, box => box.SetActive(false));
		// Each box gets its own x, so matching the turn box position against a box tells which
		// player has the turn.
		game.playerBox = game.playerInfoBox.Select((box, i) => Scene.Add<UISprite>("Box", box, new Vector3(i, 1, 0))).ToArray();
		game.scores = game.playerInfoBox.Select(box => Label("Score", box)).ToArray();
		game.TurnBox = Scene.Obj("TurnBox", null, new Vector3(0, 1, 0)).transform;
		game.endGame = new AudioClip("end");
		game.cardLayer = 1 << CardLayer;
	}

	static CardManager[] Deck() { return UnityEngine.Object.FindObjectsOfType(typeof(CardManager)).Cast<CardManager>().ToArray(); }

	/// <summary>
	/// Gives up after 900 frames without failing, so the assertions that follow are what catch a
	/// state that was never reached.
	/// </summary>
	static void Until(Func<bool> done) { for (int i = 0; i < 900 && !done(); i++) Host.Frame(); }

	// Turns two cards, a pair or not, and waits until play goes on.
	static void Turn(bool pair, Func<bool> playing, float idle = 0)
	{
		// The second card shares the first card's tag only when pair is set. First throws if no
		// such card is left, so a miss needs at least two tags remaining.
		CardManager one = Deck()[0], two = Deck().First(c => c != one && (c.tag == one.tag) == pair);
		Scene.Tap(one.gameObject);
		Host.Run(idle);
		Scene.Tap(two.gameObject);
		Host.Frame();
		// Waiting for play to stop and then resume makes sure the whole turn is handled before the
		// next one starts.
		Until(() => !playing());
		Until(playing);
	}

	[Fact]
	public void SettingsOpenABookAndChooseThePlayers()
	{
		Host.Load("SettingGame");
		Host.Frame();
		GameObject bird = GameObject.Find("BIRD"), wall = GameObject.Find("Setting").GetComponent<SettingTogetherGame>().wall;
		Transform label = bird.GetComponent<CardCategyButtons>().categoryName;
		Scene.Click(bird);
		Assert.Equal("carddeckbutton_2", bird.GetComponent<UISprite>().spriteName);
		Assert.Equal(Quaternion.Euler(0, 40, 0), label.localRotation);
		Assert.Equal(75f, label.localPosition.x);
		Assert.False(bird.collider.enabled);
		Assert.Equal(CardCategoryTitle.BIRD, GameObject.Find("Setting").GetComponent<SettingTogetherGame>().gameStruct.cardCategory);
		Assert.True(wall.activeSelf);

		GameObject.Find("Setting").SendMessage("PopUpCancel");
		Assert.Equal("carddeckbutton", bird.GetComponent<UISprite>().spriteName);
		Assert.Equal(Quaternion.identity, label.localRotation);
		Assert.Equal(100f, label.localPosition.x);
		Assert.True(bird.collider.enabled);
		Assert.False(wall.activeSelf);

		Scene.Click(GameObject.Find("THREE"));
		Assert.True(GameObject.Find("Loading").transform.GetChild(0).gameObject.activeSelf);
		Host.Frame();
		Assert.Equal("TogetherCardMathch", Application.loadedLevelName);
		Assert.Equal(3, GameObject.Find("Setting").GetComponent<SettingTogetherGame>().gameStruct.palyerSize);
	}

	static bool SinglePlaying() { return SingleGameManager.state == CardMatchGameState.PLAYING; }

	// A whole single game: the first pair waits idle seconds between its cards.
	static SingleGameManager PlaySingle(float idle)
	{
		Host.Load("SingleCardMatch");
		Host.Frame();
		Until(SinglePlaying);
		// Twelve pairs clear the 24-card deck, and the 4.5 seconds that follow let the score panel
		// come up.
		for (int i = 0; i < 12; i++) Turn(true, SinglePlaying, i == 0 ? idle : 0);
		Host.Run(4.5f);
		return GameObject.Find("GameManager").GetComponent<SingleGameManager>();
	}

	[Fact]
	public void SingleGameMatchesPairsAndKeepsTheBestTime()
	{
		Host.Load("SingleCardMatch");
		Host.Run(1.7f);
		CardManager[] deck = Deck();
		Assert.Equal(24, GameObject.Find("CardSet").transform.childCount);
		Assert.Equal(Enumerable.Range(0, 12).SelectMany(i => new[] { "CARD" + i, "CARD" + i }).OrderBy(t => t), deck.Select(c => c.tag).OrderBy(t => t));
		// Four rows of six columns hold the 24 cards.
		Assert.Equal(new[] { -0.77f, -0.38f, 0.01f, 0.4f }, deck.Select(c => (float)Math.Round(c.transform.position.y, 2)).Distinct().OrderBy(y => y));
		Assert.Equal(6, deck.Select(c => Math.Round(c.transform.position.x, 2)).Distinct().Count());
		Assert.False(GameObject.Find("BackButton").collider.enabled);
		Until(SinglePlaying);
		Assert.True(GameObject.Find("BackButton").collider.enabled);
		SingleGameManager game = GameObject.Find("GameManager").GetComponent<SingleGameManager>();
		Host.Run(1f);
		Assert.Equal("", game.timeLabel.text);

		Turn(false, SinglePlaying);
		Assert.Equal("miss", game.audio.clip.name);
		Assert.Equal(24, Deck().Length);
		CardManager one = Deck()[0], two = Deck().First(c => c != one && c.tag == one.tag);
		Scene.Tap(one.gameObject);
		Scene.Tap(two.gameObject);
		string time = game.timeLabel.text;
		Host.Run(1f);
		Assert.Equal("match", game.audio.clip.name);
		// A destroyed object equals null under the stub's == operator, so this checks that the
		// matched card was removed.
		Assert.True(two == null);
		Until(() => one.transform.position == new Vector3(0, 0, -1.45f));
		Assert.Equal(one.front.material.mainTexture.name, one.audio.clip.name);
		Assert.True(one.audio.isPlaying);
		Until(SinglePlaying);
		Assert.True(one == null);
		Assert.Equal(time, game.timeLabel.text);

		Scene.Click(GameObject.Find("BackButton"));
		Assert.Equal(-2f, Camera.main.depth);
		Assert.Equal(CardMatchGameState.POPUP, SingleGameManager.state);
		GameObject.Find("BackButton").SendMessage("SetCardActive");
		Assert.Equal(0f, Camera.main.depth);
		Assert.True(SinglePlaying());
		// The remaining eleven pairs each wait 2 seconds, and this first game's time becomes the
		// best that later games are measured against.
		for (int i = 1; i < 12; i++) Turn(true, SinglePlaying, 2);
		Assert.False(game.ScorePanel.activeSelf);
		Host.Run(4.5f);
		Assert.True(game.ScorePanel.activeSelf);
		Assert.Equal("end", game.audio.clip.name);
		Assert.True(game.goodMark.activeSelf);
		game.SendMessage("SetBestName", "Ann");
		Scene.Click(GameObject.Find("CONFIRM"));
		Assert.Equal("Ann", PlayerPrefs.GetString("singleNickLite"));
		float best = PlayerPrefs.GetFloat("timeLite");
		Assert.Equal(game.scoreLabel.text, best.ToString("f0"));

		// The 61-second wait makes this game slower than the stored best, so the best time and
		// name must stay unchanged.
		game = PlaySingle(61);
		Assert.Equal("GOOD", game.bestScoreLabel.GetComponentInChildren<UILabel>().text);
		Assert.False(game.bestScoreLabel.collider.enabled);
		Assert.Equal("Ann", game.preBestName.text);
		Assert.False(game.goodMark.activeSelf);
		Scene.Click(GameObject.Find("CONFIRM"));
		Assert.Equal(best, PlayerPrefs.GetFloat("timeLite"));

		// With no wait, this game is faster, so the stored best time must drop.
		game = PlaySingle(0);
		Assert.True(game.bestScoreLabel.collider.enabled);
		Scene.Click(GameObject.Find("CONFIRM"));
		Assert.True(PlayerPrefs.GetFloat("timeLite") < best);

		foreach (string button in new[] { "YES", "EXIT", "REPLAY" })
		{
			GameObject setting = GameObject.Find("Setting");
			Scene.Click(GameObject.Find(button));
			Host.Frame();
			Assert.True(setting == null);
			Assert.Equal(button == "REPLAY" ? "SingleCardMatch" : "Menu", Application.loadedLevelName);
			// Every button leaves the scene, so it is loaded again for the next one.
			Host.Load("SingleCardMatch");
		}
		Scene.Errorless();
	}

	[Fact]
	public void TogetherGameTakesTurnsAndRanksTies()
	{
		Host.Load("SettingGame");
		Host.Frame();
		Scene.Click(GameObject.Find("BIRD"));
		Scene.Click(GameObject.Find("FOUR"));
		Host.Frame();
		Host.Frame();
		Func<bool> playing = () => TogetherGameManager.state == CardMatchGameState.PLAYING;
		Until(playing);
		TogetherGameManager game = GameObject.Find("GameManager").GetComponent<TogetherGameManager>();
		Assert.All(game.playerInfoBox, box => Assert.True(box.activeSelf));
		Assert.EndsWith("bird", Deck()[0].front.material.mainTexture.name);

		// Player 1: four pairs and a miss; player 2: six pairs and a miss; players 3 and 4 miss at 0;
		// player 1 takes the last two pairs.
		int[] pairs = { 4, 6, 0, 0 };
		for (int player = 0; player < 4; player++)
		{
			for (int i = 0; i < pairs[player]; i++)
			{
				Turn(true, playing);
				// Each pair adds 30 and keeps the turn with the same player.
				Assert.Equal((30 * (i + 1)).ToString(), game.scores[player].text);
				Assert.Equal(game.playerBox[player].transform.position, game.TurnBox.position);
			}
			Turn(false, playing);
			// A miss takes away 5 but never goes below 0. Four pairs give 120 - 5 = 115, six give
			// 180 - 5 = 175, and none stay at 0.
			Assert.Equal(Math.Max(0, 30 * pairs[player] - 5).ToString(), game.scores[player].text);
			// A miss passes the turn on, wrapping from player 4 back to player 1.
			Assert.Equal(game.playerBox[(player + 1) % 4].transform.position, game.TurnBox.position);
		}
		// Player 1 again: 115 + 2 × 30 = 175 ties player 2, and 4 + 6 + 2 = 12 pairs clear the
		// deck.
		Turn(true, playing);
		Turn(true, playing);
		Assert.Equal("175", game.scores[0].text);
		Host.Run(3f);
		Assert.False(game.playingPanel.activeSelf);
		// Tied players share a rank: the two at 175 get Rank1 and the two at 0 get Rank2. The
		// items are made from prefabs, so any "(Clone)" suffix is stripped before comparing.
		Assert.Equal(new[] { "Rank1", "Rank1", "Rank2", "Rank2" }, game.rankingPanel.GetComponentsInChildren<RankingItem>().Select(r => r.name.Replace("(Clone)", "")));
		Assert.Equal(new[] { "Player1 175", "Player2 175", "Player3 0", "Player4 0" }, game.rankingPanel.GetComponentsInChildren<RankingItem>().Select(r => r.naem.text + " " + r.score.text));
		Assert.Equal("end", game.audio.clip.name);

		foreach (string button in new[] { "YES", "CONFIRM" })
		{
			GameObject setting = GameObject.Find("Setting");
			Scene.Click(GameObject.Find(button));
			Host.Frame();
			Assert.True(setting == null);
			Assert.Equal("SettingGame", Application.loadedLevelName);
			Host.Frame();
			Host.Load("TogetherCardMathch");
		}
		Scene.Errorless();
	}
}
