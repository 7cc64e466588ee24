/*
 * Window that shows floating combat numbers and status words. Activation loads the window prefab,
 * points each typed pool at its prefab name and the window root, and fills each pool with a first
 * batch. Only then does _isWinResourceInited allow playback. The play methods work only in
 * challenge mode: they take a label from the pool for the requested style, place it or attach it
 * to an object, set its text and show it. Labels come back through Discard. Deactivation and
 * destruction release every pool and give the root back to the window manager.
 */
using UnityEngine;

public class DamageTextWnd : iWndInterface
{
    /// <summary>
    /// Private; the single instance is reached through Instance.
    /// </summary>
    private DamageTextWnd() : base(WndModuleDefine.WNDMODULE.WND_DAMAGETEXT) { }
    /// <summary>
    /// Picks which pool PlayTextEffect draws from. NORMAL and any unlisted value use
    /// _normalControl.
    /// </summary>
    public enum FontStyle
    {
        NORMAL = 0,
        WHITE,
        YELLOW,
        NormalRed,
        CriticalRed,
        NormalGreen,
        CriticalGreen,
        BuffText,
        WarningText,


    }

    static readonly string mDamageTextWndPrefabName = "P_DamageDigiWnd";
    static readonly string mNormalLabelPrefabName = "WhiteDamage";
    static readonly string mSpecialLabelPrefabName = "SpecialDamage";
    static readonly string mGreenLabelPrefabName = "GreenDamage";
    static readonly string mRedLabelPrefabName = "RedDamage";
    static readonly string mEffectLabelPrefabName = "EffectDamage";
    static readonly string mCriticalRedLabelPrefabName = "CriticalRedDamage";
    static readonly string mCriticalGreenLabelPrefabName = "CriticalGreenDamage";
    /// <summary>
    /// Used by both the NORMAL and the WarningText pools.
    /// </summary>
    static readonly string mNormalTextProfab = "TextProfabParent";
    static readonly string mBuffTextProfab = "BuffTextProfab";

    static readonly uint mAutoCreateStepCount = 64;
    /// <summary>
    /// Non-null only between activation and teardown; both play methods check it.
    /// </summary>
    public static GameObject mWndRoot;
    static UIPanel mWndRootPanel;
    /// <summary>
    /// Lazily created holder for idle labels. Because it is inactive, labels parented under it are
    /// inactive in the hierarchy whatever their own flag says.
    /// </summary>
    public static GameObject LabelCollectRoot
    {
        get
        {
            if (mLabelCollectRoot == null)
            {
                mLabelCollectRoot = new GameObject();
                UnityLayerAndTags.ProcessLogicGameObjectSetting(mLabelCollectRoot, "LabelCollectRoot");
                // Detaches it in case the settings call gave it a parent, so it sits at the scene
                // root.
                if (mLabelCollectRoot.transform.parent != null)
                {
                    mLabelCollectRoot.transform.parent = null;
                }
                if (mLabelCollectRoot.activeSelf)
                {
                    mLabelCollectRoot.SetActive(false);
                }
            }
            return mLabelCollectRoot;
        }
    }
    static GameObject mLabelCollectRoot;

    static DamageTextWnd _mInstance;
    /// <summary>
    /// True only after CallbackActiveWnd has filled the pools; cleared first on teardown.
    /// </summary>
    private bool _isWinResourceInited = false;
    /// <summary>
    /// One pool per controller type. UIDamageTextItem keeps its stacks static per T, so each type's
    /// labels are shared by every pool of that T.
    /// </summary>
    private UIDamageTextItem<NormalDamageTextController> _normalControl = new UIDamageTextItem<NormalDamageTextController>();
    private UIDamageTextItem<GreenDamageTextController> _greenControl = new UIDamageTextItem<GreenDamageTextController>();
    private UIDamageTextItem<SpecialDamageTextController> _specialControl = new UIDamageTextItem<SpecialDamageTextController>();
    private UIDamageTextItem<RedDamageTextController> _redControl = new UIDamageTextItem<RedDamageTextController>();
    private UIDamageTextItem<EffectDamageTextController> _effectControl = new UIDamageTextItem<EffectDamageTextController>();
    private UIDamageTextItem<CriticalGreenDamageTextController> _criticalGreenControl = new UIDamageTextItem<CriticalGreenDamageTextController>();
    private UIDamageTextItem<CriticalRedDamageTextController> _criticalRedControl = new UIDamageTextItem<CriticalRedDamageTextController>();
    private UIDamageTextItem<WhiteDamageTextController> _whiteControl = new UIDamageTextItem<WhiteDamageTextController>();
    private UIDamageTextItem<BuffTextController> _buffTextControl = new UIDamageTextItem<BuffTextController>();
    private UIDamageTextItem<WarningTextController> _warningTextControl = new UIDamageTextItem<WarningTextController>();

