/*
 * Builds the QuizCardSelect, QuizListen and QuizRead scenes in code and plays whole quizzes
 * through them. Quiz gives either manager the same card prefab, mark prefabs and three positions,
 * and keeps the sound, answer title and progress bar in fields for the assertions. Answer reads
 * the right card's name from the answer title renderer and taps that card or another one. The
 * listening test answers ten questions with one wrong, the reading test answers all ten right, and
 * both follow the marks, progress, final score and buttons.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Choosing a card set, the listening quiz and the reading quiz.
public class QuizTests
{
	/// <summary>
	/// Cards are on layer 10, and ReadGameManager's mask built from it is 1 &lt;&lt; 10 = 1024.
	/// </summary>
	const int CardLayer = 10;
	/// <summary>
	/// The three card positions; each question's cards are expected at exactly these, in any order.
	/// </summary>
	static readonly Vector3[] spots = { new Vector3(-0.6f, 0, 0), new Vector3(0, 0, 0), new Vector3(0.6f, 0, 0) };
	QuizSound sound;
	Renderer answerTitle;
	Progress progress;

	public QuizTests()
	{
		Host.Reset();
		Scene.CardSet("FRUIT", Scene.Animals);
		Host.AddScene("QuizCardSelect", CardSelect);
		Host.AddScene("QuizListen", () => Quiz(true));
		Host.AddScene("QuizRead", () => Quiz(false));
		Host.Load("QuizCardSelect");
		Host.Frame();
	}

	static void CardSelect()
	{
		Scene.Add<SelectedCard>("Setting");
		GameObject container = Scene.Add<CardContainer>("CardContainer").gameObject;
		foreach (CardCategory category in new[] { CardCategory.ANIMAL, CardCategory.FRUIT })
		{
			CardListItem item = Scene.Add<CardListItem>(category.ToString(), container);
			Scene.Box(item.gameObject);
			item.cardCategory = category;
			item.nomal = Scene.Obj("nomal", item.gameObject);
			item.selected = Scene.Obj("selected", item.gameObject);
			// selected starts hidden; clicking a category is expected to show it and hide nomal.
			item.selected.SetActive(false);
		}
		Scene.Box(Scene.Add<ColliderOnOff>("Sprite", container).gameObject);
		// One popup button for each PopupButtonsType value, named Popup plus the value, which
		// Choose and the first test find by name.
		foreach (PopupButtonsType type in Enum.GetValues(typeof(PopupButtonsType)))
			Scene.Box(Scene.Add<PopupButtons>("Popup" + type).gameObject).GetComponent<PopupButtons>().btnType = type;
	}

	static GameObject Mark(string name, string sprite)
	{
		GameObject mark = Scene.Obj(name);
		mark.AddComponent<UISprite>().spriteName = sprite;
		return Host.Prefab(mark);
	}

	void Quiz(bool listen)
	{
		Scene.MainCamera();
		GameObject root = Scene.Obj("QuizCamera");
		root.AddComponent<AudioSource>();
		sound = root.AddComponent<QuizSound>();
		// The names right, wrong and end are what the assertions read back from the quiz
		// AudioSource.
		sound.checkAudio = new[] { new AudioClip("right"), new AudioClip("wrong"), new AudioClip("end") };
		answerTitle = Scene.Add<MeshRenderer>("AnswerTitle", Scene.Obj("AnswerPanel"));

		GameObject card = Scene.Obj("Card");
		Scene.Box(card, 0.4f, CardLayer);
		card.AddComponent<QuizAnswer>().front = Scene.Add<MeshRenderer>("front", card);
		card.AddComponent<Animation>().AddClip(Scene.Clip(0.3f), "CardRotation");
		GameObject managerObject = Scene.Obj(listen ? "ListenManager" : "ReadManager", root);
		// dynamic lets one code path set the same-named fields on either manager type; a field
		// missing from one type would only fail at run time.
		dynamic manager = listen ? managerObject.AddComponent<QuizListenManager>() : (object)managerObject.AddComponent<QuizReadManager>();
		manager.answerRender = answerTitle;
		manager.cardPrefeb = Host.Prefab(card);
		manager.answerMarkPrefeb = Mark("AnswerMark", "o");
		manager.wrongAnswerMarkPrefeb = Mark("WrongMark", "x");
		// defaultV3 is filled in place with the three spots rather than replaced.
		manager.defaultV3.AddRange(spots);

		Scene.Add<ReadGameManager>("ReadGameManager").mask = 1 << CardLayer;
		progress = Scene.Add<Progress>("Progress");
		progress.AnswerPrefeb = Host.Prefab(Scene.Obj("Right"));
		progress.WrongAnswerPrefeb = Host.Prefab(Scene.Obj("Wrong"));
		QuizFinalScore score = Scene.Add<QuizFinalScore>("FinalScore");
		score.lblscore = Scene.Add<UILabel>("Score", score.gameObject);
		score.goodSprite = Scene.Add<UISprite>("Good", score.gameObject);
		// Popup fires a StempCheck event at its end, at 0.5 s; QuizStemp is a second 0.5 s clip
		// whose playing state the tests check after the last question.
		score.gameObject.AddComponent<Animation>().AddClip(Scene.Clip(0.5f, "StempCheck"), "Popup");
		score.animation.AddClip(Scene.Clip(0.5f), "QuizStemp");
		Scene.Add<QuizListenButtons>("btnListen", root).btnType = QuizListenButtonsType.LISTEN;
		// Listening scenes get QuizListenButtons and reading scenes QuizReadButtons, parsed from
		// the same names; both scenes also get btnListen.
		foreach (string type in new[] { "RETRY", "BACK", "EXIT" })
			if (listen) Scene.Add<QuizListenButtons>(type, root).btnType = (QuizListenButtonsType)Enum.Parse(typeof(QuizListenButtonsType), type);
			else Scene.Add<QuizReadButtons>(type, root).btnType = (QuizReadButtonsType)Enum.Parse(typeof(QuizReadButtonsType), type);
	}

	static GameObject Card(string name) { return QuizCards().First(c => c.name == name); }
	/// <summary>
	/// Every QuizAnswer in the scene, which are the cards of the current question.
	/// </summary>
	static GameObject[] QuizCards() { return UnityEngine.Object.FindObjectsOfType(typeof(QuizAnswer)).Select(c => ((QuizAnswer)c).gameObject).ToArray(); }
	/// <summary>
	/// Progress marks are instances of the Right or Wrong prefab, so their names carry the (Clone)
	/// suffix.
	/// </summary>
	int Marks(string name) { return progress.transform.Cast<Transform>().Count(t => t.name == name + "(Clone)"); }

	// Taps the answer or another card; returns the answer's name.
	string Answer(bool right)
	{
		// The answer title's object is expected to be named after the right card, which the
		// listening test checks each question.
		string answer = answerTitle.name;
		Scene.Tap(right ? Card(answer) : QuizCards().First(c => c.name != answer));
		return answer;
	}

	void Choose(string category, string popup)
	{
		Scene.Click(GameObject.Find(category));
		// The category is clicked before the popup so the Setting holds it when the quiz scene
		// loads.
		Scene.Click(GameObject.Find("Popup" + popup));
		Host.Frame();
		Host.Frame();
	}

	[Fact]
	public void CardSelectStoresTheCategoryAndOpensAQuiz()
	{
		GameObject container = GameObject.Find("CardContainer"), fruit = GameObject.Find("FRUIT");
		Scene.Click(fruit);
		Assert.Equal(CardCategory.FRUIT, GameObject.Find("Setting").GetComponent<SelectedCard>().category);
		Assert.True(fruit.GetComponent<CardListItem>().selected.activeSelf);
		Assert.False(fruit.GetComponent<CardListItem>().nomal.activeSelf);
		// While the popup is open, every BoxCollider under the container, both categories and
		// Sprite, is expected off.
		Assert.All(container.GetComponentsInChildren<BoxCollider>(), c => Assert.False(c.enabled));

		Scene.Click(GameObject.Find("PopupCLOSE"));
		Assert.All(container.GetComponentsInChildren<BoxCollider>(), c => Assert.True(c.enabled));
		Assert.All(container.GetComponentsInChildren<CardListItem>(), c => Assert.True(c.nomal.activeSelf && !c.selected.activeSelf));

		foreach (string popup in new[] { "LISTEN", "READ" })
		{
			GameObject button = GameObject.Find("Popup" + popup);
			Scene.Click(button);
			Assert.False(button.collider.enabled);
			Host.Frame();
			Assert.Equal(popup == "LISTEN" ? "QuizListen" : "QuizRead", Application.loadedLevelName);
			Assert.NotNull(GameObject.Find("Setting"));
			Host.Load("QuizCardSelect");
			// The Setting found right after the reload is destroyed before the next popup button
			// is tried.
			UnityEngine.Object.Destroy(GameObject.Find("Setting"));
			Host.Frame();
		}
		Scene.Click(GameObject.Find("PopupBACK"));
		Host.Frame();
		Assert.Equal("Menu", Application.loadedLevelName);
		// BACK returns to Menu, and no Setting is left there.
		Assert.Null(GameObject.Find("Setting"));
		Scene.Errorless();
	}

	[Fact]
	public void ListeningQuizMarksAnswersAndScores()
	{
		Choose("FRUIT", "LISTEN");
		Assert.Equal("QuizListen", Application.loadedLevelName);
		var answers = new System.Collections.Generic.HashSet<string>();
		for (int question = 0; question < 10; question++)
		{
			GameObject[] cards = QuizCards();
			Assert.Equal(spots.OrderBy(s => s.x), cards.Select(c => c.transform.localPosition).OrderBy(s => s.x));
			Assert.Equal(3, cards.Select(c => c.name).Distinct().Count());
			Assert.Contains(answerTitle.name, cards.Select(c => c.name));
			// Add returns false on a repeat, so ten questions must draw ten different answers out
			// of the twelve words.
			Assert.True(answers.Add(answerTitle.name));
			Assert.Equal(answerTitle.name, sound.audio.clip.name);
			Assert.True(sound.audio.isPlaying);
			// Question 3 is the one answered wrong, giving 9 right of 10 and the score of 90
			// checked after the loop.
			bool right = question != 3;
			GameObject picked = right ? Card(answerTitle.name) : QuizCards().First(c => c.name != answerTitle.name);
			string answer = Answer(right);
			Assert.Equal(right ? "right" : "wrong", sound.audio.clip.name);
			// A right tap marks the picked card with o; a wrong tap marks it with x and the right
			// card with o, so the sprites total 1 or 2.
			Assert.Equal(right ? "o" : "x", picked.GetComponentInChildren<UISprite>().spriteName);
			if (right) Assert.All(cards.Where(c => c != picked), c => Assert.True(c.animation.isPlaying));
			else Assert.Equal("o", Card(answer).GetComponentInChildren<UISprite>().spriteName);
			int marks = cards.Sum(c => c.GetComponentsInChildren<UISprite>().Length);
			Assert.Equal(right ? 1 : 2, marks);
			// A further tap on another card after answering must add no mark.
			Scene.Tap(cards.First(c => c != picked));
			Assert.Equal(marks, cards.Sum(c => c.GetComponentsInChildren<UISprite>().Length));
			// Each progress mark appears between 0.9 s and 1.1 s after the answer.
			Host.Run(0.9f);
			Assert.Equal(question, Marks("Right") + Marks("Wrong"));
			Host.Run(0.2f);
			Assert.Equal(question + 1, Marks("Right") + Marks("Wrong"));
		}
		Assert.Equal(1, Marks("Wrong"));
		Assert.Equal("90", GameObject.Find("Score").GetComponent<UILabel>().text);
		// After the tenth answer Progress and btnListen are gone and the end clip plays.
		Assert.Null(GameObject.Find("Progress"));
		Assert.Null(GameObject.Find("btnListen"));
		Assert.Equal("end", sound.audio.clip.name);
		Host.Run(1f);
		// In the listening quiz QuizStemp is expected not to be playing 1 s after the end, while
		// the reading test finds it playing 0.6 s after its last mark.
		Assert.False(GameObject.Find("FinalScore").animation.IsPlaying("QuizStemp"));

		Scene.Click(GameObject.Find("RETRY"));
		Host.Frame();
		Host.Frame();
		Assert.Equal(3, QuizCards().Length);
		// With the clip cleared, btnListen is expected to play the current answer's sound again.
		sound.audio.clip = null;
		Scene.Click(GameObject.Find("btnListen"));
		Assert.Equal(answerTitle.name, sound.audio.clip.name);
		GameObject setting = GameObject.Find("Setting");
		Scene.Click(GameObject.Find("BACK"));
		Host.Frame();
		Assert.Equal("QuizCardSelect", Application.loadedLevelName);
		// The Setting carried into the quiz is destroyed by BACK; == is used because a destroyed
		// Unity object compares equal to null.
		Assert.True(setting == null);
		Scene.Errorless();
	}

	[Fact]
	public void ReadingQuizShowsTheTitleAndSoundsTheCardAfterTheMarks()
	{
		Choose("FRUIT", "READ");
		for (int question = 0; question < 10; question++)
		{
			string answer = answerTitle.name;
			// The reading quiz shows the answer's title texture, named after the word plus _title.
			Assert.Equal(answer + "_title", answerTitle.material.mainTexture.name);
			Assert.True(answerTitle.gameObject.activeInHierarchy);
			Answer(true);
			Assert.Equal("right", sound.audio.clip.name);
			// The right clip plays first, the word's own sound has replaced it by 1 s, and the
			// progress mark is there by 2.3 s.
			Host.Run(1f);
			Assert.Equal(answer, sound.audio.clip.name);
			Host.Run(1.3f);
			Assert.Equal(question + 1, Marks("Right"));
		}
		// Ten right answers score 100, as nine gave 90 in the listening test.
		Assert.Equal("100", GameObject.Find("Score").GetComponent<UILabel>().text);
		Host.Run(0.6f);
		Assert.True(GameObject.Find("FinalScore").animation.IsPlaying("QuizStemp"));
		Scene.Click(GameObject.Find("RETRY"));
		Host.Frame();
		Assert.Equal("QuizRead", Application.loadedLevelName);
		Scene.Click(GameObject.Find("EXIT"));
		Host.Frame();
		Assert.Equal("QuizCardSelect", Application.loadedLevelName);
		Scene.Errorless();
	}
}
