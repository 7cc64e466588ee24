/*
 * Window wrapper around HPComponent. AddReference finds or adds the component on the Anchors
 * child, initialises it and registers it as a sub panel, and the public setters forward to it when
 * it exists. The window also keeps the global ShouldShowHP switch that each bar checks when
 * deciding what to show. Two id collections record created and deleted units.
 */
using UnityEngine;
using System.Collections.Generic;

public class HPWnd : ViewController
{
    private HPComponent _hpComp;

    private ulong _id;

    private bool _shouldShowHPC = false;

    private bool _shouldShowHP = true;

    private Dictionary<ulong, ulong> _maxHPDics = new Dictionary<ulong, ulong>();

    private List<ulong> _delHPDics = new List<ulong>();

    public HPWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName):base(model, wndName, prefabName)
	{

	}

    public HPComponent HudComp
    {
        get { return _hpComp; }
    }

	public override void Show()
	{
		base.Show();
	}

	public override void Open()
    {
        base.Open();
    }

    /// <summary>
    /// The component is hidden first, which tears down its bars before the window itself hides.
    /// </summary>
    public override void Hide()
    {
        HayUtil.Debug.LogWarning("Hide");
        _hpComp.Hide();
        base.Hide();
    }

	public override void AddReference()
    {
        _hpComp = WndRootGameobject.transform.Find("Anchors").GetComponent<HPComponent>();

        if (_hpComp == null)
        {
            _hpComp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<HPComponent>();
        }
        
        _hpComp.AddReference();
        AddSubPanel(_hpComp);
    }

    public void SetActive(bool bActive)
    {
        bActive = true;
        _hpComp.gameObject.SetActive(bActive);
    }

    /// <summary>
    /// Routes to HPComponent.SetActive, which sets the bar's ShowHPBar flag rather than running the
    /// visibility check.
    /// </summary>
    public void SetHPActive(ulong id, bool bActive)
    {
        if (_hpComp != null)
        {
            _hpComp.SetActive(id, bActive);
        }
    }

    public override void CallbackDestoryWnd()
    {
        _hpComp.Destroy();
    }

	public void SetElite(ulong id, bool bActive)
	{
		if (_hpComp != null)
		{
			_hpComp.SetElite(id, bActive);
		}
	}

    public void SetElementType(ulong id, int element)
    {
        if (_hpComp != null)
        {
            _hpComp.SetElementType(id, element);
        }
    }

    public void SetHPStyle(ulong id, int style)
    {
        if (_hpComp != null)
        {
            _hpComp.SetHPStyle(id, style);
        }
    }

    public void SetHPLayerCount(ulong id, int layCount)
    {
        if (_hpComp != null)
        {
            _hpComp.SetHPLayerCount(id, layCount);
        }
    }

    public void SetBuffActive(ulong id, bool bActive)
	{
		if (_hpComp != null)
		{
			_hpComp.SetBuffActive(id, bActive);
		}
	}

	public void SetBuffMaxValue(ulong id, int value)
	{
		if (_hpComp != null)
		{
			_hpComp.SetBuffMaxValue(id, value);
		}
	}

	public void SetBuffValue(ulong id, int value)
	{
		if (_hpComp != null)
		{
			_hpComp.SetBuffValue(id, value);
		}
	}

	public void SetBuffDeltaValue(ulong id, int value)
	{
		if (_hpComp != null)
		{
			_hpComp.SetBuffDeltaValue(id, value);
		}
	}

    public void SetSenceID(ulong id)
    {
        _id = id;
    }

    public void SetProcessTime(ulong id, float time)
	{
		if (_hpComp != null)
		{
			_hpComp.SetProcessTime(id, time);
		}
	}

    /// <summary>
    /// Read by every bar in _SetNameVisible and by the boss round tag; changes take effect on the
    /// bars' next Update.
    /// </summary>
    public bool ShouldShowHP()
    {
        return _shouldShowHP;
    }

    public void ShowHP(bool bActive)
    {
        _shouldShowHP = bActive;
    }

    /// <summary>
    /// Show rebuilds bars from HPManager, and Hide destroys them.
    /// </summary>
    public void ShowHPC(bool bActive)
    {
        if (bActive)
            Show();
        else Hide();
    }

    /// <summary>
    /// _maxHPDics is used as a set of live ids, mapping each id to itself; creating an id also
    /// withdraws it from the deleted list.
    /// </summary>
    public void CreateHP(ulong id)
    {
        if (_delHPDics.Contains(id))
        {
            _delHPDics.Remove(id);
        }

        _maxHPDics[id] = id;
    }

    /// <summary>
    /// Deleting appends to _delHPDics even if the id is already there.
    /// </summary>
    public void DeleteHP(ulong id)
    {
        if (_maxHPDics.ContainsKey(id))
        {
            _maxHPDics.Remove(id);
        }

        _delHPDics.Add(id);
    }

    /// <summary>
    /// Returns the live list, so later DeleteHP and ClearDeletedHP calls change what the caller
    /// holds.
    /// </summary>
    public List<ulong> GetDeleted()
    {
        return _delHPDics;
    }

    public void ClearDeletedHP()
    {
        _delHPDics.Clear();
    }
}