    /// <summary>
    /// Shows a sprite word at a world position. The EffectStyle value is also the
    /// UIDamageTextStruct row whose Name becomes the sprite name; for example, MISS = 8 reads row
    /// 8.
    /// </summary>
    public void PlayImageEffect(Vector3 wordPos, EffectStyle style)
    {
        if (!_isWinResourceInited)
        {
            return;
        }

        // Outside challenge mode nothing is shown.
        if (cGameChiefDispatcher.State != cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }
        if (mWndRoot == null)
        {
            HayUtil.Debug.LogError("PlayTextEffect");
            return;
        }
        DamageBaseController label = null;
        label = _effectControl.GetLable();
        string styleStr = ((int)style).ToString();

        label.WorldCamera = cMainCameraManager.MainCamera;
        label.WorldPosition = wordPos;

        string text = _GetEffectText(style);

        label.SetText(text);
        label.gameObject.SetActive(true);

    }

    /// <summary>
    /// Turns damage into text with _GetDamageText and forwards it to the string overload, so the
    /// same checks apply.
    /// </summary>
    public void PlayTextEffect(FontStyle fontStyle, Vector3 wordPos, int damage)
    {
        string text = string.Empty;
        int textID = 0;
        
        if (damage >= 0)
        {
            textID = 7;
        }
        else if (damage < 0)
        {
            textID = 1;
        }

        text = _GetDamageText(damage);

        PlayTextEffect(fontStyle, wordPos, text);
    }

    /// <summary>
    /// When objPos is given, the label follows that object every frame through SetPos; otherwise it
    /// is placed once at wordPos through the tween agent.
    /// </summary>
    public void PlayTextEffect(FontStyle fontStyle, Vector3 wordPos, string text, GameObject objPos = null)
    {
        if (!_isWinResourceInited)
        {
            return;
        }

        if (cGameChiefDispatcher.State != cGameChiefDispatcher.MainState.CHALLENGEMODESTATE)
        {
            return;
        }

        if (mWndRoot == null)
        {
            HayUtil.Debug.LogError("PlayTextEffect");
            return;
        }

        DamageTextBaseController label = null;

        // Only WHITE and YELLOW also run SerialDamageDAL.Instance.Exec for each number shown.
        switch (fontStyle)
        {
            case FontStyle.WHITE:
                label = _whiteControl.GetLable();

                SerialDamageDAL.Instance.Exec();
                break;
            case FontStyle.NormalGreen:
                label = _greenControl.GetLable();
                break;
            case FontStyle.CriticalGreen:
                label = _criticalGreenControl.GetLable();
                break;
            case FontStyle.YELLOW:
                label = _specialControl.GetLable();
                
                SerialDamageDAL.Instance.Exec();
                break;
            case FontStyle.NormalRed:
                label = _redControl.GetLable();
                break;
            case FontStyle.CriticalRed:
                label = _criticalRedControl.GetLable();
                break;
            case FontStyle.BuffText:
                label = _buffTextControl.GetLable();
                break;
            case FontStyle.WarningText:
                label = _warningTextControl.GetLable();
                break;
            default:
                label = _normalControl.GetLable();
                break;
        }

        // Returns quietly if no label was obtained.
        if (label == null)
        {
            return;
        }
        label.WorldCamera = cMainCameraManager.MainCamera;

        if (null == objPos)
        {
            label.WorldPosition = wordPos;
        }
        else
        {
            label.m_objSelf = objPos;
            // ParentPos is set to zero while the label follows an object.
            label.WorldPositionParent = Vector3.zero;
        }
        label.SetText(text);
        label.gameObject.SetActive(true);

        // Places a followed label now instead of waiting for its first Update.
        label.SetPos();
    }

