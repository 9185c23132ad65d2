// Stand-in for the NGUI 2 widgets that the game's scripts use, written from their callers in src/:
// sprites, labels, scroll bars, centring on a child, drag and drop, and UICamera's last hit.
using UnityEngine;

public class UIAtlas : MonoBehaviour { }

public class UISprite : MonoBehaviour
{
	public UIAtlas atlas;
	public string spriteName;
}

public class UISlicedSprite : UISprite { }

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIScrollBar : MonoBehaviour
{
	public float scrollValue;
}

/// <summary>
/// Centres the child that the panel's scroll bar points at: 0 the first child, 1 the last, and
/// between them the child nearest to that point along x.
/// </summary>
public class UICenterOnChild : MonoBehaviour
{
	// The draggable panel's scroll bar, linked in the scene.
	public UIScrollBar scrollBar;
	public GameObject centeredObject;

	public void Recenter()
	{
		centeredObject = null;
		int count = transform.childCount;
		if (count > 0)
		{
			float first = transform.GetChild(0).localPosition.x, last = transform.GetChild(count - 1).localPosition.x;
			float target = first + (last - first) * (scrollBar != null ? Mathf.Clamp01(scrollBar.scrollValue) : 0f);
			foreach (Transform child in transform)
				if (centeredObject == null || Mathf.Abs(child.localPosition.x - target) < Mathf.Abs(centeredObject.transform.localPosition.x - target))
					centeredObject = child.gameObject;
		}
		SendMessage("RecenterCalled", SendMessageOptions.DontRequireReceiver);
	}
}

public class UIDragPanelContents : MonoBehaviour { }

public class UICamera : MonoBehaviour
{
	// What lay under the pointer at the last event, and which touch sent it (mouse buttons are below 0).
	public static RaycastHit lastHit;
	public static int currentTouchID = -1;
}

public class DragDropRoot : MonoBehaviour
{
	// Dragged items are moved under this transform.
	public static Transform root;

	void Awake() { root = transform; }
}

public class DragDropContainer : MonoBehaviour { }

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max) { return min == max ? min : Random.Range(min, max + 1); }
}
