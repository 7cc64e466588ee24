/*
 * Turns a long data list into a scrolling NGUI view that only ever holds a small pool of item
 * GameObjects, (ShowLines + 2) * PerCount of them inside a UIGridContainer on the target
 * transform. Begin copies the data, sizes the pool and works out the scrollable range, then clears
 * mIsInit. LateUpdate calls Init every frame until a UICamera exists, and Init places the target
 * and binds the pool. After that, OnPress/OnDrag, leftover momentum, tweens, the scroll bar and
 * Scroll/ForceScroll all move the target. They then call ExChangeGCGameObjectAndUpdateData, which
 * rotates whole rows of pooled objects from one end of gc.controlList to the other and calls
 * onRefresh only for newly exposed data indices. UpdateCurPosIndex, mScrollValue and the scroll
 * bar are all derived from the target's offset from mInitTopTargetLocalPos.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Collections; 
/// <summary>
/// 拖曳ScrollView的面板
/// </summary>
[RequireComponent(typeof(BoxCollider))]
[ExecuteInEditMode()]
public class UIDragPanelDOptimise :IgnoreTimeScale
{
    /// <summary>
    /// Scroll axis. Vertical scrolling adds to the target's y and horizontal scrolling subtracts
    /// from its x, so every horizontal offset below is negated before use.
    /// </summary>
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    /// <summary>
    /// Called each time a pooled object is bound to an element, with the element's index in
    /// DataList (not its pool slot), the object and the element itself.
    /// </summary>
    public delegate void OnRefresh(UIDragPanelDOptimise dragPanel,int index,GameObject go,object dataElement);
    /// <summary>
    /// 重新排序时更新UI数据回调
    /// </summary>
    public OnRefresh onRefresh;

    /// <summary>
    /// Raised by UpdateCurPosIndex when the rounded position index changes; go and dataElement are
    /// null when that index lies outside the currently pooled window.
    /// </summary>
    public delegate void OnPosIndexChange(UIDragPanelDOptimise dragPanel, int index, GameObject go, object dataElement);
    /// <summary>
    /// 数据Index位置改变回调
    /// </summary>
    public OnPosIndexChange onPosIndexChange;

    /// <summary>
    /// Invoked at the end of every OnDrag that reached the drag plane.
    /// </summary>
    public delegate void OnDragCallBack(UIDragPanelDOptimise dragPanel);
    /// <summary>
    /// 拖曳回调
    /// </summary>
    public OnDragCallBack onDragCallBack;

    /// <summary>
    /// Invoked from OnComplete, which MoveTarget registers as the iTween oncomplete handler on this
    /// gameObject.
    /// </summary>
    public delegate void OnITweenFinish(UIDragPanelDOptimise dragPanel);
    /// <summary>
    /// ITween的回调
    /// </summary>
    public OnITweenFinish onITweenFinish;

    /// <summary>
    /// One-shot: MoveTarget clears it and sets it again only for tweened moves, and OnComplete
    /// nulls it after calling it.
    /// </summary>
    public delegate void OnITweenMoveTargetFinish(UIDragPanelDOptimise dragPanel);
    /// <summary>
    /// 移动目标的ITween的回调
    /// </summary>
    public OnITweenMoveTargetFinish onITweenMoveTargetFinish;

    /// <summary>
    /// Set true only around the UpdateCurPosIndex call inside Init, so an onPosIndexChange handler
    /// can read IsInitSetPosIndexChange to tell the initial report from ones caused by scrolling.
    /// </summary>
    private bool mIsInitSetPosIndexChange = false;
    /// <summary>
    /// Scollview是否在初始化时设置中心索引对应的回调
    /// </summary>
    public bool IsInitSetPosIndexChange
    {
        get { return mIsInitSetPosIndexChange; }
        set { mIsInitSetPosIndexChange = value; }
    }

    /// <summary>
    /// Replaces the default snap tween in PlayConstrainGCEffect. The handler fills the given
    /// Hashtable with iTween.MoveTo arguments and returns non-null to have them played; returning
    /// null means no snap move happens.
    /// </summary>
    public delegate iTween OnReleaseRefresh(UIDragPanelDOptimise dragPanel,GameObject srcGO, Vector3 targetPos,Hashtable table);
    /// <summary>
    /// 引爆中心回调
    /// </summary>
    public OnReleaseRefresh onReleaseRefresh;

    /// <summary>
    /// Raised from LateUpdate whenever the target's local position on the scroll axis differs from
    /// the value seen last time.
    /// </summary>
    public delegate void OnPosChangeChange(UIDragPanelDOptimise dragPanel);
    ///<summary>
    ///ScrollView位置发生变化回调
    ///</summary>
    public OnPosChangeChange onPosChangeChange;
    /// <summary>
    /// 拖曳效果
    /// </summary>
    public enum DragEffectType
    {
        /// <summary>
        /// On release, None falls through to the same snapping branch as ConstrainGC, and it gets
        /// no momentum glide in LateUpdate.
        /// </summary>
        None,
        /// <summary>
        /// Keeps gliding with mMomentum in LateUpdate, and NGUI springs the target back inside the
        /// panel bounds.
        /// </summary>
        Momentum,
        /// <summary>
        /// Snaps to the nearest whole multiple of the grid margin with an iTween on release.
        /// </summary>
        ConstrainGC,
        /// <summary>
        /// Glides with momentum like Momentum, but on release tweens back to initPosXorY or
        /// endPosXorY if the target passed either; disabled while endPosXorY is 0.
        /// </summary>
        MonentumUseEndPos,
    }
    /// <summary>
    /// 拖曳效果
    /// </summary>
    [SerializeField, HideInInspector]
    public DragEffectType mDragEffect = DragEffectType.Momentum;

    /// <summary>
    /// 内容不足以滚动时禁止拖曳
    /// </summary>
    public bool isDisableIfNotFull = true;

    /// <summary>
    /// Change through Dir rather than directly, so that the grid container's arrangement and
    /// margins follow.
    /// </summary>
    [HideInInspector][SerializeField] Arrangement mDir = Arrangement.Vertical;

    /// <summary>
    /// Scales how much drag movement feeds mMomentum. Each drag step lerps mMomentum 0.67 of the
    /// way toward mMomentum + offset * 0.01 * momentumAmount, so at 35 a 10-unit step adds 10 *
    /// 0.35 * 0.67 = 2.345.
    /// </summary>
    public float momentumAmount = 35f;

    /// <summary>
    /// 开始/结尾留白
    /// </summary>
    public Vector3 edgeDeltaPos0 = Vector3.zero;
    /// <summary>
    /// The scroll-axis component of edgeDeltaPos0 becomes mCanMoveMinLength and the lowest allowed
    /// position index, and that of edgeDeltaPos1 is added to mCanMoveMaxLength, giving extra travel
    /// at each end.
    /// </summary>
    public Vector3 edgeDeltaPos1 = Vector3.zero;

    /// <summary>
    /// Rows visible at once; the pool holds two more rows than this so partially visible rows at
    /// both edges stay filled.
    /// </summary>
    [SerializeField,HideInInspector] int mShowLines = 1;

    /// <summary>
    /// 目标Object
    /// </summary>
    public Transform target;

    /// <summary>
    /// 进度条
    /// </summary>
    public UIScrollBar scrollBar;
    /// <summary>
    /// Read only in Awake to subscribe OnDragScrollBar to the scroll bar's onChange; changing it
    /// later has no effect.
    /// </summary>
    public bool isScrollBarDragEnable = false;
    /// <summary>
    /// Reset to true by each Begin and set false there when isDisableIfNotFull is on and the
    /// content does not exceed the view. It gates OnDrag, the motion part of LateUpdate and
    /// ForceScroll.
    /// </summary>
    private bool isCanDrag = true;

    /// <summary>
    /// scrollView数据
    /// </summary>
    List<object> mDataList = new List<object>();

    /// <summary>
    /// 是否允许拖曳
    /// </summary>
    public bool isEnableDrag = true;
    /// <summary>
    /// 数据对应的ID
    /// </summary>
    string mID = string.Empty;

    /// <summary>
    /// Begin compares the incoming id with this value; any difference makes the next Init do a full
    /// reset and rebind.
    /// </summary>
    public string ID
    {
        get { return mID; }
        set { mID = value; }
    }

    /// <summary>
    /// 所属面板
    /// </summary>
    [HideInInspector][SerializeField] UIPanel mPanel;


    public UIPanel Panel
    {
        get { return mPanel; }
        set { mPanel = value; }
    }

    /// <summary>
    /// 用于检测的碰撞区域
    /// </summary>
    BoxCollider mBoxCollider;

    /// <summary>
    /// Plane the touch ray is cast onto while dragging; it passes through the last UICamera hit
    /// point and faces the panel's back direction.
    /// </summary>
    Plane mPlane;
    /// <summary>
    /// Last point hit on mPlane; the first drag event after a press only records it, so that event
    /// does not jump the target.
    /// </summary>
    Vector3 mLastPos;
    bool mPressed = false;
    Vector3 mMomentum = Vector3.zero;
    float mScroll = 0f;
    /// <summary>
    /// Fraction of mCanMoveMaxLength the target has travelled, normally 0 to 1; recomputed from the
    /// target position on every pool update.
    /// </summary>
    public float mScrollValue;
    Bounds mBounds;
    int mTouchID = 0;
    bool mStarted = false;
    /// <summary>
    /// Axis mask set in Awake during play: (0,1,0) for vertical or (1,0,0) for horizontal. Drag
    /// offsets are scaled by it in the target's local space, so movement across the scroll axis is
    /// dropped.
    /// </summary>
    Vector3 scale = Vector3.zero;
    /// <summary>
    /// LateUpdate compares the target against this to raise onPosChangeChange. Init adds
    /// Vector3.one after a reset so the next comparison differs and the callback fires once.
    /// </summary>
    Vector3 mLastTargetPos;

    // 是否强制初始化刷新
    bool isForceInitRefresh = false;

    /// <summary>
    /// Target local position at scroll value 0; every offset, scroll value and index in this class
    /// is measured from it.
    /// </summary>
    public Vector3 InitTopTargetLocalPos
    {
        get { return mInitTopTargetLocalPos; }
        set { mInitTopTargetLocalPos = value; }
    }

    // 滚动初始位置
    public float initPosXorY;
    /// <summary>
    /// A non-zero value overrides the scroll-axis component of the start position, while zero keeps
    /// the value computed in Awake. Either way the target is moved there at once. MonentumUseEndPos
    /// also uses it as one travel limit.
    /// </summary>
    public float InitPosXorY
    {
        get { return initPosXorY; }
        set {
            initPosXorY = value;

            if (!Mathf.Approximately(initPosXorY, 0))
            {
                if (mDir == Arrangement.Vertical)
                {
                    mInitTopTargetLocalPos.y = initPosXorY;
                }
                else
                {
                    mInitTopTargetLocalPos.x = initPosXorY;
                }
            }

            target.localPosition = mInitTopTargetLocalPos;
        }
    }
    // 滚动结束位置
    public float endPosXorY;

    // GridContainer
    [SerializeField, HideInInspector] UIGridContainer gc;
    /// <summary>
    /// Setting this does not update target; Begin and SetTarget change both together.
    /// </summary>
    public UIGridContainer Gc
    {
        get { return gc; }
        set { gc = value; }
    }

    /// <summary>
    /// 方向
    /// </summary>
    public Arrangement Dir
    {
        get
        {
            return mDir;
        }

        set
        {
            if (mDir == value) return;
            mDir = value;

            // The container is laid out across the scroll axis, so vertical scrolling makes it
            // fill rows horizontally and the reverse. A zero margin on the scroll axis is raised
            // to 1 because that margin is later used as a divisor.
            if (gc != null)
            {
                if (mDir == Arrangement.Vertical)
                {
                    gc.Dir = UIGridContainer.Arrangement.Horizontal;

                    if (gc.VerMargin == 0)
                        gc.VerMargin = 1;
                }
                else
                {
                    gc.Dir = UIGridContainer.Arrangement.Vertical;

                    if (gc.HorMargin == 0)
                        gc.HorMargin = 1;
                }
            }
        }
    }
    /// <summary>
    /// 拖曳效果
    /// </summary>
    public DragEffectType DragEffect
    {
        get
        {
            return mDragEffect;
        }

        set
        {
            mDragEffect = value;
        }
    }

    /// <summary>
    /// 显示行数
    /// </summary>
    public int ShowLines
    {
        get
        {
            return mShowLines;
        }

        set
        {
            // Values below 1 are clamped to 1, so the pool always has at least three rows.
            if (mShowLines == value)
                return;

            mShowLines = Mathf.Clamp(value, 1, int.MaxValue);
        }
    }
    /// <summary>
    /// 得到ScrollBar的滚动值
    /// </summary>
    public float ScrollValue
    {
        get
        {
            return mScrollValue;
        }

        set
        {
            mScrollValue = value;
        }
    }
    /// <summary>
    /// 数据集
    /// </summary>
    public List<object> DataList
    {
        get
        {
            return mDataList;
        }

        // Replaces the list reference directly, whereas Begin copies elements into the existing
        // list and recomputes the ranges.
        set
        {
            mDataList = value;
        }
    }
    // 是否在拖曳结束播放ConstrainGC特效时重置位置
    bool mIsResetPosInEffectGC = true;
    /// <summary>
    /// 正在显示的位置Index
    /// </summary>
    public int CurPosIndex
    {
        get
        {
            return mCurPosIndex;
        }
        // Clamps the index between the edgeDeltaPos0 row and the last data index, then tweens the
        // target to index * margin from the start. With VerMargin 100 and 10 items, a value of 12
        // becomes 9 and the target heads to start y + 900.
        set
        {
            if (mDir == Arrangement.Vertical)
            {
                value = Mathf.Max(0 + Mathf.RoundToInt(edgeDeltaPos0.y / gc.VerMargin), Mathf.Clamp(value, 0 + Mathf.RoundToInt(edgeDeltaPos0.y / gc.VerMargin), mDataList.Count - 1));
            }
            else
            {
                value = Mathf.Max(0 - Mathf.RoundToInt(edgeDeltaPos0.x / gc.HorMargin), Mathf.Clamp(value, 0 - Mathf.RoundToInt(edgeDeltaPos0.x / gc.HorMargin), mDataList.Count - 1));
            }


            if (mCurPosIndex == value)
                return;

            // While a tween runs the request is dropped without storing the index.
            if (itween != null && itween.isRunning)
                return;

            mCurPosIndex = value;

            Vector3 pos = mInitTopTargetLocalPos;
            if (mDir == Arrangement.Vertical)
                pos.y += mCurPosIndex * gc.VerMargin;
            else
                pos.x += -mCurPosIndex * gc.HorMargin;

            MoveTarget(pos);

            // Stores the tween MoveTarget just added so later isRunning checks can see it.
            itween = target.GetComponent<iTween>();
        }
    }

    void Awake()
    {
        // In the editor, a UIPanel is added if the object has none, because this component clips
        // through a panel.
        if (mPanel == null && !Application.isPlaying && gameObject.GetComponent<UIPanel>() == null)
        {
            mPanel = gameObject.AddComponent<UIPanel>();
        }

        if (target != null)
            gc = target.GetComponent<UIGridContainer>();

        // Without a container on the target, a default structure is built: a child "gc" holding an
        // empty "Template", one item per line and a vertical margin of 1.
        if (gc == null)
        {
            GameObject gcGO = new GameObject("gc");
            gcGO.transform.parent = transform;
            gcGO.transform.localPosition = Vector3.zero;
            gcGO.transform.localRotation = Quaternion.identity;
            gcGO.transform.localScale = Vector3.one;
            gc = Util_Component.AddComponent<UIGridContainer>(gcGO);
            target = gcGO.transform;

            GameObject tempGO = new GameObject("Template");
            tempGO.transform.parent = gcGO.transform;
            tempGO.transform.localPosition = Vector3.zero;
            tempGO.transform.localRotation = Quaternion.identity;
            tempGO.transform.localScale = Vector3.one;

            gc.Template = tempGO;
            gc.PerCount = 1;
            gc.VerMargin = 1;

            NGUITools.SetLayer(gc.gameObject, LayerMask.NameToLayer("NGUILayer"));
        }

        // 如果在运行情况下, 设定锚定位置为0
        if (Application.isPlaying)
        {
            if (mDir == Arrangement.Vertical)
                target.localPosition = new Vector3(target.localPosition.x, 0, target.localPosition.z);
            else
                target.localPosition = new Vector3(0, target.localPosition.y, target.localPosition.z);
        }

        // Provisional start position; during play it is recomputed below from the panel's clip
        // region.
        mInitTopTargetLocalPos = target.localPosition;

        transform.localScale = Vector3.one;


        mBoxCollider = transform.GetComponent<BoxCollider>();

        if (mPanel == null)
            FindPanel();

        if (mPanel.clipping == UIDrawCall.Clipping.None)
            mPanel.clipping = UIDrawCall.Clipping.SoftClip;

        if (Application.isPlaying)
        {
            // Only the template is enabled here, so the bounds measured next cover a single item.
            // It is disabled again after the start position is computed.
            gc.MaxCount = 0;
            gc.Template.SetActive(true);
            gc.Template.transform.localPosition = Vector3.zero;

            if (mPanel == null)
                FindPanel();

            mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);

            if (mDir == Arrangement.Vertical)
            {
                // The start y is the offset between the clip centre and the template's bounds
                // centre, plus half the clip height minus the template's half height. For a clip
                // of height 400 centred at 0 and a template centred at 0 with half-height 50, that
                // is 0 + 200 - 50 = 150.
                scale = new Vector3(0f, 1f, 0f);

                mInitTopTargetLocalPos.y = 0;

                mInitTopTargetLocalPos.y += mPanel.finalClipRegion.y - mBounds.center.y;
                mInitTopTargetLocalPos.y += mPanel.finalClipRegion.w / 2f - mBounds.extents.y;
            }
            else
            {
                // Mirror of the vertical case on x, but the half-size difference is subtracted,
                // placing the start toward the left side of the clip region.
                scale = new Vector3(1f, 0f, 0f);

                mInitTopTargetLocalPos.x = 0;

                mInitTopTargetLocalPos.x += mPanel.finalClipRegion.x - mBounds.center.x;
                mInitTopTargetLocalPos.x -= mPanel.finalClipRegion.z / 2f - mBounds.extents.x;
            }

            gc.Template.SetActive(false);

            if (!Mathf.Approximately(initPosXorY, 0))
            {
                if (mDir == Arrangement.Vertical)
                {
                    mInitTopTargetLocalPos.y = initPosXorY;
                }
                else
                {
                    mInitTopTargetLocalPos.x = initPosXorY;
                }
            }

            target.localPosition = mInitTopTargetLocalPos;


            // Lets dragging the bar's thumb move the list as well as showing its position.
            if (isScrollBarDragEnable && scrollBar != null)
                EventDelegate.Add(scrollBar.onChange, OnDragScrollBar);

            if (scrollBar != null)
            {
                // The foreground starts covering the whole background; Init sets a real barSize
                // once the data is known.
                scrollBar.foregroundWidget.transform.localPosition = scrollBar.backgroundWidget.transform.localPosition;
                scrollBar.foregroundWidget.width = scrollBar.backgroundWidget.width;
                scrollBar.foregroundWidget.height = scrollBar.backgroundWidget.height;
            }
        }
    }

    void OnDragScrollBar()
    {
        // Ignored until Init has placed the target and bound the pool.
        if (!mIsInit)
            return;

        if (mDir == Arrangement.Vertical)
        {
            // UIProgressBar.current is the bar raising onChange; its value maps linearly onto 0 to
            // mCanMoveMaxLength of travel.
            target.localPosition = mInitTopTargetLocalPos + new Vector3(0, UIProgressBar.current.value * mCanMoveMaxLength, 0);
        }
        else
        {
            target.localPosition = mInitTopTargetLocalPos + new Vector3(-UIProgressBar.current.value * mCanMoveMaxLength, 0, 0);
        }

        mScrollValue = UIProgressBar.current.value;
        ExChangeGCGameObjectAndUpdateData();
    }

    // Callers that name no line count keep the one set on the component (mShowLines).
    public void Begin<T>(List<T> dataList, OnRefresh onRefreshCallBack)
    {
        Begin(dataList, onRefreshCallBack, mShowLines);
    }

    /// <summary>
    /// 开始
    /// </summary>
    public void Begin<T>(List<T> dataList, OnRefresh onRefreshCallBack, int showLiines, int id = 0, float scrollValue = 0, UIGridContainer gcTarget = null,OnPosIndexChange onPosIndexChangeCallBack = null,OnPosChangeChange posChangeChange = null,bool mIsResetPosInEffectGC = true,bool isInitConstrainTargetToBounds = false,OnDragCallBack dragCallBack = null,OnITweenFinish itweenFinishCallBack = null,bool isforceInitRefresh = false)
    {
        // The numeric id is turned into a string. Because the stored ID starts empty, the first
        // Begin with any id forces a full refresh.
        Begin(dataList, onRefreshCallBack, showLiines, id.ToString(), scrollValue, gcTarget,onPosIndexChangeCallBack,posChangeChange,mIsResetPosInEffectGC,isInitConstrainTargetToBounds,dragCallBack,itweenFinishCallBack, isforceInitRefresh);
    }

    // 初始化重置移动位置
    bool mIsInitConstrainTargetToBounds = false;
    /// <summary>
    /// 开始
    /// </summary>
    public void Begin<T>(List<T> dataList, OnRefresh onRefreshCallBack, int showLiines, string id, float scrollValue = 0, UIGridContainer gcTarget = null,OnPosIndexChange onPosIndexChangeCallBack = null,OnPosChangeChange posChangeChange = null,bool isResetPosInEffectGC = true,bool isInitConstrainTargetToBounds = false,OnDragCallBack dragCallBack = null,OnITweenFinish itweenFinishCallBack = null,bool isforceInitRefresh = false)
    {
        // Begin only records data and settings and recomputes the ranges; binding and placement
        // wait for Init in the next LateUpdate, since mIsInit is cleared below.
        if (gcTarget != null)
        {
            gc = gcTarget;
            target = gcTarget.transform;
        }

        mIsInitConstrainTargetToBounds = isInitConstrainTargetToBounds;

        curDataCountOnlyShow = dataList.Count;

        // Read after a new gcTarget is adopted so the margin comes from the container that will
        // actually be scrolled.
        mMargin = GetGCMargin();

        // 如果是Forece更新Refersh,或者ID变化了,则强制重置ID
        if(isforceInitRefresh || mID != id)
        {
            isForceInitRefresh = true;
        }
        mID = id;

        mShowLines = showLiines;

        // Makes LateUpdate run Init again for the new data.
        mIsInit = false;

        isCanDrag = true;

        mIsResetPosInEffectGC = isResetPosInEffectGC;
        if (scrollBar!=null)
            scrollBar.gameObject.SetActive(true);
        onRefresh = onRefreshCallBack;

        onPosIndexChange = onPosIndexChangeCallBack;

        onPosChangeChange = posChangeChange;

        onDragCallBack = dragCallBack;
        onITweenFinish = itweenFinishCallBack;
        // 判定数据列表长度是否发生变化,如果发生变化,则强制刷新
        if(mDataList.Count == dataList.Count)
        {
            // Only the count is compared, so a same-length list with new contents is not treated
            // as changed unless the id differs or isforceInitRefresh is passed.
            mDataListChange = false;
        }
        else
        {
            mDataListChange = true;
        }

        // Elements are copied, so later changes to the caller's list do not reach the panel until
        // the next Begin.
        mDataList.Clear();

        mScrollValue = Mathf.Clamp01(scrollValue);

        for (int i=0;i<dataList.Count;i++)
        {
            T item = dataList[i];
            mDataList.Add(item);
        }

        if (mPanel == null)
            FindPanel();

        // Pool size, for example ShowLines 4 and PerCount 3 give (4 + 2) * 3 = 18 objects.
        int maxCount = (mShowLines + 2) * gc.PerCount;

        gc.MaxCount = maxCount;

        // First data index the pool can start at: the count rounded up to a whole row, minus the
        // pool size. With 20 items, PerCount 3 and a pool of 18 this is 20 + 1 - 18 = 3. It goes
        // negative when the data is smaller than the pool.
        mEdgeDataIndex = mDataList.Count % gc.PerCount == 0 ? mDataList.Count - maxCount : mDataList.Count + (gc.PerCount - mDataList.Count % gc.PerCount) - maxCount;

        mCanMoveMinLength = 0;

        mCanMoveMinLength += mDir == Arrangement.Vertical ? edgeDeltaPos0.y : edgeDeltaPos0.x;

        // Travel needed to reveal the last row: the number of rows beyond ShowLines, times the
        // margin. With 20 items, PerCount 3, ShowLines 4 and margin 100, ceil(6.67 - 4) = 3 gives
        // 300; with 18 items it is (6 - 4) * 100 = 200.
        mCanMoveMaxLength = mDataList.Count % gc.PerCount == 0 ? (mDataList.Count / gc.PerCount - mShowLines) * mMargin : Mathf.CeilToInt(mDataList.Count * 1f / gc.PerCount - mShowLines) * mMargin;

        mCanMoveMaxLength += mDir == Arrangement.Vertical ? edgeDeltaPos1.y : edgeDeltaPos1.x;

        // A range of 0 or less means everything fits, so dragging is switched off and the bar
        // hidden.
        if(isDisableIfNotFull && mCanMoveMaxLength <= 0)
        {
            isCanDrag = false;

            if (scrollBar!=null)
                scrollBar.gameObject.SetActive(false);
        }
   }

	private void Init()
	{
		// Waits for UICamera.currentCamera, because the drag plane is built from the camera and
		// the last hit point. Once mIsInit is set, later calls return at once.
		if (!mIsInit && UICamera.currentCamera != null)
		{
			if (mPanel == null)
				FindPanel();

			// Any spring or tween left over from earlier content is stopped so it cannot move the
			// target after the reset.
			SpringPosition sp = target.GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;

            // 目标物体上存在iTween,则需要清空
            iTween itw = target.GetComponent<iTween>();
            if(itw != null)
            {
                DestroyImmediate(itw);
            }
            itw = null;
				

			// Create the plane to drag along
			Transform trans = UICamera.currentCamera.transform;
            mPlane = new Plane((mPanel != null) ? mPanel.cachedTransform.rotation * Vector3.back : trans.rotation * Vector3.back, UICamera.lastHit.point);


            // 不是相同数据，数据状态发生变化,可能是加载了其他数据，则需要重置滚动参数了，否则会冲突。
            if (mDataListChange || isForceInitRefresh)
            {
                // Setting both indices to -1 makes the UpdateCurPosIndex call below always report
                // a change.
                mLastPosIndex = -1;

                mCurPosIndex = -1;

                mLastTargetPos += Vector3.one;


                if (scrollBar != null && isCanDrag)
                {
                    // Bar size is the visible share of the data, floored at 0.125. With ShowLines
                    // 4, PerCount 3 and 60 items it is 12 / 60 = 0.2.
                    float n = mShowLines * gc.PerCount * 1f / mDataList.Count;

                    scrollBar.barSize = Mathf.Max(0.125f, n);
                }

                isForceInitRefresh = false;

                // The pool is first bound from data index 0 before the target moves to the stored
                // scroll value.
                mCurDataIndex = 0;
            
                // 更新GameObject
                ExChangeGCGameObjectAndUpdateData(true);

                // 设定第一次参数后，由滚动都会计算得到
                // 设定数据的滚动值
                mScrollValue = Mathf.Clamp(mScrollValue,0f,1f);


                // When dragging is off, the target stays at the start, whatever scroll value was
                // passed to Begin.
                if (isCanDrag)
                {
                    if (mDir == Arrangement.Vertical)
                    {
                        target.localPosition = mInitTopTargetLocalPos + new Vector3(0, mScrollValue * mCanMoveMaxLength, 0);
                    }
                    else
                    {
                        target.localPosition = mInitTopTargetLocalPos + new Vector3(-mScrollValue * mCanMoveMaxLength, 0, 0);
                    }
                }
                else
                {
                    target.localPosition = mInitTopTargetLocalPos;
                }
                
                // Rounds the restored offset to a whole cell and clamps it to the range. With
                // margin 100, max 300 and scroll value 0.37, the offset 111 becomes 100.
                if (mDragEffect == DragEffectType.ConstrainGC && mIsResetPosInEffectGC)
                {
                    float pos = mDir == Arrangement.Vertical ? target.localPosition.y - mInitTopTargetLocalPos.y : -target.localPosition.x + mInitTopTargetLocalPos.x;

                    pos = Mathf.RoundToInt(pos / mMargin) * mMargin;

                    if (pos > mCanMoveMaxLength)
                    {
                        pos = mCanMoveMaxLength;
                    }
                    if (pos < mCanMoveMinLength)
                    {
                        pos = mCanMoveMinLength;
                    }

                    Vector3 targetPos = mInitTopTargetLocalPos;
                    if (mDir == Arrangement.Vertical)
                    {
                        targetPos.y += pos;
                    }
                    else
                    {
                        targetPos.x += -pos;
                    }

                    target.localPosition = targetPos;
                }

                // The following pass, with isForceUpdateGCItemPos true, rebinds the pool for
                // wherever the target ended up, even if the first visible data index did not
                // change.
                if(mIsInitConstrainTargetToBounds)
                {
                    mPanel.ConstrainTargetToBounds(target, ref mBounds, true);
                }

               // 更新GameObject
               ExChangeGCGameObjectAndUpdateData(false, true);
            }
            else
            {
                // With unchanged data the pool is rebound at the current window without moving the
                // target.
                ExChangeGCGameObjectAndUpdateData(true);
            }

            // The flag stays true only for the duration of this one index update.
            mIsInitSetPosIndexChange = true;

            // 更新玩家数据索引
            UpdateCurPosIndex();

            mIsInitSetPosIndexChange = false;

            // 初始化完成
            mIsInit = true;

			// Init leaves mScroll at zero.
			mScroll = 0f;
		}
	}

    /// <summary>
    /// 得到剪裁区域
    /// </summary>
    /// <returns></returns>
    float GetfinalClipRegion()
    {
        // finalClipRegion holds centre x, centre y, width and height, so w is the height and z the
        // width.
        if(mDir == Arrangement.Vertical)
        {
            return mPanel.finalClipRegion.w;
        }
        else
        {
            return mPanel.finalClipRegion.z;
        }
    }

    /// <summary>
    /// 得到GC间隔
    /// </summary>
    /// <returns></returns>
    int GetGCMargin()
    {
        // Spacing of one row along the scroll axis; it is used as a divisor in the index and snap
        // maths.
        if (mDir == Arrangement.Vertical)
        {
            return gc.VerMargin;
        }
        else
        {
            return gc.HorMargin;
        }
    }

    /// <summary>
    /// 查找绑定的拖动面板
    /// </summary>
	void FindPanel()
	{
		// Searches from the target for its panel; with false it does not create one when none is
		// found.
		mPanel = (target != null) ? UIPanel.Find(target.transform, false) : null;
	}

    /// <summary>
    /// 查找滚动版使用的碰撞框
    /// </summary>
	void FindBoxCollider()
	{
        // The collider is looked up only when none is cached.
        if(mBoxCollider == null)
        {
            mBoxCollider = transform.GetComponent<BoxCollider>();
        }
	}

    /// <summary>
    /// 响应OnPress
    /// </summary>
    /// <param name="pressed"></param>
	public void OnPress (bool pressed)
	{
        // NGUI sends OnPress to the collider's object. Presses are ignored entirely while drag is
        // disabled.
        if(!isEnableDrag)
        {
            return;
        }

		if (enabled && NGUITools.GetActive(gameObject) && target != null)
		{
			if (pressed)
			{
                // Only the first finger is tracked; other touches are ignored until that touch ID
                // is released.
                if (!mPressed )
				{
                    mTouchID = UICamera.currentTouchID;
					mMomentum = Vector3.zero;

					mPressed = true;
					mStarted = false;
					mScroll = 0f;

					if (mPanel == null)
						FindPanel();

                    // Bounds are refreshed at press time so the release code measures against
                    // current content.
                    mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);

					SpringPosition sp = target.GetComponent<SpringPosition>();
					if (sp != null) sp.enabled = false;

					Transform trans = UICamera.currentCamera.transform;
                    mPlane = new Plane((mPanel != null) ? mPanel.cachedTransform.rotation * Vector3.back : trans.rotation * Vector3.back, UICamera.lastHit.point);
					
					// 如果曳效果为方框限制型
					if(mDragEffect == DragEffectType.ConstrainGC || mDragEffect == DragEffectType.MonentumUseEndPos)
					{
						// 不管是拖曳效果限制还是动量效果限制
						// 按下拖曳,就停此上一个的效果移动
						
						iTween itw = target.GetComponent<iTween>();
                        // For snapping effects, a running snap tween is destroyed so the finger
                        // takes over immediately.
                        if(itw != null)
                        {
                            DestroyImmediate(itw);
                        }
                        itw = null;
					}

                    mPressPosIndex = mCurPosIndex;
				}
			}
			// 如果抬起手指是同一个Id,
            else if (mPressed && mTouchID == UICamera.currentTouchID)
			{
				// Only the release of the touch that started the drag ends it.
				mPressed = false;

                // 决定拖曳效果
                mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);

				// With immediate false, NGUI animates the target back inside the clip region with
				// a SpringPosition when it is out of bounds.
				if (mDragEffect == DragEffectType.Momentum)
				{
					// ScrollView将根据拖拽范围限制玩家移动
					mPanel.ConstrainTargetToBounds(target, ref mBounds, false);
				}
				else if(mDragEffect == DragEffectType.MonentumUseEndPos)
				{
					// With endPosXorY at 0 the release does nothing, leaving LateUpdate's momentum
					// to finish the motion.
					if (Mathf.Approximately(endPosXorY, 0))
					{
						return;
					}

					Vector3 targetPos = target.localPosition;

					// Horizontally, endPosXorY is the lowest x and initPosXorY the highest. For
					// example, with limits -500 and 0, a release at x -620 tweens the target to
					// -500. Inside the limits the method returns without moving.
					if (mDir == Arrangement.Horizontal)
					{
						if(targetPos.x < endPosXorY)
						{
							targetPos.x = endPosXorY;
						}
						else if(targetPos.x > initPosXorY)
						{
							targetPos.x = initPosXorY;
						}
						else 
						{
							return;
						}
					}
					else if(mDir == Arrangement.Vertical)
					{
						// Vertically the roles swap: endPosXorY is the highest y and initPosXorY
						// the lowest. A position past either is tweened back to it with any
						// running tween destroyed first.
						if(targetPos.y > endPosXorY)
						{
							targetPos.y = endPosXorY;
						}
						else if(targetPos.y < initPosXorY)
						{
							targetPos.y = initPosXorY;
						}
						else
						{
							return;	
						}
					}

					// 单纯的使用惯性效果
					// 基础锚点滚动到startPos位置
					MoveTarget(targetPos, false, false, true);
				}
				else
				{
					// 开始/结尾吸附效果
					PlayConstrainGCEffect();
				}
			}
		}
	}

    int mPressPosIndex = 0;
    /// <summary>
    /// Public copy of the data count passed to the last Begin.
    /// </summary>
    public int curDataCountOnlyShow = 0;
    /// <summary>
    /// Index before the latest UpdateCurPosIndex, used to detect changes.
    /// </summary>
    int mLastPosIndex = -1;
    /// <summary>
    /// Rounded number of margins the target has travelled, clamped to the data range. It is -1
    /// until Init, then indexes DataList.
    /// </summary>
    int mCurPosIndex = -1;

    /// <summary>
    /// 触摸起始点到现在手指的拖动方向
    /// </summary>
    /// <param name="delta"></param>
	public void OnDrag (Vector2 delta)
	{
        // Drags before Init, with no data, or with dragging switched off are dropped.
        if(!mIsInit)
        {
            return;
        }

        if (!isCanDrag)
            return;

        if (mDataList.Count == 0)
            return;

        if(!isEnableDrag)
        {
            return;
        }

		if (mPressed && enabled && NGUITools.GetActive(gameObject) && target != null)
		{
		    // Lets NGUI suppress a click when the touch moved beyond its drag threshold.
		    UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;
			
			Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
			
			float dist = 0f;
			
			// The screen touch is projected onto the drag plane, so the target follows the finger
			// in the panel's plane.
			if (mPlane.Raycast(ray, out dist))
			{
				Vector3 currentPos = ray.GetPoint(dist);
				
				Vector3 offset = currentPos - mLastPos;
				
				mLastPos = currentPos;
				
				// The first event after a press has no previous point, so its offset is zeroed.
				if (!mStarted)
				{
					mStarted = true;
					offset = Vector3.zero;
				}
				
				// The offset is taken into target space, masked to the scroll axis and turned back
				// into world space, so the target moves along one axis only.
				if (offset.x != 0f || offset.y != 0f)
				{
					offset = target.InverseTransformDirection(offset);
					//如果是1则保留，是0则变为0不保留拖动方向
					offset.Scale(scale);
					//世界坐标系转化
					offset = target.TransformDirection(offset);
				}
				// Momentum is blended rather than replaced, smoothing out jittery drag steps.
				mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * ( 0.01f * momentumAmount), 0.67f);

				// 移动按钮
				target.position += offset;

                // 移动按钮后顺带进行Gc数量重置，及数据更新
                ExChangeGCGameObjectAndUpdateData();

                // 更新显示位置索引
                UpdateCurPosIndex();
                
                // Called after the pool and index have caught up with the new position.
                if(onDragCallBack != null)
                {
                    onDragCallBack(this);
                }
			}
		}
	}

    /// <summary>
    /// 在物体老化显示更新一次
    /// </summary>
	void LateUpdate ()
	{
        // Init is retried here until a UICamera is available and the data is bound.
        Init();

        if (!mIsInit)
        {
            return;
        }

        if (!isCanDrag)
            return;

        // Uses the base class's real-time frame delta so the glide is independent of
        // Time.timeScale.
        float delta = UpdateRealTimeDelta();

        if (target == null)
            return;
        
        // 如果用户拖动,不需要弹动效果,一般是拖曳层次
        if (mPressed)
		{
			// While a finger is down, no spring may fight the drag.
			SpringPosition sp = target.GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
			mScroll = 0f;
		}
		// 如果用户离手则需要弹动效果,柔性弹动
		else if (!Mathf.Approximately(mScroll,0) || mMomentum.magnitude > 0.0001f)
		{
			// mMomentum is nudged against mScroll along the scroll axis, and mScroll is eased
			// toward zero.
			mMomentum += scale * (-mScroll * 0.05f);
			mScroll = NGUIMath.SpringLerp(mScroll, 0f, 20f, delta);

			if( mMomentum.magnitude > 0.0001f)
			{
				if (mPanel == null)
					FindPanel();

				if (mPanel != null)
				{
					// Only the momentum effects glide; SpringDampen returns this frame's movement
					// and decays mMomentum.
					if (mDragEffect == DragEffectType.Momentum || mDragEffect == DragEffectType.MonentumUseEndPos)
					{
						// 移动按钮
						target.position += NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
						mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);
									 	
						// When the target is already inside the bounds, a leftover spring is
						// switched off.
						if (!mPanel.ConstrainTargetToBounds(target, ref mBounds, false))
						{
							SpringPosition sp = target.GetComponent<SpringPosition>();
							if (sp != null) sp.enabled = false;
						}

                        // 移动按钮后顺带进行Gc数量重置，及数据更新
                        ExChangeGCGameObjectAndUpdateData();

                        // 更新显示位置索引
                        UpdateCurPosIndex();
						// During a glide the rest of LateUpdate, including the position callback
						// and the forced scroll, waits until momentum has faded.
						return;
					}
				}
			}
			else
			{
				mScroll = 0f;
			}
		}

        // A running tween moves the target without drag events, so the index and pool are kept in
        // step here.
        if (itween != null && itween.isRunning)
        {
            UpdateCurPosIndex();

            ExChangeGCGameObjectAndUpdateData();
        }

        // Fires at most once per frame, and only when the scroll-axis coordinate changed.
        if (onPosChangeChange != null)
        {
            if (mDir == Arrangement.Vertical)
            {
                if (mLastTargetPos.y != target.localPosition.y)
                {
                    mLastTargetPos.y = target.localPosition.y;

                    onPosChangeChange(this);
                }
            }
            else
            {
                if (mLastTargetPos.x != target.localPosition.x)
                {
                    mLastTargetPos.x = target.localPosition.x;

                    onPosChangeChange(this);
                }
            }
        }

        // 如果强制设定值
        if (mIsForceScrollValue)
        {
            // Applies a ForceScroll request here, after Init has had its chance to run this frame.
            mIsForceScrollValue = false;

            // Any tween still moving the target is stopped so it does not override the forced
            // position.
            iTween.Stop(target.gameObject);

            if (mDir == Arrangement.Vertical)
            {
                target.localPosition = mInitTopTargetLocalPos + mForceMovePos;
            }
            else
            {
                target.localPosition = mInitTopTargetLocalPos + mForceMovePos;
            }//强制移动刷新




            UpdateCurPosIndex();

            ExChangeGCGameObjectAndUpdateData();

            // After the forced jump the target is clamped into the panel bounds immediately rather
            // than sprung.
            mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);

            //强制速刷新位置
            mPanel.ConstrainTargetToBounds(target, ref mBounds, true);
            ConstrainToBounds(true);


            SpringPosition sp = target.GetComponent<SpringPosition>();
            if (sp != null) sp.enabled = false;

        }

        // Momentum still decays on frames that did not glide.
        if (mMomentum.magnitude > 0.0001f)
        {
            NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
        }

        // Any request set during this frame is dropped, so requests only take effect when set
        // between LateUpdates.
        mIsForceScrollValue = false;
    }

    /// <summary>
    /// 拖动约束到区域内
    /// </summary>
    public void ConstrainToBounds(bool immediate)
    {
        // Bounds are remeasured first because the pool may have moved items since the last
        // measurement.
        mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);

        mPanel.ConstrainTargetToBounds(target, ref mBounds, immediate);
    }

    /// <summary>
    /// 可以移动的最大长度，超过这个长度等着弹动效果
    /// </summary>
    float mCanMoveMaxLength = 0f;

    /// <summary>
    /// 可以移动的最小长度，未超过这个长度等着弹动效果
    /// </summary>
    float mCanMoveMinLength = 0f;

    /// <summary>
    /// 用于外部调用强制执行设定的滚动值
    /// </summary>
    bool mIsForceScrollValue = false;

    /// <summary>
    /// Offset from the start position set by ForceScroll and applied in the next LateUpdate.
    /// </summary>
    Vector3 mForceMovePos = Vector3.zero;

    /// <summary>
    /// 当前GC对应的数据List的开始位置
    /// </summary>
    int mCurDataIndex = 0;

    /// <summary>
    /// 上一次GC对应的数据List的开始位置
    /// </summary>
    int mLastDataIndex = 0;

    /// <summary>
    /// EXCHANGE Gc中的GameObject
    /// </summary>
    void ExChangeGCGameObjectAndUpdateData(bool isInit = false,bool isForceUpdateGCItemPos = false)
    {
        // isInit binds every pool slot from mCurDataIndex without looking at the target. Otherwise
        // the method derives the window from the target's offset and rebinds only rows that
        // scrolled into view.
        if(isInit)
        {
            // 优先初始化模式，让所有物品都摆放好位置
            if (mDataListChange)
            {
                // A count change resets the container offset and rebuilds the pool from data index
                // 0.
                gc.PosDelta = Vector3.zero;
                gc.ReBuild(0, true);
            }

            // The dictionary caches each object's active state so later passes call SetActive only
            // when the state actually changes.
            mGCGameObjectActiveStateDic.Clear();

            // Slots past the end of the data are hidden; every other slot is shown and bound.
            for (int i=0;i<gc.MaxCount;i++)
            {
                if(i + mCurDataIndex >= mDataList.Count)
                {
                    gc.controlList[i].SetActive(false);

                    mGCGameObjectActiveStateDic.Add(gc.controlList[i], false);
                }
                else
                {
                    gc.controlList[i].SetActive(true);

                    mGCGameObjectActiveStateDic.Add(gc.controlList[i], true);

                    if (onRefresh != null)
                    {
                        onRefresh(this, i + mCurDataIndex, gc.controlList[i], mDataList[i + mCurDataIndex]);
                    }
                }
            }

            // Records the window just bound so the next incremental pass can work out how many
            // rows moved.
            mLastDataIndex = mCurDataIndex;
        }
        else
        {
		    // 判断当前ScollView位置
		    float pos = mDir == Arrangement.Vertical ? (target.localPosition - mInitTopTargetLocalPos).y : (mInitTopTargetLocalPos - target.localPosition).x;
		
		    // The scroll value is skipped when the range is zero, which would divide by zero.
		    if(isCanDrag && mCanMoveMaxLength != 0)
		    {
		        mScrollValue = pos / mCanMoveMaxLength;
    		}

            // Writing the bar's value also raises its onChange, which OnDragScrollBar may be
            // listening to.
            if (scrollBar!=null)
		        scrollBar.value = ScrollValue;

		    // 目前位置在第几行ScollView（已剔除前面的安全位置）
		    // 每个GameObjet高度GridContainer应该为1			
		    int cIndex = (int)( pos / mMargin) * gc.PerCount;
		
		    // 超过数量剔除上限
		    if(cIndex > mEdgeDataIndex)
		        cIndex = mEdgeDataIndex;

		    // cIndex is the first data index of the top row: offset 250, margin 100 and PerCount 3
		    // give (int)2.5 = 2 rows, so 6. It is capped at mEdgeDataIndex first and then floored
		    // at 0, so a negative edge index ends up 0.
		    if(cIndex < 0)
		        cIndex = 0;

		    // 判定当前显示数据List的位置是否发生变化
		    mCurDataIndex = cIndex;

            // 判定Scroll是否移动超过或者小于一个格子的大小
            if (mCurDataIndex == mLastDataIndex && !isForceUpdateGCItemPos)
                return;

		    // 修正Gc偏移
            if(mDir == Arrangement.Vertical)
                mGCPosDelta.y = -mCurDataIndex / gc.PerCount * mMargin;
            else
                mGCPosDelta.x = mCurDataIndex / gc.PerCount * mMargin;
		  
            // The container is shifted by the skipped rows times the margin, negative on y for
            // vertical. Data index 6 with PerCount 3 and margin 100 gives y -200.
            gc.PosDelta = mGCPosDelta;

            // 判定增加的行数
            int deltaLines = (mCurDataIndex - mLastDataIndex) / gc.PerCount;

            // 如果是滚动向下，增加的行,设定对应刷新数据区间
            int startIndex = 0;
            // deltaLines counts whole rows the window moved; the start and end indices bound which
            // data indices get onRefresh.
            int endIndex = 0;

            // Scrolling forward: for each row passed, the first PerCount objects move to the tail
            // of controlList. Only indices from mCurDataIndex + MaxCount - deltaLines * PerCount
            // upward are refreshed. On a jump larger than the pool, that start falls at or below
            // mCurDataIndex and every slot is rebound.
            if (deltaLines > 0)
            {
                startIndex = (mCurDataIndex + (gc.MaxCount - deltaLines * gc.PerCount));
                endIndex = int.MaxValue;

                // 更换UiObject的位置
                for (int i = 0; i < deltaLines; i++)
                {
                    mAssistList.Clear();

                    for (int J = 0; J < gc.PerCount; J++)
                    {
                        GameObject lineGo = gc.controlList[J];
                        mAssistList.Add(lineGo);
                    }

                    for (int K = 0; K < mAssistList.Count; K++)
                    {
                        GameObject tempGo = mAssistList[K];

                        gc.controlList.Remove(tempGo);

                        gc.controlList.Insert(gc.MaxCount - 1 - K, tempGo);
                    }
                }
            }
            else
            {
                // 如果是滚动向上，增加的行,设定对应刷新数据区间
                startIndex = mCurDataIndex;
                // Scrolling back: the last row moves to the head for each row passed, and indices
                // from mCurDataIndex through mCurDataIndex - deltaLines * PerCount are refreshed.
                endIndex = (mCurDataIndex + -deltaLines * gc.PerCount);

                for (int i = 0; i < -deltaLines; i++)
                {
                    mAssistList.Clear();

                    for (int J = 0; J < gc.PerCount; J++)
                    {
                        GameObject lineGo = gc.controlList[gc.MaxCount - gc.PerCount + J];

                        mAssistList.Add(lineGo);
                    }

                    for (int K = 0; K < mAssistList.Count; K++)
                    {
                        GameObject tempGo = mAssistList[K];

                        gc.controlList.Remove(tempGo);

                        gc.controlList.Insert(K, tempGo);
                    }
                }
            }

            // 更新UI的位置
            gc.ReBuild(mCurDataIndex);

            // Each slot i now shows data index mCurDataIndex + i. Slots beyond the data are
            // hidden, and hidden slots back in range are shown again.
            for (int i= 0;i<gc.MaxCount; i++)
            {
                int curIndex = i + mCurDataIndex;

                // 如果数据已经刷新到了尽头
                if (curIndex >= mDataList.Count)
                {
                    // 如果显示状态发生改变
                    if (mGCGameObjectActiveStateDic.ContainsKey(gc.controlList[i]) && mGCGameObjectActiveStateDic[gc.controlList[i]])
                    {
                        gc.controlList[i].SetActive(false);
                        mGCGameObjectActiveStateDic[gc.controlList[i]] = false;
                    }
                }
                else
                {
                    // 显示被禁用的物体
                    if (mGCGameObjectActiveStateDic.ContainsKey(gc.controlList[i]) && !mGCGameObjectActiveStateDic[gc.controlList[i]])
                    {
                        mGCGameObjectActiveStateDic[gc.controlList[i]] = true;
                        gc.controlList[i].SetActive(true);
                    }

                    // Objects whose data did not change keep their content, and only rows in the
                    // start to end range are rebound.
                    if ( curIndex >= startIndex && curIndex <= endIndex && onRefresh != null)
                    {
                        onRefresh(this, curIndex, gc.controlList[i], mDataList[curIndex]);
                    }
                }
            }
        }

        // Also reached after the isInit branch, which set the same value.
        mLastDataIndex = mCurDataIndex;
    }

    /// <summary>
    /// 更新玩家当前位置索引
    /// </summary>
    void UpdateCurPosIndex()
    {
        // The index is the offset divided by the margin and rounded: an offset of 260 with margin
        // 100 gives 3. It is then clamped between the edgeDeltaPos0 row and the last data index.
        mLastPosIndex = mCurPosIndex;

        if (mDir == Arrangement.Vertical)
        {
            mCurPosIndex = Mathf.RoundToInt((target.transform.localPosition - mInitTopTargetLocalPos).y / gc.VerMargin);
            mCurPosIndex = Mathf.Max(0 + Mathf.RoundToInt(edgeDeltaPos0.y / GetGCMargin()), Mathf.Clamp(mCurPosIndex, 0 + Mathf.RoundToInt(edgeDeltaPos0.y / gc.VerMargin), mDataList.Count - 1));
        }
        else
        {
            mCurPosIndex = -Mathf.RoundToInt((target.transform.localPosition - mInitTopTargetLocalPos).x / gc.HorMargin);
            mCurPosIndex = Mathf.Max(0 - Mathf.RoundToInt(edgeDeltaPos0.x / GetGCMargin()), Mathf.Clamp(mCurPosIndex, 0 - Mathf.RoundToInt(edgeDeltaPos0.x / gc.HorMargin), mDataList.Count - 1));

        }

        // The callback fires only on a change and only when a handler is set.
        if (mLastPosIndex != mCurPosIndex && onPosIndexChange != null)
        {
            // 如果索引在当前物体池覆盖的范围之内，则传入对应的Go组件以及对应的数据Index
            if((mCurPosIndex-mCurDataIndex) >=0 && (mCurPosIndex - mCurDataIndex) < gc.controlList.Count && mCurPosIndex >= 0 && mCurPosIndex < mDataList.Count)
            {
                onPosIndexChange(this, mCurPosIndex,gc.controlList[mCurPosIndex - mCurDataIndex],mDataList[mCurPosIndex]);
            }
            else // 如果索引不在当前物体池覆盖的范围之内,则传入空的据Index
            {
                onPosIndexChange(this,mCurPosIndex,null,null);
            }
        }
    }

    /// <summary>
    /// 滚动
    /// </summary>
    /// <param name="scrollValue"></param>
    public void Scroll(float scrollValue)
    {
        // The stored value is clamped to 0..1. Before Init it is only stored, and Init later
        // applies it.
        mScrollValue = Mathf.Clamp01(scrollValue);

        if (mIsInit)
        {
            if (mDir == Arrangement.Vertical)
            {
                target.localPosition = mInitTopTargetLocalPos + new Vector3(0, mCanMoveMaxLength * scrollValue, 0);
            }
            else
            {
                target.localPosition = mInitTopTargetLocalPos + new Vector3(-mCanMoveMaxLength * scrollValue, 0, 0);
            }

            ExChangeGCGameObjectAndUpdateData();
        }
    }

    /// <summary>
    /// 外部直接传入数据索引进行滚动
    /// 使用于如果设定的数据与约定数据不同
    /// </summary>
    public void Scroll(int index)
    {
        // An empty list cannot be scrolled; the call logs an error and returns.
        if (DataList.Count == 0)
        {
            Debug.LogError("DataList count = 0");
            return;
        }
        // Converts a data index to a scroll value as (index + 1) / ShowLines divided by ceil(count
        // / ShowLines). With index 5, ShowLines 4 and 20 items that is 1.5 / 5 = 0.3.
        mScrollValue = Mathf.Clamp01((index + 1) * 1f / ShowLines / Mathf.CeilToInt(DataList.Count * 1f / ShowLines));

        if (mIsInit)
        {
            if (mDir == Arrangement.Vertical)
            {
                target.localPosition = mInitTopTargetLocalPos + new Vector3(0, mCanMoveMaxLength * mScrollValue, 0);
            }
            else
            {
                target.localPosition = mInitTopTargetLocalPos + new Vector3(-mCanMoveMaxLength * mScrollValue, 0, 0);
            }

            ExChangeGCGameObjectAndUpdateData();
        }
    }

    /// <summary>
    /// 强制滚动
    /// 主要用于一些需要切换界面让其上一个隐藏的界面数据无法绑定，导致显示不正确问题
    /// 先不执行设定,在LateUpdate中执行设定
    /// </summary>
    /// <param name="index"></param>
    /// <param name="isLimitByEdage"></param>
    public void ForceScroll(int index,bool isLimitByEdage = true)
    {
        // 不能拖曳的情况下不需要滚动
        if (!isCanDrag)
            return;

        // The target offset is computed now but applied in the next LateUpdate through
        // mIsForceScrollValue.
        mForceMovePos = Vector3.zero;

        float value = 0f;
			
        if (mDir == Arrangement.Vertical)
        {
            // Offset of the index's row rounded up: index 7 with PerCount 3 and margin 100 gives
            // ceil(2.33) * 100 = 300. Horizontal offsets are negated.
            value = (Mathf.CeilToInt(index * 1f / gc.PerCount) )* 1f * GetGCMargin();
        }
        else
        {
            // 行数 *列数目 
            value = -(Mathf.CeilToInt(index * 1f / gc.PerCount)) * 1f * GetGCMargin();
        }

        // 是否超过最底层和最高层
        if (isLimitByEdage)
        {
            if (mDir == Arrangement.Vertical)
            {
                // With isLimitByEdage the offset is clamped to the scrollable range, comparing the
                // negated value on the horizontal axis.
                value = value > mCanMoveMaxLength ? mCanMoveMaxLength : value;

                value = value < mCanMoveMinLength ? mCanMoveMinLength : value;
            }
            else
            {
                value = -value > mCanMoveMaxLength ? -mCanMoveMaxLength : value;

                value = -value < mCanMoveMinLength ? -mCanMoveMinLength : value;
            }
        }

        if (mDir == Arrangement.Vertical)
        {
            mForceMovePos.y = value;
        }
        else
        {
            mForceMovePos.x = value;
        }

        // 执行强制滚动定义
        mIsForceScrollValue = true;
    }

    /// <summary>
    /// 设定当前拖动物体，如果是多个的替换
    /// </summary>
    /// <param name="gcTarget"></param>
    public void SetTarget(UIGridContainer gcTarget)
    {
        // Swaps target and container together; the margin and scroll range stay as the last Begin
        // computed them.
        if (gc == null)
            return;

        target = gcTarget.transform;
        gc = gcTarget;
    }

    /// <summary>
    /// 移动目标
    /// </summary>
    /// <param name="moveTargetPos"></param>
    public void MoveTarget(Vector3 moveTargetPos,bool isExteralCall = false,bool isImmiSet = false,bool isDestoryItween = false,float iTWeenTime = 0.3f,iTween.EaseType easeType = iTween.EaseType.easeOutQuad,OnITweenMoveTargetFinish onMoveTargetFinish = null)
    {
        // A pending finish callback from an earlier move is dropped before anything else.
        onITweenMoveTargetFinish = null;

        if (isDestoryItween)
        {
            // The iTween looked up here is on the container's object.
            iTween itw = gc.GetComponent<iTween>();
            if (itw != null)
            {
                DestroyImmediate(itw);
            }
            itw = null;
        }

        // While the tracked tween runs, new moves are ignored.
        if (itween != null && itween.isRunning)
            return;

        // 外部需要个束缚下边界
        if (isExteralCall)
        {
            // External requests are clamped to the scrollable range relative to the start: with
            // start y 150, minimum 0 and maximum 300, a request for y 600 becomes 450.
            if (mDir == Arrangement.Vertical)
            {
                moveTargetPos.y = moveTargetPos.y - mInitTopTargetLocalPos.y > mCanMoveMaxLength ? mCanMoveMaxLength + mInitTopTargetLocalPos.y : moveTargetPos.y;

                moveTargetPos.y = moveTargetPos.y - mInitTopTargetLocalPos.y < mCanMoveMinLength ? mCanMoveMinLength + mInitTopTargetLocalPos.y : moveTargetPos.y;
            }
            else
            {
                moveTargetPos.x = -moveTargetPos.x + mInitTopTargetLocalPos.x > mCanMoveMaxLength ? -mCanMoveMaxLength + mInitTopTargetLocalPos.x : moveTargetPos.x;
                moveTargetPos.x = -moveTargetPos.x + mInitTopTargetLocalPos.x < mCanMoveMinLength ? -mCanMoveMinLength + mInitTopTargetLocalPos.x : moveTargetPos.x;
            }
        }

        // An immediate set skips the tween, so neither finish callback is raised.
        if (isImmiSet)
        {
            target.localPosition = moveTargetPos;
        }
        else
        {
            onITweenMoveTargetFinish = onMoveTargetFinish;

            // Tweens in local space and routes completion to OnComplete on this object.
            iTween.MoveTo(target.gameObject, iTween.Hash("position", moveTargetPos, "time", iTWeenTime, "easetype", easeType, "islocal", true, "oncompletetarget", gameObject, "oncomplete", "OnComplete"));
            
            itween = target.GetComponent<iTween>();
        }

    }

    /// <summary>
    /// 播放Gc吸附效果
    /// </summary>
    void PlayConstrainGCEffect()
    {
        // 当前停留在对的相对偏移
        Vector3 offset = target.localPosition - mInitTopTargetLocalPos;

        // The snap target is the current offset pushed one cell in the direction of any remaining
        // momentum, then rounded to a whole cell and clamped. Offset 130 with upward momentum and
        // margin 100 gives 230, which rounds to 200; with no momentum it rounds to 100.
        float tempMovePos = 0f;

        // 触摸最后一段的停留方向动量
        float momentumValue = 0f;

        // 最小判定值
        float bigMomentumValue = 0.01f;

        // 根据滚动方向取数据
        if (mDir == Arrangement.Vertical)
        {
            tempMovePos = offset.y;

            momentumValue = mMomentum.y;

            // Momentum under 0.01 in either direction counts as a stop, so only the rounding
            // applies.
            if (momentumValue > bigMomentumValue || momentumValue < -bigMomentumValue)
            {
                tempMovePos += Mathf.Sign(momentumValue) * mMargin;
            }
        }
        else
        {
            tempMovePos = -offset.x;

            momentumValue = mMomentum.x;

            if (momentumValue > bigMomentumValue || momentumValue < -bigMomentumValue)
            {
                // Horizontal offsets are stored negated, so the momentum's sign is flipped too.
                tempMovePos += -Mathf.Sign(momentumValue) * mMargin;
            }
        }

        // 判定当前的滚动长度为格子的倍数数字
        tempMovePos = Mathf.RoundToInt(tempMovePos / mMargin) * mMargin;

        // 根据当前滚动位置，停留位置在0-可以滚动的位置之间哪一个状态
        if(tempMovePos > mCanMoveMaxLength)
        {
            tempMovePos = mCanMoveMaxLength;
        }
        // The range is clamped after rounding, so the last cell cannot overshoot the end padding.
        if(tempMovePos < mCanMoveMinLength)
        {
            tempMovePos = mCanMoveMinLength;
        }

        // 设定计算后的最终位置
        Vector3 targetPos = mInitTopTargetLocalPos;
        if (mDir == Arrangement.Vertical)
        {
            targetPos.y += tempMovePos;
        }
        else
        {
            targetPos.x += -tempMovePos;
        }

        // 清空HashTable数据
        
        if(onReleaseRefresh != null)
        {
            // The same table is reused for each release and is emptied before the handler fills
            // it.
            mReleaseHashTable.Clear();

            iTween itween = onReleaseRefresh(this,target.gameObject, targetPos,mReleaseHashTable);

            if (itween != null)
            {
                // A custom release tween is not kept in the itween field, so isRunning checks
                // elsewhere do not see it.
                iTween.MoveTo(target.gameObject, mReleaseHashTable);
            }
        }
        else
        {
            MoveTarget(targetPos, false, false, true);
        }

        // 移动值为0
        mMomentum = Vector3.zero;
    }

    /// <summary>
    /// The tween last started by MoveTarget or CurPosIndex; the isRunning checks use it to block
    /// new moves and keep the pool in step.
    /// </summary>
    iTween itween = null;
    /// <summary>
    /// 完成回调
    /// </summary>
    void OnComplete()
    {
        // Both callbacks fire on completion, but only the move-target one is cleared afterwards.
        if(onITweenFinish != null)
        {
            onITweenFinish(this);
        }

        if(onITweenMoveTargetFinish != null)
        {
            onITweenMoveTargetFinish(this);

            onITweenMoveTargetFinish = null;
        }
    }


    /// <summary>
    /// Reads the number after the underscore when the name has exactly one underscore, so "item_12"
    /// gives 12 and other names give -1. Convert.ToInt32 throws when that part is not a number.
    /// </summary>
    static public int GetIndex(GameObject go)
    {
        // 例如-list_1/-list_2
        string[] split = go.name.Split(new char[] { '_' });

        if (split.Length == 2)
        {
            return System.Convert.ToInt32(split[1]);
        }

        return -1;
    }

    /// <summary>
    /// Unlike ConstrainToBounds, this also switches off any spring when no correction was needed.
    /// </summary>
    public void ConstrainTargetToBounds(bool immediate = true)
    {
        mBounds = NGUIMath.CalculateRelativeWidgetBounds(mPanel.cachedTransform, target);

        if (!mPanel.ConstrainTargetToBounds(target, ref mBounds, immediate))
        {
            SpringPosition sp = target.GetComponent<SpringPosition>();
            if (sp != null) sp.enabled = false;
        }
    }

    /// <summary>
    /// Active state each pooled object was last given, filled by the isInit pass; objects absent
    /// from it are never toggled by incremental passes.
    /// </summary>
    Dictionary<GameObject, bool> mGCGameObjectActiveStateDic = new Dictionary<GameObject, bool>();

    /// <summary>
    /// 辅助列表
    /// </summary>
    List<GameObject> mAssistList = new List<GameObject>();
    ///回弹移动一个item的HasTable
    Hashtable mReleaseHashTable = new Hashtable();

    /// <summary>
    /// 初始化顶部定位参照物位置
    /// </summary>
    private Vector3 mInitTopTargetLocalPos = Vector3.zero;

    /// <summary>
    /// gc间隔
    /// </summary>
    int mMargin = 0;

    /// <summary>
    /// GC位置偏移
    /// </summary>
    Vector3 mGCPosDelta = Vector3.zero;

    /// <summary>
    /// 是否初始化完毕
    /// </summary>
    bool mIsInit = false;

    /// <summary>
    /// First data index the pool may start at, set in Begin and used as the upper clamp for the
    /// window start.
    /// </summary>
    int mEdgeDataIndex = 0;

    /// <summary>
    /// 拖曳数据是否发生变化
    /// </summary>
    bool mDataListChange = false;
}