    string _GetEffectText(EffectStyle style)
    {

        int textID = (int)style;

        return _GetText(textID);
    }

    string _GetText(int textID)
    {
        return ViSealedDB<UIDamageTextStruct>.Data(textID).Name;
    }

    /// <summary>
    /// Positive damage uses text row 1; zero or negative damage uses row 7. The row's Name is a
    /// format string filled with the damage value. For example, 120 formats row 1 with 120, and -5
    /// formats row 7 with -5.
    /// </summary>
    string _GetDamageText(int damage)
    {
        int textID = 1;

        if (damage > 0)
        {
            textID = 1;
        }
        else
        {
            textID = 7;
        }

        string text = _GetText(textID);

        if (damage != 0)
        {
            text = string.Format(text, damage);
        }
        else
        {
            text = string.Format(text, damage); // 0伤害
        }

        return text;
    }

    /// <summary>
    /// Tests the types in order and returns the label to the first matching pool. A label of any
    /// other type is left as it is.
    /// </summary>
    public void Discard(DamageBaseController _label)
    {
        if (_label is NormalDamageTextController)
        {
            _normalControl.Discard(_label as NormalDamageTextController);
        }
        else if (_label is SpecialDamageTextController)
        {
            _specialControl.Discard(_label as SpecialDamageTextController);
        }
        else if (_label is GreenDamageTextController)
        {
            _greenControl.Discard(_label as GreenDamageTextController);
        }
        else if (_label is RedDamageTextController)
        {
            _redControl.Discard(_label as RedDamageTextController);
        }
        else if (_label is EffectDamageTextController)
        {
            _effectControl.Discard(_label as EffectDamageTextController);
        }
        else if (_label is CriticalGreenDamageTextController)
        {
            _criticalGreenControl.Discard(_label as CriticalGreenDamageTextController);
        }
        else if (_label is CriticalRedDamageTextController)
        {
            _criticalRedControl.Discard(_label as CriticalRedDamageTextController);
        }
        else if (_label is WhiteDamageTextController)
        {
            _whiteControl.Discard(_label as WhiteDamageTextController);
        }
        else if (_label is BuffTextController)
        {
            _buffTextControl.Discard(_label as BuffTextController);
        }
        else if (_label is WarningTextController)
        {
            _warningTextControl.Discard(_label as WarningTextController);
        }
    }

    /// <summary>
    /// Values are used directly as UIDamageTextStruct row IDs in _GetEffectText.
    /// </summary>
    public enum EffectStyle
    {
        Inf = 7,
        MISS = 8,
        LOST = 9,
        IMMUNITY = 10,
    }

