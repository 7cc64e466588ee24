/*
 * Routes per-unit health bar calls to one of three controllers, chosen by the HPStyleEnum recorded
 * for each unit id in _hpIDs, and mirrors values into the HPManager records so bars can be
 * rebuilt. AddReference sets up the three pooled controllers, one per prefab. Hide tears down
 * every live bar, and Show walks HPManager's list to recreate the visible ones and reapply HP,
 * name, title and position. Max HP is cached separately in _maxHPDics so a recreated bar gets its
 * maximum back.
 */
using System.Collections.Generic;
using UnityEngine;

public class HPComponent : BaseSubPanelComp
{
    PlainHPControl _baseHPController = new PlainHPControl();
    EliteHPControl _eliteHPController = new EliteHPControl();
    BossHPControl _bossHPController = new BossHPControl();

    /// <summary>
    /// Style each live id was created with; ids looked up before creation are added here as Plain.
    /// </summary>
    Dictionary<ulong, HPStyleEnum> _hpIDs = new Dictionary<ulong, HPStyleEnum>();

    /// <summary>
    /// Last max HP per id; kept through Hide and Destroy(id) and reapplied by CreateHP.
    /// </summary>
    Dictionary<ulong, ulong> _maxHPDics = new Dictionary<ulong, ulong>();

    public override void AddReference()
    {
        base.AddReference();
        _Init();
    }

    /// <summary>
    /// Hiding destroys every bar but keeps HPManager's records; Show rebuilds the bars from them.
    /// </summary>
    public override void Hide()
    {
        base.Hide();
        _Clears();
    }

	public override void Show()
	{
		base.Show();
		_Inits();
	}

    #region UPDATE INTERFACE OF HPDATA
    /// <summary>
    /// Pushes each HPManager record's current value back through SetHP, in list order.
    /// </summary>
    void _UpdateHPData()
    {
        ViDoubleLinkNode3<HPData> curr = HPManager.Instance.GetHead();
        while (!HPManager.Instance.IsEnd(curr))
        {
            SetHP(curr.Data.ID, curr.Data.CurrValue);
            ViDoubleLink3<HPData>.Next(ref curr);
        }
    }

    #endregion

    #region create root go to store other blood panel

    private static GameObject mHPLabelCollectRoot = null;

    /// <summary>
    /// root go to store other blood panel
    /// </summary>
    public static GameObject HPLabelCollectRoot
    {
        get
        {
            // Created on first use, detached to the scene root and deactivated, so bars parked
            // beneath it by the controllers are not rendered.
            if (mHPLabelCollectRoot == null)
            {
                mHPLabelCollectRoot = new GameObject();
                UnityLayerAndTags.ProcessLogicGameObjectSetting(mHPLabelCollectRoot, "HPLabelCollectRoot");

                if (mHPLabelCollectRoot.transform.parent != null)
                {
                    mHPLabelCollectRoot.transform.parent = null;
                }

                if (mHPLabelCollectRoot.activeSelf)
                {
                    mHPLabelCollectRoot.SetActive(false);
                }
            }
            return mHPLabelCollectRoot;
        }
    }
    #endregion

    void _Init()
    {
        // Each controller gets its own prefab name; InitController also preloads a set of parked
        // bars for it.
        _baseHPController.InitController(gameObject, "P_UIRoleHintRoot");
        _eliteHPController.InitController(gameObject, "P_UIEliteHintRoot");
        _bossHPController.InitController(gameObject, "P_UIBossHintRoot");
    }

    public void CreateHP(ulong id)
    {
        HPDataBase data = new HPDataBase();
        data.ID = id;
        data.style = HPStyleEnum.Plain;
        CreateHP(data);
    }

    public void CreateHP(ulong id, HPStyleEnum style)
    {
        HPDataBase data = new HPDataBase();
        data.ID = id;
        data.style = style;
        CreateHP(data);
    }

