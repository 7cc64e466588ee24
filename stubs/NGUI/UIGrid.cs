// Stand-in for the NGUI toolkit: UIGrid and UITable, which lay out their children's local positions
// on Reposition (grid: fixed cells; table: cells sized by each child's widget bounds).
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public delegate void OnReposition();

	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public bool keepWithinPanel = false;
	public OnReposition onReposition;

	protected bool mReposition = false;
	protected UIPanel mPanel;
	protected bool mInitDone = false;

	/// <summary>Set to lay the children out on the next Update.</summary>
	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	/// <summary>The child in cell index (of GetChildList), or null.</summary>
	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index < list.Count ? list[index] : null;
	}

	/// <summary>The children that take a cell: active ones only when hideInactive.</summary>
	public List<Transform> GetChildList()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		// Sorting.Custom leaves the children in hierarchy order here, whereas NGUI sorts them
		// through onCustomSort or the grid's virtual Sort.
		if (sorting == Sorting.Alphabetic) list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return list;
	}

	protected virtual void Init()
	{
		mInitDone = true;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
	}

	protected virtual void Start()
	{
		if (!mInitDone) Init();
		Reposition();
		enabled = false;
	}

	protected virtual void Update()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	/// <summary>Places the children in rows (Horizontal) or columns (Vertical) of maxPerLine cells, from the pivot corner.</summary>
	public virtual void Reposition()
	{
		if (!mInitDone && NGUITools.GetActive(this)) Init();
		mReposition = false;
		List<Transform> list = GetChildList();
		int x = 0, y = 0, maxX = 0, maxY = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, depth)
				: new Vector3(cellWidth * y, -cellHeight * x, depth);
			maxX = Mathf.Max(maxX, x);
			maxY = Mathf.Max(maxY, y);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}

		if (pivot != UIWidget.Pivot.TopLeft && list.Count > 0)
		{
			Vector2 po = NGUIMath.GetPivotOffset(pivot);
			float fx, fy;
			if (arrangement == Arrangement.Horizontal)
			{
				fx = Mathf.Lerp(0f, maxX * cellWidth, po.x);
				fy = Mathf.Lerp(-maxY * cellHeight, 0f, po.y);
			}
			else
			{
				fx = Mathf.Lerp(0f, maxY * cellWidth, po.x);
				fy = Mathf.Lerp(-maxX * cellHeight, 0f, po.y);
			}
			foreach (Transform t in list)
			{
				Vector3 pos = t.localPosition;
				pos.x -= fx;
				pos.y -= fy;
				t.localPosition = pos;
			}
		}

		if (keepWithinPanel && mPanel != null) mPanel.ConstrainTargetToBounds(transform, true);
		if (onReposition != null) onReposition();
	}
}

public class UITable : UIWidgetContainer
{
	public delegate void OnReposition();

	public enum Direction { Down, Up }

	public int columns = 0;
	public Direction direction = Direction.Down;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public UIWidget.Pivot cellAlignment = UIWidget.Pivot.TopLeft;
	public bool hideInactive = true;
	public bool keepWithinPanel = false;
	public Vector2 padding = Vector2.zero;
	public OnReposition onReposition;

	protected UIPanel mPanel;
	protected bool mInitDone = false;
	protected bool mReposition = false;

	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	/// <summary>
	/// Children always keep hierarchy order because this stub has no sorting option, whereas NGUI's
	/// UITable can sort them alphabetically, by position or by a custom order before laying them
	/// out.
	/// </summary>
	public List<Transform> GetChildList()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		return list;
	}

	protected virtual void Init()
	{
		mInitDone = true;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
	}

	protected virtual void Start()
	{
		Init();
		Reposition();
		enabled = false;
	}

	protected virtual void LateUpdate()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	/// <summary>Places the children in rows of columns cells (one row when 0): each column as wide as its
	/// widest child, each row as tall as its tallest, padding on every side.</summary>
	protected void RepositionVariableSize(List<Transform> children)
	{
		int cols = columns > 0 ? Mathf.Max(1, columns) : children.Count;
		int rows = columns > 0 ? (children.Count + columns - 1) / columns : 1;
		if (children.Count == 0) return;
		Bounds[] b = new Bounds[children.Count];
		float[] colWidth = new float[cols];
		float[] rowHeight = new float[rows];
		for (int i = 0; i < children.Count; ++i)
		{
			Transform t = children[i];
			b[i] = NGUIMath.CalculateRelativeWidgetBounds(t, !hideInactive);
			Vector3 scale = t.localScale;
			b[i].min = Vector3.Scale(b[i].min, scale);
			b[i].max = Vector3.Scale(b[i].max, scale);
			colWidth[i % cols] = Mathf.Max(colWidth[i % cols], b[i].size.x);
			rowHeight[i / cols] = Mathf.Max(rowHeight[i / cols], b[i].size.y);
		}

		Vector2 po = NGUIMath.GetPivotOffset(cellAlignment);
		float y = 0f;
		for (int r = 0, i = 0; r < rows; ++r)
		{
			float x = 0f;
			for (int c = 0; c < cols && i < children.Count; ++c, ++i)
			{
				Transform t = children[i];
				Vector3 pos = t.localPosition;
				pos.x = x + padding.x + b[i].extents.x - b[i].center.x + Mathf.Lerp(0f, colWidth[c] - b[i].size.x, po.x);
				float top = b[i].max.y;
				if (direction == Direction.Down)
					pos.y = -y - padding.y - top - Mathf.Lerp(rowHeight[r] - b[i].size.y, 0f, po.y);
				else
					pos.y = y + padding.y - b[i].min.y + Mathf.Lerp(0f, rowHeight[r] - b[i].size.y, po.y);
				t.localPosition = pos;
				x += colWidth[c] + padding.x * 2f;
			}
			y += rowHeight[r] + padding.y * 2f;
		}

		if (pivot != UIWidget.Pivot.TopLeft)
		{
			Vector2 pv = NGUIMath.GetPivotOffset(pivot);
			Bounds all = NGUIMath.CalculateRelativeWidgetBounds(transform);
			float fx = Mathf.Lerp(0f, all.size.x, pv.x);
			float fy = Mathf.Lerp(-all.size.y, 0f, pv.y);
			if (direction == Direction.Up) fy = Mathf.Lerp(0f, all.size.y, pv.y);
			foreach (Transform t in children)
			{
				Vector3 pos = t.localPosition;
				pos.x -= fx;
				pos.y -= fy;
				t.localPosition = pos;
			}
		}
	}

	public virtual void Reposition()
	{
		if (!mInitDone && NGUITools.GetActive(this)) Init();
		mReposition = false;
		RepositionVariableSize(GetChildList());
		if (keepWithinPanel && mPanel != null) mPanel.ConstrainTargetToBounds(transform, true);
		if (onReposition != null) onReposition();
	}
}
