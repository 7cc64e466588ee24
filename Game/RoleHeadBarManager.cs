/*
 * Keeps one RoleHeadBarController per character id in a dictionary. Bar instances come from
 * NGUIGameObjectPoolManager and are returned to it with Discard. Every per-character method looks
 * the id up and does nothing when it is absent, so InitRoleHeadBar(ulong) must be called before
 * any other call for that character. SetPosition runs for each frame update a caller makes: it
 * projects the world point into NGUI space and, under certain conditions, shows or hides the bar
 * by distance from the Manual character. RoleHeadBarManagerController finds or adds the component
 * on "Anchors" and registers it as a sub panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 角色头顶栏管理器， 负责角色头顶栏初始化和释放
/// </summary>
public class RoleHeadBarManagerComp : BaseSubPanelComp
{
    /// <summary>
    /// 角色头顶栏Prefab名称， AssetBundle里面的名
    /// </summary>
    private const string RoleHeadBarPerfabName = "P_RoleHeadBar";

    private GameObject Anchors;

    private GameObject goTeamListEmptyTips;

    /// <summary>
    /// 角色头顶栏管理器
    /// </summary>
    private Dictionary<ulong, RoleHeadBarController> RoleHeadBarManager =
        new Dictionary<ulong, RoleHeadBarController>();
    
    /// <summary>
    /// 世界坐标到NGUI坐标转换后，对比摄像机到头像点的距离， 一旦超超过这个距离，将头像字典隐藏
    /// </summary>
    private float MainCarmerDistance = 6.668206f;

    /// <summary>
    /// 最大距离头像点
    /// </summary>
    private float MaxShowDistance = 20f;

    /// <summary>
    /// 角色头像缩放比例
    /// </summary>
    private float RoleBarScale = 1f;


    /// <summary>
    /// Off-screen position used when a projected point has a negative z, which means it is behind
    /// the camera.
    /// </summary>
    private Vector3 mpos = new Vector3(10000,10000,0);

    /// <summary>
    /// playerbase and charid form a one-entry cache of the last character looked up in SetPosition,
    /// so repeated calls for the same id skip GetCharacterInAllGroup.
    /// </summary>
    private iCharacterControllerBaseInterface playerbase;
    private ulong charid;
    /// <summary>
    /// A single static pool root shared by every instance of the manager.
    /// </summary>
    static GameObject mRoleHeadsPoolRoot = null;
    //获取数据池根节点
    public static GameObject RoleHeadsPoolRoot
    {
        get
        {
            // Created lazily. Unity's overloaded null check also treats a destroyed object as
            // null, so the root is rebuilt if it was destroyed.
            if (mRoleHeadsPoolRoot == null)
            {
                mRoleHeadsPoolRoot = new GameObject();
                UnityLayerAndTags.ProcessLogicGameObjectSetting(mRoleHeadsPoolRoot, "RoleHeadsPoolRoot");
                // The root is detached from any parent and deactivated, so bars parked under it
                // are inactive in the hierarchy.
                if (mRoleHeadsPoolRoot.transform.parent != null)
                {
                    mRoleHeadsPoolRoot.transform.parent = null;
                }
                if (mRoleHeadsPoolRoot.activeSelf)
                {
                    mRoleHeadsPoolRoot.SetActive(false);
                }
            }

            return mRoleHeadsPoolRoot;
        }
    }

    public override void Show()
    {
        base.Show();
    }

    #region 初始化ui

    /// <summary>
    /// 初始化UI
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        
        // Warms the pool as soon as references are set up.
        InitRoleHeadBar();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();    
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();

    }

    /// <summary>
    /// 初始化头像栏
    /// </summary>
    private void InitRoleHeadBar()
    {
        // Takes ten bar instances from the pool and parks them under the inactive pool root.
        for (int i = 0; i < 10; i++)
        {
            GameObject item = NGUIGameObjectPoolManager.Instance.GetObject(RoleHeadBarPerfabName, ResType.T_UIWnd);
            item.transform.parent = RoleHeadsPoolRoot.transform;
            item.transform.localScale = Vector3.one;
            item.transform.position = Vector3.zero;
        }
    }
    #endregion

    #region 角色头顶栏控制操作

    /// <summary>
    /// 根据 角色编号 初始化角色头顶栏
    /// </summary>
    /// <param name="characterid">角色编号</param>
    public void InitRoleHeadBar(ulong characterid)
    {
        // A duplicate id keeps its existing bar without resetting it.
        if (RoleHeadBarManager.ContainsKey(characterid))
            return;

        GameObject go = NGUIGameObjectPoolManager.Instance.GetObject(
            RoleHeadBarPerfabName, ResType.T_UIWnd);
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.SetActive(true);
        // The GameObject is named after the id; for example, 42 becomes "42".
        go.name = characterid + string.Empty;
        UIAnchor anchorUI = go.GetComponent<UIAnchor>();
        // The controller is taken from the pooled object's "Anchors" element. The controller's
        // parent object is what SetActive, SetPosition and Destroy show, hide and discard.
        RoleHeadBarController roleHeadBarController = this.GetElement<RoleHeadBarController>(go, "Anchors");
        // Pooled objects can carry state from an earlier character, so they are reset before use.
        roleHeadBarController.ResetUI();
        RoleHeadBarManager.Add(characterid, roleHeadBarController);
        // The UIAnchor gets the UI camera before it is enabled.
        anchorUI.uiCamera = UIFrameCheck.GetUICamera().GetComponent<Camera>();
        
        anchorUI.enabled = true;
    }

    /// <summary>
    /// 设置角色头顶栏位置
    /// </summary>
    /// <param name="characterid"></param>
    /// <param name="wordPosition"></param>
    /// <param name="toCameraDistance"></param>
    public void SetPosition(ulong characterid, Vector3 wordPosition, float toCameraDistance)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        // The world point is converted to NGUI coordinates on every call.
        Vector3 pos = cWndManager.CalcWorldPositionToNGUI(wordPosition);

        if (pos.z < 0)
            pos = mpos;

        RoleHeadBarManager[characterid].gameObject.transform.localPosition = pos;

        // In low render quality, challenge mode, or when there is no Manual character, only the
        // position is updated and no distance culling happens.
        if (RenderQualityManager.IsLowLevel())
            return;

        // 擂台赛需要头顶信息
        if (cGameChiefDispatcher.IsChallengeMode)
            return;

        // NPC不控制删除
        if (cCharacterManager.Manual == null)
            return;

        // Distance culling applies only to bars flagged active through SetActive(true), only
        // inside the big space, and never to the Manual character's own bar.
        if (RoleHeadBarManager[characterid].GetActive() && GameWorld.Instance.IsInBigSpace() &&
            cCharacterManager.Manual.ID != characterid )
        {
            if (charid != characterid)
            {
                playerbase = cCharacterManager.GetCharacterInAllGroup(characterid);
                charid = characterid;
            }
            if (playerbase != null)
            {
                Vector3 x1 = playerbase.RootPosition;
                Vector3 x2 = cCharacterManager.Manual.RootPosition;
                // With MaxShowDistance at 20, a character 25 units away is hidden and one 15 units
                // away is shown. The _active flag is not changed, so the bar comes back when the
                // character is near again.
                if (ArpgAUX.PositionDistanceIsGreater(x1, x2, MaxShowDistance))
                {
                    RoleHeadBarManager[characterid].transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    RoleHeadBarManager[characterid].transform.parent.gameObject.SetActive(true);
                }
            }
        }
        

    }


    /// <summary>
    /// 根据角色编号释放角色头顶栏
    /// </summary>
    /// <param name="characterid"></param>
    public void Destroy(ulong characterid)
    {
        // The pooled object is returned before the entry is removed. After this, calls for the id
        // are ignored until it is initialized again.
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        NGUIGameObjectPoolManager.Instance.Discard(RoleHeadBarManager[characterid].transform.parent.gameObject);
        RoleHeadBarManager.Remove(characterid);
    }

    

    /// <summary>
    /// 初始化头顶冒泡
    /// </summary>
    /// <param name="characterid">角色编号</param>
    /// <param name="TalkID">话表ID</param>
    public void InitBubble(ulong characterid, int TalkID)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        // Starts the speech bubble; SetBubbleTalk does nothing when the bar's GameObject is
        // inactive.
        RoleHeadBarManager[characterid].SetBubbleTalk(TalkID);
    }

    /// <summary>
    /// 显示挖宝slider
    /// </summary>
    /// <param name="characterid"></param>
    /// <param name="time"></param>
    public void ShowWaBao(ulong characterid, int time)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        // Forwards to the bar, where a time of zero or less shows the marker without a countdown.
        RoleHeadBarManager[characterid].ShowWaBao(time);
    }

    /// <summary>
    /// 挖宝slider
    /// </summary>
    /// <param name="characterid"></param>
    public void HideWaBao(ulong characterid)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        RoleHeadBarManager[characterid].HideWaBao();
    }

    /// <summary>
    /// 显示观战
    /// </summary>
    /// <param name="characterid"></param>
    public void ShowGuanZhan(ulong characterid)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        RoleHeadBarManager[characterid].ShowGuanZhan();
    }

    /// <summary>
    /// 隐藏观战
    /// </summary>
    /// <param name="characterid"></param>
    public void HideGuanZhan(ulong characterid)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        RoleHeadBarManager[characterid].HideGuanZhan();
    }

    /// <summary>
    /// 显示决斗
    /// </summary>
    /// <param name="characterid"></param>
    public void ShowJueDou(ulong characterid)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        RoleHeadBarManager[characterid].ShowFight();
    }

    /// <summary>
    /// 隐藏决斗
    /// </summary>
    /// <param name="characterid"></param>
    public void HideJueDou(ulong characterid)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        RoleHeadBarManager[characterid].HideFight();
    }


    /// <summary>
    /// 初始化角色名字
    /// </summary>
    /// <param name="characterid">角色编号</param>
    /// <param name="nameColor">角色名字颜色</param>
    /// <param name="roleName">角色名字</param>
    public void InitName(ulong characterid, string nameColor, string roleName)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        RoleHeadBarManager[characterid].InitHeadBar(nameColor, roleName);
    }

    /// <summary>
    /// 初始化称号和名字
    /// </summary>
    /// <param name="characterid"></param>
    /// <param name="title"></param>
    /// <param name="nameColor"></param>
    /// <param name="roleName"></param>
    public void InitTitleAndName(ulong characterid, string title, string nameColor, string roleName)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        RoleHeadBarManager[characterid].InitHeadBar(title, nameColor, roleName);
    }

    /// <summary>
    /// 初始化称号和名字
    /// </summary>
    /// <param name="characterid"></param>
    /// <param name="title"></param>
    /// <param name="nameColor"></param>
    /// <param name="roleName"></param>
    public void InitTitleAndName(ulong characterid, string title, string nameColor, string roleName,sbyte badgetId)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        RoleHeadBarManager[characterid].InitHeadBar(title, nameColor, roleName,badgetId);
    }
    /// <summary>
    /// 初始化角色称号和名字
    /// </summary>
    /// <param name="characterid">角色编号</param>
    ///  <param name="title">角色称号</param>
    /// <param name="nameColor">颜色</param>
    /// <param name="name">名字</param>
    public void InitTitleAndNameTeamIcon(ulong characterid, string title, string nameColor, string name, string teamicon)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        // The title and name are given fixed colour tags, and the team icon is always shown.
        RoleHeadBarManager[characterid].InitHeadBar("[ff0000]" + title, "[00ff00]" + name, true);
    }

    /// <summary>
    /// 初始化角色普通血条
    /// </summary>
    /// <param name="characterid">角色编号</param>
    /// <param name="HPAmount">红血总量</param>
    public void InitNormalHP(ulong characterid, string name, float HPAmount, BloodColor bloodColor, int Element)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        // Element is passed on as the job type, so the icon appears only for values 1 to 5.
        RoleHeadBarManager[characterid].InitHeadBar(name, HPAmount, bloodColor, Element);
    }

    /// <summary>
    /// 初始化角色血量
    /// </summary>
    /// <param name="characterid"></param>
    /// <param name="HPAmount"></param>
    /// <param name="isBoss"></param>
    public void InitHP(ulong characterid, float HPAmount, bool isBoss)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        // isBoss decides which slider later CurrentHP calls will move.
        RoleHeadBarManager[characterid].InitHeadBar(HPAmount, isBoss);
    }

    /// <summary>
    /// 状态
    /// </summary>
    /// <param name="characterid"></param>
    /// <param name="status"></param>
    public void SetStatus(ulong characterid, RoleHeadFunType status)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        // Shows at most one function marker; Normal hides them all.
        RoleHeadBarManager[characterid].SetFunction(status);
    }

    /// <summary>
    /// 设置血量
    /// </summary>
    /// <param name="characterid"></param>
    /// <param name="hpamount"></param>
    public void CurrentHP(ulong characterid, float hpamount)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        // Works only after an HP init, because it divides by that init's total.
        RoleHeadBarManager[characterid].SetHP(hpamount);
    }

    /// <summary>
    /// 设置激活
    /// </summary>
    /// <param name="characterid"></param>
    /// <param name="active"></param>
    public void SetActive(ulong characterid, bool active)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        // Sets both the flag that SetPosition's culling reads and the object's visibility.
        RoleHeadBarManager[characterid].SetActive(active);
        RoleHeadBarManager[characterid].transform.parent.gameObject.SetActive(active);
    }

    /// <summary>
    /// 获取激活状态
    /// </summary>
    /// <param name="characterid"></param>
    public bool GetActive(ulong characterid)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return false;
        // Reports the parent object's visibility rather than the stored flag, so it returns false
        // while a bar is hidden by distance culling.
        return RoleHeadBarManager[characterid].transform.parent.gameObject.activeSelf;

    }


    public void ReSetNameColor(ulong characterid, string colorname)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        RoleHeadBarManager[characterid].ReSetNameColor(colorname);
    }


    public void ResetBadget(ulong characterid, sbyte badgetId)
    {
        if (!RoleHeadBarManager.ContainsKey(characterid))
            return;
        // A badgetId that is not in the badge table hides the badge.
        RoleHeadBarManager[characterid].ResetBadget(badgetId);
    }

    #endregion
}


public class RoleHeadBarManagerController : ViewController
{
    private RoleHeadBarManagerComp _UILogic;

    public RoleHeadBarManagerController(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// 获取UI逻辑
    /// </summary>
    public RoleHeadBarManagerComp UILogic
    {
        get { return _UILogic; }
    }

    /// <summary>
    /// 打开
    /// </summary>
    public override void Open()
    {
        base.Open();
    }



    /// <summary>
    /// 初始化UI
    /// </summary>
    public override void AddReference()
    {
        base.AddReference();
        // Looks for the component on "Anchors", adds one if none exists, and then registers it as
        // a sub panel.
        _UILogic = WndRootGameobject.transform.Find("Anchors").GetComponent<RoleHeadBarManagerComp>();
        if (_UILogic == null)
        {
            _UILogic = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<RoleHeadBarManagerComp>();
        }
        AddSubPanel(_UILogic);
    }


    public void SetActive(bool isshow)
    {
        // _UILogic stays null until AddReference has run.
        if(_UILogic != null)
        {
            _UILogic.gameObject.SetActive(isshow);
        }
    }


}
