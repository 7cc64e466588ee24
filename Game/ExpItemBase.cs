/*
 * Drives one experience-item button in the hero level-up grid. SetData reads the item's owned
 * count and effect value and paints the icon, count, bonus and rank frame. Holding the button runs
 * a preview: the press seeds a running exp total from the hero's real exp, and Update calls
 * UsedExpCard at most once per _timeGap seconds. Each preview step adds the item's effect, rolls
 * whole levels off against the level table and pushes the previewed level to the role board.
 * _ChangeExpAnimation then tweens the board's exp bar. A second, timer-driven path through
 * OnCloseCD counts _num down and reports each use to the ExpItemClicked subscriber.
 */
using UnityEngine;

public class ExpItemBase : MonoBehaviour
{

    /// <summary>
    /// Raised on each timer tick with the item id, the tick interval, the target id and isBegin,
    /// which is true for a counted use and false when the repeat stops or cannot go on.
    /// </summary>
    public delegate void DelExpItemClicked(int itemId, float time, uint _targetId, bool isBegin);

    public ExpItemBase.DelExpItemClicked ExpItemClicked;

    public int CurItemID
    {
        get
        {
            return m_itemId;
        }
    }

    public enum UseType
    {
        XIAKE,
        XIANZI
    }

    /// <summary>
    /// Timer node reused for every tick of OnCloseCD; detaching it ends the chain.
    /// </summary>
    private ViTimeNode1 _cdUsePropNode = new ViTimeNode1();
    private int _num;
    private int _slot;
    private ulong _id;
    private uint _targetId;
    private bool _isHaveExpItem;
    private int m_itemId;
    private ItemStruct _item;
    /// <summary>
    /// Starts true so Update plays no bar tween before the first preview step; each step sets it
    /// false, and the next frame inside the gap plays the tween once.
    /// </summary>
    private bool _isEntered = true;
    /// <summary>
    /// Seconds between preview steps and between timer ticks, and also the length of the same-level
    /// bar tween.
    /// </summary>
    private readonly float _timeGap = 0.25f;
    private UILabel _numLabel;
    private UILabel _addExpNum;
    private UISprite _rank;
    private GameObject _addSprite;
    private UISprite _icon;
    private bool _isPress;
    private ExpItemBase.UseType mUseType;

    /// <summary>
    /// Preview state, reset on each press: items spent so far, levels gained above the hero's real
    /// level, exp carried within the previewed level, and the level and exp at which the last bar
    /// tween ended.
    /// </summary>
    private int _preUsedHeroExpNum;
    private int _preAddedHeroLevel;
    private int _preCurBeastExp;
    private int _levelFlag;
    private int _expFlag;
    private bool _isOnPress;

    /// <summary>
    /// Wraps the item row; its Num is the owned count that limits how far the preview can go.
    /// </summary>
    private BeastExpItem _tempExpItem;
    /// <summary>
    /// Realtime of the last preview step, which Update uses to space the steps.
    /// </summary>
    private float _lastTime;

    /// <summary>
    /// Child names must match the prefab: Num, AddExpNum, Icon, Rank and AddSprite. The whole
    /// button's press is hooked to the preview handler.
    /// </summary>
    private void _InitView()
    {
        _numLabel = transform.Find("Num").GetComponent<UILabel>();
        _addExpNum = transform.Find("AddExpNum").GetComponent<UILabel>();
        _icon = transform.Find("Icon").GetComponent<UISprite>();
        _rank = transform.Find("Rank").GetComponent<UISprite>();
        _addSprite = transform.Find("AddSprite").gameObject;
        UIEventListener.Get(base.gameObject).onPress = new UIEventListener.BoolDelegate(this.OnPressUserExp);
    }

    public void SetType(ExpItemBase.UseType type)
    {
        this.mUseType = type;
    }

