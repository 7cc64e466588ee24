// Stand-in for the NGUI toolkit: UIRect and UIWidget, the base of every widget: colour, alpha, depth,
// size, pivot and anchors are kept and read back; nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative;
		public int absolute;

		public AnchorPoint() { }
		public AnchorPoint(float relative) { this.relative = relative; }

		public void Set(Transform target, float relative, float absolute)
		{
			this.target = target;
			this.relative = relative;
			this.absolute = Mathf.FloorToInt(absolute + 0.5f);
		}
	}

	public AnchorPoint leftAnchor = new AnchorPoint();
	public AnchorPoint rightAnchor = new AnchorPoint(1f);
	public AnchorPoint bottomAnchor = new AnchorPoint();
	public AnchorPoint topAnchor = new AnchorPoint(1f);

	public abstract float alpha { get; set; }

	public Transform cachedTransform { get { return transform; } }
	public GameObject cachedGameObject { get { return gameObject; } }

	public bool isAnchored { get { return leftAnchor.target || rightAnchor.target || topAnchor.target || bottomAnchor.target; } }

	/// <summary>Anchors all four sides to t, keeping the current offsets at relative 0/1.</summary>
	public void SetAnchor(Transform t)
	{
		// Only the targets change here, and relative and absolute keep their old values; NGUI's
		// SetAnchor also resets those offsets from the current rect and then updates the anchors.
		leftAnchor.target = t;
		rightAnchor.target = t;
		topAnchor.target = t;
		bottomAnchor.target = t;
	}

	public void SetAnchor(GameObject go) { SetAnchor(go != null ? go.transform : null); }
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	public enum AspectRatioSource
	{
		Free,
		BasedOnWidth,
		BasedOnHeight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth = 0;

	public AspectRatioSource keepAspectRatio = AspectRatioSource.Free;
	public float aspectRatio = 1f;

	protected bool mChanged = true;
	UIPanel mPanel;

	public Color color
	{
		get { return mColor; }
		set { if (mColor != value) { mColor = value; MarkAsChanged(); } }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { if (mColor.a != value) { mColor.a = value; MarkAsChanged(); } }
	}

	/// <summary>Alpha times the alpha of the panel it is under.</summary>
	public float finalAlpha { get { UIPanel p = panel; return p != null ? mColor.a * p.finalAlpha : mColor.a; } }

	public bool isVisible { get { return enabled && gameObject.activeInHierarchy && finalAlpha > 0.001f; } }

	public int depth
	{
		get { return mDepth; }
		set { if (mDepth != value) { mDepth = value; MarkAsChanged(); } }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { if (mPivot != value) { mPivot = value; MarkAsChanged(); } }
	}

	public virtual int minWidth { get { return 2; } }
	public virtual int minHeight { get { return 2; } }

	/// <summary>The widget's size in its own space.</summary>
	public Vector2 localSize { get { return new Vector2(width, height); } }

	public int width
	{
		get { return mWidth; }
		set
		{
			value = Mathf.Max(value, minWidth);
			if (mWidth == value) return;
			mWidth = value;
			if (keepAspectRatio == AspectRatioSource.BasedOnWidth) mHeight = Mathf.RoundToInt(mWidth / aspectRatio);
			MarkAsChanged();
		}
	}

	public int height
	{
		get { return mHeight; }
		set
		{
			value = Mathf.Max(value, minHeight);
			if (mHeight == value) return;
			mHeight = value;
			if (keepAspectRatio == AspectRatioSource.BasedOnHeight) mWidth = Mathf.RoundToInt(mHeight * aspectRatio);
			MarkAsChanged();
		}
	}

	public Vector2 pivotOffset { get { return NGUIMath.GetPivotOffset(mPivot); } }

	/// <summary>The panel this widget is under (the nearest UIPanel up the hierarchy).</summary>
	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = UIPanel.Find(transform);
			return mPanel;
		}
	}

	public bool hasChanged { get { return mChanged; } }

	public virtual void MarkAsChanged() { mChanged = true; }

	public void SetDimensions(int w, int h)
	{
		mWidth = Mathf.Max(w, minWidth);
		mHeight = Mathf.Max(h, minHeight);
		MarkAsChanged();
	}

	/// <summary>Sizes the widget to its content's own size (sprites and textures override this).</summary>
	public virtual void MakePixelPerfect()
	{
		// This stub rounds only the position, whereas NGUI's UIWidget also rounds the local
		// scale's x and y and sets its z to 1.
		Vector3 pos = transform.localPosition;
		pos.x = Mathf.Round(pos.x);
		pos.y = Mathf.Round(pos.y);
		pos.z = Mathf.Round(pos.z);
		transform.localPosition = pos;
	}

	/// <summary>Corners in local space: bottom-left, top-left, top-right, bottom-right.</summary>
	public Vector3[] localCorners
	{
		get
		{
			Vector2 offset = pivotOffset;
			float x0 = -offset.x * mWidth, y0 = -offset.y * mHeight;
			float x1 = x0 + mWidth, y1 = y0 + mHeight;
			return new Vector3[] { new Vector3(x0, y0), new Vector3(x0, y1), new Vector3(x1, y1), new Vector3(x1, y0) };
		}
	}

	public Vector3[] worldCorners
	{
		get
		{
			Vector3[] c = localCorners;
			Transform t = transform;
			for (int i = 0; i < 4; ++i) c[i] = t.TransformPoint(c[i]);
			return c;
		}
	}

	protected virtual void OnEnable() { mPanel = null; MarkAsChanged(); }
}
