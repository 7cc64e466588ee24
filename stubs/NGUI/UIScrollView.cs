// Stand-in for the NGUI toolkit: UIScrollView, UIDragScrollView, UIWrapContent and UICenterOnChild:
// content moves inside its panel's clip region by drag amount, relative moves and drags.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
	public delegate void OnDragNotification();

	public enum Movement { Horizontal, Vertical, Unrestricted, Custom }

	public Movement movement = Movement.Horizontal;
	public bool restrictWithinPanel = true;
	public UIProgressBar horizontalScrollBar;
	public UIProgressBar verticalScrollBar;
	public OnDragNotification onDragStarted;
	public OnDragNotification onDragFinished;

	UIPanel mPanel;

	public UIPanel panel { get { if (mPanel == null) mPanel = GetComponent<UIPanel>(); return mPanel; } }

	/// <summary>The content's widget bounds in the panel's space.</summary>
	public Bounds bounds { get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); } }

	public bool canMoveHorizontally { get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; } }
	public bool canMoveVertically { get { return movement == Movement.Vertical || movement == Movement.Unrestricted; } }

	/// <summary>Moves the content by relative, shifting the clip offset so the clip region stays in place on screen.</summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition += relative;
		UIPanel p = panel;
		if (p != null)
		{
			Vector2 co = p.clipOffset;
			co.x -= relative.x;
			co.y -= relative.y;
			p.clipOffset = co;
		}
		UpdateScrollbars(false);
	}

	/// <summary>Scrolls to x, y (0..1 from left / top of the content to right / bottom).</summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel p = panel;
		if (p == null) return;
		Bounds b = bounds;
		if (b.size.x == 0f && b.size.y == 0f) return;
		Vector4 cr = p.finalClipRegion;
		float hx = cr.z * 0.5f, hy = cr.w * 0.5f;
		if (p.clipping == UIDrawCall.Clipping.SoftClip) { hx -= p.clipSoftness.x; hy -= p.clipSoftness.y; }
		float left = b.min.x + hx, right = b.max.x - hx;
		float bottom = b.min.y + hy, top = b.max.y - hy;
		if (left > right) right = left = (left + right) * 0.5f;
		if (bottom > top) top = bottom = (bottom + top) * 0.5f;
		float ox = Mathf.Lerp(left, right, x), oy = Mathf.Lerp(top, bottom, y);
		Vector3 rel = new Vector3(canMoveHorizontally ? cr.x - ox : 0f, canMoveVertically ? cr.y - oy : 0f, 0f);
		transform.localPosition += rel;
		Vector2 co = p.clipOffset;
		co.x -= rel.x;
		co.y -= rel.y;
		p.clipOffset = co;
		if (updateScrollbars) UpdateScrollbars(false);
	}

	/// <summary>Back to the start: the top-left of the content.</summary>
	public void ResetPosition()
	{
		SetDragAmount(0f, 0f, false);
		UpdateScrollbars(false);
	}

	/// <summary>Sets the scroll bars to the content's current position and the view's share of it.</summary>
	public void UpdateScrollbars(bool recalculateBounds)
	{
		UIPanel p = panel;
		if (p == null) return;
		Bounds b = bounds;
		Vector4 cr = p.finalClipRegion;
		if (horizontalScrollBar != null)
			UpdateBar(horizontalScrollBar, b.min.x, b.max.x, cr.x - cr.z * 0.5f, cr.x + cr.z * 0.5f, false);
		if (verticalScrollBar != null)
			UpdateBar(verticalScrollBar, b.min.y, b.max.y, cr.y - cr.w * 0.5f, cr.y + cr.w * 0.5f, true);
	}

	static void UpdateBar(UIProgressBar bar, float cMin, float cMax, float vMin, float vMax, bool inverted)
	{
		float contentSize = cMax - cMin, viewSize = vMax - vMin;
		float movable = contentSize - viewSize;
		float v = movable > 0f ? (inverted ? (cMax - vMax) / movable : (vMin - cMin) / movable) : 0f;
		UIScrollBar sb = bar as UIScrollBar;
		if (sb != null) sb.barSize = contentSize > 0f ? Mathf.Clamp01(viewSize / contentSize) : 1f;
		bar.value = v;
	}

	/// <summary>A drag of delta on the content (from UIDragScrollView): moves it along the allowed axes.</summary>
	public void Drag(Vector2 delta, bool first)
	{
		if (first && onDragStarted != null) onDragStarted();
		MoveRelative(new Vector3(canMoveHorizontally ? delta.x : 0f, canMoveVertically ? delta.y : 0f, 0f));
		if (restrictWithinPanel && panel != null) panel.ConstrainTargetToBounds(transform, true);
	}

	public void DragFinished()
	{
		if (onDragFinished != null) onDragFinished();
	}
}

/// <summary>Forwards drags on a widget to the scroll view it belongs to.</summary>
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
	bool mFirst;

	UIScrollView target { get { return scrollView != null ? scrollView : NGUITools.FindInParents<UIScrollView>(gameObject); } }

	void OnDragStart() { mFirst = true; }

	void OnDrag(Vector2 delta)
	{
		UIScrollView sv = target;
		if (sv == null || !enabled) return;
		sv.Drag(delta, mFirst);
		mFirst = false;
	}

	void OnDragEnd()
	{
		UIScrollView sv = target;
		if (sv != null && enabled) sv.DragFinished();
	}
}

/// <summary>Lays a scroll view's children out a fixed itemSize apart and asks onInitializeItem to fill each.</summary>
public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public int minIndex = 0;
	public int maxIndex = 0;
	public OnInitializeItem onInitializeItem;

	protected virtual void Start() { SortBasedOnScrollMovement(); }

	public void SortBasedOnScrollMovement()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		bool horizontal = sv == null || sv.movement == UIScrollView.Movement.Horizontal;
		Transform t = transform;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			child.localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			if (onInitializeItem != null) onInitializeItem(child.gameObject, i, horizontal ? i : -i);
		}
	}
}

/// <summary>Centres the scroll view on one of its children.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;
	GameObject mCenteredObject;

	public GameObject centeredObject { get { return mCenteredObject; } }

	/// <summary>Moves the scroll view so target sits in the middle of its panel's clip region.</summary>
	public void CenterOn(Transform target)
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null || sv.panel == null || target == null) return;
		Vector4 cr = sv.panel.finalClipRegion;
		Vector3 inPanel = sv.transform.InverseTransformPoint(target.position) + sv.transform.localPosition;
		Vector3 rel = new Vector3(cr.x - inPanel.x, cr.y - inPanel.y, 0f);
		if (!sv.canMoveHorizontally) rel.x = 0f;
		if (!sv.canMoveVertically) rel.y = 0f;
		sv.MoveRelative(rel);
		mCenteredObject = target.gameObject;
		if (onCenter != null) onCenter(mCenteredObject);
	}
}
