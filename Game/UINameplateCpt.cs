/*
 * Drives an inscription slot panel that shows three columns of buttons, one column per
 * NameplateType, and two sub-views (strength and replace) that take the place of the main view.
 * AddReference gives each button an id that encodes its type and index, caches each button's child
 * objects and subscribes to the player's item list and three slot masks. Refresh then works out a
 * NameplateState for every slot from those masks and the data manager, and draws it. Slots that
 * reach Buy are queued and sent to the server in one batch; after the masks change, they play a
 * two-second unlock before becoming empty slots. Clicks send put-on and put-off requests, and the
 * property callbacks redraw the grid and place the equip effect when the replies arrive.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using WND = WndModuleDefine.WNDMODULE;

public class UINameplateCpt : ActivityBase
{
    /// <summary>
    /// Picks which of the two labels under a slot's unlocked object SetTextState shows: neither,
    /// the "text" label or the "value" label.
    /// </summary>
    enum LabelState
    {
        Hide,
        Text,
        Value
    }

    /// <summary>
    /// Display state of one slot, chosen by GetItemState and drawn by SetItemState. Full holds an
    /// item and Add is open and empty. Buy has reached its open level but is still closed in the
    /// mask. Next is the lowest closed slot of its column that the player's level doesn't reach
    /// yet. Lock covers the rest. Auto means the slot is queued for opening and is playing its
    /// unlock delay.
    /// </summary>
    public enum NameplateState
    {
        Full,
        Add,
        Buy,
        Next,
        Lock,
        Auto
    }

    /// <summary>
    /// When true, the next Refresh keeps the current selection and selection flag instead of
    /// clearing them. Refresh sets it back to false at its end, so it covers one call only.
    /// </summary>
    public bool NoRefresh = false;
    public GameObject m_mainObj = null;
    public PlateRightControl m_plateRightControl = null;
    public UINameplateStrengthCpt m_strengthUI = null;
    public ReplacePlateControl m_replaceUI = null;
    public GameObject m_returnMain = null;
    [HideInInspector]
    public UIPanel SelfPanel;

    public GameObject m_SelectFlag = null;
    public UIAtlas m_AtlasNameplate = null;
    public UIAtlas m_AtlasCommon = null;
    public UIAtlas m_AtlasStone = null;
    public GameObject m_EffectEquip = null;
    public GameObject m_EffectFull = null;
    public GameObject m_EffectBG = null;
    public GameObject m_EffectCover = null;

    /// <summary>
    /// Button roots for the three columns. AddReference loops over the left array's length for all
    /// three arrays, so the middle and right arrays must be at least that long. Each button needs
    /// "lock", "unlock", "unlock/Icon" and "Bg" children.
    /// </summary>
    public GameObject[] m_arrLeftObjs = null;
    public GameObject[] m_arrMiddleObjs = null;
    public GameObject[] m_arrRightObjs = null;
    /// <summary>
    /// Per-slot caches that AddReference fills from each button's children, indexed the same way as
    /// the button arrays.
    /// </summary>
    GameObject[] m_arrLeftLocks = null;
    GameObject[] m_arrMiddleLocks = null;
    GameObject[] m_arrRightLocks = null;
    GameObject[] m_arrLeftUnLocks = null;
    GameObject[] m_arrMiddleUnLocks = null;
    GameObject[] m_arrRightUnLocks = null;
    UISprite[] m_arrLeftIcons = null;
    UISprite[] m_arrMiddleIcons = null;
    UISprite[] m_arrRightIcons = null;

    /// <summary>
    /// The selected slot, as a type plus a 0-based index; None and -1 mean nothing is selected.
    /// Data manager lookups and server calls use index + 1.
    /// </summary>
    NameplateType m_CurrentType = NameplateType.None;
    int m_CurrentIndex = -1;
    /// <summary>
    /// Set when the item list changes while the replace view is open. The next item update then
    /// shows the replace notice instead of the equip notice and skips the guide trigger, and
    /// _UpdateReceiveCallBack clears it.
    /// </summary>
    bool m_IsReplace = false;
    /// <summary>
    /// The slot emptied by the last put-off request, stored 0-based. When the server reports the
    /// item taken off, _UpdateReceiveCallBack selects this slot again and opens the bag for it.
    /// </summary>
    NameplateType m_prePutOffType = NameplateType.None;
    int m_prePutOffIndex = -1;

    /// <summary>
    /// Read from UIDataMgr.Ins when the component instance is created, so that object must exist by
    /// then.
    /// </summary>
    NameplateDataMng DataMng = UIDataMgr.Ins.NameplateDataMng;

    /// <summary>
    /// The lowest index marked Next in the current Refresh, one entry per column: 0 for
    /// Green_Left_Defence, 1 for Red_Middle_Dmg and 2 for Blue_Right_MagicDef. Starting at 9 lets
    /// any index from 0 to 9 qualify. Because Refresh scans indexes in ascending order, only the
    /// first such slot in a column gets Next.
    /// </summary>
    int[] TipsItemIndex = new int[3] { 9, 9, 9 };

    /// <summary>
    /// A slot waiting for the server to open it, given as its type and 0-based index.
    /// </summary>
    public class NeedOpenData
    {
        public NameplateType type = NameplateType.None;
        public int index = -1;
        public NeedOpenData(NameplateType type, int index)
        {
            this.type = type;
            this.index = index;
        }
    }

    /// <summary>
    /// Slots queued by AutoOpenPosition while they are in the Buy state. AddReference sends the
    /// whole list to the server. GetItemState reports any listed slot as Auto until
    /// ChangeNameplateState removes it.
    /// </summary>
    [HideInInspector]
    public List<NeedOpenData> ListNeedOpenData = new List<NeedOpenData>();
    /// <summary>
    /// Prefab cloned under a Buy slot to act as its "LockOpen" marker.
    /// </summary>
    public GameObject LockGameObject = null;
    public NameplateUIType m_CurrentUIType = NameplateUIType.Main;

    /// <summary>
    /// Each handle pairs one player property callback list with one handler below; RemoveReference
    /// ends all five.
    /// </summary>
    private ViAsynCallback<ViReceiveDataNode, object> ReceiveCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> ReceiveLeftCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> ReceiveMidCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViReceiveDataNode, object> ReceiveRightCallBack = new ViAsynCallback<ViReceiveDataNode, object>();
    private ViAsynCallback<ViStreamInt32, ReceiveDataInscriptionItemProperty> UpdateReceiveCallBack = new ViAsynCallback<ViStreamInt32, ReceiveDataInscriptionItemProperty>();
    //***************override method*********************
    public MasterType Type
    {
        get { return MasterType.Type_Nameplate; }
    }

    /// <summary>
    /// Must run before Refresh or any click, because it fills the per-slot caches those depend on.
    /// ListNeedOpenData is cleared first so that this call's Refresh builds a fresh set of Buy
    /// slots to request.
    /// </summary>
    public override void AddReference()
    {
        ListNeedOpenData.Clear();
        // The master window's parent panel depth is added to each child panel's own depth, so the
        // child panels draw above it. The effect render queues below are rooted on that same
        // panel.
        UIPanel parentPanel = AllWndInstance.Instance.MasterWndInstance.Comp.transform.parent.GetComponent<UIPanel>();
        UIPanel[] panels = this.transform.GetComponentsInChildren<UIPanel>();
        for (int i = 0; i < panels.Length; i++)
        {
            panels[i].depth += parentPanel.depth;
        }

        UIRenderQueue[] queueBGs = m_EffectBG.GetComponentsInChildren<UIRenderQueue>();
        UIRenderQueue[] queueCovers = m_EffectCover.GetComponentsInChildren<UIRenderQueue>();
        UIRenderQueue[] queueFulls = m_EffectFull.GetComponentsInChildren<UIRenderQueue>();

        for (int i = 0; i < queueBGs.Length; i++)
        {
            queueBGs[i].RenderRoot = parentPanel;
        }

        for (int i = 0; i < queueCovers.Length; i++)
        {
            queueCovers[i].RenderRoot = parentPanel;
        }

        for (int i = 0; i < queueFulls.Length; i++)
        {
            queueFulls[i].RenderRoot = parentPanel;
        }

        m_arrLeftLocks = new GameObject[m_arrLeftObjs.Length];
        m_arrMiddleLocks = new GameObject[m_arrMiddleObjs.Length];
        m_arrRightLocks = new GameObject[m_arrRightObjs.Length];
        m_arrLeftUnLocks = new GameObject[m_arrLeftObjs.Length];
        m_arrMiddleUnLocks = new GameObject[m_arrMiddleObjs.Length];
        m_arrRightUnLocks = new GameObject[m_arrRightObjs.Length];
        m_arrLeftIcons = new UISprite[m_arrLeftObjs.Length];
        m_arrMiddleIcons = new UISprite[m_arrMiddleObjs.Length];
        m_arrRightIcons = new UISprite[m_arrRightObjs.Length];

        // A button's id is its type's tens digit plus its index; for example, the third left
        // button gets 22. OnClickButton casts the tens digit straight to NameplateType, so 20, 10
        // and 30 must equal the enum values of the left, middle and right types. For the same
        // reason a column can hold at most ten slots.
        for (int i = 0; i < m_arrLeftObjs.Length; i++)
        {
            int id = 20 + i;
            UIEventListener.Get(m_arrLeftObjs[i]).onClick = OnClickButton;
            UIEventListener.Get(m_arrLeftObjs[i]).parameter = id;

            // Every button must have these children; if one is missing, the .gameObject or
            // GetComponent call on the null result throws.
            m_arrLeftLocks[i] = m_arrLeftObjs[i].transform.FindChild("lock").gameObject;
            m_arrLeftUnLocks[i] = m_arrLeftObjs[i].transform.FindChild("unlock").gameObject;
            m_arrLeftIcons[i] = m_arrLeftObjs[i].transform.FindChild("unlock/Icon").GetComponent<UISprite>();

            id = 10 + i;
            UIEventListener.Get(m_arrMiddleObjs[i]).onClick = OnClickButton;
            UIEventListener.Get(m_arrMiddleObjs[i]).parameter = id;

            m_arrMiddleLocks[i] = m_arrMiddleObjs[i].transform.FindChild("lock").gameObject;
            m_arrMiddleUnLocks[i] = m_arrMiddleObjs[i].transform.FindChild("unlock").gameObject;
            m_arrMiddleIcons[i] = m_arrMiddleObjs[i].transform.FindChild("unlock/Icon").GetComponent<UISprite>();

            id = 30 + i;
            UIEventListener.Get(m_arrRightObjs[i]).onClick = OnClickButton;
            UIEventListener.Get(m_arrRightObjs[i]).parameter = id;

            m_arrRightLocks[i] = m_arrRightObjs[i].transform.FindChild("lock").gameObject;
            m_arrRightUnLocks[i] = m_arrRightObjs[i].transform.FindChild("unlock").gameObject;
            m_arrRightIcons[i] = m_arrRightObjs[i].transform.FindChild("unlock/Icon").GetComponent<UISprite>();
        }

        UIEventListener.Get(m_returnMain).onClick = OnClickReturnMain;
        // These subscriptions are made before Refresh, so later server changes to the item list or
        // to any of the three slot masks call a handler that redraws the grid.
        Player.LocalPlayer.Property.InscriptionItemList.CallbackList.Attach(this.ReceiveCallBack, _ReceiveCallBack);
        Player.LocalPlayer.Property.DominateCommonProperty.InscriptionLeftSlot.CallbackList.Attach(this.ReceiveLeftCallBack, _ReceiveLeftCallBack);
        Player.LocalPlayer.Property.DominateCommonProperty.InscriptionRightSlot.CallbackList.Attach(this.ReceiveRightCallBack, _ReceiveRightCallBack);
        Player.LocalPlayer.Property.DominateCommonProperty.InscriptionMidSlot.CallbackList.Attach(this.ReceiveMidCallBack, _ReceiveMidCallBack);
        Player.LocalPlayer.Property.InscriptionItemList.UpdateArrayCallbackList.Attach(this.UpdateReceiveCallBack, _UpdateReceiveCallBack);
        Refresh();

        // Each Buy slot that Refresh found was queued by AutoOpenPosition. All of them go to the
        // server in one request, with each slot number sent 1-based; for example, queued left
        // index 2 goes out as Slot 3.
        if (ListNeedOpenData.Count > 0)
        {
            List<InscriptionUnlockInfo> listInfos = new List<InscriptionUnlockInfo>();
            for (int i = 0; i < ListNeedOpenData.Count; i++)
            {
                InscriptionUnlockInfo info;
                info = new InscriptionUnlockInfo();
                info.Type = (sbyte)ListNeedOpenData[i].type;
                info.Slot = (sbyte)(ListNeedOpenData[i].index + 1);
                listInfos.Add(info);
            }

            PlayerClientCellInvoker.InscriptionSlotActive(Player.LocalPlayer, listInfos);
        }
    }

    public override void RemoveReference()
    {
        ReceiveCallBack.End();
        ReceiveLeftCallBack.End();
        ReceiveRightCallBack.End();
        ReceiveMidCallBack.End();
        UpdateReceiveCallBack.End();
        if (DataMng != null)
        {
            DataMng.ResetNewList();
        }
    }

    public override void ReSetData(object data)
    {

    }

    /// <summary>
    /// ShowChildUI's return-button check reads the right control's current screen, so the GongMing
    /// screen is requested first.
    /// </summary>
    public override void Init(object data)
    {
        m_plateRightControl.SetNeedShowPlateScreen(PlateScrrenType.GongMing);
        ShowChildUI();
    }

    #region public
    /// <summary>
    /// Recomputes and redraws every slot. TipsItemIndex is reset first, and that reset is what
    /// limits Next to one slot per column in each pass.
    /// </summary>
    public void Refresh()
    {
        TipsItemIndex = new int[3] { 9, 9, 9 } ;
        if (NoRefresh == false)
        {
            m_CurrentType = NameplateType.None;
            m_CurrentIndex = -1;
            if (m_SelectFlag != null)
            {
                m_SelectFlag.SetActive(false);
            }
        }

        DisplayChildUI();

        // Each iteration handles the same index in all three columns. The loop must run in
        // ascending index order for the Next rule in GetItemState to pick the lowest slot.
        for (int i = 0; i < m_arrLeftObjs.Length; i++)
        {
            NameplateState state = GetItemState(NameplateType.Green_Left_Defence, i);
            SetItemState(NameplateType.Green_Left_Defence, i, state);

            state = GetItemState(NameplateType.Red_Middle_Dmg, i);
            SetItemState(NameplateType.Red_Middle_Dmg, i, state);

            state = GetItemState(NameplateType.Blue_Right_MagicDef, i);
            SetItemState(NameplateType.Blue_Right_MagicDef, i, state);
        }

        NoRefresh = false;
    }

    /// <summary>
    /// Logs each inscription item's ids, placement type and slot at error level, for debugging.
    /// </summary>
    void PrintInfo()
    {
        foreach (var info in Player.LocalPlayer.Property.InscriptionItemList.Array)
        {
            ReceiveDataInscriptionItemProperty data = info.Value.Property;
            UnityEngine.Debug.LogError("铭文 InscriptionID = " + data.InscriptionID + "| PutOnType = "
                + data.PutOnType + "| PutOnSlot = " + data.PutOnSlot + "| TemplateID = " + data.TemplateID + "| StrengthID = " + data.StrengthID);
        }
    }

    #endregion

    #region Change UI Type
    public void ShowChildUI(NameplateUIType type = NameplateUIType.Main)
    {
        m_CurrentUIType = type;
        DisplayChildUI();
    }

    /// <summary>
    /// Shows only the sub-view that matches m_CurrentUIType and skips any view that is null. The
    /// equip effect is hidden in the replace and strength views and left as it is in the main view.
    /// </summary>
    void DisplayChildUI()
    {
        // The return button is hidden only when the main view is showing and the right side is on
        // the GongMing screen; every other combination shows it.
        m_returnMain.SetActive(!(m_CurrentUIType == NameplateUIType.Main && m_plateRightControl.CurrentScreen == PlateScrrenType.GongMing));

        if (m_mainObj != null)
        {
            m_mainObj.SetActive(m_CurrentUIType == NameplateUIType.Main);
        }

        if (m_strengthUI != null)
        {
            m_strengthUI.gameObject.SetActive(m_CurrentUIType == NameplateUIType.Strength);
        }

        if (m_replaceUI != null)
        {
            m_replaceUI.gameObject.SetActive(m_CurrentUIType == NameplateUIType.Replace);
        }

        if (m_CurrentUIType == NameplateUIType.Replace || m_CurrentUIType == NameplateUIType.Strength)
        {
            m_EffectEquip.SetActive(false);
        }
    }

    /// <summary>
    /// Applies the same return-button rule as DisplayChildUI, for cases where only the selection
    /// changed.
    /// </summary>
    void DisplayReturnUI()
    {
        m_returnMain.SetActive(!(m_CurrentUIType == NameplateUIType.Main && m_plateRightControl.CurrentScreen == PlateScrrenType.GongMing));
    }

    #endregion

    #region Item State

    /// <summary>
    /// Starts from Lock and refines the state. An open slot is Full or Add; a closed slot is Lock,
    /// Buy or Next, depending on its cell data and the player's level. A queued slot overrides
    /// every other result.
    /// </summary>
    NameplateState GetItemState(NameplateType type, int index)
    {
        NameplateState state = NameplateState.Lock;
        int can = 0;
        int tempTipsIndex = 0;
        switch (type)
        {
            case NameplateType.Green_Left_Defence:
                // Bit index + 1 of the mask marks an open slot, so bit 0 is never read; a mask of
                // 6 (binary 110) opens indexes 0 and 1. Each type reads the mask paired with it
                // here, so Green_Left_Defence reads InscriptionMidSlot and Red_Middle_Dmg reads
                // InscriptionLeftSlot.
                can = Player.LocalPlayer.Property.DominateCommonProperty.InscriptionMidSlot.Value & (0x01 << (index + 1));
                tempTipsIndex = 0;
                break;
            case NameplateType.Red_Middle_Dmg:
                can = Player.LocalPlayer.Property.DominateCommonProperty.InscriptionLeftSlot.Value & (0x01 << (index + 1));
                tempTipsIndex = 1;
                break;
            case NameplateType.Blue_Right_MagicDef:
                can = Player.LocalPlayer.Property.DominateCommonProperty.InscriptionRightSlot.Value & (0x01 << (index + 1));
                tempTipsIndex = 2;
                break;
        }

        if (can != 0)
        {
            state = NameplateState.Add;
            // An open slot counts as Full only if the data manager has an item at the 1-based slot
            // index + 1.
            if (DataMng.GetItemProperty((int)type, index + 1) != null)
            {
                state = NameplateState.Full;
            }
        }
        else
        {
            // A closed slot with no cell data stays Lock. If the player's level has reached
            // OpenLevel it becomes Buy; otherwise it competes for Next.
            InscriptionCellData cellData = DataMng.GetCellData((int)type, index + 1);
            if (cellData == null)
            {
                state = NameplateState.Lock;
            }
            else if (cellData.OpenLevel <= Player.LocalPlayer.Property.Level)
            {
                state = NameplateState.Buy;
            }
            else if (TipsItemIndex[tempTipsIndex] >= index)
            {
                
                // An equal index also passes, so when OnClickButton asks again about a slot that
                // Refresh already marked Next, the answer is still Next.
                TipsItemIndex[tempTipsIndex] = index;
                state = NameplateState.Next;
            }
            else
            {
                state = NameplateState.Lock;
            }
        }

        // Runs after everything above, so a queued slot reads as Auto even if the mask already
        // shows it open.
        if (ListNeedOpenData.Find(p => p.type == type && p.index == index) != null)
        {
            state = NameplateState.Auto;
        }
       
        return state;
    }

    /// <summary>
    /// Draws one slot for the given state by toggling its lock and unlock children, icon, labels,
    /// background and corner mark. After the switch, the full-item effect on the unlocked child is
    /// shown only for Full. Auto draws nothing at once and leaves the slot as it was last drawn
    /// until the coroutine finishes.
    /// </summary>
    void SetItemState(NameplateType type, int index, NameplateState state)
    {
        switch (state)
        {
            case NameplateState.Full:
                SetItemLockState(type, index, false);
                ShowFullState(type, index);
                SetConerMaskActive(type, index, false);
                break;
            case NameplateState.Add:
                SetItemLockState(type, index, false);
                SetTextState(type, index, string.Empty, LabelState.Hide);
                // Add and Buy use the same icon, a hidden label and the default background for
                // rank 0.
                SetItemIconState(type, index, m_AtlasNameplate, "JiaHaolv", 1.0f);
                SetBackGroundState(type, index, 0);
                SetConerMaskActive(type, index, true);
                var button = GetButtonGameObjectByIndex(type, index);
                // Hides any unlock marker left over from a Buy or Auto state now that the slot is
                // open.
                var lockOpen = button.transform.Find("LockOpen");
                if (lockOpen != null)
                {
                    lockOpen.gameObject.SetActive(false);
                }
                break;
            case NameplateState.Buy:
                SetItemLockState(type, index, false);
                SetTextState(type, index, string.Empty, LabelState.Hide);
                SetItemIconState(type, index, m_AtlasNameplate, "JiaHaolv", 1.0f);
                SetBackGroundState(type, index, 0);
                SetConerMaskActive(type, index, true);
                // Only Buy adds the LockOpen marker and queues the slot for the batch open
                // request.
                AutoOpenPosition(type, index);
                break;
            case NameplateState.Next:
                SetItemLockState(type, index, false);
                ShowNextState(type, index);
                SetBackGroundState(type, index, 0);
                SetConerMaskActive(type, index, false);
                break;
            case NameplateState.Lock:
                SetItemLockState(type, index, true);
                SetBackGroundState(type, index, 0);
                SetConerMaskActive(type, index, false);
                break;
            case NameplateState.Auto:              
                // A coroutine runs the delay so the unlock marker stays visible before the slot
                // switches to Add.
                StartCoroutine(ChangeNameplateState(type, index)); 
                break;
            default:
                break;
        }
        GameObject go = GetGameObjectByIndex(type, index, false);
        DisplayEffectSingle(go, state);
    }
    /// <summary>
    /// After two seconds, removes the slot from the queue and redraws it as Add without checking
    /// the masks again. It then hides the LockOpen marker.
    /// </summary>
    System.Collections.IEnumerator ChangeNameplateState(NameplateType type, int index)
    {
        yield return new WaitForSeconds(2.0f);
        NeedOpenData data = ListNeedOpenData.Find(p => p.type == type && p.index == index);
        if (data != null)
        {
            ListNeedOpenData.Remove(data);
        }
        SetItemState(type, index, NameplateState.Add);

        GameObject buttonObj = GetButtonGameObjectByIndex(type, index);
        Transform lockSign = buttonObj.transform.Find("LockOpen");
        if (lockSign != null)
        {
            lockSign.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Transform.Find also returns inactive children. Once a marker exists, even if the Add state
    /// or ClearAutoOpenEffect has hidden it, the slot is not marked or queued again. Markers are
    /// never destroyed here.
    /// </summary>
    void AutoOpenPosition(NameplateType type, int index)
    {
        GameObject buttonObj = GetButtonGameObjectByIndex(type, index);
        Transform lockSign = buttonObj.transform.Find("LockOpen");
        if (lockSign == null)
        {
            GameObject go = GameObject.Instantiate(LockGameObject) as GameObject;
            go.transform.parent = buttonObj.transform;
            go.transform.localEulerAngles = Vector3.zero;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = Vector3.zero;
            go.name = "LockOpen";
            go.SetActive(true);

            NeedOpenData data = new NeedOpenData(type, index);
            ListNeedOpenData.Add(data);
        }
    }

    /// <summary>
    /// Moves the single shared equip effect under the given slot, then shows it and centres it at
    /// unit scale.
    /// </summary>
    void DisplayEffectSingleEquip(GameObject go, NameplateState state)
    {
        m_EffectEquip.transform.parent = go.transform;
        m_EffectEquip.SetActive(true);
        m_EffectEquip.transform.localPosition = Vector3.zero;
        m_EffectEquip.transform.localScale = Vector3.one;
    }
    /// <summary>
    /// Instantiate names each copy with a "(Clone)" suffix, so this lookup finds an earlier copy
    /// only when m_EffectFull is named "Effect_ui_Inscription_Alone". In that case each slot keeps
    /// one copy, shown for Full and hidden for every other state.
    /// </summary>
    void DisplayEffectSingle(GameObject go, NameplateState state)
    {
        Transform tf = go.transform.FindChild("Effect_ui_Inscription_Alone(Clone)");
        if (state == NameplateState.Full)
        {
            if (tf == null)
            {
                tf = GameObject.Instantiate(m_EffectFull).transform;
                tf.parent = go.transform;
                tf.gameObject.SetActive(true);
                tf.localPosition = Vector3.zero;
                tf.localScale = Vector3.one;
            }
            else
            {
                tf.gameObject.SetActive(true);
            }
        }
        else
        {
            if (tf != null)
            {
                tf.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// The lock child is active exactly when isLock is true, and the unlocked child is active
    /// exactly when it is false.
    /// </summary>
    void SetItemLockState(NameplateType type, int index, bool isLock)
    {
        GameObject go = GetGameObjectByIndex(type, index, true);
        go.SetActive(isLock);

        go = GetGameObjectByIndex(type, index, false);
        go.SetActive(!isLock);
    }

    /// <summary>
    /// A null atlas or an empty sprite name hides the icon instead of clearing it; otherwise the
    /// sprite is set, resized to pixel size and given the alpha.
    /// </summary>
    void SetItemIconState(NameplateType type, int index, UIAtlas atlas, string icon, float alpha = 1f)
    {
        UISprite icons = GetUISpriteByIndex(type, index);

        if (atlas == null || string.IsNullOrEmpty(icon))
        {
            icons.gameObject.SetActive(false);
            return;
        }

        icons.gameObject.SetActive(true);
        icons.atlas = atlas;
        icons.spriteName = icon;
        icons.MakePixelPerfect();
        icons.alpha = alpha;
    }

    /// <summary>
    /// Both labels sit under the unlocked child. Hide deactivates both, and content is written only
    /// to the label that stays visible.
    /// </summary>
    void SetTextState(NameplateType type, int index, string content, LabelState show = LabelState.Text)
    {
        GameObject go = GetGameObjectByIndex(type, index, false);
        UILabel text = go.transform.FindChild("text").GetComponent<UILabel>();
        UILabel value = go.transform.FindChild("value").GetComponent<UILabel>();

        text.gameObject.SetActive(show == LabelState.Text);
        value.gameObject.SetActive(show == LabelState.Value);

        if (show == LabelState.Text)
        {
            text.text = content;
        }
        else if (show == LabelState.Value)
        {
            value.text = content;
        }

    }

    /// <summary>
    /// Picks the frame sprite from the rank and resizes the sprite to match it.
    /// </summary>
    void SetBackGroundState(NameplateType type, int index, int rank)
    {
        UISprite backGround = GetBackGroundByIndex(type, index);
        backGround.spriteName = GetBackGroundIcon(rank);
        backGround.MakePixelPerfect();
    }

    /// <summary>
    /// The corner mark child is optional; buttons without one are left unchanged.
    /// </summary>
    void SetConerMaskActive(NameplateType type, int index, bool active = true)
    {
        GameObject go = GetButtonGameObjectByIndex(type, index);
        Transform cornerMask = go.transform.FindChild("UICornerMark");
        if (cornerMask != null)
        {
            cornerMask.gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// Looks up the slot's item, then its strength data and base template. If any of these is
    /// missing, it returns without touching the icon, label or background, which keep what was
    /// drawn before. Otherwise it shows the strength picture from the stone atlas, the level text
    /// in the value label and the frame for the strength rank.
    /// </summary>
    void ShowFullState(NameplateType type, int index)
    {
        ReceiveDataInscriptionItemProperty data = DataMng.GetItemProperty((int)type, index + 1);

        if (data == null)
        {
            return;
        }

        IntensifyData IntensifyData = DataMng.GetIntensifyDataByID(data.StrengthID);
        BaseInfoData BaseData = DataMng.GetBaseInfoDataByID(data.TemplateID);
        if (IntensifyData == null || BaseData == null)
        {
            return;
        }
        string content = UIDataMgr.Ins.NameplateDataMng.ShowItemInfo(IntensifyData.Level, false);

        SetItemIconState(type, index, m_AtlasStone, IntensifyData.Pic, 1.0f);
        SetTextState(type, index, content, LabelState.Value);
        SetBackGroundState(type, index, IntensifyData.Rank);
    }

    /// <summary>
    /// Formats the slot's open level into the text label. GetItemState picks Next only when cell
    /// data exists, so the lookup is not null on that path.
    /// </summary>
    void ShowNextState(NameplateType type, int index)
    {
        InscriptionCellData cellData = DataMng.GetCellData((int)type, index + 1);
        string content = string.Format(UICommon.GetTextName(90320050), cellData.OpenLevel);
        SetTextState(type, index, content, LabelState.Text);
    }

    #endregion

    #region getter

    /// <summary>
    /// Returns the lock child when isLock is true and the unlocked child otherwise; any type
    /// outside the three columns gives null.
    /// </summary>
    GameObject GetGameObjectByIndex(NameplateType type, int index, bool isLock = true)
    {
        if (type == NameplateType.Green_Left_Defence)
        {
            return isLock ? m_arrLeftLocks[index] : m_arrLeftUnLocks[index];
        }
        else if (type == NameplateType.Red_Middle_Dmg)
        {
            return isLock ? m_arrMiddleLocks[index] : m_arrMiddleUnLocks[index];
        }
        else if (type == NameplateType.Blue_Right_MagicDef)
        {
            return isLock ? m_arrRightLocks[index] : m_arrRightUnLocks[index];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the button root for the column and index; any other type gives null.
    /// </summary>
    GameObject GetButtonGameObjectByIndex(NameplateType type, int index)
    {
        if (type == NameplateType.Green_Left_Defence)
        {
            return m_arrLeftObjs[index];
        }
        else if (type == NameplateType.Red_Middle_Dmg)
        {
            return m_arrMiddleObjs[index];
        }
        else if (type == NameplateType.Blue_Right_MagicDef)
        {
            return m_arrRightObjs[index];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the cached icon sprite; any other type gives null.
    /// </summary>
    UISprite GetUISpriteByIndex(NameplateType type, int index)
    {
        if (type == NameplateType.Green_Left_Defence)
        {
            return m_arrLeftIcons[index];
        }
        else if (type == NameplateType.Red_Middle_Dmg)
        {
            return m_arrMiddleIcons[index];
        }
        else if (type == NameplateType.Blue_Right_MagicDef)
        {
            return m_arrRightIcons[index];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Finds the "Bg" sprite on each call instead of caching it; any other type gives null.
    /// </summary>
    UISprite GetBackGroundByIndex(NameplateType type, int index)
    {
        if (type == NameplateType.Green_Left_Defence)
        {
            return m_arrLeftObjs[index].transform.FindChild("Bg").GetComponent<UISprite>();
        }
        else if (type == NameplateType.Red_Middle_Dmg)
        {
            return m_arrMiddleObjs[index].transform.FindChild("Bg").GetComponent<UISprite>();
        }
        else if (type == NameplateType.Blue_Right_MagicDef)
        {
            return m_arrRightObjs[index].transform.FindChild("Bg").GetComponent<UISprite>();
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Ranks 3 to 6 each get their own frame. Any other rank, including the 0 that SetItemState
    /// passes for non-Full slots, gets the default frame.
    /// </summary>
    string GetBackGroundIcon(int rank)
    {
        switch (rank)
        {
            case 3:
                return "Lan";
            case 4:
                return "Zi";
            case 5:
                return "Cheng";
            case 6:
                return "Hong";
            default:
                return "Kuang";
        }
    }

    #endregion

    #region Button Event

    /// <summary>
    /// Decodes the button id back into a slot; for example, id 32 gives index 32 % 10 = 2 and type
    /// (32 - 2) / 10 = 3. It then moves the selection flag onto the button, stores the selection
    /// and acts on the slot's current state. A Buy slot stays selected with no further action,
    /// while Next and Lock clear the selection and show a notice.
    /// </summary>
    public void OnClickButton(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (go == null) { return; }
        int id = int.Parse(UIEventListener.Get(go).parameter.ToString());
        int index = id % 10;
        NameplateType type = (NameplateType)((id - index) / 10);

        m_SelectFlag.transform.parent = go.transform;
        m_SelectFlag.transform.localPosition = Vector3.zero;
        m_SelectFlag.transform.localScale = Vector3.one;
        m_SelectFlag.SetActive(true);

        m_CurrentIndex = index;
        m_CurrentType = type;

        // TipsItemIndex still holds the values from the last Refresh, so this check gives the same
        // answer that was drawn.
        NameplateState state = GetItemState(type, index);

        if (state == NameplateState.Buy)
        {
        }
        else if (state == NameplateState.Add)
        {
            OnClickAddItem(type, index);
        }
        else if (state == NameplateState.Full)
        {
            OnClickFullItem(type, index);
        }
        else if (state == NameplateState.Next)
        {
            m_SelectFlag.SetActive(false);

            m_CurrentIndex = -1;
            m_CurrentType = NameplateType.None;
            OnClickNextItem(type, index);
        }
        else if (state == NameplateState.Lock)
        {
            m_SelectFlag.SetActive(false);
            m_CurrentIndex = -1;
            m_CurrentType = NameplateType.None;

            cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90320500));
        }

        DisplayReturnUI();
    }

    void OnClickNextItem(NameplateType type, int index)
    {
        InscriptionCellData cellData = DataMng.GetCellData((int)type, index + 1);
        string content = string.Format(UICommon.GetTextName(90320050), cellData.OpenLevel);

        cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, content);
    }


    /// <summary>
    /// Clears the selection, because the item window takes over. It then opens that window for the
    /// slot's item with the strength, put-off and replace callbacks.
    /// </summary>
    void OnClickFullItem(NameplateType type, int index)
    {
        m_SelectFlag.SetActive(false);
        m_CurrentIndex = -1;
        m_CurrentType = NameplateType.None;

        SoundManager.Instance.PlayButtonClickSound();
        ReceiveDataInscriptionItemProperty data = DataMng.GetItemProperty((int)type, index + 1);

        AllWndInstance.Instance.MasterWndInstance.PopChild(WND.WND_SelfPlate);
        AllWndInstance.Instance.SelfPlateWnd.Comp.SetPlateData(PlateFromType.FromMain, data, CallbackStrength, CallbackPutOff, CallbackReplace);
    }

    /// <summary>
    /// Switches to the strength view for the item and puts the right side on the strength screen
    /// for the same item.
    /// </summary>
    public void CallbackStrength(ReceiveDataInscriptionItemProperty data)
    {
        ShowChildUI(NameplateUIType.Strength);

        m_strengthUI.Init(data);
        //右侧切换背包
        m_plateRightControl.SetNeedShowPlateScreen(PlateScrrenType.Strength, 0, data);
    }

    /// <summary>
    /// Sends the put-off request and closes the item window if it is open. PutOnSlot is 1-based, so
    /// it is stored 0-based; slot 3 becomes index 2.
    /// </summary>
    public void CallbackPutOff(ReceiveDataInscriptionItemProperty data)
    {
        if (data != null)
        {
            SoundManager.Instance.PlayButtonClickSound();
            PlayerClientCellInvoker.InscriptionPutOff(Player.LocalPlayer, data.InscriptionID.Value);
            if (AllWndInstance.Instance.SelfPlateWnd.IsOpen())
            {
                AllWndInstance.Instance.SelfPlateWnd.GetParent().Back();
            }
            this.m_prePutOffType = (NameplateType)data.PutOnType.Value;
            this.m_prePutOffIndex = data.PutOnSlot.Value - 1;
        }
    }

    /// <summary>
    /// Switches to the replace view with the item on the left. The right side shows the replace bag
    /// filtered by the item's template type.
    /// </summary>
    public void CallbackReplace(ReceiveDataInscriptionItemProperty data)
    {
        SoundManager.Instance.PlayButtonClickSound();
        ShowChildUI(NameplateUIType.Replace);
        m_replaceUI.InitLeftData(data);
        int type = DataMng.GetBaseInfoDataByID(data.TemplateID).Type;
        //右侧切换到背包
        m_plateRightControl.SetNeedShowPlateScreen(PlateScrrenType.ReplaceBag, type, data);
    }

    /// <summary>
    /// Opens the bag on the right, filtered by the clicked column's type.
    /// </summary>
    void OnClickAddItem(NameplateType type, int index)
    {
        //弹背包
        m_plateRightControl.SetNeedShowPlateScreen(PlateScrrenType.Bag, (int)type);
    }

    /// <summary>
    /// CostType 1 and 2 each pick a message text; any other cost type leaves the tip content empty.
    /// Pressing OK calls _OnOKCallBack.
    /// </summary>
    void OnClickBuyTips(NameplateType type, int index)
    {
        InscriptionCellData cellData = DataMng.GetCellData((int)type, index + 1);
        string content = string.Empty;
        if (cellData.CostType == 1)
        {
            content = UICommon.GetTextName(90320270);
        }
        else if (cellData.CostType == 2)
        {
            content = UICommon.GetTextName(90320280);
        }
        cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_COMMOMTIP);
        CommonTipStruct tip = new CommonTipStruct();
        tip.OnOk = new global::UIDelegate.Dele(_OnOKCallBack);
        tip.Content = string.Format(content, cellData.CostNum);

        AllWndInstance.Instance.ComTipIns.SetData(tip);
    }

    /// <summary>
    /// Works on the current selection rather than on the slot the tip was built for. It returns
    /// early when nothing is selected, and shows a shortage notice when the resource of the slot's
    /// cost type is below the cost.
    /// </summary>
    void _OnOKCallBack()
    {
        if (m_CurrentType == NameplateType.None || m_CurrentIndex == -1)
        {
            return;
        }

        InscriptionCellData cellData = DataMng.GetCellData((int)m_CurrentType, m_CurrentIndex + 1);
        if (UICommon.GetResValue(cellData.CostType) < cellData.CostNum)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetResValueNotEnoughStr(cellData.CostType));            
            return;
        }
    }

    /// <summary>
    /// Sets the main view and switches the sub-views directly. Refresh then runs DisplayChildUI
    /// again, which also updates the return button, and clears the selection unless NoRefresh is
    /// set.
    /// </summary>
    void OnClickReturnMain(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        m_CurrentUIType = NameplateUIType.Main;
        m_plateRightControl.SetNeedShowPlateScreen(PlateScrrenType.GongMing);

        if (m_mainObj != null)
        {
            m_mainObj.SetActive(m_CurrentUIType == NameplateUIType.Main);
        }

        if (m_strengthUI != null)
        {
            m_strengthUI.gameObject.SetActive(m_CurrentUIType == NameplateUIType.Strength);
        }

        if (m_replaceUI != null)
        {
            m_replaceUI.gameObject.SetActive(m_CurrentUIType == NameplateUIType.Replace);
        }

        Refresh();
    }

    #endregion

    /// <summary>
    /// The shared equip effect may be sitting on a slot, so it is hidden whenever the component is
    /// disabled.
    /// </summary>
    void OnDisable()
    {
        m_EffectEquip.SetActive(false);
    }

    /// <summary>
    /// Empties the open queue and hides every LockOpen marker but keeps them. Because the markers
    /// still exist, AutoOpenPosition won't queue those slots again.
    /// </summary>
    public void ClearAutoOpenEffect()
    {
        ListNeedOpenData.Clear();

        for (int i = 0; i < m_arrLeftObjs.Length; i++)
        {
            GameObject go = GetButtonGameObjectByIndex(NameplateType.Green_Left_Defence, i);
            Transform tf = go.transform.Find("LockOpen");
            if (tf != null)
            {
                tf.gameObject.SetActive(false);
            }

            go = GetButtonGameObjectByIndex(NameplateType.Red_Middle_Dmg, i);
            tf = go.transform.Find("LockOpen");
            if (tf != null)
            {
                tf.gameObject.SetActive(false);
            }

            go = GetButtonGameObjectByIndex(NameplateType.Blue_Right_MagicDef, i);
            tf = go.transform.Find("LockOpen");
            if (tf != null)
            {
                tf.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Puts the bag item into the selected slot. With no selection, DataMng.AutoCalcPosition
    /// chooses a type and index from the item's template; if it finds none, a notice is shown and
    /// nothing is sent.
    /// </summary>
    public void CallbackPutOn(ReceiveDataInscriptionItemProperty data)
    {
        if (data == null)
        {
            return;
        }

        //自动选中合适位置
        if (m_CurrentType == NameplateType.None || m_CurrentIndex == -1)
        {
            int type = 0;
            int index = -1;
            bool find = false;
            find = DataMng.AutoCalcPosition(data.TemplateID.Value, ref type, ref index);
            if (find)
            {
                m_CurrentType = (NameplateType)type;
                m_CurrentIndex = index;
            }
            else
            {
                SoundManager.Instance.PlayButtonClickSound();
                cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(90320340));
                return;
            }
        }

        // The request goes out only when the target slot is empty, with the slot sent 1-based. A
        // selected slot that already holds an item sends nothing.
        if (DataMng.GetItemProperty((int)m_CurrentType, m_CurrentIndex + 1) == null && m_CurrentType != NameplateType.None && m_CurrentIndex != -1)
        {
            //宝石镶嵌声音

            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[21], 150);
            PlayerClientCellInvoker.InscriptionPutOn(Player.LocalPlayer, data.InscriptionID.Value, (sbyte)m_CurrentType, (sbyte)(m_CurrentIndex + 1));
        }
    }

    /// <summary>
    /// Does the same as CallbackStrength, for strengthening started from the bag.
    /// </summary>
    public void CallbackBagStrength(ReceiveDataInscriptionItemProperty data)
    {
        ShowChildUI(NameplateUIType.Strength);
        m_strengthUI.Init(data);
        m_plateRightControl.SetNeedShowPlateScreen(PlateScrrenType.Strength, 0, data);
    }

    /// <summary>
    /// Moves the equip effect by world position, without reparenting, onto the selected slot's
    /// unlocked child. The message is shown whether or not a slot is selected.
    /// </summary>
    void PlayOpenPositionEffect()
    {
        m_EffectEquip.SetActive(false);
        if (m_CurrentIndex != -1 && m_CurrentType != NameplateType.None)
        {
            GameObject go = GetGameObjectByIndex(m_CurrentType, m_CurrentIndex, false);
            if (go != null)
            {
                m_EffectEquip.transform.position = go.transform.position;
                m_EffectEquip.SetActive(true);
            }
        }
        UICommon.ShowMessage(90320570);
    }
    //***********Event**********
    void _ReceiveCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // A change to the item list while the replace view is open returns to the main view and
        // sets m_IsReplace for the item update that follows.
        if (m_CurrentUIType == NameplateUIType.Replace)
        {
            m_IsReplace = true;
            ShowChildUI();
            m_returnMain.SetActive(false);
        }
        Refresh();

        // After every redraw, the four plate corner marks are refreshed.
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZai);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipLeft);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipMiddle);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipRight);
    }

    void _ReceiveLeftCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        // Changes to the left, middle and right slot masks are all handled the same way: a full
        // redraw, then a corner mark refresh.
        Refresh();
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZai);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipLeft);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipMiddle);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipRight);

    }

    void _ReceiveMidCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        Refresh();
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZai);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipLeft);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipMiddle);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipRight);
    }

    void _ReceiveRightCallBack(uint eventID, ViReceiveDataNode node, object oldObject)
    {
        Refresh();
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZai);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipLeft);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipMiddle);
        CornerMaskManager.Instance.SetTargetActive(ECornerMark.ePlateDaZhuZaiEquipRight);
    }

    void _UpdateReceiveCallBack(uint eventID, ViStreamInt32 Key, ReceiveDataInscriptionItemProperty Value)//自动更新
    {
        
        // The equip effect is hidden first and shown again below only when an item has just been
        // placed.
        m_EffectEquip.SetActive(false);
        if (m_CurrentUIType == NameplateUIType.Main && Value != null)
        {
            // A nonzero type and slot mean the item is now placed. Because the slot is 1-based,
            // slot 2 maps to index 1 of that type's column.
            if (Value.PutOnSlot.Value != 0 && Value.PutOnType.Value != 0)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WND.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, UICommon.GetTextName(m_IsReplace ? 90320260 : 90320250));

                GameObject go = GetGameObjectByIndex((NameplateType)Value.PutOnType.Value, Value.PutOnSlot.Value - 1, false);
                if (go != null)
                {
                    m_EffectEquip.transform.position = go.transform.position;
                    m_EffectEquip.SetActive(true);
                }

                if (m_IsReplace == false)
                {
                    // Returning here skips the fight effect call below; m_IsReplace is already
                    // false on this path.
                    if (AllWndInstance.Instance.GuideControll.GuideComp == null)
                        return;

                    AllWndInstance.Instance.GuideControll.GuideComp.TrigerGuideBySeverMessage();
                }

            }
            else if (Value.PutOnSlot.Value == 0 && Value.PutOnType.Value == 0 && m_prePutOffType != NameplateType.None && m_prePutOffIndex != -1)
            {
                // Both fields at zero mean the item was taken off. If CallbackPutOff recorded a
                // slot, that slot is selected again and the bag for its type is opened, so the
                // next put-on goes there.
                GameObject go = GetButtonGameObjectByIndex(m_prePutOffType, m_prePutOffIndex);

                if (go != null)
                {
                    m_SelectFlag.transform.parent = go.transform;
                    m_SelectFlag.transform.localPosition = Vector3.zero;
                    m_SelectFlag.transform.localScale = Vector3.one;
                    m_SelectFlag.SetActive(true);
                }
                m_CurrentType = m_prePutOffType;
                m_CurrentIndex = m_prePutOffIndex;

                m_plateRightControl.SetNeedShowPlateScreen(PlateScrrenType.Bag, (int)m_CurrentType);
            }
            UICommon.ShowDominateFightEffect();

            
            
        }
        
        // Cleared after every update, including updates that arrive outside the main view.
        m_IsReplace = false;
    }
}
