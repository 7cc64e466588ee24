/*
 * Plays the result screen of a ladder tower sweep. It counts floors up one by one and, for each
 * floor, pops in three reward icons whose totals for the GoldReward, DiamondReward and CoinReward
 * rewards grow until each resource's own cap floor. SetData fills the fight-power comparison and
 * starts a timed Invoke chain: background, then the info panel, then counting. Each floor step
 * leads to _SetResItem, whose tween completion _ScaleOver shows the next icon or the next floor,
 * so the cycle runs floor, first, second, third icon. Skipping, or passing every cap, jumps
 * straight to the final totals, and the confirm and cancel buttons then call TowerNextFloor or
 * FinishTower.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILadderPassComponent : BaseSubPanelComp
{
    public UILabel left;

    public UILabel num;

    public UILabel right;

    public UILabel saoDang;

    public UILabel canTo;

    public UILabel canToValue;

    public UILabel canToLab;

    public UILabel ifTo;

    public UILabel ifToValue;

    public UILabel ifToLab;

    public UILabel curForce;

    public UILabel curForceValue;

    public UILabel needForce;

    public UILabel needForceValue;

    public UILabel sum;

    public GameObject info;

    public GameObject confirmBtn;

    public GameObject cancelBtn;

    public GameObject skipBtn;

    public UITexture title;

    public GameObject titleEffect;

    public GameObject backgroundSp;

    /// <summary>
    /// One ResItem child of info per resource; the index matches _resValueTypes and _resFloor.
    /// </summary>
    private List<GameObject> _resItems;

    private bool _saoDang;

    private float _timePeriod;

    private int _curFloor;

    private int _topFloor;

    /// <summary>
    /// Per resource, the last floor whose reward still counts. Its order must match _resValueTypes,
    /// because both are read with the same index.
    /// </summary>
    private List<int> _resFloor;

    private bool _skip;

    private bool _over;

    /// <summary>
    /// Becomes true once _curFloor has passed every cap; no later floor can add rewards, so
    /// counting jumps to the top floor.
    /// </summary>
    private bool _allOverLimit;

    private int[] _resValueTypes = new int[] { (int)ResValueType.RES_VALUE_JINBI, (int)ResValueType.RES_VALUE_YUANBAO, (int)ResValueType.RES_VALUE_TOWER_COIN };

    /// <summary>
    /// Index of the icon shown last. It starts at 2 so the first _SetCount wraps it to 0, and it
    /// cycles 0, 1, 2.
    /// </summary>
    private int _count = 2;

    /// <summary>
    /// Per resource, set when the current floor passes its cap; it is only ever set to true, never
    /// cleared.
    /// </summary>
    private bool[] _overLimits = new bool[3];

    /// <summary>
    /// Seconds for each pop tween and for the pause before the next floor.
    /// </summary>
    private float _speed = 0.15f;
    
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        saoDang.gameObject.SetActive(false);
        num.gameObject.SetActive(false);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(confirmBtn).onClick = _ConfirmBtnOnClick;
        UIEventListener.Get(cancelBtn).onClick = _CancelBtnOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    /// <summary>
    /// While sweeping, appends (int)_timePeriod dots to the caption, about one more each second,
    /// and the timer wraps to zero once it passes 4 seconds.
    /// </summary>
    private void Update()
    {
        if (_saoDang)
        {
            _timePeriod += Time.deltaTime;
            if (_timePeriod > 4)
            {
                _timePeriod = 0;
            }
            saoDang.text = _GetSaoDangText((int)_timePeriod);
        }
        else
        {
            _timePeriod = 0;
            saoDang.text = _GetTextName(77040);
        }
    }

    /// <summary>
    /// Must run first: it stores the reached floor and the cap list that every later step reads.
    /// The target floor is the next one, or the reached floor itself when the tower data has no
    /// next entry; e.g. reached 30 with no entry 31 shows 30 and its SkipCapacity.
    /// </summary>
    public void SetData(int CurFloor, List<int> RewardFloor)
    {
        _topFloor = CurFloor;
        _resFloor = RewardFloor;

        _resItems = UnityAssisstant.GetChildren(info, "ResItem");

        left.text = _GetTextName(77029);
        right.text = _GetTextName(77030);
        int curForceValueTemp = 0;
        List<int> heroids = UIDataMgr.Ins.UILadderDataMgr.BattleForm.HeroList;
        for (int i = 0; i < heroids.Count; i++)
        {
            HeroProperty hero = (HeroProperty)LocalPlayerControler.Instance.LocalPlayer.GetHero(heroids[i]);
            curForceValueTemp += UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(heroids[i]);
        }
        int floorNow = _topFloor + 1;
        if(!UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas.ContainsKey(floorNow))
        {
            floorNow = _topFloor;
        }

        int needForceValueTemp = UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[floorNow].SkipCapacity;

        canTo.text = _GetTextName(77032);
        canToValue.text = _topFloor.ToString();
        // Each value is placed right after its caption by adding the caption's width, so every row
        // reads caption, value, suffix whatever the text length.
        canToValue.transform.localPosition = canTo.transform.localPosition + new Vector3(canTo.width, 0, 0);
        canToLab.text = _GetTextName(77030);
        canToLab.transform.localPosition = canToValue.transform.localPosition + new Vector3(canToValue.width, 0, 0);
        ifTo.text = _GetTextName(77033);
        ifToValue.text = floorNow.ToString();
        ifToValue.transform.localPosition = ifTo.transform.localPosition + new Vector3(ifTo.width, 0, 0);
        ifToLab.text = _GetTextName(77030);
        ifToLab.transform.localPosition = ifToValue.transform.localPosition + new Vector3(ifToValue.width, 0, 0);
        curForce.text = _GetTextName(77034);
        needForce.text = _GetTextName(77035);
        curForceValue.text = curForceValueTemp.ToString();
        curForceValue.transform.localPosition = curForce.transform.localPosition + new Vector3(curForce.width, 0, 0);
        needForceValue.text = needForceValueTemp.ToString();
        needForceValue.transform.localPosition = needForce.transform.localPosition + new Vector3(needForce.width, 0, 0);
        sum.text = _GetTextName(77037);

        // Starts the reveal: background after 0.5s, info panel 0.7s later, counting 0.1s after
        // that.
        Invoke("_ShowBack", 0.5f);
    }

    private void _ShowBack()
    {
        backgroundSp.SetActive(true);
        Invoke("_ShowContent", 0.7f);
    }

    private void _ShowContent()
    {
        info.SetActive(true);
        Invoke("_LadderPass", 0.1f);
    }

    private string _GetSaoDangText(int count)
    {
        string textTemp = _GetTextName(77036);
        for (int i = 1; i <= count; i++)
        {
            textTemp += ".";
        }

        return textTemp;
    }

    private void _LadderPass()
    {
        UIEventListener.Get(skipBtn).onClick = _SkipBtnOnClick;
        _saoDang = true;
        saoDang.gameObject.SetActive(true);
        num.gameObject.SetActive(true);
        _SetNumScale();
    }

    /// <summary>
    /// One floor step. While any resource still earns, it pops the number and schedules the first
    /// icon after _speed; once every cap is passed, it jumps to the top floor with totals from
    /// _CalculateRes and shows the icons without tweens.
    /// </summary>
    private void _SetNumScale()
    {
        _curFloor++;
        if(!_allOverLimit)
        {
            _allOverLimit = _CheckOverLimit();
        }

        if(_allOverLimit)
        {
            _curFloor = _topFloor;
            _CalculateRes();
            _skip = true;
        }

        // Stopping the running tween and resetting the scale keeps a pop cut short by a skip from
        // leaving the number enlarged.
        iTween.Stop(num.gameObject);

        num.transform.localScale = Vector3.one;
        num.text = _curFloor.ToString();
        // The side captions sit half the number's width to each side, so they hug the number as
        // its digit count changes.
        left.transform.localPosition = new Vector3(-num.width / 2, left.transform.localPosition.y, 0);
        right.transform.localPosition = new Vector3(num.width / 2, right.transform.localPosition.y, 0);

        if(!_skip && !_allOverLimit)
        {
            num.transform.localScale = Vector3.one * 2.5f;
            iTween.ScaleTo(num.gameObject, iTween.Hash("scale", Vector3.one, "time", _speed, "easetype", iTween.EaseType.spring));
            Invoke("_SetResItem", _speed);
            // Capped icons stay hidden during the pop; _SetResItem activates each again when its
            // turn comes.
            for (int i = 0; i < _resItems.Count; i++)
            {
                if(_overLimits[i])
                {
                    _resItems[i].SetActive(false);
                }
            }
        }
        else
        {
            _SetResItem();
        }
    }

    /// <summary>
    /// Returns true only when _curFloor is above every cap, flagging each cap it passes; an empty
    /// cap list yields true. E.g. caps {3, 5, 5} at floor 4 flag index 0 and return false.
    /// </summary>
    private bool _CheckOverLimit()
    {
        bool result = true;
        for(int i = 0; i < _resFloor.Count; i++)
        {
            if(_curFloor > _resFloor[i])
            {
                _overLimits[i] = true;
            }
            else
            {
                result = false;
            }
        }

        return result;
    }

    private void _SetCount()
    {
        _count++;
        _count = _count % 3;
    }

    /// <summary>
    /// Rebuilds the totals from scratch for floors 1 to _topFloor - 1, each resource counting only
    /// floors up to its cap; the top floor itself is added by the following _SetResItem. E.g. top 5
    /// with cap 3 sums floors 1 to 3 for that resource.
    /// </summary>
    private void _CalculateRes()
    {
        UIDataMgr.Ins.UILadderDataMgr.InitResReward();

        for (int i = 1; i <= _topFloor - 1; i++)
        {
            UIDataMgr.Ins.UILadderDataMgr.GoldReward += i > _resFloor[0] ? 0 : UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[i].GoldReward;
            UIDataMgr.Ins.UILadderDataMgr.DiamondReward += i > _resFloor[1] ? 0 : UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[i].DiamondReward;
            UIDataMgr.Ins.UILadderDataMgr.TowerCoinReward += i > _resFloor[2] ? 0 : UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[i].CoinReward;
        }
    }

    /// <summary>
    /// Moves to the next resource, adds this floor's reward to its running total in UILadderDataMgr
    /// unless the floor is past its cap, and shows the new total on that icon.
    /// </summary>
    private void _SetResItem()
    {
        _SetCount();
        iTween.Stop(_resItems[_count]);
        _resItems[_count].transform.localScale = Vector3.one;
        _resItems[_count].SetActive(true);
        int id = ItemStruct.GetItemIdByType(0, _resValueTypes[_count]);
        int value = 0;
        switch (_resValueTypes[_count])
        {
            case (int)ResValueType.RES_VALUE_JINBI:
                value = UIDataMgr.Ins.UILadderDataMgr.GoldReward += _curFloor > _resFloor[_count] ? 0 : UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[_curFloor].GoldReward;
                break;
            case (int)ResValueType.RES_VALUE_YUANBAO:
                value = UIDataMgr.Ins.UILadderDataMgr.DiamondReward += _curFloor > _resFloor[_count] ? 0 : UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[_curFloor].DiamondReward;
                break;
            case (int)ResValueType.RES_VALUE_TOWER_COIN:
                value = UIDataMgr.Ins.UILadderDataMgr.TowerCoinReward += _curFloor > _resFloor[_count] ? 0 : UIDataMgr.Ins.UILadderDataMgr.TowerLevelDatas[_curFloor].CoinReward;
                break;
        }
        Transform frame = _resItems[_count].transform.Find("P_UIRoleItemIcon");

        frame = UIItemTempleteFactory.CreateItemTemplete(UICommon.GetConsumeItems(id, _resValueTypes[_count], 0),
            Vector3.one * 0.6f, Vector3.zero, _resItems[_count].transform, 0, 0, false, string.Empty, string.Empty, string.Empty, value.ToString(), frame == null ? null : frame.gameObject).transform;

        if(!_skip && !_overLimits[_count])
        {
            _resItems[_count].transform.localScale = Vector3.one * 2.5f;
            // The pop ends in _ScaleOver with this icon as its parameter, which carries the cycle
            // on; the icon's Label stays hidden until then.
            iTween.ScaleTo(_resItems[_count], iTween.Hash("scale", Vector3.one, "time", _speed, "easetype", iTween.EaseType.spring, "oncomplete", "_ScaleOver", "oncompletetarget", this.gameObject, "oncompleteparams", _resItems[_count]));
            _resItems[_count].transform.Find("Label").gameObject.SetActive(false);
        }
        else
        {
            _resItems[_count].transform.localScale = Vector3.one;
            // Without a tween the cycle goes on at once, so a skip runs all three icons within one
            // call chain.
            _ScaleOver(_resItems[_count]);
        }
    }

    /// <summary>
    /// After an icon, labels it when its resource is capped, then shows the next icon or, after the
    /// third, moves to the next floor. At the top floor it stops the caption animation and shows
    /// confirm and cancel.
    /// </summary>
    private void _ScaleOver(object obj)
    {
        GameObject frame = (GameObject)obj;
        int id = _resItems.IndexOf(frame);
        if(_curFloor > _resFloor[_count])
        {
            UILabel label = frame.transform.Find("Label").GetComponent<UILabel>();
            label.gameObject.SetActive(true);
            // The trailing [-] closes the colour opened by the prefix string in the label markup.
            label.text = UICommon.SuperDeepBrownStr + _GetTextName(77022) + "[-]";
        }
        if(_count == 2)
        {
            if (_curFloor == _topFloor)
            {
                _saoDang = false;
                confirmBtn.SetActive(true);
                cancelBtn.SetActive(true);
                _over = true;
            }
            else
            {
                if (_skip || _allOverLimit)
                {
                    _SetNumScale();
                }
                else
                {
                    // Normal play pauses _speed before the next floor; skipped or all-capped steps
                    // chain straight on.
                    Invoke("_SetNumScale", _speed);
                }
            }
        }
        else
        {
            _SetResItem();
        }
    }

    private void _ConfirmBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_open, 150, 1f);
        PlayerClientCellInvoker.TowerNextFloor(Player.LocalPlayer, 0);
    }

    /// <summary>
    /// Ends the tower run, then returns to the parent controller.
    /// </summary>
    private void _CancelBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_scroll_close, 150, 1f);
        PlayerClientCellInvoker.FinishTower(Player.LocalPlayer);
        _GetController().GetParent().Back();
    }

    /// <summary>
    /// Ignored once finished or already skipping. It puts the floor one below the top so the
    /// increment in _SetNumScale lands on the top floor, precomputes totals, cancels pending Invoke
    /// steps, and sets _count to 2 so the next icon is the first one.
    /// </summary>
    private void _SkipBtnOnClick(GameObject go)
    {
        if(_over)
        {
            return;
        }
        if(_skip)
        {
            return;
        }

        _curFloor = _topFloor - 1;
        _CalculateRes();
        CancelInvoke();
        _skip = true;
        _count = 2;
        _SetNumScale();
        _saoDang = false;
    }
}

/// <summary>
/// Finds the UILadderPassComponent under Anchors, adding one when the prefab lacks it, and
/// registers it as this window's sub panel.
/// </summary>
public class UILadderPassWnd : ViewController
{
    UILadderPassComponent _comp;

    public UILadderPassComponent Comp
    {
        get { return _comp; }
    }

    public UILadderPassWnd(WndModuleDefine.WNDMODULE model, string wndName, string prefabName)
        : base(model, wndName, prefabName)
    {
    }

    public override void Open()
    {
        base.Open();
    }

    public override void AddReference()
    {
        _comp = WndRootGameobject.transform.Find("Anchors").GetComponent<UILadderPassComponent>();
        if (_comp == null)
        {
            _comp = WndRootGameobject.transform.Find("Anchors").gameObject.AddComponent<UILadderPassComponent>();
        }

        AddSubPanel(_comp);
    }
}
