/*
 * A single manager for the NGUI windows. The Instance getter builds it once: it pushes a cWndRoot
 * as the base of a window stack, creates a host GameObject whose cWndManagerDriver calls
 * LateUpdate every frame, and loads the UI Root with its camera and anchor. Windows register in a
 * static module dictionary when they are constructed. Normal windows then move through the stack,
 * and each frame at most one transition runs, requested either by the top window's flags or by the
 * deferred close-all and switch-primary flags. Resident windows sit beside the stack in their own
 * dictionary, and the OutCall methods activate, deactivate or destroy them at once.
 */
using System;
using System.Collections.Generic;
using WndModuleDefine;
using UnityEngine;

// UI 窗口 管理器
public class cWndManager : iMemoryEventInterface
{
    public cWndManager()
    {
    }

    /// <summary>
    /// Modes passed to window callbacks and stored in mClosedMode. _ProcessWnd acts on
    /// RETURN_PARENT_WND, OPEN_SUB_WND and TOP_WND_SWITCH, passes over SWITCH_PRIMARY_STATE, and
    /// dispatches none of the remaining values.
    /// </summary>
    public enum WNDACTIONMESSAGE
    {

        //用在基础窗口容器--内部窗口状态机之间通知 的消息
        OPEN_SUB_WND = 0,		// 开启子窗口
        TOP_WND_SWITCH,			// 和最上层的功能性子窗口互相切换
        RESIDENT_WND_MODE,		// 常驻窗口模式


        // 以下命令已被转移到core接口层 来实现
        RETURN_PARENT_WND,		// 返回上一个窗口
        SWITCH_PRIMARY_STATE,	// 开启'主体窗口'



        ADDWNDTOACIVEDGROUP,
        DELWNDFROMACTIVEDGROUP,
        DELWNDGROUPFROMSTACKINACTIVED,
        MOVIEENTER,
        MOVIEEXIT,
        REGTOGROUP,
        UNREGFROMGROUP,
        SHUTDOWNGROUP,

        /// <summary>
        /// Default for iWndInterface.mClosedMode, so a window that sets mNeedDeactived without a
        /// mode lands in the default branch and only has its flag cleared.
        /// </summary>
        UNKOWNACTION,
    };

    /// <summary>
    /// Filled by InitUIRoot from the children of the instantiated UI Root; they stay null if the
    /// UICamera or Anchor child is not found.
    /// </summary>
    UIAnchor mUIAnchorAgentRef;
    GameObject mUIRootObjectRef;
    GameObject mUICameraObjectRef;
    GameObject mUIAnchorObjectRef;
    /// <summary>
    /// Parent for freshly created window objects, hung under the manager's own host GameObject.
    /// </summary>
    GameObject mWndPrefabPool;

    /// <summary>
    /// Static so CalcWorldPositionToNGUI can read the active height without an instance; InitUIRoot
    /// sets it.
    /// </summary>
    public static UIRoot mUIRootAgentRef = null;
    /// <summary>
    /// Resources name of the UI Root prefab, followed by the child names InitUIRoot searches for
    /// below it.
    /// </summary>
    static readonly string mUIRootObjectAssetName = "UI Root";
    static readonly string mUICameraObjectName = "UICamera";
    static readonly string mUIAnchorObjectName = "Anchor";
    static readonly string mWndPrefabPoolName = "WndPrefabPool";

    /// <summary>
    /// Resident windows that are currently active, keyed by module; independent of the normal
    /// stack, and each module appears at most once.
    /// </summary>
    static Dictionary<WNDMODULE, iWndInterface> mResidentWndGroup = new Dictionary<WNDMODULE, iWndInterface>();
    /// <summary>
    /// Every constructed window, keyed by module, filled through RegisterWnd.
    /// </summary>
    static Dictionary<WNDMODULE, iWndInterface> mWndDict = new Dictionary<WNDMODULE, iWndInterface>();
    /// <summary>
    /// Normal window stack with the top at the end. Index 0 holds the cWndRoot pushed in Instance,
    /// and every removal path stops at index 1, so the root stays.
    /// </summary>
    static List<iWndInterface> mNormalWndStack = new List<iWndInterface>();
    /// <summary>
    /// Deferred requests that _ProcessWnd consumes on the next LateUpdate; close-all wins over
    /// switch-primary, and both are cleared whichever one runs.
    /// </summary>
    static bool mSwitchPrimaryStateFlag = false;
    static bool mCloseAllWndFlag = false;

