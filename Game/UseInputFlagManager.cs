/*
 * Keeps the move-target and attack-target marker objects and the UseInputGUI helper as static
 * state, and shows, hides and places the markers. Instance.Init creates the helper object, loads
 * the disable texture and instantiates both marker prefabs under it, hidden. The static show, hide
 * and placement methods use those fields directly, so Init must run before any of them.
 */
using UnityEngine;

public class UseInputFlagManager
{
    private static readonly string mDisableInputTexName = "TargetNoTrue";
    private static readonly string mMoveTargetFlagName = "Effect_TargetTrue";
    private static readonly string mAttackTargetFlagName = "Effect_TargetSelect";

    private static GameObject mUseInputFlagHelper = null;
    private static UseInputGUI mUseInputGUI = null;

    public static GameObject mMoveTargetFlag = null;
    public static GameObject mAttackTargetFlag = null;
    public static Texture2D mDisableInputTex = null;

    public static ulong mLockedTargetID = 0;
    #region 单例
    private static UseInputFlagManager _mInstance = null;
    #endregion

    /// <summary>
    /// Maps world x and z to a 2D position and replaces y with the ground height at that point.
    /// </summary>
    public static void SetMoveTargetFlagPosition(Vector3 position)
    {
        Vector2 logicPosition;
        logicPosition.x = position.x;
        logicPosition.y = position.z;
        position.y = NavigationCommon.GetGroundHeight(logicPosition);
        // An inactive marker is not moved, so call this after ShowMoveTargetFlag.
        if (mMoveTargetFlag.activeSelf)
        {
            mMoveTargetFlag.transform.position = position;
        }
    }

    /// <summary>
    /// Stops the GUI helper's coroutines and hides the attack marker.
    /// </summary>
    public static void ShowMoveTargetFlag()
    {
        mUseInputGUI.HideAllFlag();
        if (mAttackTargetFlag.activeSelf)
        {
            mAttackTargetFlag.SetActive(false);
        }
        // Deactivating before activating means that showing an already visible marker still runs
        // OnDisable and OnEnable on its components.
        if (mMoveTargetFlag.activeSelf)
        {
            mMoveTargetFlag.SetActive(false);
        }
        mMoveTargetFlag.SetActive(true);
    }

    public static void HideMoveTargetFlag()
    {
        if (mMoveTargetFlag.activeSelf)
        {
            mMoveTargetFlag.SetActive(false);
        }
    }

    public static void ShowAttackFlag()
    {
    }

    public static void HideAttackFlag()
    {
    }

    /// <summary>
    /// Stops the GUI coroutines and hides both markers.
    /// </summary>
    public static void HideAllFlag()
    {
        mUseInputGUI.HideAllFlag();
        if (mMoveTargetFlag.activeSelf)
        {
            mMoveTargetFlag.SetActive(false);
        }
        if (mAttackTargetFlag.activeSelf)
        {
            mAttackTargetFlag.SetActive(false);
        }
    }

    public static UseInputFlagManager Instance
    {
        get
        {
            if (_mInstance == null)
            {
                _mInstance = new UseInputFlagManager();
            }
            return _mInstance;
        }
    }
    /// <summary>
    /// Each call creates a new helper object and new marker instances.
    /// </summary>
    public void Init()
    {
        mUseInputFlagHelper = new GameObject("UseInputGUI");
        GameObject.DontDestroyOnLoad(mUseInputFlagHelper);
        mUseInputGUI = mUseInputFlagHelper.AddComponent<UseInputGUI>();
        mDisableInputTex = Resources.Load(mDisableInputTexName) as Texture2D;

        mMoveTargetFlag = GameObject.Instantiate(Resources.Load<GameObject>(mMoveTargetFlagName)) as GameObject;
        GameObject.DontDestroyOnLoad(mMoveTargetFlag);
        // Both markers are parented to the helper object and kept across scene loads.
        mMoveTargetFlag.transform.parent = mUseInputFlagHelper.transform;
        mAttackTargetFlag = GameObject.Instantiate(Resources.Load<GameObject>(mAttackTargetFlagName)) as GameObject;
        GameObject.DontDestroyOnLoad(mAttackTargetFlag);
        mAttackTargetFlag.transform.parent = mUseInputFlagHelper.transform;
        // Markers start hidden whatever state their prefabs were saved in.
        if (mMoveTargetFlag.activeSelf)
        {
            mMoveTargetFlag.SetActive(false);
        }
        if (mAttackTargetFlag.activeSelf)
        {
            mAttackTargetFlag.SetActive(false);
        }
    }
}
