// Stand-in for the NGUI toolkit: UIPanel, UIDrawCall and UIRoot: panels keep alpha, depth, sorting
// order and clipping, and constrain content to their clip region; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public enum Clipping { None, TextureMask, SoftClip, ConstrainButDontClip }

	/// <summary>Frees draw calls no panel uses; the stand-in keeps none.</summary>
	public static void ReleaseInactive() { }
}

public class UIPanel : UIRect
{
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth = 0;
	[SerializeField] int mSortingOrder = 0;
	[SerializeField] UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	[SerializeField] Vector2 mClipOffset = Vector2.zero;

	public int startingRenderQueue = 3000;

	/// <summary>The game's own addition: whether its widgets are drawn greyed.</summary>
	public bool IsGrayEffectEanbled;

	bool mDirty;

	public override float alpha
	{
		get { return mAlpha; }
		set { float v = Mathf.Clamp01(value); if (mAlpha != v) { mAlpha = v; SetDirty(); } }
	}

	/// <summary>Alpha times the alpha of the panels above it.</summary>
	public float finalAlpha
	{
		get
		{
			Transform p = transform.parent;
			UIPanel parent = p != null ? Find(p, false) : null;
			return parent != null ? mAlpha * parent.finalAlpha : mAlpha;
		}
	}

	public int depth { get { return mDepth; } set { if (mDepth != value) { mDepth = value; SetDirty(); } } }
	public int sortingOrder { get { return mSortingOrder; } set { if (mSortingOrder != value) { mSortingOrder = value; SetDirty(); } } }
	public UIDrawCall.Clipping clipping { get { return mClipping; } set { if (mClipping != value) { mClipping = value; SetDirty(); } } }
	public Vector2 clipSoftness { get { return mClipSoftness; } set { mClipSoftness = value; } }
	public Vector2 clipOffset { get { return mClipOffset; } set { mClipOffset = value; } }

	/// <summary>Clip centre (x, y) and size (z, w) before the clip offset.</summary>
	public Vector4 baseClipRegion { get { return mClipRange; } set { mClipRange = value; } }

	/// <summary>The clip region with the clip offset applied.</summary>
	public Vector4 clipRange
	{
		get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); }
		set { mClipRange = new Vector4(value.x - mClipOffset.x, value.y - mClipOffset.y, value.z, value.w); }
	}

	/// <summary>The visible region: the clip region when clipping, else the screen.</summary>
	public Vector4 finalClipRegion
	{
		get
		{
			if (mClipping != UIDrawCall.Clipping.None) return clipRange;
			Vector2 size = GetViewSize();
			return new Vector4(0f, 0f, size.x, size.y);
		}
	}

	public bool isDirty { get { return mDirty; } }

	public void SetDirty() { mDirty = true; }

	public void Refresh() { mDirty = false; }

	void LateUpdate() { mDirty = false; }

	public Vector2 GetViewSize()
	{
		if (mClipping != UIDrawCall.Clipping.None) return new Vector2(mClipRange.z, mClipRange.w);
		UIRoot root = NGUITools.FindInParents<UIRoot>(gameObject);
		if (root != null) return new Vector2(root.activeHeight * Screen.width / (float)Mathf.Max(1, Screen.height), root.activeHeight);
		return new Vector2(Screen.width, Screen.height);
	}

	/// <summary>The offset that moves bounds (in the panel's space) inside the clip region less its softness.</summary>
	public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
	{
		Vector4 cr = finalClipRegion;
		float ox = cr.z * 0.5f, oy = cr.w * 0.5f;
		if (mClipping == UIDrawCall.Clipping.SoftClip) { ox -= mClipSoftness.x; oy -= mClipSoftness.y; }
		Vector2 regMin = new Vector2(cr.x - ox, cr.y - oy), regMax = new Vector2(cr.x + ox, cr.y + oy);
		return new Vector3(ConstrainAxis(min.x, max.x, regMin.x, regMax.x), ConstrainAxis(min.y, max.y, regMin.y, regMax.y), 0f);
	}

	static float ConstrainAxis(float min, float max, float regMin, float regMax)
	{
		// Content larger than the region keeps its leading edge (left / top) at the region's.
		if (max - min > regMax - regMin) return regMin - min;
		if (min < regMin) return regMin - min;
		if (max > regMax) return regMax - max;
		return 0f;
	}

	public bool ConstrainTargetToBounds(Transform target, ref Bounds targetBounds, bool immediate)
	{
		Vector3 offset = CalculateConstrainOffset(targetBounds.min, targetBounds.max);
		if (offset.sqrMagnitude <= 0f) return false;
		targetBounds.center += offset;
		Vector3 to = target.localPosition + offset;
		to.x = Mathf.Round(to.x);
		to.y = Mathf.Round(to.y);
		if (immediate)
		{
			target.localPosition = to;
			SpringPosition sp = target.GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
		}
		else SpringPosition.Begin(target.gameObject, to, 13f);
		return true;
	}

	public bool ConstrainTargetToBounds(Transform target, bool immediate)
	{
		Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(transform, target);
		return ConstrainTargetToBounds(target, ref bounds, immediate);
	}

	/// <summary>The nearest panel at or above trans; a new one on the top object when createIfMissing.</summary>
	public static UIPanel Find(Transform trans, bool createIfMissing)
	{
		Transform root = trans;
		for (Transform t = trans; t != null; t = t.parent)
		{
			UIPanel p = t.GetComponent<UIPanel>();
			if (p != null) return p;
			root = t;
		}
		return createIfMissing && root != null ? root.gameObject.AddComponent<UIPanel>() : null;
	}

	public static UIPanel Find(Transform trans) { return Find(trans, false); }
}

public class UIRoot : MonoBehaviour
{
	public enum Scaling { Flexible, Constrained, ConstrainedOnMobiles }

	public static List<UIRoot> list = new List<UIRoot>();

	public Scaling scalingStyle = Scaling.Constrained;
	public int manualWidth = 1280;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	/// <summary>The virtual screen height the UI is laid out for.</summary>
	public int activeHeight
	{
		get
		{
			if (scalingStyle == Scaling.Flexible) return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
			return manualHeight;
		}
	}

	protected virtual void Awake() { list.Add(this); }

	protected virtual void OnDestroy() { list.Remove(this); }
}
