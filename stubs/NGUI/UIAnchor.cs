// Stand-in for the NGUI toolkit: UIAnchor and UIStretch, which place and size an object against the
// UI camera's view (kept as set; the view is the UI root's virtual screen).
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side { BottomLeft, Left, TopLeft, Top, TopRight, Right, BottomRight, Bottom, Center }

	public Camera uiCamera;
	public GameObject container;
	public Side side = Side.Center;
	public bool runOnlyOnce = true;
	public Vector2 relativeOffset = Vector2.zero;
	public Vector2 pixelOffset = Vector2.zero;

	/// <summary>Places the object at its side of the container widget (or of the panel's view), plus the offsets.</summary>
	protected virtual void Update()
	{
		Vector3[] c;
		UIWidget w = container != null ? container.GetComponent<UIWidget>() : null;
		Transform space = transform.parent;
		if (w != null) c = w.worldCorners;
		else
		{
			UIPanel p = NGUITools.FindInParents<UIPanel>(gameObject);
			Vector2 size = p != null ? p.GetViewSize() : new Vector2(Screen.width, Screen.height);
			Transform origin = p != null ? p.transform : transform.parent;
			c = new Vector3[] { new Vector3(-size.x / 2, -size.y / 2), new Vector3(-size.x / 2, size.y / 2), new Vector3(size.x / 2, size.y / 2), new Vector3(size.x / 2, -size.y / 2) };
			if (origin != null) for (int i = 0; i < 4; ++i) c[i] = origin.TransformPoint(c[i]);
		}
		if (space != null) for (int i = 0; i < 4; ++i) c[i] = space.InverseTransformPoint(c[i]);
		float fx = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? 0f : side == Side.Top || side == Side.Bottom || side == Side.Center ? 0.5f : 1f;
		float fy = side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? 0f : side == Side.Left || side == Side.Right || side == Side.Center ? 0.5f : 1f;
		float wdt = c[2].x - c[0].x, hgt = c[2].y - c[0].y;
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Round(c[0].x + wdt * (fx + relativeOffset.x) + pixelOffset.x);
		pos.y = Mathf.Round(c[0].y + hgt * (fy + relativeOffset.y) + pixelOffset.y);
		transform.localPosition = pos;
		if (runOnlyOnce) enabled = false;
	}
}

public class UIStretch : MonoBehaviour
{
	public enum Style { None, Horizontal, Vertical, Both, BasedOnHeight, FillKeepingRatio, FitInternalKeepingRatio }

	public Camera uiCamera;
	public GameObject container;
	public Style style = Style.None;
	public bool runOnlyOnce = true;
	public Vector2 relativeSize = Vector2.one;
}
