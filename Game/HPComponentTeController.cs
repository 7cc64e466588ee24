/*
 * Owns the bar instances for one prefab: _dic holds live bars by unit id and _list holds parked
 * bars ready for reuse. InitController stores the parent and prefab name and preloads parked bars
 * from NGUIGameObjectPoolManager. Most setters call _CreateHP first, so setting anything on an
 * unknown id brings a bar into being, reusing a parked one before asking the pool; the buff,
 * element, active and bubble calls only act on existing ids. Destroy(id) parks a bar under
 * HPComponent.HPLabelCollectRoot, while Destroy() returns every bar to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class HPComponentTeController<T> where T : BaseHPTemplete
{
    private GameObject _bloodRoot;

    private GameObject _goMainButton;

    private GameObject _goButtonsUP;

    private GameObject _goButtonsLEFT;

    private GameObject _goBloodBtn;

    private bool _hpShow = false;

    private GameObject _parent;

    private string _normalLabelPrefabName = "P_UIRoleHintRoot";
    
    private ulong _currBlood = 100;

    private Dictionary<ulong, BaseHPTemplete> _dic = new Dictionary<ulong, BaseHPTemplete>();

    private List<BaseHPTemplete> _list = new List<BaseHPTemplete>();

    public void InitController(GameObject parent, string prefabName)
    {
        _parent = parent;
        _normalLabelPrefabName = prefabName;
        _Init();
    }

    public void SetElite(ulong id, bool bActive)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetElite(bActive);
        }
    }

    public void SetElementType(ulong id, int element)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetElementType(element);
        }
    }

    public void SetBuffActive(ulong id, bool bActive)
	{
		if (_dic.ContainsKey(id))
		{
			_dic[id].SetBuffActive(bActive);
		}
	}

	public void SetBuffMaxValue(ulong id, int value)
	{
		if (_dic.ContainsKey(id))
		{
			_dic[id].SetBuffMaxValue(value);
		}
	}

	public void SetBuffValue(ulong id, int value)
	{
		if (_dic.ContainsKey(id))
		{
			_dic[id].SetBuffValue(value);
		}
	}

	public void SetBuffDeltaValue(ulong id, int value)
	{
		if (_dic.ContainsKey(id))
		{
			_dic[id].SetBuffDeltaValue(value);
		}
	}

	public void SetProcessTime(ulong id, float time)
	{
		if (_dic.ContainsKey(id))
		{
			_dic[id].SetProcessTime(time);
		}
	}

    public void SetHPActive(bool bActive)
    {
    }

    /// <summary>
    /// Only flips ShowHPBar; the bar's own Update applies it on the next frame.
    /// </summary>
    public void SetActive(ulong id, bool bActive)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].ShowHPBar = bActive;
        }
    }

    public void SetHPActive(ulong id, bool bActive)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetHPActive(bActive);
        }
    }

    public void SetHP(ulong id, int hp)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetHP(hp);
        }
    }

    /// <summary>
    /// A newly created or reused bar has its elite flag cleared.
    /// </summary>
    public void CreateHP(ulong id)
    {
        _CreateHP(id);
        SetElite(id, false);
    }

    public void SetTitle(ulong id, string title)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetTitle(title);
        }
    }

    public void SetCharacterName(ulong id,string name)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetCharacterName(name);
        }
    }

    public void SetHPStyle(ulong id, int color)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetHPStyle(color);
        }
    }

    public void SetHPLayerCount(ulong id, int layCount)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetHPLayerCount(layCount);
        }
    }

    /// <summary>
    /// After the maximum is set, the bar's visibility check is rerun.
    /// </summary>
    public void SetMaxHP(ulong id, int maxHP)
    {
        _CreateHP(id);
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetMaxHP(maxHP);
            _dic[id].SetHPActive(_hpShow);
        }
    }

    public void SetPosition(ulong id, Vector3 wordPos)
    {
        _CreateHP(id);
        if (!_dic.ContainsKey(id))
        {
            return;
        }

        // The world position is converted to NGUI coordinates and written as the bar's local
        // position under the parent.
        Vector3 pos = cWndManager.CalcWorldPositionToNGUI(wordPos);

        _dic[id].gameObject.transform.localPosition = pos;
    }

    /// <summary>
    /// Parking keeps the instance: it is deactivated, moved under the hidden collect root and added
    /// to _list. _CreateHP can then hand it to the next id without loading the prefab again.
    /// </summary>
    public void Destroy(ulong id)
    {
        if (_dic.ContainsKey(id))
        {
            BaseHPTemplete hp = _dic[id];
            _list.Add(hp);
            hp.Root.SetActive(false);
            hp.Root.transform.parent = HPComponent.HPLabelCollectRoot.transform;
            _dic.Remove(id);
        }
    }

    /// <summary>
    /// Live and parked bars both go back to the pool by their Root object, and both collections are
    /// emptied.
    /// </summary>
    public void Destroy()
    {
        foreach (ulong id in _dic.Keys)
        {
            NGUIGameObjectPoolManager.Instance.Discard(_dic[id].Root);
        }

        _dic.Clear();

        foreach (BaseHPTemplete hp in _list)
        {
            NGUIGameObjectPoolManager.Instance.Discard(hp.Root);
        }

        _list.Clear();
    }

    /// <summary>
    /// Reuse takes the most recently parked bar (last in _list), which keeps whatever values it had
    /// until the caller sets new ones. If no bar is parked and the pool returns null, no bar is
    /// made and the callers' ContainsKey checks skip the update.
    /// </summary>
    void _CreateHP(ulong id)
    {
        if (_dic.ContainsKey(id))
        {
            return;
        }

        if (_list.Count > 0)
        {
            BaseHPTemplete element = _list[_list.Count - 1];
            _dic[id] = element;
            element.Root.transform.parent = _parent.transform;
            element.Root.transform.localScale = Vector3.one;
            element.Root.SetActive(true);
            _list.RemoveAt(_list.Count - 1);

            return;
        }

        GameObject n = NGUIGameObjectPoolManager.Instance.GetObject(_normalLabelPrefabName,ResType.T_DynamicUIPrefab);

        if (null == n)
        {
            return;
        }

        _AddBlood(id, n);
    }

    /// <summary>
    /// Wires a freshly pooled prefab. The template sits on its UIRoleHintPanel child, Init runs
    /// before any setter, and Root records the pooled object so parking and discarding act on the
    /// whole prefab. Fixed defaults (max 1000, HP 100) stand until callers set their own.
    /// </summary>
    void _AddBlood(ulong id, GameObject go)
    {
        if (null == go)
        {
            return;
        }

        BaseHPTemplete e = go.transform.Find("UIRoleHintPanel").GetComponent<BaseHPTemplete>();
        e.Init();
        e.Root = go;
        go.transform.parent = _parent.transform;
        go.transform.localScale = Vector3.one;
        go.transform.position = Vector3.zero;
        go.SetActive(true);
        e.SetCharacterName("testName");
        e.SetMaxHP(1000);
        e.SetHP(100);
        _dic[id] = e;
    }

    /// <summary>
    /// Same setup as _AddBlood, but the bar is placed inactive under the collect root and added to
    /// _list instead of being bound to an id.
    /// </summary>
    void _PreInitBlood(GameObject obj)
    {
        BaseHPTemplete element = obj.transform.Find("UIRoleHintPanel").GetComponent<BaseHPTemplete>();
        element.Init();
        element.Root = obj;
        obj.transform.parent = HPComponent.HPLabelCollectRoot.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.position = Vector3.zero;
        element.SetCharacterName(string.Empty);
        element.SetMaxHP(1000);
        element.SetHP(100);
        obj.SetActive(false);
        _list.Add(element);
    }

    /// <summary>
    /// Preloads 10 bars for the role and elite prefabs and 1 for the boss prefab; any other name
    /// preloads none, and a null from the pool stops preloading early.
    /// </summary>
    void _Init()
    {
        int count = 0;

        if (_normalLabelPrefabName == "P_UIRoleHintRoot")
        {
            count = 10;
        }
        else if (_normalLabelPrefabName == "P_UIEliteHintRoot")
        {
            count = 10;
        }
        else if (_normalLabelPrefabName == "P_UIBossHintRoot")
        {
            count = 1;
        }

        for (int i = 0; i < count; i++)
        {
            GameObject n = NGUIGameObjectPoolManager.Instance.GetObject(_normalLabelPrefabName, ResType.T_DynamicUIPrefab);

            if (null == n)
            {
                return;
            }

            _PreInitBlood(n);
        }
    }


    #region Buuble

    /// <summary>
    /// Bubbles are only started on bars that already exist.
    /// </summary>
    public void SetBubble(ulong id, int talkid)
    {
        if (_dic.ContainsKey(id))
        {
            _dic[id].SetBubbleContent(talkid);
        }
    }
    #endregion
}
