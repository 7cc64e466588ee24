/*
 * Shows one hero's details in three tabs: a summary of five stat bars, a benefit icon and skill
 * slots with an explanation panel; base, attack and defence attribute lists; and the hero's story
 * text. SetData picks the hero, then Init resets the tab panels and FillContent reopens whichever
 * tab _slectedNum names. Each tab click handler resets the old tab, highlights the new one, fills
 * it at most once per SetData or Refresh through the _isNeedFill flags, and fades its panel in
 * with one shared TweenAlpha. The attribute tab fills its three groups one frame apart, and each
 * group is placed below the previous one through _totalPosY.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * @brief 角色模块角色信息板块的子组件
 * */
public class UIChaKanHeroCpt : BaseSubPanelComp
{
    #region 组件

    /// <summary>
    /// Unlike _beastStars, the two arrays below are read by index: FillShuXingBar uses bars 0 to 4
    /// in the order HP, physical attack, magic attack, auxiliary, difficulty.
    /// </summary>
    public GameObject[] _beastStars = new GameObject[5];
    public GameObject[] _shuXingGos = new GameObject[5];
    /// <summary>
    /// Skill slots: slot 0 shows the special skill and slot i &gt; 0 shows Spells[i]. OnClickSkill
    /// reads the slot index from the GameObject name, so slots must be named "0", "1" and so on.
    /// </summary>
    public GameObject[] _skillGos = new GameObject[5];
    public GameObject _gaishuGo;
    public GameObject _shuXingGo;
    public GameObject _storyGo;
    public GameObject _slectArrow;
    public GameObject _slectCircle;
    public GameObject _BeastGo;
    public GameObject _skillExplainGo;
    /// <summary>
    /// Inactive prototype that is cloned for every attribute row the pools do not already hold.
    /// </summary>
    public GameObject _templateGo;

    public UILabel _gaiShuLab;
    public UILabel _shuXingLab;
    public UILabel _guShiLab;
    public UILabel _baseLab;
    public UILabel _attackLab;
    public UILabel _defenceLab;
    public UILabel _storyLab;

    public UIGrid _baseGrid;
    public UIGrid _attackGrid;
    public UIGrid _defenceGrid;

    public GameObject _jiChuItem;
    /// <summary>
    /// The attack and defence group roots are moved to _totalPosY, so each group sits below the one
    /// before it.
    /// </summary>
    public GameObject _gongJiItem;
    public GameObject _fangYuItem;
    public UIScrollView _attriView;

    #endregion

    #region 成员变量

    /// <summary>
    /// Tween that is currently fading in the active tab. SetTweenAlpha stops it before another tab
    /// takes over, so only one fade runs at a time.
    /// </summary>
    private TweenAlpha _uiTAlpha;
    private bool _isMyself = true;
    private HeroComInfo _heroInfo;
    private readonly float _taTime = 0.7f;
    /// <summary>
    /// Selected tab: 1 summary, 2 attributes, 3 story. FillContent sets it to 0 briefly to get past
    /// the handlers' already-selected check. It starts at 1, so the first SetData opens the
    /// summary.
    /// </summary>
    private int _slectedNum = 0x01;
    private readonly int _gap = 34;
    private readonly int _beastStarGap = 25;
    private readonly int _labGap = 37;
    /// <summary>
    /// Extra vertical space added below a group's last row before the next group starts.
    /// </summary>
    private readonly float _itemGap = 125f;
    /// <summary>
    /// Arrow positions under the three tab labels, indexed by tab number minus one.
    /// </summary>
    private readonly Vector3[] flagArr = { new Vector3(192f, 195f, 0), new Vector3(313f, 195f, 0), new Vector3(424f, 195f, 0) };
    private TweenAlpha _gaiShuTa;
    private TweenAlpha _shuXingTa;
    private TweenAlpha _guShiTa;
    /// <summary>
    /// Built once by InitAttriList and then kept for every later hero.
    /// </summary>
    private List<PropertyIndex> _baseAttriList;
    private List<PropertyIndex> _attackAttriList;
    private List<PropertyIndex> _defenceAttriList;
    /// <summary>
    /// Row pools per group. Rows are reused by index across fills, and the pools only grow.
    /// </summary>
    private List<GameObject> _baseAttriGos = new List<GameObject>();
    private List<GameObject> _attackAttriGos = new List<GameObject>();
    private List<GameObject> _defenceAttriGos = new List<GameObject>();
    /// <summary>
    /// Horizontal spacing of the skill selection circle: slot i sits at x = 80 * i.
    /// </summary>
    private readonly int _circleGap = 80;
    /// <summary>
    /// Running y offset. FillBaseAttri sets it, FillAttackAttri adds to it and FillDfenceAttri
    /// reads it, so the three must run in that order.
    /// </summary>
    private float _totalPosY;
    /// <summary>
    /// Per-tab staleness flags: [0] summary, [1] attributes, [2] story. True means the tab must be
    /// rebuilt when it is next shown.
    /// </summary>
    private bool[] _isNeedFill = new bool[3];

