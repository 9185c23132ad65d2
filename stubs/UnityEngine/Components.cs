// Stand-in for the Unity engine's built-in components and assets that the scripts use: colliders,
// renderers and materials, audio, cameras, GUITexture and legacy Animation. Textures and clips are
// named placeholders; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		internal virtual bool Raycast(Ray ray, out float distance) { distance = 0; return false; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		// The object's world box; rotation is left out.
		internal override bool Raycast(Ray ray, out float distance)
		{
			Vector3 c = transform.TransformPoint(center);
			Vector3 half = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { c.x - Math.Abs(half.x), c.y - Math.Abs(half.y), c.z - Math.Abs(half.z) };
			float[] max = { c.x + Math.Abs(half.x), c.y + Math.Abs(half.y), c.z + Math.Abs(half.z) };
			float near = 0, far = float.MaxValue;
			distance = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-9f)
				{
					if (o[i] < min[i] || o[i] > max[i]) return false;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			distance = near;
			return true;
		}
	}

	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		[NonSerialized] bool own;
		// The renderer's own material, copied from the shared one on first use.
		public Material material
		{
			get
			{
				if (!own) { shared = new Material { mainTexture = shared == null ? null : shared.mainTexture }; own = true; }
				return shared;
			}
			set { shared = value; own = true; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[0];
		public Color startColor = new Color(1, 1, 1), endColor = new Color(1, 1, 1);
		public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		[NonSerialized] bool playing;
		/// <summary>
		/// In Unity, isPlaying turns false once a non-looping clip has played to its end. This stub
		/// keeps no playback time, so isPlaying stays true from Play until Pause whenever a clip is
		/// set.
		/// </summary>
		public bool isPlaying { get { return playing && clip != null; } }
		public void Play() { playing = true; }
		public void Pause() { playing = false; }
		// Nothing is heard here.
		public void PlayOneShot(AudioClip clip) { }
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f, depth;
		float fixedAspect = -1f;
		public float aspect
		{
			get { return fixedAspect > 0 ? fixedAspect : (float)Screen.width / Screen.height; }
			set { fixedAspect = value; }
		}

		public static Camera main
		{
			get
			{
				return (Object.FindObjectsOfType(typeof(Camera)) as Camera[])
					.FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");
			}
		}

		// Orthographic, looking along +z.
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			// Every camera is treated as orthographic and its rotation is ignored, whereas Unity
			// builds the ray from the camera's own projection and rotation. For example, on a 1024
			// by 768 screen with size 5, the corner (1024, 768) maps to x = c.x + 5 × 4/3 ≈ c.x +
			// 6.7 and y = c.y + 5.
			float x = c.x + (p.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect;
			float y = c.y + (p.y / Screen.height - 0.5f) * 2f * orthographicSize;
			return new Ray(new Vector3(x, y, c.z), new Vector3(0, 0, 1));
		}
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public sealed class AnimationEvent
	{
		public string functionName;
		public float time;
	}

	public sealed class AnimationCurve
	{
		internal float[] times, values;
		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve { times = new[] { timeStart, timeEnd }, values = new[] { valueStart, valueEnd } };
		}
		public float Evaluate(float t)
		{
			if (t <= times[0]) return values[0];
			for (int i = 1; i < times.Length; i++)
				if (t <= times[i]) return values[i - 1] + (values[i] - values[i - 1]) * (t - times[i - 1]) / (times[i] - times[i - 1]);
			return values[values.Length - 1];
		}
	}

	public sealed class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
		internal readonly Dictionary<string, AnimationCurve> curves = new Dictionary<string, AnimationCurve>();
		public void AddEvent(AnimationEvent e) { events.Add(e); }
		// Only the own object's localPosition.x, .y and .z are animated; other curves give the clip its length.
		public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) { curves[propertyName] = curve; }
		public float length
		{
			get { return events.Select(e => e.time).Concat(curves.Values.Select(c => c.times.Last())).DefaultIfEmpty(0).Max(); }
		}
	}

	public class Animation : Behaviour
	{
		public AnimationClip clip;
		internal Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		[NonSerialized] internal AnimationClip current;
		[NonSerialized] internal float time;

		public void AddClip(AnimationClip clip, string newName)
		{
			clip.name = newName;
			clips[newName] = clip;
			if (this.clip == null) this.clip = clip;
		}
		public bool isPlaying { get { return current != null; } }
		public bool IsPlaying(string name) { return current != null && current.name == name; }
		public bool Play() { return Play(clip == null ? "" : clip.name); }
		/// <summary>
		/// The mode is ignored. Unity's Play(PlayMode) also stops other animations on the same
		/// layer or on all layers, while here it only starts the default clip.
		/// </summary>
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation)
		{
			if (!clips.ContainsKey(animation))
			{
				Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			current = clips[animation];
			time = -1f;
			return true;
		}

		// Advances the playing clip: samples its curves and sends the events it passes.
		internal void Step(float deltaTime)
		{
			AnimationClip playing = current;
			float from = time, to = time < 0 ? 0 : time + deltaTime;
			time = to;
			Vector3 p = transform.localPosition;
			foreach (var c in playing.curves.Where(c => c.Key.StartsWith("localPosition.")))
			{
				float v = c.Value.Evaluate(to);
				if (c.Key.EndsWith("x")) p.x = v; else if (c.Key.EndsWith("y")) p.y = v; else p.z = v;
			}
			transform.localPosition = p;
			if (to >= playing.length && current == playing) current = null;
			foreach (AnimationEvent e in playing.events)
				if (e.time > from && e.time <= to || from < 0 && e.time <= 0) gameObject.SendMessage(e.functionName);
		}
	}
}