    void CreateNewLabel<T>(UIDamageTextItem<T> t) where T : DamageBaseController
    {
        t.CreateNewLabel();
    }
    /// <summary>
    /// The pools get their prefab and parent before the null check. If the root is missing, they
    /// keep a null parent and _isWinResourceInited stays false, which blocks playback.
    /// </summary>
    public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule)
    {
        mWndRoot = cWndManager.Instance.GetWndGameObject(mDamageTextWndPrefabName, true);

        _normalControl.Init(mNormalTextProfab, mWndRoot);
        _greenControl.Init(mGreenLabelPrefabName, mWndRoot);
        _specialControl.Init(mSpecialLabelPrefabName, mWndRoot);
        _redControl.Init(mRedLabelPrefabName, mWndRoot);
        _effectControl.Init(mEffectLabelPrefabName, mWndRoot);
        _criticalGreenControl.Init(mCriticalGreenLabelPrefabName, mWndRoot);
        _criticalRedControl.Init(mCriticalRedLabelPrefabName, mWndRoot);
        _whiteControl.Init(mNormalLabelPrefabName, mWndRoot);
        _buffTextControl.Init(mBuffTextProfab, mWndRoot);
        // WarningText labels are built from the same prefab as NORMAL labels.
        _warningTextControl.Init(mNormalTextProfab, mWndRoot);

        if (mWndRoot == null)
        {
            return;
        }
        mWndRootPanel = mWndRoot.GetComponent<UIPanel>();

        cWndManager.Instance.AttachWndRoot(mWndRoot);

        if (false == mWndRoot.activeSelf)
        {
            mWndRoot.SetActive(true);
        }

        // Creates one batch of 12 per pool (UIDamageTextItem's step count); more are made whenever
        // a pool runs empty.
        CreateNewLabel<NormalDamageTextController>(_normalControl);
        CreateNewLabel<GreenDamageTextController>(_greenControl);
        CreateNewLabel<SpecialDamageTextController>(_specialControl);
        CreateNewLabel<RedDamageTextController>(_redControl);
        CreateNewLabel<EffectDamageTextController>(_effectControl);
        CreateNewLabel<CriticalGreenDamageTextController>(_criticalGreenControl);
        CreateNewLabel<CriticalRedDamageTextController>(_criticalRedControl);
        CreateNewLabel<WhiteDamageTextController>(_whiteControl);
        CreateNewLabel<BuffTextController>(_buffTextControl);
        CreateNewLabel<WarningTextController>(_warningTextControl);

        // Set last, so playback cannot start on a half-built window.
        _isWinResourceInited = true;
    }

    /// <summary>
    /// Clears the flag first so nothing plays during teardown. It then releases the pooled labels,
    /// returns any pooled children left under the root to the pool manager, hides the root and
    /// hands it to the window manager.
    /// </summary>
    public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule = WndModuleDefine.WNDMODULE.WND_None)
    {
        _isWinResourceInited = false;
        if (mWndRoot != null)
        {
            RealeaseLabel();

            GameObjectPoolIndication[] tempArray = mWndRoot.GetComponentsInChildren<GameObjectPoolIndication>();
            for (int i = 0; i < tempArray.Length; ++i)
            {
                NGUIGameObjectPoolManager.Instance.Discard(tempArray[i].gameObject);
            }
            NGUIGameObjectPoolManager.Instance.ProcessAllDiscardGameObject();

            if (true == mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }
            cWndManager.Instance.DiscardWndTryKeepInMemory(mWndRoot);
            mWndRoot = null;
            mWndRootPanel = null;
        }
    }

    /// <summary>
    /// Same teardown as deactivation.
    /// </summary>
    public override void CallbackDestoryWnd()
    {
        _isWinResourceInited = false;
        if (mWndRoot != null)
        {
            RealeaseLabel();

            GameObjectPoolIndication[] tempArray = mWndRoot.GetComponentsInChildren<GameObjectPoolIndication>();
            for (int i = 0; i < tempArray.Length; ++i)
            {
                NGUIGameObjectPoolManager.Instance.Discard(tempArray[i].gameObject);
            }
            NGUIGameObjectPoolManager.Instance.ProcessAllDiscardGameObject();

            if (true == mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }
            cWndManager.Instance.DiscardWndTryKeepInMemory(mWndRoot);
            mWndRoot = null;
            mWndRootPanel = null;
        }
    }

    /// <summary>
    /// Empties every pool, then flushes the pool manager's discard queue.
    /// </summary>
    public void RealeaseLabel()
    {
        if (mWndRoot == null)
        {
            return;
        }

        _normalControl.RealeaseLabel();
        _greenControl.RealeaseLabel();
        _specialControl.RealeaseLabel();
        _redControl.RealeaseLabel();

        _criticalGreenControl.RealeaseLabel();
        _criticalRedControl.RealeaseLabel();
        _whiteControl.RealeaseLabel();
        _effectControl.RealeaseLabel();
        _buffTextControl.RealeaseLabel();
        _warningTextControl.RealeaseLabel();


        NGUIGameObjectPoolManager.Instance.ProcessAllDiscardGameObject();
    }

    /// <summary>
    /// Created on first access.
    /// </summary>
    public static DamageTextWnd Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new DamageTextWnd();
            }
            return _mInstance;
        }
    }
}
