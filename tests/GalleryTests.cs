/*
 * Drives the gallery from its card-select scene. The constructor registers twelve cards for every
 * category, builds GalleryCardSelect with a FRUIT item that loads Gallery on click, and clicks it,
 * so each test starts inside the scene that Gallery() builds. The fields keep the pieces Gallery()
 * creates, so the tests can read them after the load. Thumbnails are read from the preview page
 * named 4, the page the first test expects centred on opening. The second test changes the stored
 * category by scrolling the preview, then reactivates the detail view to see the grid rebuilt.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The gallery, opened from GalleryCardSelect.
public class GalleryTests
{
	AudioSource sound;
	GalleryListContainer grid;
	GalleryPreViewGrid preview;
	GameObject detail;

	public GalleryTests()
	{
		Host.Reset();
		Host.AddAsset("Audio/Arcade/Arcadeloop", new AudioClip("Arcadeloop"));
		foreach (CardCategory c in Enum.GetValues(typeof(CardCategory)))
			Scene.CardSet(c.ToString(), Enumerable.Range(0, 12).Select(i => c.ToString().ToLower() + i).ToArray());
		// The preview card-set prefab gets a 200-wide box on layer 9, unlike the 800-wide layer-0
		// grid item built in Gallery().
		Host.AddAsset("Prefebs/GalleryPreViewCardSet", Item(200, 9));
		Host.AddScene("GalleryCardSelect", () =>
		{
			Scene.MainCamera();
			Scene.Loading();
			Scene.Add<SelectedCard>("Setting");
			GameObject container = Scene.Add<CardContainer>("CardContainer").gameObject;
			CardListItem fruit = Scene.Add<CardListItem>("FRUIT", container);
			Scene.Box(fruit.gameObject);
			fruit.cardCategory = CardCategory.FRUIT;
			fruit.nomal = Scene.Obj("nomal", fruit.gameObject);
			fruit.selected = Scene.Obj("selected", fruit.gameObject);
			fruit.gameObject.AddComponent<ClickLoadLevel>().SceneName = "Gallery";
		});
		Host.AddScene("Gallery", Gallery);
		Host.Load("GalleryCardSelect");
		Host.Frame();
		Scene.Click(GameObject.Find("FRUIT"));
		Host.Frame();
		Host.Frame();
	}

	static GameObject Item(float size, int layer)
	{
		PreViewListItems item = Scene.Add<PreViewListItems>("Item");
		item.front = Scene.Add<MeshRenderer>("front", item.gameObject);
		item.title = Scene.Add<MeshRenderer>("title", item.gameObject);
		Scene.Box(item.gameObject, size, layer);
		return Host.Prefab(item.gameObject);
	}

	/// <summary>
	/// Gives the object a UICenterOnChild with its own scroll bar named after it plus Scroll; grid
	/// and preview then each take that bar as their scroll field.
	/// </summary>
	static T Centred<T>(string name, GameObject parent) where T : Component
	{
		T owner = Scene.Add<T>(name, parent);
		owner.gameObject.AddComponent<UICenterOnChild>().scrollBar = Scene.Add<UIScrollBar>(name + "Scroll");
		return owner;
	}

	void Gallery()
	{
		Scene.MainCamera();
		GameObject cards = Scene.Obj("CardCamera");
		sound = cards.AddComponent<AudioSource>();
		cards.AddComponent<GallerySound>();
		grid = Centred<GalleryListContainer>("Grid", cards);
		grid.scroll = grid.GetComponent<UICenterOnChild>().scrollBar;
		grid.GalleryItemPrefeb = Item(800, 0);
		grid.centerIndex = Scene.Add<UILabel>("Index");
		grid.cardCamera = cards;

		GameObject ui = Scene.Obj("Gallery");
		// Scales the UI root by 2/768, so 768 local units span 2 world units; the 60 * 2f / 768
		// swipe offset in the second test moves 60 local units with the same factor.
		ui.transform.localScale = Vector3.one * (2f / 768);
		preview = Centred<GalleryPreViewGrid>("PreViewGrid", Scene.Obj("PreView", ui));
		preview.scroll = preview.GetComponent<UICenterOnChild>().scrollBar;
		detail = Scene.Obj("DetailView", ui);
		Scene.Add<GalleryAnchor>("Anchor", detail);
		// The detail view starts hidden; a tap on a thumbnail is expected to show it and hide the
		// preview.
		detail.SetActive(false);
		Scene.Add<GalleryScriptManager>("GalleryScriptManager");
	}

	static string[] Names(Component c) { return c.transform.Cast<Transform>().Select(t => t.name).ToArray(); }
	/// <summary>
	/// The test expects page 4 to be centred and to hold the grid's card names in the same order.
	/// </summary>
	Transform Thumb(int index) { return preview.transform.Find("4").GetChild(index); }

	/// <summary>
	/// Presses at the start point, then releases at the target with frames in between, so the
	/// stroke spans more than one update.
	/// </summary>
	static void Swipe(Transform from, Vector3 to)
	{
		Host.MouseDown(Scene.ScreenOf(from.position));
		Host.Frame();
		Host.MouseUp(Scene.ScreenOf(to));
		Host.Frame();
		Host.Frame();
	}

	[Fact]
	public void TheGalleryOpensOnTheChosenCategoryAndATapShowsTheCard()
	{
		Assert.Equal("Gallery", Application.loadedLevelName);
		Assert.Equal(Enumerable.Range(0, 12).Select(i => "fruit" + i), Names(grid));
		// Grid cards are expected 850 units apart on x, so card 11 sits at 9350.
		Assert.Equal(850f * 11, grid.transform.GetChild(11).localPosition.x);
		Assert.Equal("fruit11_title", grid.transform.GetChild(11).GetComponent<PreViewListItems>().title.material.mainTexture.name);
		Assert.Equal(Enumerable.Range(0, 10).Select(i => i.ToString()), Names(preview));
		// Preview pages are expected 1100 apart, so page 9 sits at 9900.
		Assert.Equal(1100f * 9, preview.transform.GetChild(9).localPosition.x);
		Assert.Equal("4", preview.GetComponent<UICenterOnChild>().centeredObject.name);
		Assert.Equal("FRUIT", GameObject.Find("Setting").GetComponent<SelectedCard>().categoryString);
		Assert.Equal(Names(grid), Names(Thumb(0).parent));
		Assert.Equal(new Vector3(-112, -39, 0), Thumb(5).localPosition);
		// Thumb 11 is expected at x = -338 + 678 = 340 and y = 161 - 400 = -239.
		Assert.Equal(new Vector3(-338 + 226 * 3, 161 - 400, 0), Thumb(11).localPosition);
		Assert.Equal("fruit0", sound.clip.name);

		Scene.Tap(Thumb(5).gameObject);
		Host.Frame();
		Assert.True(detail.activeSelf);
		Assert.False(GameObject.Find("Gallery").transform.Find("PreView").gameObject.activeSelf);
		Assert.Equal("fruit5", grid.GetComponent<UICenterOnChild>().centeredObject.name);
		// The index label is one-based: with fruit5 centred it shows 6.
		Assert.Equal("6", grid.centerIndex.text);
		Assert.Equal("fruit5", sound.clip.name);

		// A scroll value of 8/11 over twelve cards (0 to 11) points at card 8, which the label
		// shows as 9.
		grid.scroll.scrollValue = 8 / 11f;
		grid.GetComponent<UICenterOnChild>().Recenter();
		Assert.Equal("9", grid.centerIndex.text);
		Assert.Equal("fruit8", sound.clip.name);
		// With the clip cleared, the test expects recentering on the same card to set no new clip.
		sound.clip = null;
		grid.GetComponent<UICenterOnChild>().Recenter();
		Assert.Null(sound.clip);
		Scene.Errorless();
	}

	[Fact]
	public void AStoredCategoryRebuildsTheRowAndSwipesOpenNothing()
	{
		// Neither a 60-unit drag nor a drag from thumb 1 onto thumb 5 may open the detail view.
		Swipe(Thumb(1), Thumb(1).position + new Vector3(60 * 2f / 768, 0, 0));
		Swipe(Thumb(1), Thumb(5).position);
		Assert.False(detail.activeSelf);

		// A value of 7/9 over ten pages (0 to 9) points at page 7, and the stored category is then
		// expected to be TRAN.
		preview.scroll.scrollValue = 7 / 9f;
		preview.GetComponent<UICenterOnChild>().Recenter();
		Assert.Equal("TRAN", GameObject.Find("Setting").GetComponent<SelectedCard>().categoryString);
		detail.SetActive(true);
		Host.Frame();
		Assert.Equal(Enumerable.Range(0, 12).Select(i => "tran" + i), Names(grid));
		Scene.Errorless();
	}
}