    /// <summary>
    /// HeroLevelUPComponent calls this again with the same id when the item's slot changes, so the
    /// count is re-read each time; _InitView runs only while _numLabel is still null.
    /// </summary>
    public void SetData(int itemId)
    {
        if (_numLabel == null)
        {
            _InitView();
        }
        m_itemId = itemId;
        _num = Player.LocalPlayer.GetItemCount(m_itemId);
        ItemStruct item = ViSealedDB<ItemStruct>.Data(m_itemId);
        _item = item;
        _tempExpItem = new BeastExpItem(item);

        SetNumLabel();
        _addExpNum.text = string.Format("+{0}", item.m_EffectValue);

        // With none owned, the count label hides, the add sprite shows, the icon takes the gray
        // atlas and the frame takes rank 0's sprite.
        _isHaveExpItem = _num > 0;
        _numLabel.gameObject.SetActive(_num != 0);
        _addSprite.SetActive(!_isHaveExpItem);
        SetIconAtlas(_num == 0 ? AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.Item) : AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Item));
        _icon.spriteName = item.m_Icon;
        _rank.spriteName = _num == 0 ? UICommon.GetItemSprNameByRank(0) : UICommon.GetItemSprNameByRank(item.m_Rank);
    }

    private void _IconOnClick(GameObject go)
    {
    }

    /// <summary>
    /// Starts the timer chain only when something is owned and the hero's level is below the
    /// player's level; otherwise it shows a notice and schedules nothing.
    /// </summary>
    private void _ItemOnPress(GameObject go, bool isPress)
    {
        _isPress = isPress;
        if (_isPress && _num > 0)
        {
            HeroProperty property = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);

            if (property.Level >= Player.LocalPlayer.Property.Level.Value)
            {
                cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(20061).Name);
                return;
            }

            _RefreshCloseCD();
        }
    }

    private void _RefreshCloseCD()
    {
        ViTimerInstance.SetTime(_cdUsePropNode, _timeGap, OnCloseCD);
    }

    /// <summary>
    /// Runs every _timeGap while _isPress holds and reschedules itself at the end. A tick spends
    /// one item locally and reports true, unless the role board reports over-level; in that case it
    /// reports false and does not reschedule. On release it reports false and detaches the node.
    /// </summary>
    private void OnCloseCD(ViTimeNodeInterface node)
    {
        if (_isPress)
        {
            if (ExpItemClicked != null)
            {
                if (_num > 0)
                {
                    if (AllWndInstance.Instance.RoleBoardInstance.Comp.bIsOverLevel)
                    {
                        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
                        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(20061).Name);
                        ExpItemClicked(m_itemId, _timeGap, _targetId, false);
                        return;
                    }
                    // With _num at 1, this tick reports true and the zero check below reports
                    // false in the same tick; ticks continue until release.
                    _num--;
                    _numLabel.text = _num.ToString();

                    ExpItemClicked(m_itemId, _timeGap, _targetId, true);
                }

                if (_num == 0)
                    ExpItemClicked(m_itemId, _timeGap, _targetId, false);
            }

            _RefreshCloseCD();
        }
        else
        {
            ExpItemClicked(m_itemId, _timeGap, _targetId, false);
            _cdUsePropNode.Detach();
        }
    }

    private void _UseItem()
    {
        if (_isHaveExpItem)
        {
            if (mUseType == UseType.XIAKE)
            {
            }
        }
        else
        {
        }
    }

    public void SetSlot(int slot)
    {
        _slot = slot;
    }

    public int GetSlot()
    {
        return _slot;
    }

    private void SetIconAtlas(UIAtlas atlas)
    {
        _icon.atlas = atlas;
    }

    public void SetId(ulong id)
    {
        _id = id;
    }

    public void SetTargetId(uint targetId)
    {
        _targetId = targetId;
    }

    /// <summary>
    /// 设置Label标签
    /// </summary>
    public void SetNumLabel()
    {
        if (!_isHaveExpItem)
        {
            _cdUsePropNode.Detach();
        }

        _numLabel.text = _num.ToString();
    }

    public int GetItemNum()
    {
        return _num;
    }

    /// <summary>
    /// Fetched on every access, so the preview math always starts from the hero's real level and
    /// exp, with preview gains kept in the fields above.
    /// </summary>
    private HeroProperty property
    {
        get
        {
            return LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
        }
    }

    /// <summary>
    /// A press clears the preview counters and seeds both the running exp and the tween start with
    /// the hero's real exp, so every press previews from the real state.
    /// </summary>
    private void OnPressUserExp(GameObject go, bool isPress)
    {
        _isOnPress = isPress;

        if (isPress)
        {
            _preUsedHeroExpNum = 0;
            _preAddedHeroLevel = 0;
            _levelFlag = 0;
            _preCurBeastExp = 0;
            _expFlag = _preCurBeastExp = property.Exp;
        }
        else
        {
            if (_preUsedHeroExpNum > 0)
            {
            }
        }
    }

    /// <summary>
    /// Adds one item's effect value and rolls whole levels off the running exp. Example: at level
    /// 10 needing 100 with 90 carried and an effect of 50, the total is 140, one level is gained,
    /// 40 is carried, and the need for level 11 is read next.
    /// </summary>
    private void UsedExpCard()
    {
        _preCurBeastExp += _tempExpItem.Item.m_EffectValue;
        int curNeedExp = GetNeedExpByLevel(property.Level + _preAddedHeroLevel);

        // Caps the loop at 16 passes, which also ends it once the running exp is pinned at a
        // level's requirement below.
        int iCheck = 0;
        while (_preCurBeastExp >= curNeedExp)
        {
            ++_preAddedHeroLevel;
            _preCurBeastExp -= curNeedExp;

            // A gain that would pass the player's level is undone, and the exp is pinned at that
            // level's full requirement.
            if (property.Level + _preAddedHeroLevel > Player.LocalPlayer.Property.Level.Value)
            {
                --_preAddedHeroLevel;
                _preCurBeastExp = curNeedExp;
            }

            // Pushes each previewed level to the role board as soon as it is reached.
            AllWndInstance.Instance.RoleBoardInstance.Comp.SetLevel(property.Level + _preAddedHeroLevel);

            curNeedExp = GetNeedExpByLevel(property.Level + _preAddedHeroLevel);

            iCheck++;
            if (iCheck > 15)
            {
                break;
            }
        }

        // The label shows the owned count minus the items spent in this preview; no item is
        // consumed here.
        ++_preUsedHeroExpNum;
        _numLabel.text = (_tempExpItem.Num - _preUsedHeroExpNum).ToString();
    }

    /// <summary>
    /// Frames alternate between two kinds. Inside the gap after a step, the first frame plays that
    /// step's bar tween. Once the gap has passed, a step is taken unless none are owned, another
    /// item would reach the player's level cap, or every owned item is already spent in the
    /// preview.
    /// </summary>
    void Update()
    {
        if (!_isOnPress || _tempExpItem == null) return;

        if (Time.realtimeSinceStartup - _lastTime < _timeGap)
        {
            if (!_isEntered)
            {
                _ChangeExpAnimation();
                _isEntered = true;
            }
            return;
        }

        if (_tempExpItem.Num <= 0)
        {
            _isOnPress = false;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(15106).Name);
            return;
        }

        if(IsOverLevel)
        {
            _isOnPress = false;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(20061).Name);
            return;
        }

        if (_tempExpItem.Num - _preUsedHeroExpNum <= 0)
        {
            _isOnPress = false;
            return;
        }

        _lastTime = Time.realtimeSinceStartup;
        _isEntered = false;

        UsedExpCard();
    }

    /// <summary>
    /// True when the previewed level already passes the player's level, or equals it and one more
    /// item would reach its requirement. Example: both at 20, need 500, carried 450, effect 60: 510
    /// &gt;= 500 gives true.
    /// </summary>
    bool IsOverLevel
    {
        get
        {
            int curNeedExp = GetNeedExpByLevel(property.Level + _preAddedHeroLevel);

            //当前等级大于人等级
            if(property.Level + _preAddedHeroLevel > Player.LocalPlayer.Property.Level.Value)
            {
                return true;
            }

            //当前是人物等级的最大经验
            if(property.Level + _preAddedHeroLevel == (int)Player.LocalPlayer.Property.Level.Value)
            {
                if(_preCurBeastExp + _item.m_EffectValue >= curNeedExp)
                {
                    return true;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// With no level gained since the last tween, the bar slides from the last end point to the new
    /// running exp over _timeGap; after a level-up it restarts from empty over 0.15 seconds.
    /// Example: need 200, last 50, now 150 tweens 0.25 to 0.75.
    /// </summary>
    private void _ChangeExpAnimation()
    {
        float startValue = 0f;
        float endValue = 0f;

        if (_levelFlag == _preAddedHeroLevel)
        {
            startValue = (float)_expFlag / (float)GetNeedExpByLevel(property.Level + _preAddedHeroLevel);
            endValue = (float)_preCurBeastExp / (float)GetNeedExpByLevel(property.Level + _preAddedHeroLevel);

            // iTween calls _SetSliderValue by its name on this object, so renaming that method
            // stops the bar updates.
            iTween.ValueTo(base.gameObject, iTween.Hash("from", startValue, "to", endValue,
                                                        "time", _timeGap,
                                                        "onupdatetarget", base.gameObject,
                                                        "onupdate", "_SetSliderValue"));
        }
        else
        {
            startValue = 0f;
            endValue = (float)_preCurBeastExp / (float)GetNeedExpByLevel(property.Level + _preAddedHeroLevel);

            iTween.ValueTo(base.gameObject, iTween.Hash("from", startValue, "to", endValue,
                                                        "time", 0.15f,
                                                        "onupdatetarget", base.gameObject,
                                                        "onupdate", "_SetSliderValue"));
        }

        _expFlag = _preCurBeastExp;
        _levelFlag = _preAddedHeroLevel;
    }

    private void _SetSliderValue(float value)
    {
        AllWndInstance.Instance.RoleBoardInstance.Comp.SetExpBar(value);
    }

    /// <summary>
    /// Reads the requirement from the table row at this level. A null row or a zero requirement
    /// gives 1, so the bar fractions never divide by zero and each roll-over pass subtracts a
    /// positive amount.
    /// </summary>
    private int GetNeedExpByLevel(int level)
    {
        int exp = 0;

        if (ViSealedDB<HeroLevelStruct>.Datas[level] != null)
        {
            exp = ViSealedDB<HeroLevelStruct>.Datas[level].m_iExp;
        }

        if (exp == 0)
        {
            exp = 1;
        }

        return exp;
    }
}