    /// <summary>
    /// The style is recorded after the controller creates the bar. A cached max HP is then applied
    /// from _maxHPDics so the bar does not keep the maximum it was created or last used with.
    /// </summary>
    public void CreateHP(HPDataBase data)
    {
        _GetController(data.style).CreateHP(data.ID);
        _hpIDs[data.ID] = data.style;
        if (_maxHPDics.ContainsKey(data.ID))
        {
            int maxhp = (int)_maxHPDics[data.ID];
            _GetController(data.style).SetMaxHP(data.ID, maxhp);
        }
	}

    /// <summary>
    /// Removes the HPManager record first, so a later Show will not rebuild this unit; the bar
    /// itself is parked by its controller only if the id is known.
    /// </summary>
    public void Destroy(ulong id)
    {
        HPManager.Instance.Remove(id);

        if (_hpIDs.ContainsKey(id))
        {
            _GetController(_GetHPStyleEnum(id)).Destroy(id);
            _hpIDs.Remove(id);
        }

    }

    /// <summary>
    /// Sends every live and parked bar of all three controllers back to the NGUI pool; HPManager
    /// records and the max HP cache are left as they are.
    /// </summary>
    public void Destroy()
    {
        _baseHPController.Destroy();
        _bossHPController.Destroy();
        _eliteHPController.Destroy();

        _hpIDs.Clear();
    }

    /// <summary>
    /// Records the maximum in HPManager, on the bar and in _maxHPDics. An id never created is filed
    /// as Plain, and the Plain controller creates its bar on demand.
    /// </summary>
    public void SetMaxHP(ulong id, int maxHP)
    {
        HPManager.Instance.SetMaxValue(id, maxHP);
        _GetController(_GetHPStyleEnum(id)).SetMaxHP(id, maxHP);
        _maxHPDics[id] = (ulong)maxHP;
    }

    /// <summary>
    /// Like the other per-id setters, this resolves the controller through _GetHPStyleEnum, so
    /// calling it before CreateHP files the id as Plain.
    /// </summary>
    public void SetCharacterName(ulong id, string name)
    {
        HPManager.Instance.SetName(id, name);
        _GetController(_GetHPStyleEnum(id)).SetCharacterName(id, name);
    }

    public void SetTitle(ulong id, string name)
    {
        HPManager.Instance.SetTitle(id, name);
        _GetController(_GetHPStyleEnum(id)).SetTitle(id, name);
    }

    public void SetPosition(ulong id, Vector3 wordPos)
    {
        _GetController(_GetHPStyleEnum(id)).SetPosition(id, wordPos);
    }

    public void SetProcessTime(ulong id, float time)
	{
		_GetController(_GetHPStyleEnum(id)).SetProcessTime(id, time);
	}

    public void SetHPStyle(ulong id, int colorStyle)
    {
        _GetController(_GetHPStyleEnum(id)).SetHPStyle(id, colorStyle);
    }

    public void SetHPLayerCount(ulong id, int layCount)
    {
        _GetController(_GetHPStyleEnum(id)).SetHPLayerCount(id, layCount);
    }

    /// <summary>
    /// HPManager is updated before the bar, so a later rebuild sees the same value.
    /// </summary>
    public void SetHP(ulong id, int hp)
    {
        HPManager.Instance.SetValue(id, hp);
        _GetController(_GetHPStyleEnum(id)).SetHP(id, hp);
    }

    public void SetHPActive(bool bActive)
	{
        _baseHPController.SetHPActive(bActive);
    }

    /// <summary>
    /// Sets the bar's ShowHPBar flag, which the bar's Update polls; SetHPActive(id, ...) instead
    /// reruns the bar's visibility check.
    /// </summary>
    public void SetActive(ulong id, bool bActive)
    {
        _GetController(_GetHPStyleEnum(id)).SetActive(id, bActive);
    }

    public void SetHPActive(ulong id, bool bActive)
    {
        _GetController(_GetHPStyleEnum(id)).SetHPActive(id, bActive);
    }

