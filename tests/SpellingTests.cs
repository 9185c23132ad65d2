/*
 * Builds the PuzzleABC scene in code, reached from a PuzzleSelect scene through its ABC button,
 * with a card set of three words. AssertWordDrawn checks the state after each word is drawn: tiles
 * for at most the first six letters, one slot for every letter, and the card's picture and title.
 * Drop sends the press, drag, release and drop messages in NGUI's order. The first test drops one
 * tile on a wrong slot and then places a whole word, following the answer animation to the next
 * word; the second covers skip, back and the puzzle menu buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The spelling puzzle, from the puzzle menu.
public class SpellingTests
{
	AudioSource sound;
	/// <summary>
	/// The names match, wrong and end are what the assertions read after each drop.
	/// </summary>
	AudioClip[] effects = { new AudioClip("match"), new AudioClip("wrong"), new AudioClip("end") };
	PuzzleQuizContainer quiz;
	ABCContainer letters;
	TempContainer slots;
	PuzzleQuizItem answer;

	public SpellingTests()
	{
		Host.Reset();
		// The words have 5, 8 and 9 letters: sheep fits the six tile spots, while elephant and
		// crocodile run two and three letters past them.
		Scene.CardSet("ANIMAL", "sheep", "elephant", "crocodile");
		Host.AddScene("PuzzleSelect", () =>
		{
			foreach (PuzzleSelectButtonType type in new[] { PuzzleSelectButtonType.BACK, PuzzleSelectButtonType.ABC, PuzzleSelectButtonType.LINE })
				Scene.Box(Scene.Add<PuzzleSelectButton>("Select" + type).gameObject).GetComponent<PuzzleSelectButton>().btnType = type;
		});
		Host.AddScene("PuzzleABC", PuzzleABC);
		Host.Load("PuzzleSelect");
		Scene.Click(GameObject.Find("SelectABC"));
		Host.Frame();
		Host.Frame();
	}

	void PuzzleABC()
	{
		Scene.MainCamera();
		GameObject root = Scene.Obj("PuzzleCamera");
		sound = root.AddComponent<AudioSource>();
		root.AddComponent<QuizPuzzleSound>();
		CardContainer cards = Scene.Add<CardContainer>("CardContainer", root);
		// Container scale: 768 local units span 2 world units.
		Vector3 ui = Vector3.one * (2f / 768);

		letters = Scene.Add<ABCContainer>("ABCContainer", root, new Vector3(0, -0.5f, 0));
		letters.transform.localScale = ui;
		for (int i = 0; i < 6; i++)
		{
			// Six tile spots at x = -300, -180, -60, 60, 180 and 300, tilted 0 to 50 degrees in
			// steps of 10.
			letters.abcV3Position.Add(new Vector3(-300 + 120 * i, 0, 0));
			letters.abcV3Rotation.Add(new Vector3(0, 0, 10 * i));
		}
		letters.abcSize = new Vector3(100, 100, 1);
		GameObject tile = Scene.Obj("abc");
		tile.AddComponent<ABCAnswer>();
		tile.AddComponent<UISprite>();
		Scene.Box(tile, 1);
		letters.abcPrefeb = Host.Prefab(tile);
		letters.abcAtlas = Scene.Add<UIAtlas>("Atlas");
		letters.goodMark = Scene.Add<GoobjabMark>("GoodMark").gameObject;
		letters.goodMark.AddComponent<UISprite>();
		letters.goodMark.AddComponent<Animation>().AddClip(Scene.Clip(0.5f), "Rating");
		letters.effectSound = effects;

		slots = Scene.Add<TempContainer>("TempContainer", root, new Vector3(0, 0.3f, 0));
		slots.transform.localScale = ui;
		GameObject slot = Scene.Obj("temp");
		slot.AddComponent<PuzzleTemp>();
		Scene.Box(slot, 100);
		slots.tempPrefeb = Host.Prefab(slot);
		slots.firstV3 = new Vector3(-280, 0, 0);
		slots.secondV3 = new Vector3(-280, -150, 0);
		slots.settingV3.AddRange(new[] { Vector3.zero, Vector3.zero });

		quiz = Scene.Add<PuzzleQuizContainer>("QuizContainer", root);
		answer = Scene.Add<PuzzleQuizItem>("AnswerObj", quiz.gameObject);
		answer.front = Scene.Add<MeshRenderer>("front", answer.gameObject);
		answer.title = Scene.Add<MeshRenderer>("title", answer.gameObject);
		answer.col = Scene.Box(answer.gameObject);
		// The 1 s PuzzleAnswerCenter clip ends in a ReturnPosition event.
		answer.gameObject.AddComponent<Animation>().AddClip(Scene.Clip(1f, "ReturnPosition"), "PuzzleAnswerCenter");
		quiz.cardContainer = cards;
		quiz.abcContainer = letters;
		quiz.tempContainer = slots;
		quiz.AnswerObj = answer.gameObject;

		PuzzleABCButton skip = Scene.Add<PuzzleABCButton>("BtnSkip");
		Scene.Box(skip.gameObject, 0.1f);
		skip.buttonType = QuizPuzzleButtonType.SKIP;
		skip.quizContainer = quiz.gameObject;
		Scene.Add<PuzzleABCButton>("Back").buttonType = QuizPuzzleButtonType.BACK;
		Scene.Add<DragDropRoot>("DragDropRoot");
	}

	// Drags a tile onto a slot as NGUI sends it.
	static void Drop(GameObject tile, GameObject slot)
	{
		tile.SendMessage("OnPress", true);
		tile.SendMessage("OnDrag", new Vector2(0.01f, 0.01f));
		// While a tile is held, the skip button's collider is expected off.
		Assert.False(GameObject.Find("BtnSkip").collider.enabled);
		// Sets NGUI's UICamera.lastHit from a ray at the slot's screen point, so the release sees
		// the slot under the pointer.
		Physics.Raycast(Camera.main.ScreenPointToRay(Scene.ScreenOf(slot.transform.position)), out UICamera.lastHit);
		tile.SendMessage("OnPress", false);
		slot.SendMessage("OnDrop", tile);
		Host.Frame();
	}

	static GameObject[] Children(Component c) { return c.transform.Cast<Transform>().Select(t => t.gameObject).ToArray(); }

	void AssertWordDrawn()
	{
		string word = quiz.textureName;
		Assert.True(quiz.tempObj != null);
		// Only one HCardList may exist, so drawing words must not pile up card-set instances.
		Assert.Single(Object.FindObjectsOfType(typeof(HCardList)));
		GameObject[] tiles = Children(letters);
		// Tiles cover at most six letters: for crocodile they are c, r, o, c, o and d, compared
		// after sorting by the first character of each tile's name.
		Assert.Equal(word.Substring(0, System.Math.Min(6, word.Length)).ToCharArray().OrderBy(c => c), tiles.Select(t => t.name[0]).OrderBy(c => c));
		Assert.Equal(tiles.Length, tiles.Select(t => t.transform.localPosition).Distinct().Count());
		Assert.All(tiles, t => Assert.Equal(t.name, t.GetComponent<UISprite>().spriteName));
		Assert.Equal(word.Length, Children(slots).Length);
		// Slots past the sixth letter have names starting with over: crocodile gets 9 slots, 3 of
		// them over.
		Assert.Equal(System.Math.Max(0, word.Length - 6), Children(slots).Count(s => s.name.StartsWith("over")));
		Assert.Equal(word, answer.front.material.mainTexture.name);
		Assert.Equal(word + "_title", answer.title.material.mainTexture.name);
	}

	[Fact]
	public void AWholeWordIsPlacedThenTheNextIsDrawn()
	{
		AssertWordDrawn();
		quiz.SendMessage("AnswerSound");
		Assert.Equal(quiz.textureName, sound.clip.name);

		GameObject first = Children(letters)[0];
		Vector3 spot = first.transform.localPosition;
		// A tap without a drag, released off any slot, leaves the tile where it is.
		first.SendMessage("OnPress", true);
		UICamera.lastHit = new RaycastHit();
		first.SendMessage("OnPress", false);
		Assert.Same(letters.transform, first.transform.parent);
		// A drop on a slot named for another letter is expected to send the tile back to its spot,
		// count 1 in minusCount and play wrong.
		Drop(first, Children(slots).First(s => s.name != first.name));
		Assert.Equal(spot, first.transform.localPosition);
		Assert.Same(letters.transform, first.transform.parent);
		Assert.Equal(1, letters.minusCount);
		Assert.Equal("wrong", sound.clip.name);

		foreach (GameObject tile in Children(letters))
		{
			// Each tile goes to the slot with its own name; that slot is then renamed answered
			// plus the letter, so a repeated letter finds a different slot on the next lookup.
			GameObject slot = Children(slots).First(s => s.name == tile.name);
			Drop(tile, slot);
			Assert.Equal("answered" + tile.name, slot.name);
			Assert.False(slot.transform.GetChild(0).collider.enabled);
			// The last tile plays end instead of match.
			Assert.Equal(Children(letters).Length == 0 ? "end" : "match", sound.clip.name);
		}
		Assert.Empty(Children(letters));
		Assert.Equal("end", sound.clip.name);
		Assert.False(GameObject.Find("BtnSkip").collider.enabled);
		// By 1.5 s after the last drop the title shows and PuzzleAnswerCenter is playing.
		Host.Run(1.5f);
		Assert.True(answer.title.gameObject.activeSelf);
		Assert.True(answer.animation.IsPlaying("PuzzleAnswerCenter"));
		// By 2.6 s the title is hidden again, skip is back on, and the next word has been drawn.
		Host.Run(1.1f);
		Assert.False(answer.title.gameObject.activeSelf);
		Assert.True(GameObject.Find("BtnSkip").collider.enabled);
		AssertWordDrawn();
		Host.Run(1f);
		// One second later goodMark is animating and minusCount is back to 0.
		Assert.True(letters.goodMark.animation.isPlaying);
		Assert.Equal(0, letters.minusCount);
		Scene.Errorless();
	}

	[Fact]
	public void SkipBackAndThePuzzleMenu()
	{
		// Skip is expected to draw a new word within one frame.
		Scene.Click(GameObject.Find("BtnSkip"));
		Host.Frame();
		AssertWordDrawn();
		Scene.Click(GameObject.Find("Back"));
		Host.Frame();
		Assert.Equal("PuzzleSelect", Application.loadedLevelName);
		GameObject line = GameObject.Find("SelectLINE");
		Scene.Click(line);
		// The LINE button turns its collider off on the click, before the scene changes.
		Assert.False(line.collider.enabled);
		Host.Frame();
		Assert.Equal("PuzzleLine", Application.loadedLevelName);
		Host.Load("PuzzleSelect");
		Scene.Click(GameObject.Find("SelectBACK"));
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		Scene.Errorless();
	}
}
