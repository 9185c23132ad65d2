// Test helpers: build in code the scene objects and prefabs that the scripts find by name or
// through a field, with blank placeholder textures and clips.
using System;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Scene
{
	public static GameObject Obj(string name, GameObject parent = null, Vector3 position = default(Vector3))
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = position;
		return g;
	}

	public static T Add<T>(string name, GameObject parent = null, Vector3 position = default(Vector3)) where T : Component
	{
		return Obj(name, parent, position).AddComponent<T>();
	}

	public static BoxCollider Box(GameObject g, float size = 0.2f, int layer = 0)
	{
		g.layer = layer;
		BoxCollider box = g.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, 0.1f);
		return box;
	}

	// An orthographic main camera at z = -10, looking along +z.
	public static Camera MainCamera()
	{
		GameObject g = Obj("Main Camera", null, new Vector3(0, 0, -10));
		g.tag = "MainCamera";
		return g.AddComponent<Camera>();
	}

	// The Loading object that Title keeps across scenes, with its overlay child.
	public static GameObject Loading()
	{
		GameObject loading = Obj("Loading");
		loading.AddComponent<Loading>();
		Obj("LoadingOverlay", loading);
		return loading;
	}

	public static Texture2D Texture(string name) { return new Texture2D(1, 1) { name = name }; }

	// A card set prefab at Prefebs/card/<category>: image, title and sound lists in the same order,
	// each sound named like its image.
	public static HCardList CardSet(string category, params string[] words)
	{
		HCardList set = Add<HCardList>(category);
		set.image = words.Select(Texture).ToList();
		set.title = words.Select(w => Texture(w + "_title")).ToList();
		set.sound = words.Select(w => new AudioClip(w)).ToList();
		Host.AddAsset("Prefebs/card/" + category, set.gameObject);
		return set;
	}

	public static readonly string[] Animals = { "cat", "dog", "pig", "cow", "duck", "horse", "sheep", "tiger", "lion", "bear", "zebra", "monkey" };

	public static AnimationClip Clip(float length, string eventName = null)
	{
		AnimationClip clip = new AnimationClip();
		clip.SetCurve("", typeof(Transform), "localEulerAngles.y", AnimationCurve.Linear(0, 0, length, 180));
		if (eventName != null) clip.AddEvent(new AnimationEvent { functionName = eventName, time = length });
		return clip;
	}

	// The screen point over a world position, for the main camera.
	public static Vector2 ScreenOf(Vector3 world)
	{
		Camera c = Camera.main;
		Vector3 p = c.transform.position;
		return new Vector2((world.x - p.x) / (2 * c.orthographicSize * c.aspect) * Screen.width + Screen.width / 2f,
			(world.y - p.y) / (2 * c.orthographicSize) * Screen.height + Screen.height / 2f);
	}

	public static void Tap(GameObject g) { Host.Tap(ScreenOf(g.transform.position)); }

	public static void Click(GameObject g) { g.SendMessage("OnClick"); }

	public static void Errorless()
	{
		string errors = string.Join("\n", Host.Logs.Where(l => l.StartsWith("Error") || l.StartsWith("Exception")));
		if (errors != "") Xunit.Assert.Fail(errors);
	}
}
