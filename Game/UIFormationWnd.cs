/*
 * Holds the state of the formation window that other components read through AllWndInstance,
 * chiefly formationType, plus per-mode extras such as level, arena opponent, treasure level and
 * lingzhen slot. Each mode has its own setter, and every setter sets the lineup queue id to the
 * numeric mode. AddReference finds or attaches the UIFormationComponent under Anchors and
 * registers it as a sub panel. setBattleFormationRoleList turns a slot-to-hero map into hero
 * properties.
 */
using System.Collections.Generic;

public class FormationBaseData
{
    public IntercationType FormationType;
    public uint FormationID;
    public uint LevelID;
}

public class MissionFormationBaseData : FormationBaseData
{
    public uint MissionID;

    /// <summary>
    /// Presets the mode, so a mission caller only fills MissionID and LevelID.
    /// </summary>
    public MissionFormationBaseData()
    {
        FormationType = IntercationType.BATTLE_MISSION;
    }
}

public class UIFormationWnd : ViewController
{
    public IntercationType formationType;
    public FormationBaseData FormationData;

    public uint levelId;

    public ulong arenaPlayId;

    public int arenaRank;

    public int treasureLevelId; //宝典要 用到当前关卡ID 

    public int lingZhenId; // 领阵要用

    public int lingZhenNumber; //领阵开启槽位 

    private UIFormationComponent _comp;

    //当前显示的英雄数据
    public Dictionary<int, HeroProperty> BattleFormationRoleDic;

    /// <summary>
    /// Stays 1 until a setter runs; after that it matches the numeric formationType.
    /// </summary>
    private int _iBattleQueueID = 1;
    public UIFormationWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    /// <summary>
    /// 英雄多重编号
    /// </summary>
    public int IBattleQueueID
    {
        get { return _iBattleQueueID; }
    }

    /// <summary>
    /// Uses as, so asking for a subclass that the stored data is not, or asking before any data is
    /// set, returns null rather than throwing.
    /// </summary>
    public T GetData<T>() where T : FormationBaseData
    {
        return FormationData as T;
    }

    public UIFormationComponent Comp
    {
        get { return _comp; }
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        base.AddReference();
        // Finds the component on Anchors or attaches a new one, so the window works whether or not
        // it is already there; it is then registered as a sub panel of this window.
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UIFormationComponent>();
        if (_comp == null)
        {
            _comp =
                WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UIFormationComponent>();
        }
        AddSubPanel(_comp);
    }

    public override void CallbackDeactiveWnd(
        cWndManager.WNDACTIONMESSAGE _OpenMode,
        WndModuleDefine.WNDMODULE wndModule = WndModuleDefine.WNDMODULE.WND_None)
    {
        // Always forwards WND_None, whatever module the caller passed.
        base.CallbackDeactiveWnd(_OpenMode, WndModuleDefine.WNDMODULE.WND_None);
    }

    public override void CallbackDestoryWnd()
    {
        base.CallbackDestoryWnd();
    }

    public void SetData(FormationBaseData data)
    {
        formationType = data.FormationType;
        FormationData = data;
        // levelId comes from the data here, whereas the overload below takes it from index.
        levelId = data.LevelID;
        _iBattleQueueID = (int) formationType;
    }

    public void SetData(FormationBaseData data, int index)
    {
        formationType = data.FormationType;
        FormationData = data;
        // index is stored as levelId; in an unchecked context a negative index wraps to a large
        // unsigned value.
        levelId = (uint)index;
        _iBattleQueueID = (int) data.FormationType;
    }

    /// <summary>
    /// Only the mode and queue id change; FormationData and levelId keep whatever an earlier setter
    /// left.
    /// </summary>
    public void SetTowerFormationData()
    {
        formationType = IntercationType.BATTLE_TRIAL_DALUOJINCHI;
        // The tower trial's queue id is the same number as its mode, so its lineup is kept apart
        // from other modes.
        _iBattleQueueID = (int)IntercationType.BATTLE_TRIAL_DALUOJINCHI;
    }

    public void SetData(IntercationType formationType, uint levelId, ulong arenaPlayId, int arenaRank)
    {
        // FormationData is not touched, so GetData returns whatever an earlier setter stored.
        this.formationType = formationType;
        this.levelId = levelId;
        this.arenaPlayId = arenaPlayId;
        this.arenaRank = arenaRank;
        _iBattleQueueID = (int) formationType;
    }

