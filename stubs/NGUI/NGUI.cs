// Stand-in for the NGUI interface kit (not available here): buttons, labels, sprites, widgets,
// the touch ray, event delegates and drag-and-drop, with the members the game calls.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback mCallback;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list != null)
			foreach (EventDelegate del in list.ToArray())
				del.mCallback();
	}
}

public class UIButton : MonoBehaviour
{
	// The button being clicked, while its onClick list runs.
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();
	public string normalSprite;
	public bool isEnabled = true;

	protected virtual void OnClick()
	{
		if (!isEnabled)
			return;
		current = this;
		EventDelegate.Execute(onClick);
		current = null;
	}
}

public class UIWidget : MonoBehaviour
{
	public int width = 100;
	public int height = 100;

	// Bottom-left, top-left, top-right, bottom-right.
	public Vector3[] worldCorners
	{
		get
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = width * s.x / 2, h = height * s.y / 2;
			return new[] { p + new Vector3(-w, -h, 0), p + new Vector3(-w, h, 0), p + new Vector3(w, h, 0), p + new Vector3(w, -h, 0) };
		}
	}
}

public class UILabel : UIWidget
{
	public string text;
}

public class UISprite : UIWidget
{
}

public class UICamera : MonoBehaviour
{
	// The ray under the touch that sends OnPress and the drag messages.
	public static Ray currentRay;
}

// The object follows the drag on its own z plane; releasing it calls OnDragDropRelease.
public class UIDragDropItem : MonoBehaviour
{
	Vector3 mOffset;

	protected virtual void OnDragStart()
	{
		mOffset = transform.position - PointUnderTouch();
	}

	protected virtual void OnDrag(Vector2 delta)
	{
		transform.position = PointUnderTouch() + mOffset;
	}

	protected virtual void OnDragEnd()
	{
		// This stand-in has no drop surfaces.
		OnDragDropRelease(null);
	}

	protected virtual void OnDragDropRelease(GameObject surface)
	{
	}

	Vector3 PointUnderTouch()
	{
		Ray ray = UICamera.currentRay;
		return ray.GetPoint((transform.position.z - ray.origin.z) / ray.direction.z);
	}
}