    #endregion

    #region 虚方法

    public override void AddReference()
    {
        base.AddReference();
        UICommon.SetLabFormate(gameObject);
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    #endregion

    #region 公开方法

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public void SetData(bool isMyself, HeroComInfo info)
    {
        // For the local player the info argument is ignored and the current hero from the data
        // manager is used instead.
        this._isMyself = isMyself;

        // Every tab is marked stale so content cached for an earlier hero is rebuilt.
        for (int i = 0; i < this._isNeedFill.Length; i++)
        {
            _isNeedFill[i] = true;
        }
        if (_isMyself)
        {
            // The hero list is updated before CurHeroInfo is read.
            UIDataMgr.Ins.HeroData.UpDateHeroList();
            _heroInfo = UIDataMgr.Ins.HeroData.CurHeroInfo;
        }
        else
        {
            _heroInfo = info;
        }
        // Init must come first: it creates the tweens and hides the panels that the handlers
        // called by FillContent rely on.
        Init();
        FillContent();
    }

    #endregion

    #region 私有方法

    /// <summary>
    /// 界面初始化
    /// </summary>
    private void Init()
    {
        _templateGo.SetActive(false);
        _gaiShuLab.text = _GetTextName(15169);
        _shuXingLab.text = _GetTextName(15170);
        _guShiLab.text = _GetTextName(15171);
        // Each tab panel gets a TweenAlpha if it has none. SetTweenAlpha reuses the same
        // components later.
        _gaiShuTa = _gaishuGo.GetComponent<TweenAlpha>();
        if (_gaiShuTa == null) _gaiShuTa = _gaishuGo.AddComponent<TweenAlpha>();
        _shuXingTa = _shuXingGo.GetComponent<TweenAlpha>();
        if (_shuXingTa == null) _shuXingTa = _shuXingGo.AddComponent<TweenAlpha>();
        _guShiTa = _storyGo.GetComponent<TweenAlpha>();
        if (_guShiTa == null) _guShiTa = _storyGo.AddComponent<TweenAlpha>();
        // All panels start hidden; the fill method of the selected tab shows its panel again.
        _gaishuGo.SetActive(false);
        _shuXingGo.SetActive(false);
        _storyGo.SetActive(false);
        // Assigning onClick replaces any earlier handler, so repeated SetData calls do not stack
        // listeners.
        UIEventListener.Get(_gaiShuLab.gameObject).onClick = OnClickGaiShu;
        UIEventListener.Get(_shuXingLab.gameObject).onClick = OnClickShuXing;
        UIEventListener.Get(_guShiLab.gameObject).onClick = OnClickStory;

        for (int i = 0; i < this._isNeedFill.Length; i++)
        {
            _isNeedFill[i] = true;
        }
    }

    /// <summary>
    /// 填充内容
    /// </summary>
    private void FillContent()
    {
        // Because each handler returns early when its tab is already selected, _slectedNum is
        // cleared first. With 0, GetGoById and GetLabById fall back to the summary tab, which the
        // handler hides and resets. Example: after the player viewed attributes, _slectedNum is
        // still 2, so a new SetData reopens attributes for the new hero. Any value outside 1 to 3
        // does nothing.
        switch (_slectedNum)
        {
            case 1:
                _slectedNum = 0x00;
                OnClickGaiShu(null);
                break;
            case 2:
                _slectedNum = 0x00;
                OnClickShuXing(null);
                break;
            case 3:
                _slectedNum = 0x00;
                OnClickStory(null);
                break;
        }
    }


    #region 概述
    /// <summary>
    /// 填充概述内容
    /// </summary>
    private void FillGaiShu()
    {
        // The panel is shown every time, but its contents are rebuilt only while _isNeedFill[0] is
        // true.
        _gaishuGo.SetActive(true);
        if (_isNeedFill[0] == false)
        {
            return;
        }
        _isNeedFill[0] = false;
        FillShuXingBar();
        FillBeastIcon();
        FillSkill();
    }

    /// <summary>
    /// 填充属性组件
    /// </summary>
    private void FillShuXingBar()
    {
        // Each bar is the stat divided by 10000, so a stat of 5000 fills half the bar. Each label
        // is wrapped in an NGUI color tag.
        GetElement<UILabel>(_shuXingGos[0x00], "Label").text = string.Format("[66cc66]{0}[-]", _GetTextName(15172));
        GetElement<UISlider>(_shuXingGos[0x00], "Progress Bar").value = _heroInfo.Hero.HP / 10000f;
        GetElement<UILabel>(_shuXingGos[1], "Label").text = string.Format("[cc3333]{0}[-]", _GetTextName(15173));
        GetElement<UISlider>(_shuXingGos[1], "Progress Bar").value = _heroInfo.Hero.PhyATK / 10000f;
        GetElement<UILabel>(_shuXingGos[2], "Label").text = string.Format("[6699ff]{0}[-]", _GetTextName(15174));
        GetElement<UISlider>(_shuXingGos[2], "Progress Bar").value = _heroInfo.Hero.MagATK / 10000f;
        GetElement<UILabel>(_shuXingGos[3], "Label").text = string.Format("[cc66cc]{0}[-]", _GetTextName(15175));
        GetElement<UISlider>(_shuXingGos[3], "Progress Bar").value = _heroInfo.Hero.Auxiliary / 10000f;
        GetElement<UILabel>(_shuXingGos[4], "Label").text = string.Format("[cc9933]{0}[-]", _GetTextName(15176));
        GetElement<UISlider>(_shuXingGos[4], "Progress Bar").value = _heroInfo.Hero.Difficulty / 10000f;
    }

    /// <summary>
    /// 填充妖3图标
    /// </summary>
    private void FillBeastIcon()
    {
        // Shows the icon of the hero's benefit entry together with a fixed localized caption.
        UISprite sprite = GetElement<UISprite>(_BeastGo, "Sprite");
        sprite.spriteName = _heroInfo.Benefit.Icon;
        UILabel lab = GetElement<UILabel>(_BeastGo, "ZhuanShu");
        lab.text = _GetTextName(15658);
    }

    /// <summary>
    /// 填充技能
    /// </summary>
    private void FillSkill()
    {
        _skillGos[_skillGos.Length - 0x01].SetActive(false);
        SpellStruct3 ss;
        for (int i = 0x00; i < _skillGos.Length; i++)
        {
            // Slot 0 reads SpecialSkill. The other slots read Spells at the same index, so Spells
            // needs at least as many entries as there are slots.
            if (i == 0x00)
            {
                ss = ViSealedDB<SpellStruct3>.Data((int)_heroInfo.Hero.SpecialSkill);
            }
            else
            {
                ss = ViSealedDB<SpellStruct3>.Data((int)_heroInfo.Hero.Spells[i].SpellKey);
            }

            _skillGos[i].SetActive(true);
            UISprite iconSp = GetElement<UISprite>(_skillGos[i], "Sprite");
            iconSp.spriteName = ss.IconName;
            // Slot 0 never shows a lock. Other slots are locked only for the local player's own
            // hero when IsSkillOpen is false; another player's skills always appear unlocked.
            if (i == 0x00)
            {
                GetGo(_skillGos[i], "Lock").SetActive(false);
            }
            else
            {
                if (IsSkillOpen(i) || !_isMyself)
                {
                    GetGo(_skillGos[i], "Lock").SetActive(false);
                }
                else
                {
                    GetGo(_skillGos[i], "Lock").SetActive(true);
                }
            }
            UIEventListener.Get(_skillGos[i]).onClick = OnClickSkill;
        }
        // After the slots are filled, the selection circle returns to slot 0 and the special
        // skill's explanation is shown, so the circle and the text match.
        _slectCircle.transform.localPosition = Vector3.zero;
        ss = ViSealedDB<SpellStruct3>.Data((int)_heroInfo.Hero.SpecialSkill);
        FillSkillExplain(ss, 0x00);
    }

    /// <summary>
    /// 填充技能说明
    /// </summary>
    /// <param name="index"></param>
    private void FillSkillExplain(SpellStruct3 spellStruct, int index)
    {
        // Scrolls the explanation back to its start for each newly shown skill.
        UIScrollView scrollView = GetElement<UIScrollView>(_skillExplainGo, "Panel");
        scrollView.ResetPosition();
        UILabel lab = GetElement<UILabel>(_skillExplainGo, "Name");
        string name = string.Empty;
        // NameID and EffectLocalID hold numeric table keys as strings. An empty one leaves the
        // name or explanation blank, and a non-numeric one makes int.Parse throw.
        if (!string.IsNullOrEmpty(spellStruct.NameID))
        {
            name = ViSealedDB<SkillLocalStruct>.Data(int.Parse(spellStruct.NameID)).Name;
        }
        if (index == 0x00)
        {
            // Only the special skill's name gets the extra localized prefix.
            lab.text = string.Format("{0}{1}", _GetTextName(15654), name);
        }
        else
        {
            lab.text = name;
        }
        lab = GetElement<UILabel>(_skillExplainGo, "Panel/Explain");
        if (!string.IsNullOrEmpty(spellStruct.EffectLocalID))
        {
            // The localized effect text is a format template filled with the values
            // _GetSkillDmgValue builds for level 1; every "???" in the result then becomes a line
            // break.
            lab.text = string.Format(ViSealedDB<SkillLocalStruct>.Data(int.Parse(spellStruct.EffectLocalID)).Name, _GetSkillDmgValue(spellStruct, 0x01).ToArray()).Replace("???", "\n");
        }
        else
        {
            lab.text = string.Empty;
        }

        lab = GetElement<UILabel>(_skillExplainGo, "TiaoJian");
        //根据IsSkillOpen方法判断是否有解锁条件
        if (IsSkillOpen(index))
        {
            lab.gameObject.SetActive(false);
        }
        else
        {
            lab.gameObject.SetActive(true);
            // For a locked skill, the last spell index shows the fate-beast condition, slot 0
            // shows no condition text, and any other slot shows the rank it needs from
            // VALUE_OpenSpellRankList.
            if (_heroInfo.Hero.Spells.Length - 0x01 == index)
            {
                lab.text = string.Format(_GetTextName(307), _GetTextName(_heroInfo.Hero.FateBeast.Beast.Data.NameID));
            }
            else if (index == 0x00)
            {
                lab.text = string.Empty;
            }
            else
            {
                lab.text = GetOpenSkillStr(ConstValue.VALUE_OpenSpellRankList.Value[index]);
            }
        }

        lab = GetElement<UILabel>(_skillExplainGo, "Distance");
        // Range and cooldown are stored in hundredths: a CastRang of 350 shows as 3.5 and a CD of
        // 1200 shows as 12.
        lab.text = string.Format("[dfc786]{0}[-]{1}{2}", _GetTextName(20016), spellStruct.CastRang / 100f, _GetTextName(20022));// 施放距离:{0}米
        lab = GetElement<UILabel>(_skillExplainGo, "Time");
        lab.text = string.Format("[dfc786]{0}[-]{1}{2}", _GetTextName(20017), spellStruct.CD / 100f, _GetTextName(20021));// 冷却时间:{0}秒

    }

    /// <summary>
    /// Builds the format arguments for an effect template. Each damage effect appends five strings
    /// in a fixed order: damage value, damage bonus percent, buff damage value, buff bonus percent,
    /// buff lifetime. So effect 0 fills {0}-{4}, effect 1 fills {5}-{9}, and so on.
    /// </summary>
    private List<string> _GetSkillDmgValue(SpellStruct3 spellStruct, int skillLevel)
    {
        List<string> list = new List<string>();
        // Scales the per-level increments and also turns bonus and lifetime values into display
        // units.
        float v = 0.01f;
        for (int i = 0x00; i < spellStruct.Effects.Length; i++)
        {
            SpellStruct3.DamageEffect de = spellStruct.Effects[i];
            list.Add(AttributeDicManager.Instance().GetAttValue(de.DmgType, (int)(de.DmgValue + ((skillLevel - 0x01) * de.DmgVA * v))));
            // Each value is rounded to one decimal through "#0.0" and parsed back. At level 1 the
            // level term is zero, so a DmgAddValue of 1550 gives 15.5 and shows "15.5%", while
            // 1500 gives 15.0, which parses back to 15 and shows "15%".
            float tempV = float.Parse(((de.DmgAddValue + ((skillLevel - 0x01) * de.DmgAddVA * v)) * v).ToString("#0.0"));
            list.Add(string.Format("{0}%", tempV));
            // Each effect's buff is looked up through its BuffID.
            BuffStruct3 bs = ViSealedDB<BuffStruct3>.Data(de.BuffID);
            list.Add(AttributeDicManager.Instance().GetAttValue(bs.DmgType, (int)(bs.DmgValue + ((skillLevel - 0x01) * bs.DmgVA * v))));
            tempV = float.Parse(((bs.DmgAddValue + ((skillLevel - 0x01) * bs.DmgAddVA * v)) * v).ToString("#0.0"));
            list.Add(string.Format("{0}%", tempV));
            // Lifetime uses the same scaling, so 300 shows as "3".
            tempV = float.Parse(((bs.LifeTime + ((skillLevel - 0x01) * bs.LifeTimeAdd * v)) * v).ToString("#0.0"));
            list.Add(tempV.ToString());
        }
        return list;
    }
    #endregion

    #region 属性
    /// <summary>
    /// 填充属性的内容
    /// </summary>
    private void FillShuXing()
    {
        _shuXingGo.SetActive(true);
        // Same lazy pattern as the summary tab: the panel is always shown, but it is rebuilt only
        // when stale.
        if (_isNeedFill[1] == false)
        {
            return;
        }
        _isNeedFill[1] = false;
        InitAttriList();
        // The attribute lists are ready before the coroutine starts, because each fill step
        // iterates them.
        StartCoroutine("Fill");
    }

    /// <summary>
    /// Each yield return 1 waits one frame, so the base, attack and defence groups fill on
    /// successive frames. The order must stay the same, because each later group is placed using
    /// _totalPosY from the one before.
    /// </summary>
    private System.Collections.IEnumerator Fill()
    {
        yield return 1;
        FillBaseAttri();
        yield return 1;
        FillAttackAttri();
        yield return 1;
        FillDfenceAttri();
    }

    private void InitAttriList()
    {
        // If any list is missing, all three are rebuilt together. Entries with GroupID 1 go to
        // base, 2 to attack and 3 to defence; any other GroupID is skipped. Rows keep the order of
        // the attribute name table.
        if (_baseAttriList == null || _attackAttriList == null || _defenceAttriList == null)
        {
            _baseAttriList = new List<PropertyIndex>();
            _attackAttriList = new List<PropertyIndex>();
            _defenceAttriList = new List<PropertyIndex>();
            NameData temp = null;
            for (int i = 0x00; i < ViSealedXMLHashDB<NameData, AttributeNameCollect>.Datas.Count; i++)
            {
                temp = ViSealedXMLHashDB<NameData, AttributeNameCollect>.Datas[i];
                if (temp.GroupID == 0x01)
                {
                    _baseAttriList.Add(UICommon.GetPropertyIndexByAttriName(temp.Name));
                }
                else if (temp.GroupID == 0x02)
                {
                    _attackAttriList.Add(UICommon.GetPropertyIndexByAttriName(temp.Name));
                }
                else if (temp.GroupID == 0x03)
                {
                    _defenceAttriList.Add(UICommon.GetPropertyIndexByAttriName(temp.Name));
                }
            }
        }
    }

    /// <summary>
    /// 填充基础属性
    /// </summary>
    private void FillBaseAttri()
    {
        _baseLab.text = _GetTextName(15179);
        GameObject item;
        UILabel lab;
        float posY = 0f;
        // Reset to 0 here, and only the later groups add to it, so the base group has to be filled
        // first on each pass.
        _totalPosY = 0;
        // Every pooled row is hidden first, so rows left over from a longer earlier list stay
        // invisible. Rows needed now are reused by index, and only the missing ones are cloned.
        for (int i = 0; i < _baseAttriGos.Count; i++)
        {
            _baseAttriGos[i].SetActive(false);
        }
        for (int i = 0; i < _baseAttriList.Count; i++)
        {
            if (i < _baseAttriGos.Count)
            {
                item = _baseAttriGos[i];
            }
            else
            {
                item = GameObject.Instantiate(_templateGo) as GameObject;
                _baseAttriGos.Add(item);
            }
            item.transform.parent = _baseGrid.transform;
            item.name = i.ToString();
            // Rows stack downward by _labGap: row 0 at y 0, row 1 at -37, row 2 at -74.
            item.transform.localPosition = new Vector3(0, posY, 0);
            item.transform.localEulerAngles = Vector3.one;
            item.transform.localScale = Vector3.one;
            item.SetActive(true);

            if (i == _baseAttriList.Count - 1)
            {
                // Example: with four base rows the last sits at -111, so _totalPosY becomes -111 -
                // 125 = -236, where the attack group goes. An empty list leaves _totalPosY at 0.
                _totalPosY = posY - _itemGap;
            }

            lab = GetElement<UILabel>(item, "Word");
            lab.text = UICommon.GetAttriNameByPropertyIndex(_baseAttriList[i]);
            AttributeList temp;
            if (_isMyself)
            {
                // The local player's hero reads its own attributes by hero ID.
                temp = AttributeControler.Instance.SelfHeroAttr(_heroInfo.Hero.ID);
            }
            else
            {
                // For other players' heroes, base, attack and defence values all use
                // BattleHeroAttrs.
                temp = AttributeControler.Instance.BattleHeroAttrs(_heroInfo.OtherProperty.HeroInfo)[_heroInfo.ID];
            }

            lab = GetElement<UILabel>(item, "Num");
            // The shown number is the raw attribute divided by its multiple, inserted into the
            // attribute's suffix template; for example, 1500 with a multiple of 100 shows 15.
            lab.text = string.Format(UICommon.GetAttriSuffixByPropertyIndex(_baseAttriList[i]), temp.Get(_baseAttriList[i]) / (float)UICommon.GetAttriMultipleByPropertyIndex(_baseAttriList[i]));

            posY -= _labGap;
        }
    }

    /// <summary>
    /// 填充攻击属性
    /// </summary>
    private void FillAttackAttri()
    {
        // The group is placed at the offset the base group left behind.
        _gongJiItem.transform.localPosition = new Vector3(0, _totalPosY, 0);
        _attackLab.text = _GetTextName(15180);
        GameObject item;
        UILabel lab;
        float posY = 0f;
        for (int i = 0; i < _attackAttriGos.Count; i++)
        {
            _attackAttriGos[i].SetActive(false);
        }
        for (int i = 0; i < _attackAttriList.Count; i++)
        {
            if (i < _attackAttriGos.Count)
            {
                item = _attackAttriGos[i];
            }
            else
            {
                item = GameObject.Instantiate(_templateGo) as GameObject;
                _attackAttriGos.Add(item);
            }
            item.transform.parent = _attackGrid.transform;
            item.name = i.ToString();
            item.transform.localPosition = new Vector3(0, posY, 0);
            item.transform.localEulerAngles = Vector3.one;
            item.transform.localScale = Vector3.one;
            item.SetActive(true);

            if (i == _attackAttriList.Count - 1)
            {
                // Adds this group's height: with three rows the last sits at -74, so -236 becomes
                // -236 - 74 - 125 = -435, where the defence group goes.
                _totalPosY += posY - _itemGap;
            }

            lab = GetElement<UILabel>(item, "Word");
            lab.text = UICommon.GetAttriNameByPropertyIndex(_attackAttriList[i]);
            AttributeList temp;
            if (_isMyself)
            {
                temp = AttributeControler.Instance.SelfHeroAttr(_heroInfo.Hero.ID);
            }
            else
            {
                temp = AttributeControler.Instance.BattleHeroAttrs(_heroInfo.OtherProperty.HeroInfo)[_heroInfo.ID];
            }
            lab = GetElement<UILabel>(item, "Num");
            lab.text = string.Format(UICommon.GetAttriSuffixByPropertyIndex(_attackAttriList[i]), temp.Get(_attackAttriList[i]) / (float)UICommon.GetAttriMultipleByPropertyIndex(_attackAttriList[i]));

            posY -= _labGap;
        }
    }

    /// <summary>
    /// 填充防御属性
    /// </summary>
    private void FillDfenceAttri()
    {
        // This is the last group, so it reads _totalPosY but does not add to it.
        _fangYuItem.transform.localPosition = new Vector3(0, _totalPosY, 0);
        _defenceLab.text = _GetTextName(15181);
        GameObject item;
        UILabel lab;
        float posY = 0;
        for (int i = 0; i < _defenceAttriGos.Count; i++)
        {
            _defenceAttriGos[i].SetActive(false);
        }
        for (int i = 0; i < _defenceAttriList.Count; i++)
        {
            if (i < _defenceAttriGos.Count)
            {
                item = _defenceAttriGos[i];
            }
            else
            {
                item = GameObject.Instantiate(_templateGo) as GameObject;
                _defenceAttriGos.Add(item);
            }
            item.transform.parent = _defenceGrid.transform;
            item.name = i.ToString();
            item.transform.localPosition = new Vector3(0, posY, 0);
            item.transform.localEulerAngles = Vector3.one;
            item.transform.localScale = Vector3.one;
            item.SetActive(true);

            lab = GetElement<UILabel>(item, "Word");
            lab.text = UICommon.GetAttriNameByPropertyIndex(_defenceAttriList[i]);
            AttributeList temp;
            if (_isMyself)
            {
                temp = AttributeControler.Instance.SelfHeroAttr(_heroInfo.Hero.ID);
            }
            else
            {
                temp = AttributeControler.Instance.BattleHeroAttrs(_heroInfo.OtherProperty.HeroInfo)[_heroInfo.ID];
            }
            lab = GetElement<UILabel>(item, "Num");
            lab.text = string.Format(UICommon.GetAttriSuffixByPropertyIndex(_defenceAttriList[i]), temp.Get(_defenceAttriList[i]) / (float)UICommon.GetAttriMultipleByPropertyIndex(_defenceAttriList[i]));

            posY -= _labGap;
        }
    }
    #endregion

    #region 故
    /// <summary>
    /// 显示故事
    /// </summary>
    private void FillStory()
    {
        _storyGo.SetActive(true);
        if (_isNeedFill[2] == false)
        {
            return;
        }
        _isNeedFill[2] = false;
        // The text table holds literal backslash-n pairs, and these become real line breaks here.
        _storyLab.text = _GetTextName(_heroInfo.Hero.NoteID2).Replace("\\n", "\n");
    }

    /// <summary>
    /// 获取当前选中标签的UILabel
    /// </summary>
    /// <returns></returns>
    private UILabel GetLabById()
    {
        // The handlers call this before changing _slectedNum, so it returns the tab being left. A
        // value of 0 or any unknown value falls back to the summary label.
        switch (_slectedNum)
        {
            case 0x01:
                return _gaiShuLab;
            case 0x02:
                return _shuXingLab;
            case 0x03:
                return _guShiLab;
            default:
                return _gaiShuLab;
        }
    }

    /// <summary>
    /// 获取当前选中标签的界面元素
    /// </summary>
    /// <returns></returns>
    private GameObject GetGoById()
    {
        // Works like GetLabById, but returns the tab panel that is about to be hidden.
        switch (_slectedNum)
        {
            case 0x01:
                return _gaishuGo;
            case 0x02:
                return _shuXingGo;
            case 0x03:
                return _storyGo;
            default:
                return _gaishuGo;
        }
    }
#endregion

    /// <summary>
    /// 获取开启技能的解锁描述
    /// </summary>
    /// <param name="needRank"></param>
    /// <returns></returns>
    private string GetOpenSkillStr(int needRank)
    {
        // Ranks 1, 2, 3 and 5 have their own text. Any other rank, 4 included, falls back to the
        // rank 1 text.
        switch (needRank)
        {
            case 0x01:
                return _GetTextName(303);
            case 0x02:
                return _GetTextName(304);
            case 0x03:
                return _GetTextName(305);
            case 0x05:
                return _GetTextName(306);
            default:
                return _GetTextName(303);
        }
    }
    /// <summary>
    /// 获取技能是否解锁
    /// </summary>
    /// <param name="index">技能索引</param>
    /// <returns>技能解锁状态</returns>
    private bool IsSkillOpen(int index)
    {
        // For the local player's hero, the learned state comes from the player controller, keyed
        // by hero ID and slot index. For another player's hero, a skill is open once CurRank
        // reaches the rank listed for that index; for example, rank 3 against a requirement of 3
        // counts as open.
        if (_isMyself)
        {
            return LocalPlayerControler.GetServantIsLearn((ulong)_heroInfo.ID, (byte)index);
        }
        else
        {
            if (_heroInfo.CurRank >= ConstValue.VALUE_OpenSpellRankList.Value[index])
            {
                return true;
            }
            return false;
        }
    }

    #region UI回调
    /// <summary>
    /// 点击概述回调
    /// </summary>
    /// <param name="go"></param>
    private void OnClickGaiShu(GameObject go)
    {
        // The click sound plays even when the tab is already selected and the handler returns.
        SoundManager.Instance.PlayButtonClickSound();
        if (_slectedNum == 1)
        {
            return;
        }
        // This runs before _slectedNum changes, so the previous tab's panel is hidden and its
        // label reset to 30pt white.
        GetGoById().SetActive(false);
        GetLabById().fontSize = 30;
        GetLabById().color = UnityEngine.Color.white;

        _gaiShuLab.fontSize = 36;
        _gaiShuLab.color = new Color32(255, 253, 68, 255);
        _slectArrow.transform.localPosition = flagArr[0];
        _slectedNum = 0x01;
        // The fill runs after _slectedNum is updated, and it also makes the panel visible again.
        FillGaiShu();

        SetTweenAlpha(_gaishuGo);
        // End is registered after SetTweenAlpha has cleared older callbacks, so only this fade's
        // End runs.
        _uiTAlpha.AddOnFinished(new EventDelegate(End));
    }

    /// <summary>
    /// 点击属性回调
    /// </summary>
    /// <param name="go"></param>
    private void OnClickShuXing(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (_slectedNum == 2)
        {
            return;
        }
        GetGoById().SetActive(false);
        GetLabById().fontSize = 30;
        GetLabById().color = UnityEngine.Color.white;

        _shuXingLab.fontSize = 36;
        _shuXingLab.color = new Color32(255, 253, 68, 255);
        _slectArrow.transform.localPosition = flagArr[1];
        _slectedNum = 0x02;
        // Fills lazily; if the tab is stale, its groups then arrive over the next frames through
        // the coroutine.
        FillShuXing();

        SetTweenAlpha(_shuXingGo);
        _uiTAlpha.AddOnFinished(new EventDelegate(End));
    }

    /// <summary>
    /// 点击故事回调
    /// </summary>
    /// <param name="go"></param>
    private void OnClickStory(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        if (_slectedNum == 3)
        {
            return;
        }
        GetGoById().SetActive(false);
        GetLabById().fontSize = 30;
        GetLabById().color = UnityEngine.Color.white;

        _guShiLab.fontSize = 36;
        _guShiLab.color = new Color32(255, 253, 68, 255);
        _slectArrow.transform.localPosition = flagArr[2];
        _slectedNum = 0x03;
        // Fills the story text only the first time after SetData or Refresh.
        FillStory();

        SetTweenAlpha(_storyGo);
        _uiTAlpha.AddOnFinished(new EventDelegate(End));
    }

    /// <summary>
    /// 点击技能回调
    /// </summary>
    /// <param name="go"></param>
    private void OnClickSkill(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The slot index comes from the clicked object's name. A non-numeric name makes int.Parse
        // throw, and indices of 5 or more are ignored.
        int index = int.Parse(go.name);
        if (index >= 0x05)
        {
            return;
        }
        // For example, slot 2 moves the circle to x = 160.
        _slectCircle.transform.localPosition = new Vector3((_circleGap * index), 0, 0);

        SpellStruct3 ss = null;
        if (index == 0x00)
        {
            ss = ViSealedDB<SpellStruct3>.Data((int)_heroInfo.Hero.SpecialSkill);
        }
        else
        {
            ss = ViSealedDB<SpellStruct3>.Data((int)_heroInfo.Hero.Spells[index].SpellKey);
        }

        FillSkillExplain(ss, index);
    }
    #endregion

    public void Refresh()
    {
        // Marks every tab stale, but refills right away only when the attribute tab is showing.
        // The summary and story are rebuilt the next time they are selected.
        for (int i = 0; i < this._isNeedFill.Length; i++)
        {
            _isNeedFill[i] = true;
        }
        if (_slectedNum == 2)
        {
            FillShuXing();
        }
    }

    /// <summary>
    /// 设置可用的TweenAlpha
    /// </summary>
    /// <param name="go"></param>
    private void SetTweenAlpha(GameObject go)
    {
        // Stops the previous fade. Clearing onFinished keeps its End from running later against
        // the new tween, and ResetToBeginning rewinds it to its start.
        if (_uiTAlpha != null)
        {
            _uiTAlpha.onFinished.Clear();
            _uiTAlpha.ResetToBeginning();
            _uiTAlpha.enabled = false;
        }
        _uiTAlpha = null;
        _uiTAlpha = go.GetComponent<TweenAlpha>();
        if (_uiTAlpha == null)
        {
            _uiTAlpha = go.AddComponent<TweenAlpha>();
        }
        // The panel fades from transparent to opaque over _taTime, which is 0.7 s, with no delay.
        _uiTAlpha.from = 0;
        _uiTAlpha.to = 1f;
        _uiTAlpha.duration = _taTime;
        _uiTAlpha.delay = 0f;
        _uiTAlpha.enabled = true;
    }

    private void End()
    {
        // Rewinding sets the tween back to its start value, so the widget alpha is then forced to
        // 1 to leave the panel fully visible. The tweened object must carry a UIWidget.
        _uiTAlpha.enabled = false;
        _uiTAlpha.ResetToBeginning();
        _uiTAlpha.gameObject.GetComponent<UIWidget>().alpha = 1;
    }
    
    #endregion
}
