/*
 * Scrolls a long data list inside a soft-clipped NGUI panel while reusing a fixed pool of item
 * GameObjects held by a UIGridContainer, so there is not one object per data item. Begin copies
 * the data, sizes the pool and works out the scroll range. The next LateUpdate runs Init, which
 * places the container and fills the pool through onRefresh. OnPress and OnDrag move the target
 * along a plane from touch input, and LateUpdate applies momentum, forced scrolls and position
 * callbacks. The movement paths end in ExChangeGCGameObjectAndUpdateData, which turns the scroll
 * offset into a first data index, rotates the pooled objects and refreshes only the ones newly
 * exposed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using XLua;

[ExecuteInEditMode]
[RequireComponent(typeof(UIPanel))]
[RequireComponent(typeof(BoxCollider))]
public class UIDragPanelOptimise : IgnoreTimeScale
{
	/// <summary>
	/// The axis the list scrolls along. On the horizontal axis a forward scroll moves the target
	/// toward negative x, so horizontal offsets are negated throughout.
	/// </summary>
	public enum Arrangement
	{
		Horizontal,
		Vertical
	}

	/// <summary>
	/// Momentum lets a release keep moving in LateUpdate and relies on the panel's bounds
	/// constraint. Every other value, None included, snaps the target to a whole margin step
	/// through PlayConstrainGCEffect when the touch ends.
	/// </summary>
	public enum DragEffectType
	{
		None,
		Momentum,
		ConstrainGC
	}

	public string ID
	{
		get
		{
			return this.mID;
		}
		set
		{
			this.mID = value;
		}
	}

	public Vector3 InitTopTargetLocalPos
	{
		get
		{
			return this.mInitTopTargetLocalPos;
		}
		set
		{
			this.mInitTopTargetLocalPos = value;
		}
	}

	public UIGridContainer Gc
	{
		get
		{
			return this.gc;
		}
		set
		{
			this.gc = value;
		}
	}

	public UIDragPanelOptimise.DragEffectType DragEffect
	{
		get
		{
			return this.mDragEffect;
		}
		set
		{
			this.mDragEffect = value;
		}
	}

	public UIDragPanelOptimise.Arrangement Dir
	{
		get
		{
			return this.mDir;
		}
		// A vertical scroll gives the grid a Horizontal arrangement and a horizontal scroll a
		// Vertical one. A zero margin on the scroll axis is replaced, with 100 vertically and 1
		// horizontally, because that margin later divides positions into indices.
		set
		{
			if (this.mDir == value)
			{
				return;
			}
			this.mDir = value;
			if (this.gc != null)
			{
				if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
				{
					this.gc.Dir = UIGridContainer.Arrangement.Horizontal;
					if (this.gc.VerMargin == 0)
					{
						this.gc.VerMargin = 100;
					}
				}
				else
				{
					this.gc.Dir = UIGridContainer.Arrangement.Vertical;
					if (this.gc.HorMargin == 0)
					{
						this.gc.HorMargin = 1;
					}
				}
			}
		}
	}

	public int ShowLines
	{
		get
		{
			return this.mShowLines;
		}
		set
		{
			if (this.mShowLines == value)
			{
				return;
			}
			// Values below 1 become 1. Begin writes mShowLines directly, so a count passed there
			// skips this clamp.
			this.mShowLines = Mathf.Clamp(value, 1, 2147483647);
		}
	}

	public float ScrollValue
	{
		get
		{
			return this.mScrollValue;
		}
		set
		{
			this.mScrollValue = value;
		}
	}

	/// <summary>
	/// 数据列表
	/// </summary>
	public List<object> DataList
	{
		get
		{
			return this.mDataList;
		}
		set
		{
			this.mDataList = value;
		}
	}

	public UIPanel SelfPanel
	{
		get
		{
			return this.mPanel;
		}
	}

	public int CurPosIndex
	{
		get
		{
			return this.mCurPosIndex;
		}
		set
		{
			// Clamps to [lower, Count - 1], where lower is edgeDeltaPos0 expressed in margins (0
			// when it is zero). The outer Max lets lower win when Count - 1 is below it, so an
			// empty list yields lower.
			if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
			{
				value = Mathf.Max(0 + Mathf.RoundToInt(this.edgeDeltaPos0.y / (float)this.gc.VerMargin), Mathf.Clamp(value, 0 + Mathf.RoundToInt(this.edgeDeltaPos0.y / (float)this.gc.VerMargin), this.mDataList.Count - 1));
			}
			else
			{
				value = Mathf.Max(0 - Mathf.RoundToInt(this.edgeDeltaPos0.x / (float)this.gc.HorMargin), Mathf.Clamp(value, 0 - Mathf.RoundToInt(this.edgeDeltaPos0.x / (float)this.gc.HorMargin), this.mDataList.Count - 1));
			}
			// Unchanged values, and sets made while the tracked tween is still running, are
			// ignored.
			if (this.mCurPosIndex == value)
			{
				return;
			}
			if (this.itween != null && this.itween.isRunning)
			{
				return;
			}
			this.mCurPosIndex = value;
			// The target tweens over 0.3 s to the top position plus index × margin, upward for
			// vertical and leftward for horizontal. For example, index 3 with margin 100 gives top
			// + 300 on y.
			Vector3 targetPos = this.mInitTopTargetLocalPos;
			if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
			{
				targetPos.y += (float)(this.mCurPosIndex * this.gc.VerMargin);
			}
			else
			{
				targetPos.x += (float)(-this.mCurPosIndex * this.gc.HorMargin);
			}
			this.MoveTarget(targetPos, false, false, false);
			// The tween component is kept so that later sets, MoveTarget and LateUpdate can tell
			// whether the move is still running.
			this.itween = this.target.GetComponent<iTween>();
		}
	}

	public bool IsInitSetPosIndexChange
	{
		get
		{
			return this.mIsInitSetPosIndexChange;
		}
		set
		{
			this.mIsInitSetPosIndexChange = value;
		}
	}

	public float CircleRadius
	{
		get
		{
			return this.mCircleRadius;
		}
	}

	public Vector3 CircleCentrePos
	{
		get
		{
			return this.mCircleCentrePos;
		}
	}

	public Vector3 GcTempleteLocalPos
	{
		get
		{
			return this.mGcTempleteLocalPos;
		}
	}

	public Rect SoftClipRect
	{
		get
		{
			return this.mSoftClipRect;
		}
	}

	public void SetSoftClipRect()
	{
		// Builds the rect only while mRectDetect is set and the rect still equals the default
		// Rect. finalClipRegion holds centre and size, so x becomes the left edge, and here y is
		// the centre plus half the height.
		if (this.mRectDetect)
		{
			if (this.mSoftClipRect == default(Rect))
			{
				this.mSoftClipRect = new Rect(this.mPanel.finalClipRegion.x - this.mPanel.finalClipRegion.z / 2f, this.mPanel.finalClipRegion.y + this.mPanel.finalClipRegion.w / 2f, this.mPanel.finalClipRegion.z, this.mPanel.finalClipRegion.w);
			}
		}
	}

	/// <summary>
	/// The transform that drags and tweens move; it carries the grid container, and Awake, Begin or
	/// SetTarget may replace it.
	/// </summary>
	public Transform target;

	public UIScrollBar scrollBar;

	public bool isScrollBarDragEnable;

	/// <summary>
	/// Item count of the list given to the last Begin call.
	/// </summary>
	public int curDataCountOnlyShow;

	[HideInInspector]
	[SerializeField]
	public UIDragPanelOptimise.DragEffectType mDragEffect = UIDragPanelOptimise.DragEffectType.Momentum;

	public UIDragPanelOptimise.Arrangement mDir = UIDragPanelOptimise.Arrangement.Vertical;

	public int mShowLines = 1;

	/// <summary>
	/// Drag velocity in world units, built up by OnDrag and used up by LateUpdate and
	/// PlayConstrainGCEffect.
	/// </summary>
	private Vector3 mMomentum = Vector3.zero;

	/// <summary>
	/// Plane through the last UI hit point, facing along the panel's back direction; OnDrag
	/// raycasts touches onto it.
	/// </summary>
	private Plane mPlane;

	/// <summary>
	/// Offset from mInitTopTargetLocalPos that LateUpdate applies once while mIsForceScrollValue is
	/// set.
	/// </summary>
	private Vector3 mForceMovePos = Vector3.zero;

	/// <summary>
	/// Begin clears this when the list does not overflow and isDisableIfNotFull is set; OnDrag and
	/// LateUpdate motion stop while it is false.
	/// </summary>
	private bool isCanDrag = true;

	private Vector3 mLastPos;

	/// <summary>
	/// Position last reported through onPosChangeChange; Init shifts it by one unit so the next
	/// LateUpdate reports again.
	/// </summary>
	private Vector3 mLastTargetPos;

	private UIPanel mPanel;

	private BoxCollider mBoxCollider;

	private bool mPressed;

	private float mScroll;

	private float mScrollValue;

	private bool mIsForceScrollValue;

	private Bounds mBounds;

	private int mTouchID;

	private bool mStarted;

	/// <summary>
	/// Axis mask, (0,1,0) or (1,0,0), set in Awake; drag deltas and scroll-driven momentum are
	/// multiplied by it so motion stays on the scroll axis.
	/// </summary>
	private Vector3 scale;

	/// <summary>
	/// Set by Begin when the id changes, which makes Init rebuild even when the item count is
	/// unchanged.
	/// </summary>
	private bool isForceInitRefresh;

	private string mID = string.Empty;

	/// <summary>
	/// Grid margin on the scroll axis, cached by Begin; one line of items spans this many units.
	/// </summary>
	private int mMargin;

	private bool mIsInit;

	/// <summary>
	/// Data index of the first pooled object in gc.controlList; scroll updates set it to a whole
	/// number of lines times PerCount.
	/// </summary>
	private int mCurDataIndex;

	private int mPressPosIndex;

	/// <summary>
	/// Value of mCurDataIndex at the last refresh; the difference between the two says how many
	/// lines to rotate.
	/// </summary>
	private int mLastDataIndex;

	/// <summary>
	/// Largest allowed first index, so that the pool's last slot reaches the end of the data. It is
	/// negative for short lists, where the later clamp to zero wins.
	/// </summary>
	private int mEdgeDataIndex;

	/// <summary>
	/// Target position that puts the first line at the top (or left) edge of the clip area; every
	/// scroll offset is measured forward from it.
	/// </summary>
	private Vector3 mInitTopTargetLocalPos = Vector3.zero;

	/// <summary>
	/// Scroll range as forward offsets from the top position. The max comes from the overflow plus
	/// edgeDeltaPos1, and the min from edgeDeltaPos0.
	/// </summary>
	private float mCanMoveMaxLength;

	private float mCanMoveMinLength;

	/// <summary>
	/// True when Begin received a list of a different length. A list of the same length is not
	/// rebuilt unless the id changed.
	/// </summary>
	private bool mDataListChange;

	/// <summary>
	/// Tween started by MoveTarget; while it runs, MoveTarget and CurPosIndex refuse new moves.
	/// </summary>
	private iTween itween;

	/// <summary>
	/// 数据列表
	/// </summary>
	private List<object> mDataList = new List<object>();

	[SerializeField]
	[HideInInspector]
	private UIGridContainer gc;

	/// <summary>
	/// Stays at -1 until the first UpdateCurPosIndex. Init resets both to -1 so its next
	/// computation counts as a change.
	/// </summary>
	private int mLastPosIndex = -1;

	private int mCurPosIndex = -1;

	private bool mIsResetPosInEffectGC = true;

	public UIDragPanelOptimise.OnDragStart DragStart;

	public UIDragPanelOptimise.OnDragEnd DragEnd;

    public UIDragPanelOptimise.OnForceScrollEnd ForceScrollEnd;

	public UIDragPanelOptimise.OnRefreshEnd RefreshEnd;

	public UIDragPanelOptimise.OnRefresh onRefresh;

    public UIDragPanelOptimise.OnPosIndexChange onPosIndexChange;

    private bool mIsInitSetPosIndexChange;

    public UIDragPanelOptimise.OnReleaseRefresh onReleaseRefresh;

    public UIDragPanelOptimise.OnPosChangeChange onPosChangeChange;

	public bool mMomentumWithoutSpring;

	/// <summary>
	/// Table reused on each release, which onReleaseRefresh fills with iTween arguments.
	/// </summary>
	private Hashtable mReleaseHashTable = new Hashtable();

	public bool mCircleMove;

	public bool mApplyCircleByRunning;

	public int mCircleCentreDeltaX;

	public int mCircleCentreDeltaY;

	private float mCircleRadius;

	private Vector3 mCircleCentrePos;

	private Vector3 mGcTempleteLocalPos;

	public bool mRectDetect;

	private Rect mSoftClipRect = default(Rect);

	public UIDragPanelOptimise.OnRectDetect onRectDetect;

	/// <summary>
	/// With this set, the first fill after a rebuild runs through the UpdateData coroutine, one
	/// item per frame.
	/// </summary>
	public bool coroutineUpdateData = true;

	/// <summary>
	/// Stays true until UpdateData finishes. While it is true, scroll updates skip their onRefresh
	/// calls, and a rebuild goes through the coroutine again.
	/// </summary>
	private bool coroutineUpdateDataOnce = true;

	private Coroutine mUpdateDataCoroutine;

	/// <summary>
	/// Grid offset of the first shown line, passed on to gc.PosDelta.
	/// </summary>
	private Vector3 mGCPosDelta = Vector3.zero;

	private List<GameObject> mAssistList = new List<GameObject>();

	/// <summary>
	/// Last active state given to each pooled object, so SetActive is called only on a change;
	/// scroll updates leave objects that are missing from it alone.
	/// </summary>
	private Dictionary<GameObject, bool> mGCGameObjectActiveStateDic = new Dictionary<GameObject, bool>();

	/// <summary>
	/// When set, Begin disables dragging and hides the scroll bar if mCanMoveMaxLength is zero or
	/// less.
	/// </summary>
	public bool isDisableIfNotFull = true;

	/// <summary>
	/// When dragging is disabled, Init still constrains the target (Momentum) or snaps it (other
	/// modes).
	/// </summary>
	public bool autoConstrainToBounds = true;

	/// <summary>
	/// 线性滚动临界点拖动系数
	/// </summary>
	public float momentumAmount = 35f;

	/// <summary>
	/// Extra units, y for vertical and x for horizontal, added to the min scroll length; it also
	/// sets the lowest position index. edgeDeltaPos1 does the same for the max length.
	/// </summary>
	public Vector3 edgeDeltaPos0 = Vector3.zero;

	public Vector3 edgeDeltaPos1 = Vector3.zero;

	private void Awake()
	{
		if (this.target != null)
		{
			this.gc = this.target.gameObject.GetComponent<UIGridContainer>();
		}
		// With no target, or a target without a UIGridContainer, a child "gc" is built with an
		// empty "Template", one item per line and a vertical margin of 100 on the UI layer, and it
		// becomes the target.
		if (this.gc == null)
		{
			GameObject gcObject = new GameObject("gc");
			gcObject.transform.parent = base.transform;
			gcObject.transform.localPosition = Vector3.zero;
			gcObject.transform.localRotation = Quaternion.identity;
			gcObject.transform.localScale = Vector3.one;
			this.gc = Util_Component.AddComponent<UIGridContainer>(gcObject);
			this.target = gcObject.transform;
			GameObject templateObject = new GameObject("Template");
			templateObject.transform.parent = gcObject.transform;
			templateObject.transform.localPosition = Vector3.zero;
			templateObject.transform.localRotation = Quaternion.identity;
			templateObject.transform.localScale = Vector3.one;
			this.gc.Template = templateObject;
			this.gc.PerCount = 1;
			this.gc.VerMargin = 100;
			NGUITools.SetLayer(this.gc.gameObject, LayerMask.NameToLayer("UI"));
		}
		if (Application.isPlaying)
		{
		    // In play mode the target's scroll-axis coordinate is zeroed before the bounds below
		    // are measured.
		    if (this.mDir == Arrangement.Vertical)
		    {
		        this.target.localPosition = new Vector3(this.target.localPosition.x, 0f, this.target.localPosition.z);
		    }
		    else
		    {
		        this.target.localPosition = new Vector3(0f, this.target.localPosition.y, this.target.localPosition.z);
		    }
		}
		this.mInitTopTargetLocalPos = this.target.localPosition;
		base.transform.localScale = Vector3.one;
		this.mBoxCollider = base.transform.GetComponent<BoxCollider>();
		if (this.mPanel == null)
		{
			this.FindPanel();
		}
		// Soft clipping with 1-unit softness is forced; the softness is taken off again in the
		// top-position and short-list range maths.
		this.mPanel.clipping = UIDrawCall.Clipping.SoftClip;
		this.mPanel.clipSoftness = new Vector2(1f, 1f);
		if (this.mRectDetect)
		{
			// Here x is the left edge and y is the centre minus half the height.
			this.mSoftClipRect = new Rect(this.mPanel.finalClipRegion.x - this.mPanel.finalClipRegion.z / 2f, this.mPanel.finalClipRegion.y - this.mPanel.finalClipRegion.w / 2f, this.mPanel.finalClipRegion.z, this.mPanel.finalClipRegion.w);
		}
		if (Application.isPlaying)
		{
			this.gc.MaxCount = 0;
			// The template is shown only while the bounds are measured and is hidden again before
			// the target moves to the top position.
			this.gc.Template.SetActive(true);
			this.gc.Template.transform.localPosition = Vector3.zero;
			if (this.mPanel == null)
			{
				this.FindPanel();
			}
			this.mBounds = NGUIMath.CalculateRelativeWidgetBounds(this.mPanel.cachedTransform, this.target);
			if (this.mDir == Arrangement.Vertical)
			{
				this.scale = new Vector3(0f, 1f, 0f);
				this.mInitTopTargetLocalPos.y = 0f;
				// Aligns the content's centre with the clip centre, then raises it by half the
				// clip height minus the content's half height, so the content's top meets the clip
				// top. Momentum mode stops one softness short. Example: clip centre 0, height 400,
				// softness 1, bounds centre -50 and extent 50 give 50 + (200 - 1 - 50) = 199.
				this.mInitTopTargetLocalPos.y = this.mInitTopTargetLocalPos.y + (this.mPanel.clipRange.y - this.mBounds.center.y);
				if (this.DragEffect == DragEffectType.Momentum)
				{
					this.mInitTopTargetLocalPos.y = this.mInitTopTargetLocalPos.y + (this.mPanel.clipRange.w / 2f - this.mPanel.clipSoftness.y - this.mBounds.extents.y);
				}
				else
				{
					this.mInitTopTargetLocalPos.y = this.mInitTopTargetLocalPos.y + (this.mPanel.clipRange.w / 2f - this.mBounds.extents.y);
				}
			}
			else
			{
				this.scale = new Vector3(1f, 0f, 0f);
				this.mInitTopTargetLocalPos.x = 0f;
				// Mirror of the vertical case: the content's left edge lands on the clip's left
				// edge, one softness inside it in Momentum mode.
				this.mInitTopTargetLocalPos.x = this.mInitTopTargetLocalPos.x + (this.mPanel.clipRange.x - this.mBounds.center.x);
				if (this.DragEffect == DragEffectType.Momentum)
				{
					this.mInitTopTargetLocalPos.x = this.mInitTopTargetLocalPos.x - (this.mPanel.clipRange.z / 2f - this.mPanel.clipSoftness.x - this.mBounds.extents.x);
				}
				else
				{
					this.mInitTopTargetLocalPos.x = this.mInitTopTargetLocalPos.x - (this.mPanel.clipRange.z / 2f - this.mBounds.extents.x);
				}
			}
			this.gc.Template.SetActive(false);
			this.target.localPosition = this.mInitTopTargetLocalPos;
		}
	}

	private void OnDragScrollBar(UIScrollBar sb)
	{
		// Ignored until Init has run. Otherwise it maps the bar's 0-1 value linearly onto
		// 0..mCanMoveMaxLength, negated on x for horizontal lists, and refreshes the pool.
		if (!this.mIsInit)
		{
			return;
		}
		if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
		{
			this.target.localPosition = this.mInitTopTargetLocalPos + new Vector3(0f, sb.scrollValue * this.mCanMoveMaxLength, 0f);
		}
		else
		{
			this.target.localPosition = this.mInitTopTargetLocalPos + new Vector3(-sb.scrollValue * this.mCanMoveMaxLength, 0f, 0f);
		}
		this.mScrollValue = sb.scrollValue;
		this.ExChangeGCGameObjectAndUpdateData(false, false);
	}

	public void BeginList(List<object> dataList, UIDragPanelOptimise.OnRefresh onRefreshCallBack, int showLiines, int id, float scrollValue = 0f, UIGridContainer gcTarget = null, UIDragPanelOptimise.OnPosIndexChange onPosIndexChangeCallBack = null, UIDragPanelOptimise.OnPosChangeChange posChangeChange = null, bool mIsResetPosInEffectGC = true)
	{
        this.Begin<object>(dataList, onRefreshCallBack, showLiines, id, scrollValue, gcTarget, onPosIndexChangeCallBack, posChangeChange, mIsResetPosInEffectGC);
	}

    // Callers that name no line count keep the one set on the component (mShowLines).
    public void Begin<T>(List<T> dataList, UIDragPanelOptimise.OnRefresh onRefreshCallBack)
    {
        this.Begin<T>(dataList, onRefreshCallBack, this.mShowLines);
    }

    public void Begin<T>(List<T> dataList, UIDragPanelOptimise.OnRefresh onRefreshCallBack, int showLiines, int id = 0, float scrollValue = 0f, UIGridContainer gcTarget = null, UIDragPanelOptimise.OnPosIndexChange onPosIndexChangeCallBack = null, UIDragPanelOptimise.OnPosChangeChange posChangeChange = null, bool mIsResetPosInEffectGC = true)
    {
        // The int id becomes its string form, so id 0 and "0" name the same list.
        this.Begin<T>(dataList, onRefreshCallBack, showLiines, id.ToString(), scrollValue, gcTarget, onPosIndexChangeCallBack, posChangeChange, mIsResetPosInEffectGC);
    }

    /// <summary>
    /// 移动滚动的开始
    /// </summary>
    /// <param name="dataList">数据列表</param>
    /// <param name="onRefreshCallBack">每个列表子项更新的回调</param>
    /// <param name="showLiines">在窗体内显示几行</param>
    /// <param name="id">id</param>
    /// <param name="scrollValue">开始时显示的row位置</param>
    /// <param name="gcTarget">gridcontainer.containerTarget</param>
    /// <param name="onPosIndexChangeCallBack">滚动条位置变化回调</param>
    /// <param name="isResetPosInEffectGC">是否需要在列表初始化重置位置时匹配最近的拖动行位置展现</param>
    public void Begin<T>(List<T> dataList, UIDragPanelOptimise.OnRefresh onRefreshCallBack, int showLiines, string id, float scrollValue = 0f, UIGridContainer gcTarget = null, UIDragPanelOptimise.OnPosIndexChange onPosIndexChangeCallBack = null, UIDragPanelOptimise.OnPosChangeChange posChangeChange = null, bool isResetPosInEffectGC = true)
	{
        // A given grid container replaces both gc and target.
        if (gcTarget != null)
		{
			this.gc = gcTarget;
			this.target = gcTarget.transform;
		}
		this.curDataCountOnlyShow = dataList.Count;
		this.mMargin = this.GetGCMargin();
		if (this.mID != id)
		{
			this.isForceInitRefresh = true;
		}
		this.mID = id;
		this.mShowLines = showLiines;
		// Begin only records state. Clearing mIsInit makes the next LateUpdate run Init, which
		// does the placing and filling.
		this.mIsInit = false;
		this.isCanDrag = true;
		this.mIsResetPosInEffectGC = isResetPosInEffectGC;
		if (this.scrollBar != null)
		{
			this.scrollBar.gameObject.SetActive(true);
		}
		this.onRefresh = onRefreshCallBack;
		this.onPosIndexChange = onPosIndexChangeCallBack;
		this.onPosChangeChange = posChangeChange;
		// Only the counts are compared, so a same-length list counts as unchanged here.
		if (this.mDataList.Count == dataList.Count)
		{
			this.mDataListChange = false;
		}
		else
		{
			this.mDataListChange = true;
		}
		// The caller's items are copied into mDataList, so later edits to the caller's list are
		// not seen until Begin runs again.
		this.mDataList.Clear();
		this.mScrollValue = Mathf.Clamp01(scrollValue);
		for (int i = 0; i < dataList.Count; i++)
		{
			T item = dataList[i];
			this.mDataList.Add(item);
		}
		if (this.mPanel == null)
		{
			this.FindPanel();
		}
		// The pool holds the visible lines plus two, times the items per line; ShowLines 4 with
		// PerCount 3 gives 18 objects.
		int maxCount = (this.mShowLines + 2) * this.gc.PerCount;
		this.gc.MaxCount = maxCount;
		// The count is rounded up to a whole line and the pool size is subtracted: 20 items,
		// PerCount 3 and pool 18 give 21 - 18 = 3, so the pool at most shows items 3 to 20.
		if (this.mDataList.Count % this.gc.PerCount == 0)
		{
			this.mEdgeDataIndex = this.mDataList.Count - maxCount;
		}
		else
		{
			this.mEdgeDataIndex = this.mDataList.Count + (this.gc.PerCount - this.mDataList.Count % this.gc.PerCount) - maxCount;
		}
		this.mCanMoveMinLength = 0f;
		this.mCanMoveMinLength += ((this.mDir != UIDragPanelOptimise.Arrangement.Vertical) ? this.edgeDeltaPos0.x : this.edgeDeltaPos0.y);
		if (this.mDataList.Count % this.gc.PerCount == 0)
		{
			// The lines beyond the visible ones, times the margin. With 20 items, PerCount 3,
			// ShowLines 4 and margin 100: ceil(6.67 - 4) = 3 lines, so 300 units.
			this.mCanMoveMaxLength = (float)((this.mDataList.Count / this.gc.PerCount - this.mShowLines) * this.mMargin);
		}
		else
		{
			this.mCanMoveMaxLength = (float)(Mathf.CeilToInt((float)this.mDataList.Count * 1f / (float)this.gc.PerCount - (float)this.mShowLines) * this.mMargin);
		}
		this.mCanMoveMaxLength += ((this.mDir != UIDragPanelOptimise.Arrangement.Vertical) ? this.edgeDeltaPos1.x : this.edgeDeltaPos1.y);
		// When the line count equals ShowLines exactly, this adds how far ShowLines × margin
		// exceeds the clip length less both softness edges. Four lines of 100 in a 380-high clip
		// with softness 1 add 400 - 378 = 22.
		if (Mathf.CeilToInt((float)this.mDataList.Count / (float)this.gc.PerCount) - this.mShowLines == 0)
		{
			this.mCanMoveMaxLength += (float)this.mShowLines * (float)this.mMargin - ((this.mDir != UIDragPanelOptimise.Arrangement.Vertical) ? (this.mPanel.clipRange.z - this.mPanel.clipSoftness.x * 2f) : (this.mPanel.clipRange.w - this.mPanel.clipSoftness.y * 2f));
		}
		// A range of zero or less means the content fits, so dragging stops and the scroll bar is
		// hidden.
		if (this.isDisableIfNotFull && this.mCanMoveMaxLength <= 0f)
		{
			this.isCanDrag = false;
			if (this.scrollBar != null)
			{
				this.scrollBar.gameObject.SetActive(false);
			}
		}
	}

	private void Init()
	{
		if (this.mIsInit)
		{
			return;
		}
		// With no current UI camera it returns and is retried on the next LateUpdate.
		if (UICamera.currentCamera == null)
		{
			return;
		}
		if (this.mPanel == null)
		{
			this.FindPanel();
		}
		SpringPosition springPosition = this.target.GetComponent<SpringPosition>();
		if (springPosition != null)
		{
			// A running SpringPosition would keep moving the target, so it is switched off before
			// placement.
			springPosition.enabled = false;
		}
		Transform cameraTransform = UICamera.currentCamera.transform;
		this.mPlane = new Plane((!(this.mPanel != null)) ? (cameraTransform.rotation * Vector3.back) : (this.mPanel.cachedTransform.rotation * Vector3.back), UICamera.lastHit.point);
		if (this.mDataListChange || this.isForceInitRefresh)
		{
			this.mLastPosIndex = -1;
			this.mCurPosIndex = -1;
			// Makes the stored position differ from the real one, so the next LateUpdate fires
			// onPosChangeChange.
			this.mLastTargetPos += Vector3.one;
			if (this.scrollBar != null && this.isCanDrag)
			{
				// Bar size is the visible items over the total, at least 0.125; 12 of 20 gives
				// 0.6.
				float barSize = (float)(this.mShowLines * this.gc.PerCount) * 1f / (float)this.mDataList.Count;
				this.scrollBar.barSize = Mathf.Max(0.125f, barSize);
			}
			this.isForceInitRefresh = false;
			this.mCurDataIndex = 0;
			// The pool is filled from index 0 first. The target is then moved to the scroll value,
			// and the forced update at the end re-lays the pool even if the first index stays the
			// same.
			this.ExChangeGCGameObjectAndUpdateData(true, false);
			this.mScrollValue = Mathf.Clamp(this.mScrollValue, 0f, 1f);
			if (this.isCanDrag)
			{
				if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
				{
					this.target.localPosition = this.mInitTopTargetLocalPos + new Vector3(0f, this.mScrollValue * this.mCanMoveMaxLength, 0f);
				}
				else
				{
					this.target.localPosition = this.mInitTopTargetLocalPos + new Vector3(-this.mScrollValue * this.mCanMoveMaxLength, 0f, 0f);
				}
			}
			else
			{
				this.target.localPosition = this.mInitTopTargetLocalPos;
			}
			if (this.mDragEffect == UIDragPanelOptimise.DragEffectType.ConstrainGC && this.mIsResetPosInEffectGC)
			{
				// ConstrainGC snap: the offset is rounded to the nearest margin step and clamped
				// to the range. A scroll value of 0.4 over 300 gives 120, which becomes 100 with
				// margin 100.
				float offset = (this.mDir != UIDragPanelOptimise.Arrangement.Vertical) ? (-this.target.localPosition.x + this.mInitTopTargetLocalPos.x) : (this.target.localPosition.y - this.mInitTopTargetLocalPos.y);
				offset = (float)Mathf.RoundToInt(offset / (float)this.mMargin) * (float)this.mMargin;
				if (offset > this.mCanMoveMaxLength)
				{
					offset = this.mCanMoveMaxLength;
				}
				if (offset < this.mCanMoveMinLength)
				{
					offset = this.mCanMoveMinLength;
				}
				Vector3 position = this.mInitTopTargetLocalPos;
				if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
				{
					position.y += offset;
				}
				else
				{
					position.x += -offset;
				}
				this.target.localPosition = position;
			}
			this.ExChangeGCGameObjectAndUpdateData(false, true);
		}
		else
		{
			// Same length and same id: only the current window is refreshed, and the target does
			// not move.
			this.ExChangeGCGameObjectAndUpdateData(true, false);
		}
		// The flag is set only during this call, so onPosIndexChange handlers can tell the first
		// report apart.
		this.mIsInitSetPosIndexChange = true;
		this.UpdateCurPosIndex();
		this.mIsInitSetPosIndexChange = false;
		this.mIsInit = true;
		this.mScroll = 0f;
		if (this.mCircleMove)
		{
			// Circle centre is the panel clip offset plus the configured deltas; the radius is the
			// distance to the template in this transform's coordinates.
			this.mCircleCentrePos = (Vector3)this.mPanel.clipOffset + new Vector3((float)this.mCircleCentreDeltaX, (float)this.mCircleCentreDeltaY, 0f);
			this.mGcTempleteLocalPos = base.transform.InverseTransformPoint(this.gc.Template.transform.position);
			this.mCircleRadius = Vector3.Distance(this.mCircleCentrePos, this.mGcTempleteLocalPos);
		}
		if (this.autoConstrainToBounds && !this.isCanDrag)
		{
			this.mBounds = NGUIMath.CalculateRelativeWidgetBounds(this.mPanel.cachedTransform, this.target);
			if (this.mDragEffect == UIDragPanelOptimise.DragEffectType.Momentum)
			{
				this.mPanel.ConstrainTargetToBounds(this.target, ref this.mBounds, this.mDragEffect == UIDragPanelOptimise.DragEffectType.Momentum && this.mMomentumWithoutSpring);
			}
			else
			{
				this.PlayConstrainGCEffect();
			}
		}
	}

	private float GetClipRange()
	{
		if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
		{
			return this.mPanel.clipRange.w;
		}
		return this.mPanel.clipRange.z;
	}

	/// <summary>
	/// Grid margin along the scroll axis.
	/// </summary>
	public int GetGCMargin()
	{
		if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
		{
			return this.gc.VerMargin;
		}
		return this.gc.HorMargin;
	}

	private void FindPanel()
	{
		// Finds the panel from the target upward; without a target mPanel becomes null.
		this.mPanel = ((!(this.target != null)) ? null : UIPanel.Find(this.target.transform, false));
	}

	private void FindBoxCollider()
	{
		if (this.mBoxCollider == null)
		{
			this.mBoxCollider = base.transform.GetComponent<BoxCollider>();
		}
	}

	public void OnPress(bool pressed)
	{
		if (!(base.enabled && NGUITools.GetActive(base.gameObject)))
		{
			return;
		}
		if (!(this.target != null))
		{
			return;
		}
		if (pressed)
		{
			if (!this.mPressed)
			{
				// The touch id is recorded so that only the same touch can end the press.
				this.mTouchID = UICamera.currentTouchID;
				this.mMomentum = Vector3.zero;
				this.mPressed = true;
				this.mStarted = false;
				this.mScroll = 0f;
				if (this.mPanel == null)
				{
					this.FindPanel();
				}
				this.mBounds = NGUIMath.CalculateRelativeWidgetBounds(this.mPanel.cachedTransform, this.target);
				SpringPosition springPosition = this.target.GetComponent<SpringPosition>();
				if (springPosition != null)
				{
					springPosition.enabled = false;
				}
				Transform cameraTransform = UICamera.currentCamera.transform;
				this.mPlane = new Plane((!(this.mPanel != null)) ? (cameraTransform.rotation * Vector3.back) : (this.mPanel.cachedTransform.rotation * Vector3.back), UICamera.lastHit.point);
				// In ConstrainGC mode a snap tween that is still running would keep moving the
				// target during the new drag, so it is destroyed.
				if (this.mDragEffect == UIDragPanelOptimise.DragEffectType.ConstrainGC)
				{
					iTween tween = this.target.GetComponent<iTween>();
					if (tween != null)
					{
						UnityEngine.Object.DestroyImmediate(tween);
					}
				}
				this.mPressPosIndex = this.mCurPosIndex;
			}
		}
		else if (this.mPressed && this.mTouchID == UICamera.currentTouchID)
		{
			this.mPressed = false;
			// A release with the same touch: Momentum hands the target to the panel's constraint
			// (immediate when mMomentumWithoutSpring is set), and other modes snap.
			this.mBounds = NGUIMath.CalculateRelativeWidgetBounds(this.mPanel.cachedTransform, this.target);
			if (this.mDragEffect == UIDragPanelOptimise.DragEffectType.Momentum)
			{
				this.mPanel.ConstrainTargetToBounds(this.target, ref this.mBounds, this.mDragEffect == UIDragPanelOptimise.DragEffectType.Momentum && this.mMomentumWithoutSpring);
			}
			else
			{
				this.PlayConstrainGCEffect();
			}
		}
	}

	public void ConstrainToBounds(bool immediate)
	{
		this.mBounds = NGUIMath.CalculateRelativeWidgetBounds(this.mPanel.cachedTransform, this.target);
		this.mPanel.ConstrainTargetToBounds(this.target, ref this.mBounds, immediate);
	}

	/// <summary>
	/// Drag the object along the plane.
	/// </summary>
	public void OnDrag(Vector2 delta)
	{
		if (!this.mIsInit)
		{
			return;
		}
		if (!this.isCanDrag)
		{
			return;
		}
		if (this.mDataList.Count == 0)
		{
			return;
		}
		if (this.mPressed && base.enabled && NGUITools.GetActive(base.gameObject))
		{
			if (this.target != null)
			{
				UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
				Ray ray = UICamera.currentCamera.ScreenPointToRay((Vector3)UICamera.currentTouch.pos);
				float distance = 0f;
				if (this.mPlane.Raycast(ray, out distance))
				{
					Vector3 point = ray.GetPoint(distance);
					// Movement is measured in world space between successive plane hits.
					Vector3 vector = point - this.mLastPos;
					this.mLastPos = point;
					// On the first drag after a press mLastPos holds an older point, so that delta
					// is dropped.
					if (!this.mStarted)
					{
						this.mStarted = true;
						vector = Vector3.zero;
					}
					if (vector.x != 0f || vector.y != 0f)
					{
						// The delta is projected onto the scroll axis in the target's local space,
						// then converted back to world space.
						vector = this.target.InverseTransformDirection(vector);
						vector.Scale(this.scale);
						vector = this.target.TransformDirection(vector);
					}
					// Momentum moves 67% of the way toward its value plus delta × 0.01 ×
					// momentumAmount. With the default 35, a 10-unit delta adds about 2.35.
					this.mMomentum = Vector3.Lerp(this.mMomentum, this.mMomentum + vector * (0.01f * this.momentumAmount), 0.67f);
					this.target.position += vector;
					this.ExChangeGCGameObjectAndUpdateData(false, false);
					this.UpdateCurPosIndex();
				}
			}
		}
		// DragStart and DragEnd both fire on each call that passes the first three checks, even
		// when nothing moved.
		if (this.DragStart != null)
		{
			this.DragStart();
		}
		if (this.DragEnd != null)
		{
			this.DragEnd();
		}
	}

	private void LateUpdate()
	{
		// Init is a no-op once it has run, so calling it every frame only matters after Begin.
		this.Init();
		if (!this.mIsInit)
		{
			return;
		}
		if (!this.isCanDrag)
		{
			return;
		}
		float realTimeDelta = this.UpdateRealTimeDelta();
		if (this.target == null)
		{
			return;
		}
		if (this.mApplyCircleByRunning && this.mCircleMove)
		{
			this.mCircleCentrePos = (Vector3)this.mPanel.clipOffset + new Vector3((float)this.mCircleCentreDeltaX, (float)this.mCircleCentreDeltaY, 0f);
			this.mCircleRadius = Vector3.Distance(this.mCircleCentrePos, this.mGcTempleteLocalPos);
		}
		if (this.mPressed)
		{
			SpringPosition springPosition = this.target.GetComponent<SpringPosition>();
			if (springPosition != null)
			{
				springPosition.enabled = false;
			}
			this.mScroll = 0f;
			if (this.mDragEffect == UIDragPanelOptimise.DragEffectType.Momentum && this.mMomentumWithoutSpring)
			{
				this.ConstrainToBounds(true);
			}
		}
		else if (!Mathf.Approximately(this.mScroll, 0f) || this.mMomentum.magnitude > 0.0001f)
		{
			this.mMomentum += this.scale * (-this.mScroll * 0.05f);
			this.mScroll = NGUIMath.SpringLerp(this.mScroll, 0f, 20f, realTimeDelta);
			if (this.mMomentum.magnitude > 0.0001f)
			{
				if (this.mPanel == null)
				{
					this.FindPanel();
				}
				if (this.mPanel != null)
				{
					if (this.mDragEffect == UIDragPanelOptimise.DragEffectType.Momentum)
					{
						// Momentum mode moves by the damped momentum and re-applies the bounds.
						// The early return skips position reporting and forced scrolling this
						// frame, and mIsForceScrollValue stays set for a later frame.
						this.target.position += NGUIMath.SpringDampen(ref this.mMomentum, 9f, realTimeDelta);
						this.mBounds = NGUIMath.CalculateRelativeWidgetBounds(this.mPanel.cachedTransform, this.target);
						if (!this.mPanel.ConstrainTargetToBounds(this.target, ref this.mBounds, this.mDragEffect == UIDragPanelOptimise.DragEffectType.Momentum && this.mMomentumWithoutSpring))
						{
							SpringPosition springPosition = this.target.GetComponent<SpringPosition>();
							if (springPosition != null)
							{
								springPosition.enabled = false;
							}
						}
						this.ExChangeGCGameObjectAndUpdateData(false, false);
						this.UpdateCurPosIndex();
						return;
					}
				}
			}
			else
			{
				this.mScroll = 0f;
			}
		}
		// While a MoveTarget tween runs, the pool and position index follow it each frame.
		if (this.itween != null && this.itween.isRunning)
		{
			this.UpdateCurPosIndex();
			this.ExChangeGCGameObjectAndUpdateData(false, false);
		}
		if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
		{
			if (this.mLastTargetPos.y != this.target.localPosition.y)
			{
				this.mLastTargetPos.y = this.target.localPosition.y;
				if (this.onPosChangeChange != null)
				{
					this.onPosChangeChange(this);
				}
			}
		}
		else if (this.mLastTargetPos.x != this.target.localPosition.x)
		{
			this.mLastTargetPos.x = this.target.localPosition.x;
			if (this.onPosChangeChange != null)
			{
				this.onPosChangeChange(this);
			}
		}
		// A forced scroll stops any iTween on the target, jumps to the stored offset, refreshes,
		// and constrains to the bounds at once.
		if (this.mIsForceScrollValue)
		{
			iTween.Stop(this.target.gameObject);
			if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
			{
				this.target.localPosition = this.mInitTopTargetLocalPos + this.mForceMovePos;
			}
			else
			{
				this.target.localPosition = this.mInitTopTargetLocalPos + this.mForceMovePos;
			}
			this.UpdateCurPosIndex();
			this.ExChangeGCGameObjectAndUpdateData(false, false);
			this.ConstrainToBounds(true);
			SpringPosition springPosition = this.target.GetComponent<SpringPosition>();
			if (springPosition != null)
			{
				springPosition.enabled = false;
			}
			// While the first coroutine fill is still pending, every pooled object is deactivated
			// here; UpdateData activates each one as it reaches it.
			if (this.coroutineUpdateData && this.coroutineUpdateDataOnce)
			{
				for (int i = 0; i < this.gc.MaxCount; i++)
				{
					this.gc.controlList[i].SetActive(false);
				}
			}
			if (this.ForceScrollEnd != null)
			{
				this.ForceScrollEnd();
			}
		}
		// In non-Momentum modes leftover momentum is only damped and does not move the target.
		if (this.mMomentum.magnitude > 0.0001f)
		{
			NGUIMath.SpringDampen(ref this.mMomentum, 9f, realTimeDelta);
		}
		// Cleared at the end, so a forced scroll is applied on one frame only.
		this.mIsForceScrollValue = false;
	}

	private IEnumerator UpdateData()
	{
		// Waits one frame, then activates and refreshes one pooled object per frame, reading
		// mCurDataIndex at each step.
		yield return 1;
		this.mLastDataIndex = this.mCurDataIndex;
		int count = Mathf.Min(this.mDataList.Count - this.mCurDataIndex, this.gc.MaxCount);
		int i = 0;
		while (i < count)
		{
			if (i != 0)
			{
				yield return 1;
			}
			this.gc.controlList[i].SetActive(true);
			if (!this.mGCGameObjectActiveStateDic.ContainsKey(this.gc.controlList[i]))
			{
				this.mGCGameObjectActiveStateDic.Add(this.gc.controlList[i], true);
			}
			else
			{
				this.mGCGameObjectActiveStateDic[this.gc.controlList[i]] = true;
			}
			if (this.onRefresh != null)
			{
				this.onRefresh(this, i + this.mCurDataIndex, this.gc.controlList[i], this.mDataList[i + this.mCurDataIndex]);
			}
			i++;
		}
		// Once this is cleared, later fills and scroll updates call onRefresh directly.
		this.coroutineUpdateDataOnce = false;
		yield break;
	}

	private void ExChangeGCGameObjectAndUpdateData(bool isInit = false, bool isForceUpdateGCItemPos = false)
	{
		if (isInit)
		{
			// The grid is rebuilt from index 0 with no offset only when the list length changed.
			if (this.mDataListChange)
			{
				this.gc.PosDelta = Vector3.zero;
				this.gc.ReBuild(0, false, true);
			}
			this.mGCGameObjectActiveStateDic.Clear();
			if (this.coroutineUpdateData && this.coroutineUpdateDataOnce && this.mDataList.Count != 0)
			{
				// Slots past the end of the data are hidden and recorded at once. The others are
				// entered in the state table only as UpdateData reaches them.
				for (int j = this.mDataList.Count - this.mCurDataIndex; j < this.gc.MaxCount; j++)
				{
					this.gc.controlList[j].SetActive(false);
					this.mGCGameObjectActiveStateDic.Add(this.gc.controlList[j], false);
				}
				// Any earlier UpdateData run that is still going is stopped before the new one starts.
				if (this.mUpdateDataCoroutine != null)
				{
					base.StopCoroutine(this.mUpdateDataCoroutine);
				}
				this.mUpdateDataCoroutine = base.StartCoroutine(this.UpdateData());
			}
			else
			{
				// Synchronous fill: a slot is active exactly when there is data for it, and each
				// active slot gets onRefresh.
				for (int i = 0; i < this.gc.MaxCount; i++)
				{
					if (i + this.mCurDataIndex >= this.mDataList.Count)
					{
						this.gc.controlList[i].SetActive(false);
						this.mGCGameObjectActiveStateDic.Add(this.gc.controlList[i], false);
					}
					else
					{
						this.gc.controlList[i].SetActive(true);
						this.mGCGameObjectActiveStateDic.Add(this.gc.controlList[i], true);
						if (this.onRefresh != null)
						{
							this.onRefresh(this, i + this.mCurDataIndex, this.gc.controlList[i], this.mDataList[i + this.mCurDataIndex]);
						}
					}
				}
				this.mLastDataIndex = this.mCurDataIndex;
			}
		}
		else
		{
			// Forward offset from the top position, positive upward for vertical and leftward for
			// horizontal.
			float offset = (this.mDir != UIDragPanelOptimise.Arrangement.Vertical) ? (this.mInitTopTargetLocalPos - this.target.localPosition).x : (this.target.localPosition - this.mInitTopTargetLocalPos).y;
			if (this.isCanDrag && this.mCanMoveMaxLength != 0f)
			{
				this.mScrollValue = offset / this.mCanMoveMaxLength;
			}
			if (this.scrollBar != null)
			{
				this.scrollBar.scrollValue = this.ScrollValue;
			}
			// Whole lines scrolled times PerCount, capped at mEdgeDataIndex and then at zero.
			// Offset 250, margin 100 and PerCount 3 give 2 × 3 = 6, and an edge of 3 caps it at 3.
			int dataIndex = (int)(offset / (float)this.mMargin) * this.gc.PerCount;
			if (dataIndex > this.mEdgeDataIndex)
			{
				dataIndex = this.mEdgeDataIndex;
			}
			if (dataIndex < 0)
			{
				dataIndex = 0;
			}
			this.mCurDataIndex = dataIndex;
			// Returns unless the first index changed or the caller forces a re-layout.
			if (this.mCurDataIndex == this.mLastDataIndex && !isForceUpdateGCItemPos)
			{
				return;
			}
			if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
			{
				this.mGCPosDelta.y = (float)(-this.mCurDataIndex / this.gc.PerCount * this.mMargin);
			}
			else
			{
				this.mGCPosDelta.x = (float)(this.mCurDataIndex / this.gc.PerCount * this.mMargin);
			}
			this.gc.PosDelta = this.mGCPosDelta;
			int lineDelta = (this.mCurDataIndex - this.mLastDataIndex) / this.gc.PerCount;
			int refreshStart = 0;
			int refreshEnd = 0;
			if (lineDelta > 0)
			{
				// Forward by lineDelta lines: the objects of the first line go to the end once per
				// line. The refresh starts at the first newly exposed index and runs to the end;
				// from 3 to 6 with a pool of 18 it starts at 6 + 15 = 21.
				refreshStart = this.mCurDataIndex + (this.gc.MaxCount - lineDelta * this.gc.PerCount);
				refreshEnd = 2147483647;
				for (int k = 0; k < lineDelta; k++)
				{
					this.mAssistList.Clear();
					for (int l = 0; l < this.gc.PerCount; l++)
					{
						GameObject item = this.gc.controlList[l];
						this.mAssistList.Add(item);
					}
					for (int m = 0; m < this.mAssistList.Count; m++)
					{
						GameObject item2 = this.mAssistList[m];
						this.gc.controlList.Remove(item2);
						this.gc.controlList.Insert(this.gc.MaxCount - 1 - m, item2);
					}
				}
			}
			else
			{
				// Backward, or no change: the last line's objects move to the front once per line.
				// The refresh covers mCurDataIndex through mCurDataIndex + |lineDelta| × PerCount
				// inclusive, so no change refreshes only the first item.
				refreshStart = this.mCurDataIndex;
				refreshEnd = this.mCurDataIndex + -lineDelta * this.gc.PerCount;
				for (int n = 0; n < -lineDelta; n++)
				{
					this.mAssistList.Clear();
					for (int col = 0; col < this.gc.PerCount; col++)
					{
						GameObject item3 = this.gc.controlList[this.gc.MaxCount - this.gc.PerCount + col];
						this.mAssistList.Add(item3);
					}
					for (int idx = 0; idx < this.mAssistList.Count; idx++)
					{
						GameObject item4 = this.mAssistList[idx];
						this.gc.controlList.Remove(item4);
						this.gc.controlList.Insert(idx, item4);
					}
				}
			}
			this.gc.ReBuild(this.mCurDataIndex, false, false);
			for (int slot = 0; slot < this.gc.MaxCount; slot++)
			{
				int itemIndex = slot + this.mCurDataIndex;
				if (itemIndex >= this.mDataList.Count)
				{
					// Slots past the data are hidden only if the table records them as active.
					if (this.mGCGameObjectActiveStateDic.ContainsKey(this.gc.controlList[slot]) && this.mGCGameObjectActiveStateDic[this.gc.controlList[slot]])
					{
						this.gc.controlList[slot].SetActive(false);
						this.mGCGameObjectActiveStateDic[this.gc.controlList[slot]] = false;
					}
				}
				else
				{
					if (this.mGCGameObjectActiveStateDic.ContainsKey(this.gc.controlList[slot]) && !this.mGCGameObjectActiveStateDic[this.gc.controlList[slot]])
					{
						this.mGCGameObjectActiveStateDic[this.gc.controlList[slot]] = true;
						this.gc.controlList[slot].SetActive(true);
					}
					if (this.mIsForceScrollValue && this.coroutineUpdateData && this.coroutineUpdateDataOnce)
					{
						this.gc.controlList[slot].SetActive(true);
					}
					// onRefresh runs only inside the refresh range, and not while the first
					// coroutine fill is pending.
					if (itemIndex >= refreshStart && itemIndex <= refreshEnd && this.onRefresh != null && (!this.coroutineUpdateData || !this.coroutineUpdateDataOnce))
					{
						this.onRefresh(this, itemIndex, this.gc.controlList[slot], this.mDataList[itemIndex]);
					}
				}
			}
			this.mLastDataIndex = this.mCurDataIndex;
			if (this.RefreshEnd != null)
			{
				this.RefreshEnd();
			}
		}
	}

    private void UpdateCurPosIndex()
	{
		this.mLastPosIndex = this.mCurPosIndex;
		if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
		{
			// The position index is the offset rounded to whole margins and clamped like the
			// CurPosIndex setter; an offset of 240 with margin 100 gives 2.
			this.mCurPosIndex = Mathf.RoundToInt((this.target.localPosition - this.mInitTopTargetLocalPos).y / (float)this.gc.VerMargin);
			this.mCurPosIndex = Mathf.Max(0 + Mathf.RoundToInt(this.edgeDeltaPos0.y / (float)this.GetGCMargin()), Mathf.Clamp(this.mCurPosIndex, 0 + Mathf.RoundToInt(this.edgeDeltaPos0.y / (float)this.gc.VerMargin), this.mDataList.Count - 1));
		}
		else
		{
			this.mCurPosIndex = -Mathf.RoundToInt((this.target.localPosition - this.mInitTopTargetLocalPos).x / (float)this.gc.HorMargin);
			this.mCurPosIndex = Mathf.Max(0 - Mathf.RoundToInt(this.edgeDeltaPos0.x / (float)this.GetGCMargin()), Mathf.Clamp(this.mCurPosIndex, 0 - Mathf.RoundToInt(this.edgeDeltaPos0.x / (float)this.gc.HorMargin), this.mDataList.Count - 1));
		}
		if (this.mLastPosIndex != this.mCurPosIndex && this.onPosIndexChange != null)
		{
			// The pooled object is passed only when the index falls inside the current pool
			// window; otherwise the object and data arguments are null.
			if (this.mCurPosIndex - this.mCurDataIndex >= 0 && this.mCurPosIndex - this.mCurDataIndex < this.gc.controlList.Count && this.mCurPosIndex >= 0 && this.mCurPosIndex < this.mDataList.Count)
			{
				this.onPosIndexChange(this, this.mCurPosIndex, this.gc.controlList[this.mCurPosIndex - this.mCurDataIndex], this.mDataList[this.mCurPosIndex]);
			}
			else
			{
				this.onPosIndexChange(this, this.mCurPosIndex, null, null);
			}
		}
	}

	public void Scroll(float scrollValue)
	{
		// Before Init the clamped value is only stored, and Init places the target from it later.
		this.mScrollValue = Mathf.Clamp01(scrollValue);
		if (this.mIsInit)
		{
			if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
			{
				this.target.localPosition = this.mInitTopTargetLocalPos + new Vector3(0f, this.mCanMoveMaxLength * scrollValue, 0f);
			}
			else
			{
				this.target.localPosition = this.mInitTopTargetLocalPos + new Vector3(-this.mCanMoveMaxLength * scrollValue, 0f, 0f);
			}
			this.ExChangeGCGameObjectAndUpdateData(false, false);
		}
	}

	/// <summary>
	/// 以第几个数据项触发
	/// </summary>
	/// <param name="index"></param>
	public void Scroll(int index)
	{
		if (this.DataList.Count == 0)
		{
			return;
		}
		// The scroll value is (index + 1) / ShowLines divided by ceil(Count / ShowLines), clamped
		// to 0-1. Index 5 with ShowLines 4 and 20 items gives 1.5 / 5 = 0.3.
		this.mScrollValue = Mathf.Clamp01((float)(index + 1) / (float)this.ShowLines / (float)Mathf.CeilToInt((float)this.DataList.Count * 1f / (float)this.ShowLines));
		if (this.mIsInit)
		{
			if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
			{
				this.target.localPosition = this.mInitTopTargetLocalPos + new Vector3(0f, this.mCanMoveMaxLength * this.mScrollValue, 0f);
			}
			else
			{
				this.target.localPosition = this.mInitTopTargetLocalPos + new Vector3(-this.mCanMoveMaxLength * this.mScrollValue, 0f, 0f);
			}
			this.ExChangeGCGameObjectAndUpdateData(false, false);
		}
	}

	/// <summary>
	/// 强制移动
	/// </summary>
	public void ForceScroll(int index)
	{
		this.mForceMovePos = Vector3.zero;
		if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
		{
			// Offset is ceil(index / PerCount) margins; index 7 with PerCount 3 and margin 100
			// gives 300. LateUpdate applies it on the next frame.
			this.mForceMovePos.y = (float)Mathf.CeilToInt((float)index * 1f / (float)this.gc.PerCount) * 1f * (float)this.GetGCMargin();
		}
		else
		{
			this.mForceMovePos.x = (float)(-Mathf.CeilToInt((float)index * 1f / (float)this.gc.PerCount)) * 1f * (float)this.GetGCMargin();
		}
		this.mIsForceScrollValue = true;
	}

	public void SetForce(Vector3 pos)
	{
		// An absolute local position is turned into an offset from the top position, applied by
		// the next LateUpdate.
		this.mForceMovePos = pos - this.InitTopTargetLocalPos;
		this.mIsForceScrollValue = true;
	}

	public void SetTarget(UIGridContainer gcTarget)
	{
		// Does nothing while gc is still null.
		if (this.gc == null)
		{
			return;
		}
		this.target = gcTarget.transform;
		this.gc = gcTarget;
	}

	public void MoveTarget(Vector3 moveTargetPos, bool isExteralCall = false, bool isImmiSet = false, bool isDestoryItween = false)
	{
		// Optionally removes an iTween on the grid object first, so the tracked tween check below
		// can pass.
		if (isDestoryItween && this.gc.gameObject.GetComponent<iTween>() != null)
		{
			UnityEngine.Object.DestroyImmediate(this.gc.gameObject.GetComponent<iTween>());
		}
		if (this.itween != null && this.itween.isRunning)
		{
			return;
		}
		if (isExteralCall)
		{
			// External targets are clamped into the scroll range, with x negated for horizontal
			// lists.
			if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
			{
				moveTargetPos.y = ((moveTargetPos.y - this.mInitTopTargetLocalPos.y <= this.mCanMoveMaxLength) ? moveTargetPos.y : (this.mCanMoveMaxLength + this.mInitTopTargetLocalPos.y));
				moveTargetPos.y = ((moveTargetPos.y - this.mInitTopTargetLocalPos.y >= this.mCanMoveMinLength) ? moveTargetPos.y : (this.mCanMoveMinLength + this.mInitTopTargetLocalPos.y));
			}
			else
			{
				moveTargetPos.x = ((-moveTargetPos.x + this.mInitTopTargetLocalPos.x <= this.mCanMoveMaxLength) ? moveTargetPos.x : (-this.mCanMoveMaxLength + this.mInitTopTargetLocalPos.x));
				moveTargetPos.x = ((-moveTargetPos.x + this.mInitTopTargetLocalPos.x >= this.mCanMoveMinLength) ? moveTargetPos.x : (-this.mCanMoveMinLength + this.mInitTopTargetLocalPos.x));
			}
		}
		if (isImmiSet)
		{
			this.target.localPosition = moveTargetPos;
		}
		else
		{
			// Local move over 0.3 s with easeOutQuad; completion sends OnComplete to this object.
			iTween.MoveTo(this.target.gameObject, iTween.Hash(new object[]
			{
				"position",
				moveTargetPos,
				"time",
				0.3f,
				"easetype",
				iTween.EaseType.easeOutQuad,
				"islocal",
				true,
				"oncompletetarget",
				base.gameObject,
				"oncomplete",
				"OnComplete"
			}));
			this.itween = this.target.gameObject.GetComponent<iTween>();
		}
	}

	private void PlayConstrainGCEffect()
	{
		Vector3 position = this.target.localPosition - this.mInitTopTargetLocalPos;
		float offset = 0f;
		float momentum = 0f;
		if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
		{
			offset = position.y;
			momentum = this.mMomentum.y;
			// Momentum beyond ±0.01 pushes the snap one margin further in its direction (negated
			// on x). Offset 130, momentum.y 0.5 and margin 100 give 230, which becomes 200;
			// without momentum it becomes 100.
			if (momentum > 0.01f || momentum < -0.01f)
			{
				offset += Mathf.Sign(momentum) * (float)this.mMargin;
			}
		}
		else
		{
			offset = -position.x;
			momentum = this.mMomentum.x;
			if (momentum > 0.01f || momentum < -0.01f)
			{
				offset += -Mathf.Sign(momentum) * (float)this.mMargin;
			}
		}
		offset = (float)Mathf.RoundToInt(offset / (float)this.mMargin) * (float)this.mMargin;
		if (offset > this.mCanMoveMaxLength)
		{
			offset = this.mCanMoveMaxLength;
		}
		if (offset < this.mCanMoveMinLength)
		{
			offset = this.mCanMoveMinLength;
		}
		Vector3 targetPos = this.mInitTopTargetLocalPos;
		if (this.mDir == UIDragPanelOptimise.Arrangement.Vertical)
		{
			targetPos.y += offset;
		}
		else
		{
			targetPos.x += -offset;
		}
		// A handler fills the table for iTween.MoveTo; the move runs only if it returns a non-null
		// tween.
		if (this.onReleaseRefresh != null)
		{
			this.mReleaseHashTable.Clear();
			iTween releaseTween = this.onReleaseRefresh(this, this.target.gameObject, targetPos, this.mReleaseHashTable);
			if (releaseTween != null)
			{
				iTween.MoveTo(this.target.gameObject, this.mReleaseHashTable);
			}
		}
		else
		{
			this.MoveTarget(targetPos, false, false, true);
		}
		// Momentum is cleared so LateUpdate does not keep moving the target after the snap.
		this.mMomentum = Vector3.zero;
	}

	/// <summary>
	/// Receives the iTween "oncomplete" message named in MoveTarget and does nothing.
	/// </summary>
	private void OnComplete()
	{
	}

	public static int GetIndex(GameObject go)
	{
		// Reads the number after the single underscore in the object's name: "item_12" gives 12,
		// while a name with no underscore or with two underscores gives -1. A non-numeric suffix
		// makes Convert.ToInt32 throw.
		string[] parts = go.name.Split(new char[]
		{
			'_'
		});
		if (parts.Length == 2)
		{
			return Convert.ToInt32(parts[1]);
		}
		return -1;
	}

	/// <summary>
	/// CSharpCallLua lets XLua bind Lua functions to this delegate. The index is the data index,
	/// and go is the pooled object that shows it.
	/// </summary>
	[CSharpCallLua]
	public delegate void OnRefresh(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement);

	[CSharpCallLua]
	public delegate void OnPosIndexChange(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement);

	[CSharpCallLua]
	public delegate void OnPosChangeChange(UIDragPanelOptimise dragPanel);

	public delegate void OnDragStart();

	public delegate void OnDragEnd();

    public delegate void OnForceScrollEnd();

	public delegate void OnRefreshEnd();

	public delegate iTween OnReleaseRefresh(UIDragPanelOptimise dragPanel, GameObject srcGO, Vector3 targetPos, Hashtable table);

	public delegate void OnRectDetect(UIDragPanelOptimiseContent content);
}
