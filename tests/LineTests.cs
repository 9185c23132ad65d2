/*
 * Builds the PuzzleLine scene in code with four left dots and four right answers, and drives it
 * with mouse strokes. Draw presses at a component's screen point, moves to one pixel off the end,
 * then onto the end, and releases, with one frame after each step. The first test draws one wrong
 * pair and then each correct pair, following the line, sound, wall and chip timing for each pair
 * and the stage reset after the fourth. The second test covers strokes that end on a dot or on
 * nothing, the sound boxes, and the two buttons that load scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The line puzzle, drawn with the mouse through the FingerGestures detectors.
public class LineTests
{
	LineManager lines;
	AudioSource speaker;
	LeftDotManager[] lefts = new LeftDotManager[4];
	RightDotManager[] rights = new RightDotManager[4];

	public LineTests()
	{
		Host.Reset();
		Scene.CardSet("ANIMAL", Scene.Animals);
		Host.AddScene("PuzzleLine", PuzzleLine);
		Host.Load("PuzzleLine");
		Host.Frame();
	}

	void PuzzleLine()
	{
		Scene.Add<SettingTogetherGame>("Setting");
		speaker = Scene.MainCamera().gameObject.AddComponent<AudioSource>();
		speaker.gameObject.AddComponent<SoundManager>();
		// The pop-up wall sits at z = -1, in front of the dots, with its size-20 collider off; the
		// first test expects it on while a matched pair plays out and off again afterwards.
		GameObject wall = Scene.Obj("PopUpWall", null, new Vector3(0, 0, -1));
		Scene.Box(wall, 20).enabled = false;
		PuzzleLineManager manager = Scene.Add<PuzzleLineManager>("PuzzleLineManager");
		for (int i = 0; i < 4; i++)
		{
			// Left dots run down x = -0.6 at y = 0.45, 0.15, -0.15 and -0.45; the right answers
			// mirror them at x = 0.6.
			LeftDotManager left = lefts[i] = Scene.Add<LeftDotManager>("Dot" + i, manager.gameObject, new Vector3(-0.6f, 0.45f - 0.3f * i, 0));
			left.tag = "Dot";
			Scene.Box(left.gameObject);
			left.answerImage = Scene.Add<MeshRenderer>("image", left.gameObject);
			left.chip = Scene.Obj("chip", left.gameObject);
			left.answerTitle = Scene.Add<MeshRenderer>("title", left.gameObject).gameObject;
			left.answerTitle.SetActive(false);
			left.soundBox = Scene.Add<ClickSound>("sound", left.gameObject).gameObject;
			RightDotManager right = rights[i] = Scene.Add<RightDotManager>("Answer" + i, manager.gameObject, new Vector3(0.6f, 0.45f - 0.3f * i, 0));
			right.tag = "Answer";
			Scene.Box(right.gameObject);
			right.answerLabel = Scene.Add<MeshRenderer>("label", right.gameObject);
			right.soundBox = Scene.Add<ClickSound>("sound", right.gameObject);
		}
		manager.leftDots = lefts;
		manager.rightDots = rights;

		lines = Scene.Add<LineManager>("LineManager");
		lines.gameObject.AddComponent<AudioSource>();
		lines.Fg = Scene.Obj("FingerGestures");
		lines.lineRendererPrefab = Host.Prefab(Scene.Obj("Line")).AddComponent<LineRenderer>();
		lines.folder = Host.Prefab(Scene.Obj("Folder"));
		// One colour per pair: the i-th accepted line is expected in color[i], in the order the
		// lines are drawn, not in dot order.
		lines.color = new[] { new Color(1, 0, 0), new Color(0, 1, 0), new Color(0, 0, 1), new Color(1, 1, 0) };
		lines.mark = Scene.Obj("Mark");
		lines.mark.SetActive(false);
		lines.matchingSound = new AudioClip("matching");
		// Index 0 is expected for a line to the wrong answer, and index 1 for a line ending on a
		// dot or on empty space.
		lines.notMatchingSound = new[] { new AudioClip("otherWord"), new AudioClip("noWord") };
		lines.nextStage = new AudioClip("nextStage");
		lines.wall = wall;
		foreach (string button in new[] { "PuzzleSelect", "PuzzleLine" })
			Scene.Add<PuzzleLineButtons>(button).sceneName = button;
		lines.backButton = GameObject.Find("PuzzleSelect");
		lines.passButton = GameObject.Find("PuzzleLine");
	}

	static void Draw(Component from, Vector3 to)
	{
		Vector2 end = Scene.ScreenOf(to);
		Host.MouseDown(Scene.ScreenOf(from.transform.position));
		Host.Frame();
		// The stop one pixel short of the end gives a real move before the pointer settles on the
		// end point.
		Host.MouseMove(end + new Vector2(1, 1));
		Host.Frame();
		Host.MouseMove(end);
		Host.Frame();
		Host.MouseUp(end);
		Host.Frame();
	}

	/// <summary>
	/// Accepted lines are counted as children of the LineManager object.
	/// </summary>
	int Lines() { return lines.transform.childCount; }

	[Fact]
	public void ARoundOfFourPairsWithOneWrongLine()
	{
		// The left names are four distinct words and match the right names as a set, so each left
		// dot has exactly one partner.
		Assert.Equal(4, lefts.Select(l => l.name).Distinct().Count());
		Assert.Equal(lefts.Select(l => l.name).OrderBy(n => n), rights.Select(r => r.name).OrderBy(n => n));
		Assert.All(lefts, l => Assert.Equal(l.name, l.answerImage.material.mainTexture.name));
		Assert.All(rights, r => Assert.Equal(r.name + "_title", r.answerLabel.material.mainTexture.name));

		Draw(lefts[0], rights.First(r => r.name != lefts[0].name).transform.position);
		Assert.Equal("otherWord", lines.audio.clip.name);
		Assert.Equal(0, Lines());

		for (int i = 0; i < 4; i++)
		{
			LeftDotManager left = lefts[i];
			RightDotManager right = rights.First(r => r.name == left.name);
			Vector3 chip = left.chip.transform.position;
			Draw(left, right.transform.position);
			Assert.Equal(i + 1, Lines());
			Assert.All(lines.transform.GetChild(i).GetComponentsInChildren<LineRenderer>(), r => Assert.Equal(lines.color[i], r.startColor));
			Assert.Equal("matching", lines.audio.clip.name);
			// After 0.7 s both colliders are off, the title shows and the wall is on.
			Host.Run(0.7f);
			Assert.False(left.collider.enabled || right.collider.enabled);
			Assert.True(left.answerTitle.activeSelf);
			Assert.True(lines.wall.collider.enabled);
			// At 1.7 s the chip sits at (0, -0.035, -1.35) while the word's sound plays; at 4.2 s
			// it is back in place and the wall is off.
			Host.Run(1f);
			Assert.Equal(new Vector3(0, -0.035f, -1.35f), left.chip.transform.position);
			Assert.Equal(left.name, speaker.clip.name);
			Host.Run(2.5f);
			Assert.Equal(chip, left.chip.transform.position);
			Assert.False(lines.wall.collider.enabled);
		}
		// After the fourth pair the Setting object is gone; 2 s later a new one exists and no
		// lines are left.
		Assert.Null(GameObject.Find("Setting"));
		Assert.Equal("nextStage", lines.audio.clip.name);
		Assert.True(lines.mark.activeSelf);
		Host.Run(2f);
		Assert.NotNull(GameObject.Find("Setting"));
		Assert.Equal(0, Lines());
		Scene.Errorless();
	}

	[Fact]
	public void RejectedLinesSoundBoxesAndButtons()
	{
		Draw(lefts[0], lefts[1].transform.position);
		Assert.Equal("noWord", lines.audio.clip.name);
		Assert.Equal(0, Lines());
		lines.audio.clip = null;
		// The point (0, -0.8) is below the lowest dots at y = -0.45, where there is no collider.
		Draw(rights[0], new Vector3(0, -0.8f, 0));
		Assert.Equal("noWord", lines.audio.clip.name);
		Assert.Equal(0, Lines());
		// A stroke from empty space after one let go over nothing draws and rejects nothing.
		lines.audio.clip = null;
		// Mark is inactive and has no collider, so its position only gives an empty start point.
		Draw(lines.mark.transform, new Vector3(0, -0.8f, 0));
		Assert.Null(lines.audio.clip);
		Assert.Equal(0, Lines());

		Scene.Click(rights[2].soundBox.gameObject);
		Assert.Equal(rights[2].name, speaker.clip.name);
		Scene.Click(lefts[3].soundBox);
		Assert.Equal(lefts[3].name, speaker.clip.name);

		foreach (string button in new[] { "PuzzleSelect", "PuzzleLine" })
		{
			// Setting is taken before the click and compared with == after the load, because a
			// destroyed Unity object compares equal to null.
			GameObject setting = GameObject.Find("Setting");
			Scene.Click(GameObject.Find(button));
			Host.Frame();
			Assert.True(setting == null);
			Assert.Equal(button, Application.loadedLevelName);
			// Reloading PuzzleLine gives the next button a fresh scene.
			Host.Load("PuzzleLine");
			Host.Frame();
		}
		Scene.Errorless();
	}
}