    public void SetElite(ulong id, bool bActive)
    {
        _GetController(_GetHPStyleEnum(id)).SetElite(id, bActive);
    }

    public void SetElementType(ulong id, int type)
    {
        _GetController(_GetHPStyleEnum(id)).SetElementType(id, type);
    }

    public void SetBuffActive(ulong id, bool bActive)
	{
		_GetController(_GetHPStyleEnum(id)).SetBuffActive(id, bActive);
	}

	public void SetBuffMaxValue(ulong id, int value)
	{
		_GetController(_GetHPStyleEnum(id)).SetBuffMaxValue(id, value);
	}

	public void SetBuffValue(ulong id, int value)
	{
		_GetController(_GetHPStyleEnum(id)).SetBuffValue(id, value);
	}

	public void SetBuffDeltaValue(ulong id, int value)
	{
		_GetController(_GetHPStyleEnum(id)).SetBuffDeltaValue(id, value);
	}

    /// <summary>
    /// Keys are copied first because removing from a Dictionary while enumerating its Keys throws
    /// InvalidOperationException.
    /// </summary>
    void _Clears()
    {
        List<ulong> del = new List<ulong>();
        foreach (ulong i in _hpIDs.Keys)
        {
            del.Add(i);
        }

        for (int i = 0; i < del.Count; i++)
        {
            ulong id = del[i];
            _GetController(_GetHPStyleEnum(id)).Destroy(id);
            _hpIDs.Remove(id);
        }

        del.Clear();
    }

    /// <summary>
    /// Skips hidden records; later records are still rebuilt.
    /// </summary>
    void _Inits()
    {
        // Each remaining record is created with its recorded style, then given its value, name,
        // title and position. SetHP and the name and title setters also write the same values back
        // into HPManager.
        ViDoubleLinkNode3<HPData> curr = HPManager.Instance.GetHead();
        while (!HPManager.Instance.IsEnd(curr))
        {
            if (curr.Data.IsHide)
            {
                ViDoubleLink3<HPData>.Next(ref curr);
                continue;
            }

            CreateHP(curr.Data.ID, curr.Data.HPStyle);
            SetHP(curr.Data.ID, curr.Data.CurrValue);
            SetCharacterName(curr.Data.ID, curr.Data.Name);
            SetTitle(curr.Data.ID, curr.Data.Title);
            SetPosition(curr.Data.ID, curr.Data.Pos);
            SetHPActive(curr.Data.ID, curr.Data.IsHide);
            ViDoubleLink3<HPData>.Next(ref curr);
        }
    }

    /// <summary>
    /// Unknown ids are stored as Plain before returning, so later lookups and Hide's cleanup treat
    /// the id as Plain until CreateHP records another style.
    /// </summary>
    HPStyleEnum _GetHPStyleEnum(ulong id)
    {
        if (_hpIDs.ContainsKey(id))
        {
            return _hpIDs[id];
        }
        _hpIDs[id] = HPStyleEnum.Plain;
        return _hpIDs[id];
    }

    /// <summary>
    /// Any style other than Elite or Boss falls back to the Plain controller.
    /// </summary>
    HPComponentTeController<BaseHPTemplete> _GetController(HPStyleEnum type)
    {
        switch (type)
        {
            case HPStyleEnum.Elite:
                return _eliteHPController;
            case HPStyleEnum.Boss:
                return _bossHPController;
            case HPStyleEnum.Plain:
                return _baseHPController;
        }
        return _baseHPController;
    }

    /// <summary>
    /// Unlike the setters, this acts only on ids already recorded, so it never creates a bar.
    /// </summary>
    public void ShowBubble(ulong id, int talkid)
    {
        if (_hpIDs.ContainsKey(id))
        {
            _GetController(_GetHPStyleEnum(id)).SetBubble(id, talkid);
        }
    }
}

/// <summary>
/// Creation request: the unit id and the style that picks its controller.
/// </summary>
public class HPDataBase
{
    public ulong ID;
    public HPStyleEnum style;
}
