/*
 * Shows a hero's detail page for the hero in UIDataMgr.Ins.HeroData.CurHeroInfo. The left side
 * always shows the class icon, level, name, stars, fight power and a 3D model that can be dragged
 * to rotate. The right side has three tabs: overview, attributes and story. AddReference wires
 * everything through Init and then calls FillContent, which fills the left side and opens the tab
 * held in _slectedNum. Each tab is filled only the first time it is shown, using the _isNeedFill
 * flags. Switching tabs hides the old window, restyles the labels, moves the arrow and fades the
 * new window in with one shared TweenAlpha.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UngetHeroInfoCpt : BaseSubPanelComp
{
    //-------------ui------------
    public GameObject _gaishuGo;                //概述组件
    public GameObject _shuXingGo;               //属性组件
    public GameObject _storyGo;                 //故事组件
    public GameObject _modParentGo;             //model父结点
    public GameObject _slectArrow;              //聚焦跳动箭头
    public GameObject _slectCircle;             //技能选中光圈
    public GameObject _BeastGo;                 //神兽
    public GameObject _skillExplainGo;          //技能说明
    public GameObject _templateGo;              //攻击，防御属性模板
    public GameObject _boxGo;       //中间熊猫boxCollider
    public UISprite _jobSpr;                    //职业图标
    public UILabel _heroLevel;                  //英雄等级
    public UILabel _heroName;                   //英雄名字
    public UILabel _fightPowerNum;              //英雄战斗力数字
    public TweenScale _fpTs;                    //战力TweenScale
    public UILabel _gaiShuLab;                  //概述label
    public UILabel _shuXingLab;                 //属性label
    public UILabel _guShiLab;                   //故事label
    public UILabel _baseLab;                    //基础说明
    public UILabel _attackLab;                  //战斗属性
    public UILabel _defenceLab;                 //防御属性
    public UILabel _storyLab;                   //故事内容
    public GameObject _jiChuItem;               //基础说明pan
    public GameObject _gongJiItem;              //战斗属性pan
    public GameObject _fangYuItem;              //防御属性pan
    public UIGrid _baseGrid;                    //基础grid
    public UIGrid _attackGrid;                  //战斗grid
    public UIGrid _defenceGrid;                 //防御grid
    public GameObject[] _heroStars = new GameObject[5]; //英雄星级
    public GameObject[] _beastStars = new GameObject[5]; //神兽星级
    public GameObject[] _effectGos = new GameObject[5]; //星级动画特效
    public GameObject[] _shuXingGos = new GameObject[5]; //生命物攻法攻辅助难度
    /// <summary>
    /// Slot 0 shows the special skill and slot i shows Hero.Spells[i]; OnClickSkill parses each
    /// slot's GameObject name as its index, so slots must be named "0" to "4".
    /// </summary>
    public GameObject[] _skillGos = new GameObject[5]; //技能
    //--------------logic--------------
    TweenAlpha _uiTAlpha;
    /// <summary>
    /// Captured once in Init; every fill method reads the hero from here.
    /// </summary>
    HeroComInfo _heroInfo;
    GameObject _fsmGo;
    /// <summary>
    /// Both are destroyed and recreated by LoadMod so only one model and one FSM object exist at a
    /// time.
    /// </summary>
    GameObject _modGo;
    /// <summary>
    /// The three lists are built together by InitAttriList from the attribute-name table, split by
    /// GroupID 1, 2 and 3.
    /// </summary>
    List<PropertyIndex> _baseAttriList;//基础属性列表
    List<PropertyIndex> _attackAttriList;//攻击属性列表
    List<PropertyIndex> _defenceAttriList;//防御属性列表
    /// <summary>
    /// Pooled rows cloned from _templateGo and reused on every refill; rows beyond the current list
    /// length stay hidden.
    /// </summary>
    List<GameObject> _baseAttriGos = new List<GameObject>();
    List<GameObject> _attackAttriGos = new List<GameObject>();
    List<GameObject> _defenceAttriGos = new List<GameObject>();
    /// <summary>
    /// Running y offset chained through the three attribute sections, e.g. 4 base rows end at -111,
    /// giving -111-125=-236 for the attack section; 3 attack rows then give -236-74-125=-435 for
    /// the defence section.
    /// </summary>
    private float _totalPosY;           //基础攻击防御属性排位叠加
    private readonly float _taTime = 0.7f;        //动画持续时间
    private readonly int _gap = 34;              //神兽相邻星间距
    /// <summary>
    /// The selection circle sits at x = 80 * slot index, e.g. slot 3 gives x 240.
    /// </summary>
    private readonly int _circleGap = 80;       //技能图标相邻间距
    private readonly int _beastStarGap = 25;     //神兽星级间隔
    /// <summary>
    /// Vertical step between attribute rows: row 0 at y 0, row 1 at -37, row 2 at -74.
    /// </summary>
    private readonly int _labGap = 37;           //基础攻击防御等Label间距
    private readonly float _itemGap = 125f;      //基础攻击防御等item间距
    /*--------------------当前聚焦*
     *1:概述 *2:属性 *3:故事*----------------------------------------*/
    private int _slectedNum = 1;
    /// <summary>
    /// Index 0 is overview, 1 attributes, 2 story; once a flag is false the tab is only
    /// reactivated, not refilled.
    /// </summary>
    bool[] _isNeedFill = new bool[] { true, true, true };     //是否需要填充
    //箭头坐标位置 概述 属性 故事
    readonly Vector3[] flagArr = new Vector3[]{
        new Vector3(192,195,0),
        new Vector3(313,195,0),
        new Vector3(424,195,0)
    };

    //页面注册
    public override void AddReference()
    {
        // OnClickBack becomes the back handler of the top title bar.
        UICommon.LoadTopTitle(transform, ETopType.E_None, "YingXiongXinXi", OnClickBack, null);
        base.AddReference();
        // Runs before Init, which reads CurHeroInfo.
        UIDataMgr.Ins.HeroData.UpDateHeroList();
        // Init must come before FillContent, because the fills use _heroInfo and the tab click
        // handlers.
        Init();
        FillContent();
    }
    //增加页面消息监听
    public override void AddEventListener()
    {
        // Defers entirely to the base class; this panel registers no messages of its own.
        base.AddEventListener();
    }
    //移除页面消息监听
    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    //初始化英雄信息
    void Init()
    {
        //标签名
        _heroInfo = UIDataMgr.Ins.HeroData.CurHeroInfo;
        // All three content windows start hidden; the selected tab handler activates only its own
        // window.
        _gaishuGo.SetActive(false);
        _shuXingGo.SetActive(false);
        _storyGo.SetActive(false);
        _gaiShuLab.text = _GetTextName(15169);
        _shuXingLab.text = _GetTextName(15170);
        _guShiLab.text = _GetTextName(15171);
        // The fight-power pulse starts disabled; FillLeft enables it and OnfpScaleEnd resets it
        // when it finishes.
        _fpTs.enabled = false;
        _fpTs.AddOnFinished(OnfpScaleEnd);
        // Tab labels switch tabs and the beast icon opens the benefit window.
        UIEventListener.Get(_gaiShuLab.gameObject).onClick = OnClickGaiShu;
        UIEventListener.Get(_shuXingLab.gameObject).onClick = OnClickShuXing;
        UIEventListener.Get(_guShiLab.gameObject).onClick = OnClickStory;
        UIEventListener.Get(_BeastGo).onClick = OnBeastHeadClick;
    }

    //填充数据
    void FillContent()
    {
        FillLeft();//填充左侧
        // Zeroing _slectedNum defeats the same-tab guard, e.g. default 1 becomes 0, then
        // OnClickGaiShu runs in full; with 0, GetGoById and GetLabById fall back to the overview
        // window and label.
        switch (_slectedNum)
        {
            case 1: _slectedNum = 0; OnClickGaiShu(null); break;
            case 2: _slectedNum = 0; OnClickShuXing(null); break;
            case 3: _slectedNum = 0; OnClickStory(null); break;
        }
    }

    //填充概述
    void FillGaiShu()
    {
        // Activation comes before the fill guard, so an already filled window still becomes
        // visible.
        _gaishuGo.SetActive(true);
        if (!_isNeedFill[0])
        {
            return;
        }
        _isNeedFill[0] = false;
        FillShuXingBar();
        FillBeastIcon();
        FillSkill();
    }

    //填充属性条
    void FillShuXingBar()
    {
        // Each bar pairs a label in NGUI colour markup with a slider set to stat / 10000, e.g. HP
        // 7500 gives 0.75.
        GetElement<UILabel>(_shuXingGos[0], "Label").text = string.Format("[66cc66]{0}[-]", _GetTextName(15172));
        GetElement<UISlider>(_shuXingGos[0], "Progress Bar").value = _heroInfo.Hero.HP / 10000f;
        GetElement<UILabel>(_shuXingGos[1], "Label").text = string.Format("[cc3333]{0}[-]", _GetTextName(15173));
        GetElement<UISlider>(_shuXingGos[1], "Progress Bar").value = _heroInfo.Hero.PhyATK / 10000f;
        GetElement<UILabel>(_shuXingGos[2], "Label").text = string.Format("[6699ff]{0}[-]", _GetTextName(15174));
        GetElement<UISlider>(_shuXingGos[2], "Progress Bar").value = _heroInfo.Hero.MagATK / 10000f;
        GetElement<UILabel>(_shuXingGos[3], "Label").text = string.Format("[cc66cc]{0}[-]", _GetTextName(15175));
        GetElement<UISlider>(_shuXingGos[3], "Progress Bar").value = _heroInfo.Hero.Auxiliary / 10000f;
        GetElement<UILabel>(_shuXingGos[4], "Label").text = string.Format("[cc9933]{0}[-]", _GetTextName(15176));
        GetElement<UISlider>(_shuXingGos[4], "Progress Bar").value = _heroInfo.Hero.Difficulty / 10000f;
    }

    //填充神兽图标
    void FillBeastIcon()
    {
        UISprite icon = GetElement<UISprite>(_BeastGo, "Sprite");
        // The icon comes from the hero's Benefit data; the caption is a fixed text-table entry.
        icon.spriteName = _heroInfo.Benefit.Icon;
        UILabel beastName =  GetElement<UILabel>(_BeastGo, "ZhuanShu");
        beastName.text = _GetTextName(15658);
    }

    //填充技能图标
    void FillSkill()
    {
        _skillGos[_skillGos.Length - 1].SetActive(false);
        // Slot 0 reads SpecialSkill and the other slots read Spells[i], so Spells must hold at
        // least as many entries as there are slots.
        for (int i = 0; i < _skillGos.Length; i++)
        {
            SpellStruct3 spellStruct;
            if (i == 0)
            {
                spellStruct = ViSealedDB<SpellStruct3>.Data((int)_heroInfo.Hero.SpecialSkill);
            }
            else
            {
                spellStruct = ViSealedDB<SpellStruct3>.Data((int)_heroInfo.Hero.Spells[i].SpellKey);
            }
            _skillGos[i].SetActive(true);
            UISprite skillIcon = GetElement<UISprite>(_skillGos[i], "Sprite");
            skillIcon.spriteName = spellStruct.IconName;
            UIEventListener.Get(_skillGos[i]).onClick = OnClickSkill;
        }
        // Resets the circle and the explanation to slot 0, the special skill.
        _slectCircle.transform.localPosition = Vector3.zero;
        var structTem = ViSealedDB<SpellStruct3>.Data((int)_heroInfo.Hero.SpecialSkill);
        FillSkillExplain(structTem,0);
    }

    //填充技能说明
    void FillSkillExplain(SpellStruct3 spellStruct,int index)
    {
        // Resets the description scroll view so a new skill's text starts at the top.
        GetElement<UIScrollView>(_skillExplainGo, "Panel").ResetPosition();
        UILabel skillName = GetElement<UILabel>(_skillExplainGo, "Name");
        // NameID holds a numeric key into the skill localisation table; if it is empty the name
        // stays blank.
        string name = string.Empty;
        if(!string.IsNullOrEmpty(spellStruct.NameID))
        {
            name = ViSealedDB<SkillLocalStruct>.Data(int.Parse(spellStruct.NameID)).Name;
        }
        // Only the special skill (index 0) gets text 15654 in front of its name.
        if(index == 0)
        {
            skillName.text = string.Format("{0}{1}", _GetTextName(15654), name);
        }
        else
        {
            skillName.text = name;
        }
        UICommon.SetLabEffectByType(skillName, LabType.SecondTittle);
        UILabel skillTime = GetElement<UILabel>(_skillExplainGo, "Panel/Explain");
        // The localised effect text is a format string filled from _GetSkillDmgValue at level 1;
        // each effect supplies five arguments in order, so effect 0 fills {0}-{4} and effect 1
        // fills {5}-{9}, and every "???" becomes a line break.
        if(!string.IsNullOrEmpty(spellStruct.EffectLocalID))
        {
            skillTime.text = string.Format(ViSealedDB<SkillLocalStruct>.Data(int.Parse(spellStruct.EffectLocalID)).Name, _GetSkillDmgValue(spellStruct, 1).ToArray()).Replace("???", "\n");
        }
        else
        {
            skillTime.text = string.Empty;
        }
       
        UILabel explain = GetElement<UILabel>(_skillExplainGo, "TiaoJian");
        // The last-index check runs first, so with a single spell index 0 shows the beast
        // condition; index 0 otherwise shows nothing, and the other slots show the unlock rank
        // from VALUE_OpenSpellRankList.
        if (_heroInfo.Hero.Spells.Length - 1 == index)
        {
            explain.text = string.Format(_GetTextName(307), _GetTextName(_heroInfo.Hero.FateBeast.Beast.Data.NameID));
        }
        else if (index == 0)
        {
            explain.text = string.Empty;
        }
        else
        {
            explain.text = GetOpenSkillStr(ConstValue.VALUE_OpenSpellRankList.Value[index]);
        }
        UILabel skillRange = GetElement<UILabel>(_skillExplainGo, "Distance");
        // Range and cooldown are stored in hundredths, e.g. CastRang 550 shows 5.5 and CD 1200
        // shows 12.
        skillRange.text = string.Format("[dfc786]{0}[-]{1}{2}", _GetTextName(20016),spellStruct.CastRang/100f , _GetTextName(20022));

        UILabel skillCoolDown = GetElement<UILabel>(_skillExplainGo, "Time");
        skillCoolDown.text = string.Format("[dfc786]{0}[-]{1}{2}",_GetTextName(20017), spellStruct.CD/100f , _GetTextName(20021));
       
    }

    //获取技能说明动态值
    List<string> _GetSkillDmgValue(SpellStruct3 spellStruct, int skillLevel)
    {
        // Returns five strings per effect, matching the placeholders described in
        // FillSkillExplain.
        List<string> strList = new List<string>();
        // Per-level growth values and percentages are stored in hundredths; at level 1 the
        // (skillLevel-1) term adds nothing.
        float magnification = 0.01f;
        for (int i = 0; i < spellStruct.Effects.Length; i++)
        {
            SpellStruct3.DamageEffect damageEffec = spellStruct.Effects[i];
            strList.Add(AttributeDicManager.Instance().GetAttValue(damageEffec.DmgType,(int)(damageEffec.DmgValue + (skillLevel-1) * damageEffec.DmgVA*magnification)));
            // Rounded to one decimal through a string, e.g. DmgAddValue 1550 becomes 15.5 and is
            // shown as "15.5%".
            float spellAddValue = float.Parse(((damageEffec.DmgAddValue + (skillLevel-1) * damageEffec.DmgAddVA * magnification) * magnification).ToString("#0.0"));
            strList.Add(string.Format("{0}%", spellAddValue));
            // Each effect's buff is looked up by its BuffID; the buff damage, percentage and
            // lifetime are added after the effect's own values.
            BuffStruct3 buffStruct = ViSealedDB<BuffStruct3>.Data(damageEffec.BuffID);
            strList.Add(AttributeDicManager.Instance().GetAttValue(buffStruct.DmgType,(int)(buffStruct.DmgValue + (skillLevel - 1) * buffStruct.DmgVA * magnification)));
            float buffAddValue = float.Parse(((buffStruct.DmgAddValue + (skillLevel - 1) * buffStruct.DmgAddVA * magnification) * magnification).ToString("#0.0"));
            strList.Add(string.Format("{0}%", buffAddValue));
            // Lifetime 3000 gives "30.0", which parses to 30 and prints as "30".
            float lifeTime = float.Parse( ((buffStruct.LifeTime + (skillLevel-1) * buffStruct.LifeTimeAdd * magnification)*magnification).ToString("#0.0"));
            strList.Add(lifeTime.ToString());
        }
        return strList;
    }

    //填充属性
    void FillShuXing()
    {
        // Activation comes before the fill guard, as in FillGaiShu.
        _shuXingGo.SetActive(true);
        if (!_isNeedFill[1])
        {
            return;
        }
        _isNeedFill[1] = false;
        InitAttriList();
        // Invoke calls methods by their string name, so renaming these methods breaks them without
        // a compile error; the rising delays keep base before attack before defence, which the
        // _totalPosY chain needs.
        Invoke("FillBaseAttri", 0.01f);
        Invoke("FillAttackAttri", 0.02f);
        Invoke("FillDfenceAttri", 0.03f); 
    }

    //属性列表
    void InitAttriList()
    {
        // The lists are built once; if any of them is null, all three are rebuilt in table order,
        // and GroupIDs other than 1 to 3 are skipped.
        if (null == _baseAttriList || null == _attackAttriList || null == _defenceAttriList )
        {
            _baseAttriList = new List<PropertyIndex>();
            _attackAttriList = new List<PropertyIndex>();
            _defenceAttriList = new List<PropertyIndex>();
            NameData nameData = null;
            for(int i = 0; i < ViSealedXMLHashDB<NameData, AttributeNameCollect>.Datas.Count; i++)
            {
               nameData = ViSealedXMLHashDB<NameData, AttributeNameCollect>.Datas[i];
                if (nameData.GroupID == 1)
                {
                    _baseAttriList.Add(UICommon.GetPropertyIndexByAttriName(nameData.Name));
                }
                else if (nameData.GroupID == 2)
                {
                    _attackAttriList.Add(UICommon.GetPropertyIndexByAttriName(nameData.Name));
                }
                else if (nameData.GroupID == 3)
                {
                    _defenceAttriList.Add(UICommon.GetPropertyIndexByAttriName(nameData.Name));
                }
            }
        }
    }

    //填充基础属性
    void FillBaseAttri()
    {
        _baseLab.text = _GetTextName(15179);
        GameObject go;
        UILabel lab;
        float posY = 0f;
        // Hides every pooled row first, so rows left over from a longer list disappear.
        for (int i = 0; i < _baseAttriGos.Count; i++)
        {
            _baseAttriGos[i].SetActive(false);
        }
        for (int i = 0; i < _baseAttriList.Count; i++)
        {
            // Reuses a pooled row when one exists and clones the template only for the extra rows.
            if ( i < _baseAttriGos.Count )
            {
                go = _baseAttriGos[i];
            }
            else
            {
                go = Instantiate(_templateGo) as GameObject;
                _baseAttriGos.Add(go);
            }
            go.transform.parent = _baseGrid.transform;
            go.name = i.ToString();
            go.transform.localPosition = new Vector3(0,posY,0);
            go.transform.localEulerAngles = Vector3.one;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            // Only the last row sets _totalPosY; with an empty list it keeps its old value.
            if(i == _baseAttriList.Count-1)
            {
                _totalPosY = posY-_itemGap;
            }
            lab = GetElement<UILabel>(go, "Word");
            lab.text = UICommon.GetAttriNameByPropertyIndex(_baseAttriList[i]);
            AttributeList attList = AttributeList.HeroBaseAttr(UICommon.GetServantProPertyByHeroId(_heroInfo.Hero.ID));
            lab = GetElement<UILabel>(go, "Num");
            // The raw value is divided by the attribute's multiple and formatted with its suffix
            // pattern, e.g. raw 1500 with multiple 100 gives 15.
            lab.text = string.Format(UICommon.GetAttriSuffixByPropertyIndex(_baseAttriList[i]), attList.Get(_baseAttriList[i]) / (float)UICommon.GetAttriMultipleByPropertyIndex(_baseAttriList[i]));
            posY -= _labGap;
        }
    }

    //战斗属性
    void FillAttackAttri()
    {
        // Places the attack section below the base section using the offset FillBaseAttri left.
        _gongJiItem.transform.localPosition = new Vector3(0, _totalPosY, 0);
        _attackLab.text = _GetTextName(15180);
        GameObject go;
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
                go = _attackAttriGos[i];
            }
            else
            {
                go = Instantiate(_templateGo) as GameObject;
                _attackAttriGos.Add(go);
            }
            go.transform.parent = _attackGrid.transform;
            go.name = i.ToString();
            go.transform.localPosition = new Vector3(0, posY, 0);
            go.transform.localEulerAngles = Vector3.one;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            if (i == _attackAttriList.Count - 1)
            {
                // Adds this section's height to the offset that FillDfenceAttri reads.
                _totalPosY = _totalPosY + posY - _itemGap;
            }
            lab = GetElement<UILabel>(go, "Word");
            lab.text = UICommon.GetAttriNameByPropertyIndex(_attackAttriList[i]);
            AttributeList attList = AttributeList.HeroBaseAttr(UICommon.GetServantProPertyByHeroId(_heroInfo.Hero.ID));
            lab = GetElement<UILabel>(go, "Num");
            lab.text = string.Format(UICommon.GetAttriSuffixByPropertyIndex(_attackAttriList[i]), attList.Get(_attackAttriList[i]) / (float)UICommon.GetAttriMultipleByPropertyIndex(_attackAttriList[i]));
            posY -= _labGap;
        }
    }

    //防御属性
    void FillDfenceAttri()
    {
        // The defence section is last in the chain, so it only reads _totalPosY.
        _fangYuItem.transform.localPosition = new Vector3(0, _totalPosY, 0);
        _defenceLab.text = _GetTextName(15181);
        GameObject go;
        UILabel lab;
        float posY = 0f;
        for (int i = 0; i < _defenceAttriGos.Count; i++)
        {
            _defenceAttriGos[i].SetActive(false);
        }
        for (int i = 0; i < _defenceAttriList.Count; i++)
        {
            if (i < _defenceAttriGos.Count)
            {
                go = _defenceAttriGos[i];
            }
            else
            {
                go = Instantiate(_templateGo) as GameObject;
                _defenceAttriGos.Add(go);
            }
            go.transform.parent = _defenceGrid.transform;
            go.name = i.ToString();
            go.transform.localPosition = new Vector3(0, posY, 0);
            go.transform.localEulerAngles = Vector3.one;
            go.transform.localScale = Vector3.one;
            go.SetActive(true);
            lab = GetElement<UILabel>(go, "Word");
            lab.text = UICommon.GetAttriNameByPropertyIndex(_defenceAttriList[i]);
            AttributeList attList = AttributeList.HeroBaseAttr(UICommon.GetServantProPertyByHeroId(_heroInfo.Hero.ID));
            lab = GetElement<UILabel>(go, "Num");
            lab.text = string.Format(UICommon.GetAttriSuffixByPropertyIndex(_defenceAttriList[i]),attList.Get(_defenceAttriList[i]) / (float)UICommon.GetAttriMultipleByPropertyIndex(_defenceAttriList[i]));
            posY -= _labGap;
        }
    }

    //填充故事
    void FillStory()
    {
        _storyGo.SetActive(true);
        if (!_isNeedFill[2])
        {
            return;
        }
        _isNeedFill[2] = false;
        // The story text holds a literal backslash-n sequence, which is turned into real line
        // breaks.
        _storyLab.text = _GetTextName(_heroInfo.Hero.NoteID2).Replace("\\n", "\n");
    }

    //填充左侧
    void  FillLeft()
    {
        // The class icon is chosen by the hero's DefinitionType.
        _jobSpr.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)_heroInfo.Hero.DefinitionType);
        _fightPowerNum.text = string.Format(_GetTextName(15597), _heroInfo.FightNum);
        // Enables the fight-power pulse; OnfpScaleEnd disables it again.
        _fpTs.enabled = true;
        _heroLevel.text = string.Format("Lv {0}", _heroInfo.CurLevel);
        _heroName.text = UICommon.GetHeroShowName(_heroInfo.Hero.ID, _heroInfo.CurRank);
        // Star i is shown when CurStar > i, e.g. CurStar 3 shows stars 0 to 2.
        for (int i = 0; i < _heroStars.Length; i++)
        {
            _heroStars[i].SetActive(_heroInfo.CurStar > i);
        }
        LoadMod();
        for (int i = 0; i < _effectGos.Length; i++)
        {
            _effectGos[i].SetActive(false);
        }
    }

    //加载模型
    void LoadMod()
    {
        // The previous model and FSM are destroyed first so a reload never leaves duplicates.
        if (_fsmGo != null)
        {
            Destroy(_fsmGo);
        }
        if (_modGo != null)
        {
            Destroy(_modGo);
        }
        // With no prefab name, or a failed load, the method returns before the model click and
        // drag handlers are wired.
        if (string.IsNullOrEmpty(_heroInfo.Hero.PrefabName))
        {
            return;
        }
        _modGo = ResourceMoudle.LoadGameObject(_heroInfo.Hero.PrefabName, UICommon.QueryUIShowModeResType(_heroInfo.Hero.PrefabName));
        if (null == _modGo)
        {
            return;
        }
        _modGo.transform.parent = _modParentGo.transform;
        // The model is turned 180 degrees about Y, offset and scaled by the hero's UIScale.
        _modGo.transform.localEulerAngles = new Vector3(0, 180, 0);
        _modGo.transform.localPosition = new Vector3(40, -220, -400);
        _modGo.transform.localScale = Vector3.one*_heroInfo.Hero.UIScale;
        // Every child is moved to the parent's layer so the whole model renders on the same camera
        // layer as its parent.
        SeLayerRecursively(_modGo, _modParentGo.layer);
        _modGo.gameObject.SetActive(true);
        // The FSM object is created for this hero and model, then placed under the same parent.
        _fsmGo = UICommon.LoadFsm((uint)_heroInfo.Hero.ID, _modGo);
        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = _modParentGo.transform;
        }
        if (_fsmGo != null)
        {
            _fsmGo.SetActive(true);
        }
        UIEventListener.Get(_boxGo).onClick = OnClickPlay;
        UIEventListener.Get(_boxGo).onDrag = RoleBgBtnOnDrag;
    }

    //set model layer
    void SeLayerRecursively(GameObject obj, int value)
    {
        // Walks every descendant depth-first and assigns the same layer.
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);
            SeLayerRecursively(child.gameObject, value);
        }
    }

    //获取角色待机特效位置
    int _GetRoleEffect()
    {
        // Maps rank to an effect slot: 1 to 0, 2-4 to 1, 5-7 to 2, 8-10 to 3, 11-19 to 4, anything
        // else to 0; e.g. rank 6 gives 2.
        int effectSlot = 0;
        switch (_heroInfo.CurRank)
        {
            case 1: effectSlot = 0; break;
            case 2: case 3: case 4: effectSlot = 1; break;
            case 5: case 6: case 7: effectSlot = 2; break;
            case 8: case 9: case 10: effectSlot = 3; break;
            case 11: case 12: case 13: effectSlot = 4; break;
            case 14: case 15: case 16: effectSlot = 4; break;
            case 17: case 18: case 19: effectSlot = 4; break;
            default:
                effectSlot = 0; break;
        }
        return effectSlot;
    }

    //获取当前标签
    UILabel GetLabById()
    {
        // Any value outside 1 to 3, including the 0 set by FillContent, falls back to the
        // overview.
        switch (_slectedNum)
        {
            case 1: return _gaiShuLab;
            case 2: return _shuXingLab;
            case 3: return _guShiLab;
            default: return _gaiShuLab;
        }
    }

    //获取当前内容窗口
    GameObject GetGoById()
    {
        switch (_slectedNum)
        {
            case 1: return _gaishuGo;
            case 2: return _shuXingGo;
            case 3: return _storyGo;
            default: return _gaishuGo;
        }
    }

    string GetOpenSkillStr(int needRank)
    {
        // Ranks 1, 2, 3 and 5 map to texts 303 to 306; any other rank, e.g. 4, falls back to 303.
        switch (needRank)
        {
            case 1: return _GetTextName(303);
            case 2: return _GetTextName(304);
            case 3: return _GetTextName(305);
            case 5: return _GetTextName(306);
            default: return _GetTextName(303);
        }
    }

    //神兽头像
    void OnBeastHeadClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // Opens the benefit window first; its component is filled only if it exists.
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroBenifit);
        if (AllWndInstance.Instance.HeroBenifitIns.Comp != null)
        {
            AllWndInstance.Instance.HeroBenifitIns.Comp.SetData(_heroInfo.Benefit, _GetTextName(_heroInfo.Hero.NameID));
        }
    }

    //操作熊猫
    void OnClickPlay(GameObject go)
    {
        UICommon.ClickUIPerfab(_fsmGo);
    }

    //拖拽模型
    void RoleBgBtnOnDrag(GameObject go, Vector2 delta)
    {
        // Rotates by a fixed 6 degrees per drag event whatever the drag size: left is +6, right is
        // -6, and no horizontal motion does nothing.
        if (delta.x < 0)
        {
            _modGo.transform.Rotate(new Vector3(0, 6f, 0));
        }
        else if (delta.x > 0)
        {
            _modGo.transform.Rotate(new Vector3(0, -6f, 0));
        }
    }

    //概述
    void OnClickGaiShu(GameObject go)
    {
        if (_slectedNum == 1)
        {
            return;
        }
        // The old window and label are reset before _slectedNum changes, because GetGoById and
        // GetLabById read the current number.
        GetGoById().SetActive(false);
        GetLabById().fontSize = 30;
        GetLabById().color = Color.white;
        _gaiShuLab.fontSize = 36;
        _gaiShuLab.color = new Color32(255, 253, 68, 255);
        _slectArrow.transform.localPosition = flagArr[0];
        _slectedNum = 1;
        FillGaiShu();
        // SetTweenAlpha clears the old callbacks, so End is attached once per fade.
        SetTweenAlpha(_gaishuGo);
        _uiTAlpha.AddOnFinished(End);
    }

    //属性
    void OnClickShuXing(GameObject go)
    {
        if (_slectedNum == 2)
        {
            return;
        }
        // Same order as the overview handler: reset the old tab, highlight this one, fill, then
        // fade in.
        GetGoById().SetActive(false);
        GetLabById().fontSize = 30;
        GetLabById().color = Color.white;
        _shuXingLab.fontSize = 36;
        _shuXingLab.color = new Color32(255, 253, 68, 255);
        _slectArrow.transform.localPosition = flagArr[1];
        _slectedNum = 2;
        FillShuXing();
        SetTweenAlpha(_shuXingGo);
        _uiTAlpha.AddOnFinished(End);
    }

    //故事守护
    void OnClickStory(GameObject go)
    {
        if (_slectedNum == 3)
        {
            return;
        }
        // Same order as the overview handler: reset the old tab, highlight this one, fill, then
        // fade in.
        GetGoById().SetActive(false);
        GetLabById().fontSize = 30;
        GetLabById().color = Color.white;
        _guShiLab.fontSize = 36;
        _guShiLab.color = new Color32(255, 253, 68, 255);
        _slectArrow.transform.localPosition = flagArr[2];
        _slectedNum = 3;
        FillStory();
        SetTweenAlpha(_storyGo);
        _uiTAlpha.AddOnFinished(End);
    }

    //技能
    void OnClickSkill(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // The slot index comes from the GameObject name; 5 and above are ignored.
        int index = int.Parse(go.name);
        if (index >= 5)
        {
            return;
        }
        _slectCircle.transform.localPosition = new Vector3(_circleGap * index, 0, 0);
        SpellStruct3 spellStruct = null;
        if(index == 0)
        {
            spellStruct = ViSealedDB<SpellStruct3>.Data((int)_heroInfo.Hero.SpecialSkill);
        }
        else
        {
            spellStruct = ViSealedDB<SpellStruct3>.Data((int)_heroInfo.Hero.Spells[index].SpellKey);
        }
        FillSkillExplain(spellStruct, index);
    }

    //战斗力TS结束事件
    void OnfpScaleEnd()
    {
        // Rewinds and disables the pulse and restores the label's scale so the next FillLeft can
        // replay it.
        _fpTs.ResetToBeginning();
        _fpTs.enabled = false;
        _fightPowerNum.transform.localScale = Vector3.one;
    }

    //返回
    void OnClickBack(GameObject go)
    {
        // Closes this panel, then asks the parent controller to go back.
        SoundManager.Instance.PlayBtnScrollCloseSound();
        _ClientClose();
        _GetController().GetParent().Back();
    }

    //标准渐变动画
    #region tween alpha
    void SetTweenAlpha(GameObject go)
    {
        // Stops and clears the previous tween so its End callback cannot fire on a window that is
        // no longer current.
        if (_uiTAlpha != null)
        {
            _uiTAlpha.onFinished.Clear();
            _uiTAlpha.ResetToBeginning();
            _uiTAlpha.enabled = false;
        }
        _uiTAlpha = null;
        // Reuses the window's TweenAlpha, or adds one, and fades it from 0 to 1 over _taTime with
        // no delay.
        _uiTAlpha = go.GetComponent<TweenAlpha>();
        if (_uiTAlpha == null)
        {
            _uiTAlpha = go.AddComponent<TweenAlpha>();
        }
        _uiTAlpha.from = 0f;
        _uiTAlpha.to = 1f;
        _uiTAlpha.duration = _taTime;
        _uiTAlpha.delay = 0f;
        _uiTAlpha.enabled = true;
    }

    void End()
    {
        // Forces the window's UIWidget alpha to 1 after resetting the tween, so the window stays
        // fully visible; the window must carry a UIWidget.
        _uiTAlpha.enabled = false;
        _uiTAlpha.ResetToBeginning();
        _uiTAlpha.gameObject.GetComponent<UIWidget>().alpha = 1;
    }
    #endregion

}