    /// <summary>
    /// Lookups between window modules and NGUI atlases: one maps string keys to module lists, the
    /// other maps modules to UIAtlas lists. Both are public and static, so all callers share them.
    /// </summary>
    public static Dictionary<string, List<WNDMODULE>> AtlasViewControllerDic = new Dictionary<string, List<WNDMODULE>>();
    public static Dictionary<WNDMODULE, List<UIAtlas>> ViewControllerAtlasDic = new Dictionary<WNDMODULE, List<UIAtlas>>();

    static cWndManager _mInstance = null;

    #region public helper function for UIWnd
    public GameObject Root
    {
        get
        {
            return mUIRootObjectRef;
        }
    }

    public GameObject UICameraObject
    {
        get
        {
            return mUICameraObjectRef;
        }
    }
    public GameObject UIAnchorObject
    {
        get
        {
            return mUIAnchorObjectRef;
        }
    }
    public UIAnchor UIAnchorAgent
    {
        get
        {
            return mUIAnchorAgentRef;
        }
    }
    #endregion

    //game object to cache wnd manager
    public GameObject mWndManagerGameObjectRef; 

    #region public api to integrate wnd 
    /// <summary>
    /// Called from each window's constructor. Null windows and WND_UNKNOWN are ignored, and a
    /// module that is already present makes Dictionary.Add throw. cWndRoot registers itself here
    /// under WND_ROOT.
    /// </summary>
    public static void RegisterWnd(iWndInterface _ref)
    {
        // 先把所有窗口都注册进来  窗口中都含有注册代码
        if (_ref != null && _ref.mWndModule != WNDMODULE.WND_UNKNOWN)
        {
            mWndDict.Add(_ref.mWndModule, _ref);
        }
    }

    /// <summary>
    /// Lazy creation also does all the setup, in this order: memory-event listening, the stack
    /// root, the host GameObject with its driver, then InitUIRoot. InitUIRoot needs the host to
    /// exist because it parents the prefab pool under it.
    /// </summary>
    public static cWndManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new cWndManager();

                _mInstance.RegisterListenMemoryEvent();

                // add root wnd----- start mWndStack
                mNormalWndStack.Add( new cWndRoot() );

                // --------------------------------------------------
                //创建窗口预置池
                _mInstance.mWndManagerGameObjectRef = new GameObject(typeof(cWndManager).Name);
                // The driver's LateUpdate forwards to this manager, which is what makes stack
                // transitions run once per frame.
                cWndManagerDriver mWindowManagerDriver = _mInstance.mWndManagerGameObjectRef.AddComponent<cWndManagerDriver>();
                mWindowManagerDriver.mWndManagerRef = _mInstance;
                UnityLayerAndTags.ProcessLogicGameObjectSetting(_mInstance.mWndManagerGameObjectRef, "WndManager"); 
                GameObject SystemRoot = cGameChiefDispatcher.Instance.SystemChiefDispatcher;
                // Without a system dispatcher object, the host stays at the top level of the
                // scene.
                if( SystemRoot!=null )
                {
                    _mInstance.mWndManagerGameObjectRef.transform.parent = SystemRoot.transform;
                }
                // --------------------------------------------------

                mSwitchPrimaryStateFlag = false;
                mCloseAllWndFlag = false;

