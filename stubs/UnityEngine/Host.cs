// The host side of the Unity engine stand-in (not Unity's API): Host resets the world, runs
// frames, loads scenes from registered builders, serves Resources assets and sets input and screen.
// World keeps the scene, the message dispatch, coroutines and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Host
	{
		public static void Reset(int seed = 1)
		{
			foreach (GameObject g in World.objects) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
			World.objects.Clear(); World.toDestroy.Clear(); World.routines.Clear(); World.builders.Clear();
			Resources.assets.Clear(); PlayerPrefs.prefs.Clear(); Debug.logs.Clear(); Input.keys.Clear(); Input.keysDown.Clear();
			Input.held = Input.down = Input.up = false; Input.mouse = Vector3.zero;
			Screen.w = 1024; Screen.h = 768; Time.now = Time.dt = 0; World.frame = 0;
			Application.levelName = ""; Application.pendingLevel = Application.openedURL = null;
			Application.quitCalled = false; Application.runtimePlatform = RuntimePlatform.WindowsEditor;
			Random.rng = new System.Random(seed);
		}

		public static void AddScene(string name, Action build) { World.builders[name] = build; }
		// A prefab or asset: outside the scene, never found or updated.
		public static T Prefab<T>(T asset) where T : Object
		{
			GameObject g = asset as GameObject;
			if (g != null) g.asset = true;
			return asset;
		}
		public static void AddAsset(string path, Object asset) { Resources.assets[path] = Prefab(asset); }
		public static void Load(string level) { World.LoadLevel(level); }

		public static void Frame(float deltaTime = 1f / 30f) { World.Frame(deltaTime); }
		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Frame(deltaTime);
		}

		public static void MouseDown(Vector2 p) { Input.mouse = p; Input.held = Input.down = true; }
		public static void MouseMove(Vector2 p) { Input.mouse = p; }
		public static void MouseUp(Vector2 p) { Input.mouse = p; Input.held = false; Input.up = true; }
		public static void Tap(Vector2 p) { MouseDown(p); Frame(); MouseUp(p); Frame(); }
		public static void Key(KeyCode key, bool held)
		{
			if (!held) Input.keys.Remove(key);
			else if (Input.keys.Add(key)) Input.keysDown.Add(key);
		}
		public static void SetScreen(int width, int height) { Screen.w = width; Screen.h = height; }
		public static RuntimePlatform Platform { set { Application.runtimePlatform = value; } }

		public static string OpenedURL { get { return Application.openedURL; } }
		public static bool QuitCalled { get { return Application.quitCalled; } }
		public static IList<string> Logs { get { return Debug.logs; } }
	}

	internal static class World
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public Coroutine handle = new Coroutine();
			public int resumeFrame, endFrame = -1;
			public float wakeAt = -1;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static int frame;
		static bool inEndOfFrame;
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static IEnumerable<GameObject> SceneObjects() { return objects.Where(g => g.inScene).ToList(); }

		internal static void Walk(GameObject g, Action<GameObject> action)
		{
			action(g);
			foreach (Transform t in g.transform.children.ToList()) Walk(t.gameObject, action);
		}

		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t)))
				.First(t => t != null);
		}

		static bool IsEngine(Type t) { return t.Assembly == typeof(Object).Assembly; }
		static bool Serialized(FieldInfo f)
		{
			return !f.IsNotSerialized && (IsEngine(f.DeclaringType) || f.IsPublic || f.IsDefined(typeof(SerializeField), false));
		}
		static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(All | BindingFlags.DeclaredOnly))
					if (Serialized(f)) yield return f;
		}

		// Public and [SerializeField] list, array and string fields left null start empty.
		internal static void InitSerialized(Component c)
		{
			if (IsEngine(c.GetType())) return;
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				if (f.FieldType == typeof(string)) f.SetValue(c, "");
				else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		static MethodInfo FindMethod(Type type, string name, object value)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo[] ms = t.GetMethods(All | BindingFlags.DeclaredOnly).Where(m => m.Name == name).ToArray();
				MethodInfo one = ms.FirstOrDefault(m => m.GetParameters().Length == 1 && (value == null ? !m.GetParameters()[0].ParameterType.IsValueType : m.GetParameters()[0].ParameterType.IsInstanceOfType(value)));
				MethodInfo none = ms.FirstOrDefault(m => m.GetParameters().Length == 0);
				if (one != null || none != null) return one ?? none;
			}
			return null;
		}

		static object Call(MonoBehaviour b, MethodInfo m, object value)
		{
			try { return m.Invoke(b, m.GetParameters().Length == 1 ? new[] { value } : null); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); return null; }
		}

		// Calls the method on every MonoBehaviour of an active object; true when one received it.
		internal static bool Send(GameObject g, string name, object value)
		{
			if (g == null || !g.activeInHierarchy) return false;
			bool received = false;
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
			{
				MethodInfo m = FindMethod(b.GetType(), name, value);
				if (m == null || b.destroyed) continue;
				received = true;
				IEnumerator routine = Call(b, m, value) as IEnumerator;
				if (routine != null) StartCoroutine(b, routine);
			}
			return received;
		}

		// Engine callbacks log what they throw, as Unity does, and go on.
		static void Callback(MonoBehaviour b, string name, object value = null)
		{
			MethodInfo m = FindMethod(b.GetType(), name, value);
			if (m == null) return;
			try
			{
				IEnumerator routine = Call(b, m, value) as IEnumerator;
				if (routine != null) StartCoroutine(b, routine);
			}
			catch (Exception e) { Debug.LogException(e); }
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.awoken) return;
			b.awoken = true;
			Callback(b, "Awake");
		}

		internal static void AwakeAll(GameObject g)
		{
			if (!g.inScene) return;
			Walk(g, o => { if (o.activeInHierarchy) o.components.ToList().ForEach(Awake); });
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		static void Step(Routine r)
		{
			r.wakeAt = -1; r.endFrame = -1; r.resumeFrame = frame + 1;
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { routines.Remove(r); return; }
			object y = r.body.Current;
			// Only WaitForSeconds and WaitForEndOfFrame are told apart. Any other yielded value, a
			// nested Coroutine included, resumes on the next frame, whereas Unity waits until a
			// yielded Coroutine has finished.
			if (y is WaitForSeconds) r.wakeAt = Time.now + ((WaitForSeconds)y).seconds;
			else if (y is WaitForEndOfFrame) r.endFrame = inEndOfFrame ? frame + 1 : frame;
		}

		static bool Alive(Routine r) { return r.owner != null && r.owner.gameObject.activeInHierarchy && r.owner.gameObject.inScene; }

		static void Resume(Func<Routine, bool> ready)
		{
			foreach (Routine r in routines.ToList())
			{
				if (!routines.Contains(r)) continue;
				if (!Alive(r)) { routines.Remove(r); continue; }
				if (ready(r)) Step(r);
			}
		}

		static List<MonoBehaviour> Live()
		{
			return SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>()
				.Where(b => !b.destroyed && b.enabled).ToList();
		}

		internal static void Frame(float deltaTime)
		{
			frame++;
			Time.dt = deltaTime;
			Time.now += deltaTime;
			List<MonoBehaviour> starting;
			while ((starting = Live().Where(b => b.awoken && !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in starting) { b.started = true; Callback(b, "Start"); }
			// Only Start and Update run in this loop. Unity also calls FixedUpdate, LateUpdate and
			// OnGUI each frame, and none of these is called here.
			foreach (MonoBehaviour b in Live().Where(b => b.started))
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Callback(b, "Update");
			Resume(r => r.endFrame < 0 && (r.wakeAt >= 0 ? Time.now >= r.wakeAt - 1e-4f : r.resumeFrame <= frame));
			foreach (Animation a in Object.FindObjectsOfType(typeof(Animation)).Cast<Animation>().ToList())
				if (a.current != null && a.gameObject.inScene) a.Step(deltaTime);
			inEndOfFrame = true;
			Resume(r => r.endFrame == frame);
			inEndOfFrame = false;
			while (toDestroy.Count > 0)
			{
				Object o = toDestroy[0];
				toDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (Application.pendingLevel != null) LoadLevel(Application.pendingLevel);
			Input.down = Input.up = false; Input.keysDown.Clear();
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null)
			{
				foreach (Transform t in g.transform.children.ToList()) DestroyNow(t.gameObject);
				if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				// Components are only marked destroyed. Unity calls OnDisable and OnDestroy on the
				// behaviours of a destroyed object, and this method calls neither.
				g.components.ForEach(x => x.destroyed = true);
				objects.Remove(g);
			}
			else if (c != null) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}

		internal static void LoadLevel(string level)
		{
			Application.pendingLevel = null;
			foreach (GameObject g in SceneObjects().Where(g => g.transform.parent == null && !g.keep)) DestroyNow(g);
			Application.levelName = level;
			Action build;
			if (builders.TryGetValue(level, out build)) build();
			foreach (GameObject g in SceneObjects().Where(g => g.activeInHierarchy))
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList()) Callback(b, "OnLevelWasLoaded");
		}

		internal static Object Clone(Object original, Vector3? position, Quaternion rotation)
		{
			Component comp = original as Component;
			if (comp != null) return ((GameObject)Clone(comp.gameObject, position, rotation)).GetComponent(comp.GetType());
			GameObject source = (GameObject)original;
			var map = new Dictionary<object, object>();
			GameObject copy = Copy(source, map);
			foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
				foreach (FieldInfo f in SerializedFields(pair.Key.GetType()))
					f.SetValue(pair.Value, CloneValue(f.GetValue(pair.Key), map));
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position ?? source.transform.position;
			copy.transform.localRotation = position.HasValue ? rotation : source.transform.rotation;
			AwakeAll(copy);
			return copy;
		}

		static GameObject Copy(GameObject source, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			g.activeSelfFlag = source.activeSelfFlag;
			map[source] = g;
			map[source.transform] = g.transform;
			foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed)) map[c] = g.AddComponentInternal(c.GetType());
			Transform t = g.transform, s = source.transform;
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			foreach (Transform child in s.children)
				Copy(child.gameObject, map).transform.Attach(t);
			return g;
		}

		static object CloneValue(object v, Dictionary<object, object> map)
		{
			object mapped;
			if (v is Object && map.TryGetValue(v, out mapped)) return mapped;
			if (v is Array)
			{
				Array a = (Array)((Array)v).Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(CloneValue(a.GetValue(i), map), i);
				return a;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) list.Add(CloneValue(o, map));
				return list;
			}
			return v;
		}
	}
}
