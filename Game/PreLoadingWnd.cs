/*
 * Runs a preloading window from static state reached through a lazily created singleton.
 * Activation gets the prefab object from cWndManager, attaches it and leaves it hidden.
 * Deactivation discards the object, while destruction tries to keep it in memory.
 */
using UnityEngine;

public class PreLoadingWnd : iWndInterface
{
    static GameObject mWndRoot = null;
    static UIPanel mWndRootPanel = null;

    /// <summary>
    /// Being private, instances come only through Instance.
    /// </summary>
    private PreLoadingWnd()
        : base(WndModuleDefine.WNDMODULE.WND_PRELOADING)
    {
    }

    readonly static string mWndPrefabName = "P_PreLoadingWnd";

    /// <summary>
    /// Setting Percent to 1200 stores 1000, and setting it to -5 stores 0.
    /// </summary>
    public readonly static float MaxPercent = 1000.0f;
    /// <summary>
    /// Writing this field directly skips the clamp done by Percent.
    /// </summary>
    public static float mCurrentPercent = 0;
    public static float Percent
    {
        get
        {
            return mCurrentPercent;
        }

        set
        {
            mCurrentPercent = Mathf.Clamp(value, 0, MaxPercent);
        }
    }

    public override void CallbackActiveWnd(iWndInterface _ParentWnd, cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE  wndModule = WndModuleDefine.WNDMODULE.WND_None)
    {
        mWndRoot = cWndManager.Instance.GetWndGameObject(mWndPrefabName, false);
        // Without an object, mWndRoot stays null, so both teardown callbacks skip their work.
        if (mWndRoot == null)
        {
            return;
        }
        mWndRootPanel = mWndRoot.GetComponent<UIPanel>();

        cWndManager.Instance.AttachWndRoot(mWndRoot);

        if (mWndRoot.activeSelf)
        {
            mWndRoot.SetActive(false);
        }
    }

    public override void CallbackDeactiveWnd(cWndManager.WNDACTIONMESSAGE _OpenMode, WndModuleDefine.WNDMODULE wndModule = WndModuleDefine.WNDMODULE.WND_None)
    {
        if (mWndRoot != null)
        {
            if (mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }
            // Detached from its parent before the manager takes it back.
            mWndRoot.transform.parent = null;
            cWndManager.Instance.DiscardWnd(mWndRoot);
            // Clearing the statics lets the next activation fetch the object again.
            mWndRoot = null;
            mWndRootPanel = null;

        }
    }

    public override void CallbackDestoryWnd()
    {
        if (mWndRoot != null)
        {
            if (mWndRoot.activeSelf)
            {
                mWndRoot.SetActive(false);
            }
            mWndRoot.transform.parent = null;
            cWndManager.Instance.DiscardWndTryKeepInMemory(mWndRoot);
            mWndRoot = null;
            mWndRootPanel = null;
        }
    }

    static PreLoadingWnd _mInstance;
	public static PreLoadingWnd Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new PreLoadingWnd();
            }
            return _mInstance;
        }
    }
}