                _mInstance.InitUIRoot();
            }
            return _mInstance;
        }
    }


    //! 打开窗口时使用放大动画
    public void OpenScaleWnd(GameObject go)
    {
        // Activated first so the tween on it can run.
        go.SetActive(true);

        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[4], 150);
        
        TweenScale scale = go.GetComponent<TweenScale>();
        if (scale == null)
        {
            scale = go.AddComponent<TweenScale>();
        }

        scale.ResetToBeginning();
        scale.enabled = true;
        
        // A curve key at 75% of the tween with value 1.3 makes the scale pass full size (1.3
        // times) before settling at 1.
        scale.animationCurve.AddKey(new Keyframe(.75f, 1.3f));
        scale.from = Vector3.zero;
        scale.to = new Vector3(1, 1, 1);
        scale.duration = 0.3f;
        scale.PlayForward();
    }

	//渐大
	public void ShowScaleWnd(GameObject go) {
		// Grow-then-shrink pulse on one TweenScale: the first leg grows from 1 to 1.5 over 0.15 s,
		// and the finished callback reconfigures the same component to go from 1.5 back to 1.
		TweenScale ts = go.GetComponent<TweenScale> ();
		if (ts == null) {
			ts = go.AddComponent<TweenScale> ();
		}

		ts.enabled = true; // 必须写！！！
		ts.ResetToBeginning();
        
		ts.from = Vector3.one;
		ts.to = new Vector3 (1.5f, 1.5f, 1.5f);
		ts.duration = 0.15f;

		ts.AddOnFinished (()=>{

            ts.enabled = true; // 必须写！！！

			ts.from = new Vector3(1.5f, 1.5f, 1.5f);
			ts.to = Vector3.one;
			ts.duration = 0.15f;
		});
	}

    #endregion

    #region inner wnd_gameobj creator and destroyer

    /// <summary>
    /// Builds the prefab pool under the manager host, then instantiates the UI Root prefab, keeps
    /// it across scene loads and puts it on the NGUI layer and tag. The root height is set only
    /// when the UICamera child is found.
    /// </summary>
    void InitUIRoot()
    {
        string WndPrefabPoolName = mWndPrefabPoolName;
        // 创建窗口的预置池
        mWndPrefabPool = new GameObject(); //WndPrefabPool是安放预置的节点，这里预先创建好它
        UnityLayerAndTags.ProcessLogicGameObjectSetting(mWndPrefabPool, WndPrefabPoolName); 
        mWndPrefabPool.transform.parent = mWndManagerGameObjectRef.transform; //将此节点挂接在cWndManager的节点树上（ps。这里没有将其设置为DontDestoryOnload。实际上是因为WndManager的上级是不销毁的，所以它还是会一直存在）

        // 最上层的窗口根节点 ：UIRoot
        mUIRootObjectRef = (GameObject)GameObject.Instantiate(Resources.Load<GameObject>(mUIRootObjectAssetName));
        GameObject.DontDestroyOnLoad(mUIRootObjectRef);
        mUIRootObjectRef.transform.position = new Vector3(0, -500, 0);
        mUIRootObjectRef.transform.rotation = Quaternion.identity;
        mUIRootObjectRef.transform.localScale = Vector3.one;

        mUIRootObjectRef.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
        mUIRootObjectRef.tag = UnityLayerAndTags.mUnityTag_NGUI;
        mUIRootObjectRef.name = mUIRootObjectAssetName;

        mUIRootAgentRef = mUIRootObjectRef.GetComponent<UIRoot>();

        // _transAnchor is the UICamera child; the Anchor is searched for under it, not directly
        // under the root.
        Transform _transAnchor = mUIRootObjectRef.transform.FindChild(mUICameraObjectName);
        if (_transAnchor != null)
        {
            mUICameraObjectRef = _transAnchor.gameObject;
            mUICameraObjectRef.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);

            Transform _trans = _transAnchor.FindChild(mUIAnchorObjectName);
            if (_trans != null)
            {
                mUIAnchorObjectRef = _trans.gameObject;
                mUIAnchorObjectRef.layer = LayerMask.NameToLayer(UnityLayerAndTags.mUnityLayer_NGUI);
                mUIAnchorAgentRef = mUIAnchorObjectRef.GetComponent<UIAnchor>();
            }

            // Uses the Camera component on the UICamera child; its aspect picks the manual height.
            SetUIRootHeight(ref mUIRootAgentRef, _transAnchor.GetComponent<Camera>());
        }
    }

    /// <summary>
    /// Aspect times 100, truncated to an int, picks NGUI's manualHeight: 16:10 (1.6 → 160) gives
    /// 705, 3:2 (1.5 → 150) gives 760, 4:3 (1.333 → 133) gives 860, and anything above 170, such as
    /// 16:9 (1.777 → 177), falls to 640. The boundary value 135 gets 760.
    /// </summary>
    public void SetUIRootHeight(ref UIRoot root, Camera uiCamera)
    {
        //ex.  1.77       -->   177
        int ratio = (int)( uiCamera.aspect * 100);
        // Because of the truncation, an aspect of 1.7099 still counts as 170 and gets 705.
        if (ratio <= 170 && ratio > 150)
	    {
		    root.manualHeight = 705;
	    }
        else if (ratio <= 150 && ratio >= 135)
	    {
		    root.manualHeight = 760;
	    }
        else if (ratio <= 135)
	    {
		    root.manualHeight = 860;
	    }
        else
	    {
		    root.manualHeight = UIStandAspectBasicManulaHeight;
	    }
    }

    /// <summary>
    /// Standard layout values; UIStandAspectBasicManulaHeight is the fallback height that
    /// SetUIRootHeight uses for wide screens.
    /// </summary>
    public static readonly float UIStandAspect = 1.5f;
    public static readonly int UIStandAspectManulaHeight = 720;
    public static readonly int UIStandAspectBasicManulaHeight = 640;
    public static readonly float UIStandWidth = 960;
    public static readonly float UIStandHeight = 640;

    /// <summary>
    /// Every call builds a fresh instance through CreateNewWndObject and returns it inactive under
    /// the prefab pool, or null when the prefab can't be loaded.
    /// </summary>
    public GameObject GetWndGameObject(string wndPrefabName, bool forceNew)
    {
        GameObject retWetWndGameObject = null;
        retWetWndGameObject = CreateNewWndObject(wndPrefabName);

        return retWetWndGameObject;
    }

    /// <summary>
    /// Null is ignored. Deactivation takes effect right away, while Unity's Destroy takes effect at
    /// the end of the frame.
    /// </summary>
    public void DiscardWnd(GameObject _wnd)
    {
        if (_wnd == null) return;
        if (_wnd.activeSelf) _wnd.SetActive(false);

        // reset parent node link ,  let gameobject destroy really
        _wnd.transform.parent = null;
        GameObject.Destroy(_wnd);
        _wnd = null;

    }

    /// <summary>
    /// Does the same as DiscardWnd: the object is deactivated, detached and destroyed, not kept.
    /// </summary>
    public void DiscardWndTryKeepInMemory(GameObject _wnd)
    {
        if (_wnd == null) return;
        if (_wnd.activeSelf) _wnd.SetActive(false);

        // reset parent node link ,  let gameobject destroy really
        _wnd.transform.parent = null;

        GameObject.Destroy(_wnd);
        _wnd = null;

    }

    #endregion

    #region  coordinate translate
    /// <summary>
    /// Projects with the main camera and scales the screen point by activeHeight / Screen.height, z
    /// included. With activeHeight 640 and a screen height of 1280, the screen point (400, 300, 10)
    /// becomes (200, 150, 5). Returns zero when there is no main camera or no UIRoot.
    /// </summary>
    public static Vector3 CalcWorldPositionToNGUI(Vector3 _worldPos)
    {
        if (cMainCameraManager.MainCamera == null)
            return Vector3.zero;

        Vector3 _screenPos = cMainCameraManager.MainCamera.WorldToScreenPoint(_worldPos);
        if (mUIRootAgentRef != null)
        {
            float _ratio = (float)mUIRootAgentRef.activeHeight / (float)Screen.height;
            Vector3 _nguiPos = (_screenPos * _ratio);
            return _nguiPos;
        }
        else
        {
            return Vector3.zero;
        }

    }

    #endregion

    #region wndgroup

    // attach 'sub root window' to current active (anchor) node
    // root is a UIWnd 
    public void AttachWndRoot(GameObject _root)
    {
        if (_root == null)
            return;

        // Setting the parent keeps world scale by changing localScale, so the old localScale is
        // restored afterwards; the old world position is reused as the local position under the
        // anchor.
        Vector3 position = _root.transform.position;
        Vector3 localscale = _root.transform.localScale;

        // Needs the Anchor found by InitUIRoot; if it wasn't found, UIAnchorObject is null and
        // this line throws.
        _root.transform.parent = this.UIAnchorObject.transform;
        _root.transform.localScale = localscale;
        _root.transform.localPosition = position;
    }
    #endregion



    #region outer call resident window open/close _________________________________________________________  
    /// <summary>
    /// The string overload resolves the module through AllWndInstance.
    /// </summary>
    public void OutCallActiveResidentWnd(string moduleName)
    {
        OutCallActiveResidentWnd(AllWndInstance.Instance.GetWndModuleEnum(moduleName));
    }
    /// <summary>
    /// Activates at once, outside the stack. Unknown, root, unregistered and already-resident
    /// modules are ignored, so a repeated call does not re-run the activation callback. The window
    /// gets no parent and receives RESIDENT_WND_MODE.
    /// </summary>
    public void OutCallActiveResidentWnd(WNDMODULE wndModule)
    {
        if (wndModule == WNDMODULE.WND_UNKNOWN || wndModule == WNDMODULE.WND_ROOT) 
            return;

        iWndInterface wnd = GetWndModule(wndModule);
        if (wnd == null)
            return;

        if (mResidentWndGroup.ContainsKey(wndModule))
            return;

        // Added before the callback runs, so the callback already sees the window as resident.
        mResidentWndGroup.Add(wndModule, wnd);

        wnd._ManagerCallActiveWnd(null, WNDACTIONMESSAGE.RESIDENT_WND_MODE, wndModule);

        if (!PublishVersion.EnableNewUserGuide)
            return;

        // 3. 检测当前 窗口 是否有需要向导的 UI控件     
        if (AllWndInstance.Instance.GuideControll.GuideComp == null)
            return;
        AllWndInstance.Instance.GuideControll.GuideComp.TrigerGuideByWin(wndModule);
    }

    // 指示关闭指定：
    //		1. 常驻窗口  从 '活动组' 中移除
    //		2. 回调该 常驻窗口的  CallbackDeactiveWnd函数
    //**---be care :  destroy resident__without remove ,may cause bug ！！！
    public void OutCallDeactiveResidentWnd(WNDMODULE wndModule, bool isOutCall = true)
    {

        // Affects resident modules only; the window stays registered in mWndDict and can be
        // activated again later.
        if (wndModule == WNDMODULE.WND_UNKNOWN || wndModule == WNDMODULE.WND_ROOT) return;

        if (mResidentWndGroup.ContainsKey(wndModule)) {
            // Passing isOutCall as false skips restoring the layer depth.
            if (isOutCall) {
                UILayerMgr.Ins.RestoreLayerDepth(wndModule);
            }

            // Deactivated with WND_None, whereas the destroy paths pass the module itself.
            mResidentWndGroup[wndModule]._ManagerCallDeactiveWnd(WNDACTIONMESSAGE.RESIDENT_WND_MODE, WNDMODULE.WND_None);
            mResidentWndGroup.Remove(wndModule);
        }
    }

    public void OutCallDestoryResidentWnd(string moduleName)
    {
        OutCallDestoryResidentWnd(AllWndInstance.Instance.GetWndModuleEnum(moduleName), true);
    }

    public void OutCallDestoryResidentWnd(WNDMODULE wndModule, bool isOutCall = true)
    {
        if (wndModule == WNDMODULE.WND_UNKNOWN || wndModule == WNDMODULE.WND_ROOT) return;

        // A view controller that has a parent is closed through the parent's Back() instead, and
        // the resident entry is left untouched.
        ViewController controller = AllWndInstance.Instance.GetViewController(wndModule);
        if (controller != null && controller.GetParent() != null) {
            controller.GetParent().Back();
            return;
        }

        if (mResidentWndGroup.ContainsKey(wndModule)) {
            if (isOutCall) {
                UILayerMgr.Ins.RestoreLayerDepth(wndModule);
            }
            // Order for each window: layer depth restore, deactivate callback, destroy callback,
            // then removal from the group.
            mResidentWndGroup[wndModule]._ManagerCallDeactiveWnd(WNDACTIONMESSAGE.RESIDENT_WND_MODE, wndModule);
            mResidentWndGroup[wndModule]._ManagerCallDestoryWnd();
            mResidentWndGroup.Remove(wndModule);


        }
    }

    /// <summary>
    /// Tears down every resident window except the head bar manager, cover, quest guide and
    /// position tip, then clears the cover HUD if it is open and stops settle-data syncing.
    /// </summary>
    public void OutCallDestoryToLoginWnd()
    {
        List<WNDMODULE> wndlist = new List<WNDMODULE>();

        // Keys are collected and removed after the loop because removing from a Dictionary during
        // foreach throws; for the same reason, callbacks run inside this loop must not add or
        // remove resident entries.
        foreach (var wndModule in mResidentWndGroup)
        {
            if (wndModule.Key != WNDMODULE.WND_RolesHeadBarManager && 
                wndModule.Key != WNDMODULE.WND_COVER && 
                wndModule.Key != WNDMODULE.WND_QUESTGUIDE && 
                wndModule.Key != WNDMODULE.WND_POSTIP_WND )
            {
                wndlist.Add(wndModule.Key);

                // 卸载提示层管理器,会卸载所有引用HuntManager的层
                // The hunting window is the monster hunt one: its boss model and FSM go before the window.
                if (wndModule.Key == WNDMODULE.WND_MonsterHunt)
                       AllWndInstance.Instance.MonsterHuntWndInstance.Comp.UnLoad();

                UILayerMgr.Ins.RestoreLayerDepth(wndModule.Key);              
                wndModule.Value._ManagerCallDeactiveWnd(WNDACTIONMESSAGE.RESIDENT_WND_MODE, wndModule.Key);
                wndModule.Value._ManagerCallDestoryWnd();
            }
        }
        foreach (var wndModule in wndlist)
        {
            mResidentWndGroup.Remove(wndModule);

        }


        if (AllWndInstance.Instance.CoverInstance.IsOpen())
        {
            AllWndInstance.Instance.CoverInstance.HudComp.Clean();
        }

        LevelSettleDataMoudle.StopSyncSettleData();
    }

    // 关闭 指定 容器 （除了 人物 左上角 窗口 ） 中的 窗口
    public void OutCallDestoryToBattleWnd()
    {
        // Same teardown as the login path, but with a keep list of twelve modules, among them the
        // main window, small chat and the guides; nothing else is cleaned afterwards.
        List<WNDMODULE> wndlist = new List<WNDMODULE>();
    
        foreach (var wndModule in mResidentWndGroup)
        {
            if (wndModule.Key != WNDMODULE.WND_RolesHeadBarManager &&
                wndModule.Key != WNDMODULE.WND_COVER &&
                wndModule.Key != WNDMODULE.WND_QUESTGUIDE &&
                wndModule.Key != WNDMODULE.WND_POSTIP_WND &&
                wndModule.Key != WNDMODULE.WND_SystemMessage &&
                wndModule.Key != WNDMODULE.WND_PlayerLevelUp  &&
                wndModule.Key != WNDMODULE.WND_DialogGuide &&
                wndModule.Key != WNDMODULE.WND_Guide  &&
                wndModule.Key != WNDMODULE.WND_MAIN &&
                wndModule.Key != WNDMODULE.WND_SmallChat &&
                wndModule.Key != WNDMODULE.WND_TouchNotice &&
                wndModule.Key != WNDMODULE.WND_BattleTalk)
            {
                wndlist.Add(wndModule.Key);

                UILayerMgr.Ins.RestoreLayerDepth(wndModule.Key);
                wndModule.Value._ManagerCallDeactiveWnd(WNDACTIONMESSAGE.RESIDENT_WND_MODE, wndModule.Key);
                wndModule.Value._ManagerCallDestoryWnd();
            }
        }
        foreach (var wndModule in wndlist)
        {
            mResidentWndGroup.Remove(wndModule);
        }
    }
   
    #endregion

    #region wnd original ___________________________
    /// <summary>
    /// With only the root on the stack there is nothing to close or switch, so pending requests are
    /// dropped before processing.
    /// </summary>
    public void LateUpdate()
    {
        if (mNormalWndStack.Count == 1)		// 说明 当前所有窗口均非active状态
        {
            mCloseAllWndFlag = false;
            mSwitchPrimaryStateFlag = false;
        }
        _ProcessWnd();
    }

    /// <summary>
    /// Runs at most one action per frame: close-all first, otherwise switch-primary, otherwise the
    /// top window's own request. Example: if top window B has mNeedDeactived set with
    /// RETURN_PARENT_WND, B is popped this frame, and any request from the newly exposed parent
    /// waits for the next frame.
    /// </summary>
    void _ProcessWnd()
    {
        if (mCloseAllWndFlag)
        {
            _DestroyAllWnd();
            mCloseAllWndFlag = false;
            mSwitchPrimaryStateFlag = false;
            return;
        }
        if (mSwitchPrimaryStateFlag)
        {
            _SwitchPrimaryState();
            mCloseAllWndFlag = false;
            mSwitchPrimaryStateFlag = false;
            return;
        }

        iWndInterface _wnd = mNormalWndStack[mNormalWndStack.Count - 1];
        if (_wnd.mNeedDeactived)
        {
            switch (_wnd.mClosedMode)
            {
                case WNDACTIONMESSAGE.RETURN_PARENT_WND:
                    _ReturnParentWnd();
                    break;
                case WNDACTIONMESSAGE.OPEN_SUB_WND:
                    _OpenSubWnd(_wnd.mNextWnd);
                    break;
                case WNDACTIONMESSAGE.TOP_WND_SWITCH:		    // cccWndBackPackDlg 与 cccWndSkillingDlg 间 互相切换
                    _SwitchWnd(_wnd.mNextWnd);
                    break;
                case WNDACTIONMESSAGE.SWITCH_PRIMARY_STATE:		// 这个命令将  暂时直接 交由 协议层代码 执行
                    break;
                default:
                    break;
            }
            // Clears the flag on the window read at the start of this call, even if it has since
            // left the stack.
            _wnd.mNeedDeactived = false;
        }
    }

    /// <summary>
    /// Only sets a flag; the stack is cleared on the next LateUpdate.
    /// </summary>
    public void SwitchPrimaryState()
    {
        mSwitchPrimaryStateFlag = true;
    }

    /// <summary>
    /// Unlike the flag-based requests, this pops at once; with only the root left it does nothing.
    /// </summary>
    public void OutCallReturnParentWnd()
    {
        if (mNormalWndStack.Count == 1)
            return;
        _ReturnParentWnd();
    }

    /// <summary>
    /// Pops from the top down to index 1, deactivating each window with SWITCH_PRIMARY_STATE
    /// without destroying it. Each mNeedDeactived is cleared so no pending request survives.
    /// </summary>
    void _SwitchPrimaryState()
    {
        if (mNormalWndStack.Count > 1)
        {
            for (int _index = mNormalWndStack.Count - 1; _index > 0; --_index)
            {
                iWndInterface _tmpwnd = mNormalWndStack[_index];
                _tmpwnd.mNeedDeactived = false;
                _tmpwnd._ManagerCallDeactiveWnd(WNDACTIONMESSAGE.SWITCH_PRIMARY_STATE, WNDMODULE.WND_None);

                mNormalWndStack.RemoveAt(_index);
            }
        }
    }

    /// <summary>
    /// Same walk as _SwitchPrimaryState, but it calls only the destroy callback, with no deactivate
    /// callback first.
    /// </summary>
    void _DestroyAllWnd()
    {
        if (mNormalWndStack.Count > 1)
        {
            for (int _index = mNormalWndStack.Count - 1; _index > 0; --_index)
            {
                iWndInterface _tmpwnd = mNormalWndStack[_index];
                _tmpwnd.mNeedDeactived = false;
                _tmpwnd._ManagerCallDestoryWnd();

                mNormalWndStack.RemoveAt(_index);
            }
        }
    }

    /// <summary>
    /// Replaces the top window and keeps its parent. For [root, A, B] switching to C: B is
    /// deactivated with TOP_WND_SWITCH, the stack becomes [root, A, C], and C is activated with A
    /// as its parent. Needs at least two entries on the stack.
    /// </summary>
    void _SwitchWnd(WNDMODULE wndModule)
    {
        if (wndModule == WNDMODULE.WND_UNKNOWN || wndModule == WNDMODULE.WND_ROOT) return;

        iWndInterface _targetSubWnd = GetWndModule(wndModule);
        if (_targetSubWnd == null)
            return;
        _targetSubWnd.mNeedDeactived = false;

        iWndInterface _curSubWnd = mNormalWndStack[mNormalWndStack.Count - 1];			// 目前的子窗口
        iWndInterface _preParentWnd = mNormalWndStack[mNormalWndStack.Count - 2];		// 该子窗口的上一个窗口
        _curSubWnd._ManagerCallDeactiveWnd(WNDACTIONMESSAGE.TOP_WND_SWITCH, WNDMODULE.WND_None);
        _curSubWnd.mNeedDeactived = false;
        mNormalWndStack.RemoveAt(mNormalWndStack.Count - 1);

        _targetSubWnd._ManagerCallActiveWnd(_preParentWnd, WNDACTIONMESSAGE.TOP_WND_SWITCH, wndModule);
        mNormalWndStack.Add(_targetSubWnd);
    }

    /// <summary>
    /// Pushes a child of the current top window. For [root, A] opening B: B is activated with
    /// parent A, A is deactivated, and the stack becomes [root, A, B]. The child is activated
    /// before the parent is deactivated.
    /// </summary>
    void _OpenSubWnd(WNDMODULE wndModule)
    {
        if (wndModule == WNDMODULE.WND_UNKNOWN || wndModule == WNDMODULE.WND_ROOT) return;

        iWndInterface _subWnd = GetWndModule(wndModule);
        if (_subWnd == null)
            return;
        _subWnd.mNeedDeactived = false;

        iWndInterface _parentWnd = mNormalWndStack[mNormalWndStack.Count - 1];		// 目前的窗口
        _subWnd._ManagerCallActiveWnd(_parentWnd, WNDACTIONMESSAGE.OPEN_SUB_WND, wndModule);
        // cWndRoot is not deactivated when a window opens on top of it.
        if (_parentWnd.mWndModule != WNDMODULE.WND_ROOT)
        {
            _parentWnd._ManagerCallDeactiveWnd(WNDACTIONMESSAGE.OPEN_SUB_WND, WNDMODULE.WND_None);
            _parentWnd.mNeedDeactived = false;
        }

        mNormalWndStack.Add(_subWnd);
    }

    /// <summary>
    /// Pops the top window and reactivates the one below it. For [root, A, B]: B is popped and
    /// deactivated, then A is activated with root as its parent. For [root, A]: A is popped and
    /// nothing is reactivated.
    /// </summary>
    void _ReturnParentWnd()
    {
        if (mNormalWndStack.Count == 1)
            return;

        // （step1） 先关闭自己
        iWndInterface _curSubWnd = mNormalWndStack[mNormalWndStack.Count - 1];
        mNormalWndStack.RemoveAt(mNormalWndStack.Count - 1);
        // Removed before its callback runs, so the window is no longer on the stack while
        // deactivating.
        _curSubWnd._ManagerCallDeactiveWnd(WNDACTIONMESSAGE.RETURN_PARENT_WND, WNDMODULE.WND_None);

        // （step2）回调 父窗口的 激活函数
        if (mNormalWndStack.Count == 1)
            return;
        iWndInterface _parentWnd = mNormalWndStack[mNormalWndStack.Count - 1];
        iWndInterface _lastWnd = mNormalWndStack[mNormalWndStack.Count - 2];
        // The reactivated parent receives the entry below it as its own parent, and WND_None as
        // the module.
        _parentWnd._ManagerCallActiveWnd(_lastWnd, WNDACTIONMESSAGE.RETURN_PARENT_WND, WNDMODULE.WND_None);
        _parentWnd.mNeedDeactived = false;
    }

    //获得窗口句柄，根据名称
    public static iWndInterface GetWndModule(string moduleName)
    {
        return GetWndModule(AllWndInstance.Instance.GetWndModuleEnum(moduleName));
    }

    //获得窗口句柄，根据ID
    public static iWndInterface GetWndModule(WNDMODULE wndModule)
    {
        // Unregistered modules log an error and return null; the callers in this class treat null
        // as nothing to do.
        if (mWndDict.ContainsKey(wndModule))
        {
            return mWndDict[wndModule];
        }
        else
        {
            Debug.LogError("找不到窗口类型 " + wndModule);
            return null;
        }
    }

    public override void ReleaseMemoryImmediately()
    {
        // Forwards to every registered window, the root included.
        foreach (WNDMODULE _wnd in mWndDict.Keys)
        {
            // 遍历该 全局唯一 的窗口管理器
            mWndDict[_wnd].ReleaseMemoryImmediately();
        }
    }
    

    #endregion

    #region helper interface function
    
    /// <summary>
    /// Case-insensitive prefab-name match against resident windows only; windows on the normal
    /// stack are not counted.
    /// </summary>
    public bool WndIsOpen(string prefabName)
    {
        prefabName = prefabName.ToLower();
        foreach (var item in mResidentWndGroup)
        {
            if (item.Value.PrefabResName.ToLower() == prefabName)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Case-sensitive match over all registered windows; returns the first hit in dictionary order,
    /// or WND_UNKNOWN.
    /// </summary>
    public WNDMODULE GetWndEnumByName(string PerfabName)
    {
        foreach (var item in mWndDict)
        {
            if (item.Value.PrefabResName == PerfabName)
                return item.Value.mWndModule;
        }
        return WNDMODULE.WND_UNKNOWN;
    }
    /// <summary>
    /// Same search as GetWndEnumByName, but returns the window itself, or null when none matches.
    /// </summary>
    public iWndInterface GetWndByName(string PerfabName)
    {
        foreach (var item in mWndDict)
        {
            if (item.Value.PrefabResName == PerfabName)
                return item.Value;
        }
        return null;
    }
    #endregion


    #region complex
    /// <summary>
    /// Loads the prefab through ResourceMoudle and returns null if that fails. Only the top object
    /// gets the NGUI layer. It survives scene loads, is named after the prefab, and is parked
    /// inactive under the prefab pool.
    /// </summary>
    GameObject CreateNewWndObject(string wndPrefabName)
    {
        GameObject newWnd = ResourceMoudle.LoadGameObject(wndPrefabName, ResType.T_UIWnd);

        if (newWnd == null)
            return null;
        GameObject.DontDestroyOnLoad(newWnd);       //! trial 

        newWnd.layer = UnityLayerAndTags.mUnityLayer_NGUI_LayerIndex;
        newWnd.name = wndPrefabName;

        newWnd.transform.parent = mWndPrefabPool.transform;
        if (newWnd.activeSelf)
            newWnd.SetActive(false);

        return newWnd;
    }

    #endregion

}