    public void SetData(FormationBaseData data, ulong arenaPlayId, int arenaRank)
    {
        FormationData = data;
        formationType = data.FormationType;
        levelId = data.LevelID;
        this.arenaPlayId = arenaPlayId;
        this.arenaRank = arenaRank;
        _iBattleQueueID = (int) formationType;
    }

    public void SetData(IntercationType formationType, int iBattleQueueID)
    {
        // A fresh data object carries only the mode, so its LevelID and FormationID are 0.
        FormationData = new FormationBaseData();
        FormationData.FormationType = formationType;
        this.formationType = formationType;
        _iBattleQueueID = (int) formationType;
    }

    public void SetLingZhenDefenceData(IntercationType formationType)
    {
        // Unlike most setters, this keeps an existing FormationData and only overwrites its mode,
        // so a LevelID from an earlier call survives.
        if (FormationData == null)
        {
            FormationData = new FormationBaseData();
        }
        FormationData.FormationType = formationType;
        this.formationType = formationType;
        _iBattleQueueID = (int) formationType;
    }

    //宝典关卡设置新的阵型
    public void SetTreasureLevelData(FormationBaseData data)
    {
        FormationData = data;
        formationType = data.FormationType;
        // The treasure setters write the level to treasureLevelId and leave levelId unchanged.
        treasureLevelId = (int)data.LevelID;
        _iBattleQueueID = (int) formationType;
    }

    //宝典PVP
    public void SetTreasurePvpData(FormationBaseData data)
    {
        FormationData = data;
        formationType = data.FormationType;
        treasureLevelId = (int)data.LevelID;
        _iBattleQueueID = (int) formationType;
    }

    //宝典 精英试炼设置阵型
    public void SetTreasureEliteData(FormationBaseData data)
    {
        FormationData = data;
        formationType = data.FormationType;
        _iBattleQueueID = (int) formationType;
    }

    public void SetDuelData(FormationBaseData data)
    {
        FormationData = data;
        formationType = data.FormationType;
        _iBattleQueueID = (int) formationType;
    }

    public void SetLingZhenData(int LingZhenID, short slot)
    {
        FormationData = new FormationBaseData();
        FormationData.FormationType = IntercationType.LINGZHEN;
        // The lingzhen id is stored both as the data's LevelID and in lingZhenId; the slot value
        // goes only to lingZhenNumber.
        FormationData.LevelID = (uint) LingZhenID;
        formationType = IntercationType.LINGZHEN;
        _iBattleQueueID = (int) formationType;
        lingZhenId = LingZhenID;
        lingZhenNumber = slot;
    }


    //远征布阵
    public void SetExpeditionData()
    {
        // The expedition, monster hunt, seven-versus-seven and element setters each replace
        // FormationData with a fresh object that holds only the mode.
        FormationBaseData data = new FormationBaseData();
        data.FormationType = IntercationType.BATTLE_EXPEDITION;
        FormationData = data;
        formationType = data.FormationType;
        _iBattleQueueID = (int) formationType;
    }

    public void SetMonsterHuntData()
    {
        FormationBaseData data = new FormationBaseData();
        data.FormationType = IntercationType.BATTLE_HUNTER;
        FormationData = data;
        formationType = data.FormationType;
        _iBattleQueueID = (int) formationType;
    }
    public void SetSevenVSSevenData()
    {
        FormationBaseData data = new FormationBaseData();
        data.FormationType = IntercationType.BATTLE_SEVEN_BATTLE;
        FormationData = data;
        formationType = data.FormationType;
        _iBattleQueueID = (int) formationType;
    }

    public void SetMasterElementData()
    {
        FormationBaseData data = new FormationBaseData();
        data.FormationType = IntercationType.BATTLE_ELEMENT_BATTLE;
        FormationData = data;
        formationType = data.FormationType;
        _iBattleQueueID = (int)formationType;
    }

    public void setBattleFormationRoleList(Dictionary<int, int> _formationDic)
    {
        // A new dictionary replaces the old one on every call, so heroes from a previous lineup do
        // not linger.
        BattleFormationRoleDic = new Dictionary<int, HeroProperty>();
        foreach (var p in _formationDic)
        {
            int heroID = p.Value;
            // Entries with a negative hero id are skipped. The result is keyed by hero id, not by
            // slot, so slot positions are dropped and a hero listed in two slots appears once.
            if (heroID >= 0)
            {
                HeroProperty heroProperty = (HeroProperty) Player.LocalPlayer.GetHero(heroID);
                BattleFormationRoleDic[heroID] = heroProperty;
            }
        }
    }
}
