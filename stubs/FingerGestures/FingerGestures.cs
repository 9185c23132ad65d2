// Stand-in for FingerGestures, written from LineManager, its only caller: the mouse is finger 0,
// and the detectors raise OnFingerDown, OnFingerMove and OnFingerUp on their object.
using UnityEngine;

public class FingerGestures
{
	static FingerGestures instance;
	public static FingerGestures Instance { get { return instance ?? (instance = new FingerGestures()); } }

	// The mouse is the only finger.
	public int MaxFingers { get { return 1; } }
}

public class Finger
{
	public int Index;
}

public class FingerEvent
{
	public Finger Finger = new Finger();
	public Vector2 Position = Input.mousePosition;
}

public class FingerDownEvent : FingerEvent { }
public class FingerUpEvent : FingerEvent { }

public enum FingerMotionPhase { None, Started, Updated, Ended }

public class FingerMotionEvent : FingerEvent
{
	public FingerMotionPhase Phase;
}

public class FingerDownDetector : MonoBehaviour
{
	void Update()
	{
		if (Input.GetMouseButtonDown(0)) SendMessage("OnFingerDown", new FingerDownEvent(), SendMessageOptions.DontRequireReceiver);
	}
}

public class FingerMotionDetector : MonoBehaviour
{
	Vector2 last;
	bool moving;

	void Update()
	{
		if (Input.GetMouseButtonDown(0)) { last = Input.mousePosition; moving = false; }
		else if (Input.GetMouseButton(0) && (Vector2)Input.mousePosition != last)
		{
			last = Input.mousePosition;
			Send(moving ? FingerMotionPhase.Updated : FingerMotionPhase.Started);
			moving = true;
		}
		else if (Input.GetMouseButtonUp(0) && moving)
		{
			moving = false;
			Send(FingerMotionPhase.Ended);
		}
	}

	void Send(FingerMotionPhase phase)
	{
		SendMessage("OnFingerMove", new FingerMotionEvent { Phase = phase }, SendMessageOptions.DontRequireReceiver);
	}
}

public class FingerUpDetector : MonoBehaviour
{
	void Update()
	{
		if (Input.GetMouseButtonUp(0)) SendMessage("OnFingerUp", new FingerUpEvent(), SendMessageOptions.DontRequireReceiver);
	}
}

/// <summary>
/// The body is empty in this stub. In FingerGestures, this component raycasts from the finger's
/// screen position to find the object under it.
/// </summary>
public class ScreenRaycaster : MonoBehaviour { }

public class SampleBase : MonoBehaviour
{
	public class SampleUI
	{
		public string StatusText = "", HelpText = "";
	}

	readonly SampleUI ui = new SampleUI();
	protected SampleUI UI { get { return ui; } }

	protected virtual void Start() { UI.HelpText = GetHelpText(); }

	protected virtual string GetHelpText() { return ""; }

	// The world point under a screen position, on the plane z = 0.
	public static Vector3 GetWorldPos(Vector2 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		return ray.origin + ray.direction * (-ray.origin.z / ray.direction.z);
	}
}
