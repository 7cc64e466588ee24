/*
 * Drives one floating health bar. Init finds its HP damp widget, name label and talk bubble under
 * its transform. The setters forward HP, maximum, style and layer values to the damp widget, and
 * each frame the bar decides from flags in GameWorld and the HP window whether the bar, element
 * marker and name are shown. Init must run before any setter, since the setters dereference
 * _hpDamp. The empty virtual setters are hooks that subclasses override for elite, element, buff
 * and boss round parts, and the talk bubble plays a chain of talk records one after another
 * through coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BaseHPTemplete : BaseSubPanelComp
{
    public GameObject Root;

    public bool ShowName;

    private bool _isEnemy;

    private int _maxHP = 100;

    private int _currentHP = 100;

    protected UIDampTemplate _hpDamp;

    private UILabel _nameLabel;

    /// <summary>
    /// 气泡显示
    /// </summary>
    protected GameObject goBubble;

    private UITypeWritingCompoent printStr;
    private UILabel lbltalkLab;

    private int _displayHP = 100;

    private List<TalkBasicStruct> TalkDataList;

    protected int _colorType = 2;

    protected int _layCount = 1;

    public bool ShowHPBar = true;

    public virtual void SetElementVisible(bool bActive)
	{
	}

	public virtual void SetRoundTag(bool bActive)
	{
	}

	public virtual void Init()
    {
        // Init starts the damp at 1 of 1, so a new bar reads full until SetMaxHP and SetHP give
        // real numbers.
        _hpDamp = transform.Find("HPRoot").GetComponent<UIDampTemplate>();
        _hpDamp.AddReference();
        _hpDamp.SetMaxValue(1);
        _hpDamp.SetValue(1);
        _nameLabel = transform.Find("Name/NameLabel").GetComponent<UILabel>();

        // The bubble stays hidden until SetBubbleContent shows it.
        goBubble = transform.Find("BubbleTalk").gameObject;
        printStr = goBubble.GetComponent<UITypeWritingCompoent>();
        printStr.AddReference();
        goBubble.SetActive(false);

        lbltalkLab = goBubble.transform.Find("TextLabel").GetComponent<UILabel>();
    }

    public virtual void SetElite(bool bActive)
    {
    }

    public virtual void SetElementType(int type)
    {
    }

    public virtual void SetBuffActive(bool bActive)
	{
	}

	public virtual void SetBuffMaxValue(int value)
	{
	}

	public virtual void SetBuffValue(int value)
	{
	}

	public virtual void SetBuffDeltaValue(int value)
	{
	}

	public virtual void SetProcessTime(float time)
	{
	}

    public virtual void SetTitle(string title)
    {
    }

    void _SetNameAcctive()
    {
        bool use = GameWorld.Instance.IsStorySpace();
        _nameLabel.gameObject.SetActive(use);
    }

    public virtual void SetCharacterName(string characterName)
    {
        if (_nameLabel != null)
        {
            _nameLabel.text = characterName;
        }
           
    }

    public virtual void SetHPLayerCount(int layCount)
	{
	    _layCount = layCount;
        _hpDamp.SetHPLayerCount(layCount);
	}

    public virtual void SetHPStyle(int hpStyle)
    {
        _colorType = hpStyle;
        _hpDamp.SetHPStyle(hpStyle);
    }

    /// <summary>
    /// Stores the maximum in _maxHP and pushes it to the damp through _GetMaxHP; the current value
    /// is not rescaled here.
    /// </summary>
    public virtual void SetMaxHP(int maxHP)
    {
        _maxHP = maxHP;
        _hpDamp.SetMaxValue(_GetMaxHP());
    }

    int _GetMaxHP()
    {
        return _maxHP;
    }

    /// <summary>
    /// Sets the damp value directly and also resets _displayHP, unlike SetDamageHP.
    /// </summary>
    public virtual void SetHP(int hp)
    {
        _hpDamp.SetValue(hp);
        _currentHP = hp;
        _displayHP = hp;
    }

    /// <summary>
    /// Hands the value to the damp through SetDeltaValue instead of SetValue, and updates
    /// _currentHP but leaves _displayHP as it was.
    /// </summary>
    public virtual void SetDamageHP(int hp)
    {
        _hpDamp.SetDeltaValue(hp);
        _currentHP = hp;
    }

    /// <summary>
    /// Runs every frame. While ShowHPBar is true, the full visibility check in _SetNameVisible
    /// reruns, so changes to the global flags take effect without a call. Once ShowHPBar is false,
    /// the bar and element parts are hidden once and then left alone.
    /// </summary>
    void Update()
    {
        if (ShowHPBar)
        {
            SetHPActive(false);
        }
        else if (_hpDamp.gameObject.activeSelf)
        {
            _hpDamp.gameObject.SetActive(false);
            SetElementVisible(false);
        }
    }

    /// <summary>
    /// Only refreshes visibility through _SetNameVisible, so what is shown comes from global state;
    /// nothing happens before Init has set _hpDamp.
    /// </summary>
    public void SetHPActive(bool bActive)
    {
        if (_hpDamp != null)
        {
            _SetNameVisible();
        }
    }

    /// <summary>
    /// Visibility is settled in order. If the HP window's ShouldShowHP switch is off, bar, round
    /// tag, element and name are hidden and the method stops. Otherwise the bar and element are
    /// hidden inside a big space and shown elsewhere. Then the name is shown when ShowName is set,
    /// or else only outside battle space. The activeSelf checks avoid calling SetActive when
    /// nothing changes.
    /// </summary>
    protected virtual void _SetNameVisible()
    {
        if (!AllWndInstance.Instance.HPWndWndInstance.ShouldShowHP())
        {
            if (_hpDamp.gameObject.activeSelf)
            {
                _hpDamp.gameObject.SetActive(false);
            }
            SetRoundTag(false);
            SetElementVisible(false);
            if (_nameLabel != null)
            {
                if (_nameLabel.gameObject.activeSelf)
                {
                    _nameLabel.gameObject.SetActive(false);
                }
            }
            return;
        }

        if (GameWorld.Instance.IsInBigSpace())
        {
            if (_hpDamp.gameObject.activeSelf)
            {
                _hpDamp.gameObject.SetActive(false);
            }
            SetElementVisible(false);
        }
        else
        {
            if (!_hpDamp.gameObject.activeSelf)
            {
                _hpDamp.gameObject.SetActive(true);
            }
            SetElementVisible(true);
        }

        if (_nameLabel != null)
        {
            if (ShowName)
            {
                if (_nameLabel.gameObject.activeSelf != ShowName)
                {
                    _nameLabel.gameObject.SetActive(ShowName);
                }
            }
            else
            {

                bool use = !GameWorld.Instance.IsBattleSpace();

                if (_nameLabel.gameObject.activeSelf != use)
                {
                    _nameLabel.gameObject.SetActive(use);
                }
            }
        }
    }

    #region 气泡提示

    /// <summary>
    /// Collects the talk chain for TalkID and starts playback at its first entry; an empty chain
    /// shows nothing. Stored delay and life times are divided by 100 before use as seconds, so a
    /// stored 300 waits 3 seconds.
    /// </summary>
    public void SetBubbleContent(int TalkID)
    {
        TalkDataList = new List<TalkBasicStruct>();
        GetTalkData(TalkID, ref TalkDataList);
        if (TalkDataList == null)
            return;
        if (TalkDataList.Count == 0)
            return;

        StartCoroutine(ShowNextStr(0, TalkDataList[0].DelayTime / 100, TalkDataList[0].LifeTime / 100, TalkDataList));
    }

    /// <summary>
    /// Each step waits DelayTime, shows the entry's text and waits ShowTime (4 seconds when zero or
    /// negative). It then starts a hide timer of the same length and, if entries remain, the next
    /// step at once, so the hide timer and the next entry's delay run side by side.
    /// </summary>
    IEnumerator ShowNextStr(int currentcount, float DelayTime, float ShowTime, List<TalkBasicStruct> TalkDataList)
    {
        int currentindex = currentcount;
        yield return new WaitForSeconds(DelayTime);
        goBubble.SetActive(true);
        lbltalkLab.text = TalkDataList[currentindex].TalkID.Data._Name;
        currentindex++;
        ShowTime = ShowTime <= 0 ? 4.0f : ShowTime;
        yield return new WaitForSeconds(ShowTime);

        StartCoroutine(HideBubble(ShowTime));

        if (currentindex < TalkDataList.Count)
        {
            StartCoroutine(ShowNextStr(currentindex, TalkDataList[currentindex].DelayTime / 100, TalkDataList[currentindex].LifeTime / 100, TalkDataList));
            yield return null;
        }
    }

    IEnumerator HideBubble(float time)
    {
        yield return new WaitForSeconds(time);
        goBubble.SetActive(false);
    }

    /// <summary>
    /// 读取指定ID的talk内容,并判断是否有nextID
    /// </summary>
    /// <param name="talkID">当前的Talk</param>
    /// <param name="list">用来递归保存相关联talk</param>
    /// <returns></returns>
    bool GetTalkData(int talkID, ref List<TalkBasicStruct> list)
    {
        // Follows NextID links recursively, appending each record it finds. The chain ends with
        // true at a record of TalkType 2, or with false at an ID of zero or below or at a missing
        // record; records already added stay in the list either way.
        if (talkID > 0)
        {
            TalkBasicStruct Data = ViSealedDB<TalkBasicStruct>.GetData(talkID);
            if (Data == null)
                return false;
            list.Add(Data);
            if (Data.TalkType == 2)
            {
                return true;
            }
            else
            {
                int NextID = Data.NextID;
                return GetTalkData(NextID, ref list);
            }
        }
        return false;
    }
    #endregion 
}
