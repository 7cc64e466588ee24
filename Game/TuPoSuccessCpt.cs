/*
 * Plays the breakthrough-success screen for one hero. SetData stores the hero and runs Init, which
 * hides the effects, works out the attribute and new-skill data, and then starts a timed chain.
 * Invoke timers load the hero model after 0.1 s and, after 1 s, start the model tween and the
 * title light. When the model tween finishes, the title appears, and 0.6 s later ShowTitleEffect
 * reveals the attribute rows, whose right-hand numbers count up in coroutines. _heroInfo,
 * kAllAttr, attr and _skill are filled before any timed step reads them, so SetData must run
 * first. The exit label's first click shows a new-skill panel when one was found, and the next
 * click leaves the window.
 */
#region

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#endregion

/// <summary>
///     突破完成
/// </summary>
public class TuPoSuccessCpt : BaseSubPanelComp
{
    public GameObject StartEffect;
    public UIPlayTween PlayTween;

    public UISprite TitleTexture;
    public GameObject TitleEffect;
    public UIWidget AttriWidget;
    public GameObject ArrowEffect;

    //基础属性渐变过程
    public TweenAlpha[] PropertyTwAlphas;
    /// <summary>
    /// PlayPropertyEffect restarts every entry here in its own loop, apart from PropertyTwAlphas,
    /// so the two arrays need not be the same length.
    /// </summary>
    public TweenPosition[] PropertyTwPos;

    //属性箭头
    public TweenAlpha[] PropertyArrowTwAlphas;
    /// <summary>
    /// Both arrow arrays are indexed together with PropertyTwAlphas for rows 0 to 4, so each needs
    /// at least as many entries as those rows.
    /// </summary>
    public TweenPosition[] PropertyArrowTwPos;

    /// <summary>
    /// SetAttri fills these by row index: the attribute name, the value before the breakthrough,
    /// and the value after it, which counts up from zero.
    /// </summary>
    public UILabel[] LblPropertyNames;
    public UILabel[] LblPropertyLefts;
    public UILabel[] LblPropertyRights;
    public GameObject FaZhenEffectI;
    public GameObject FaZhenEffectII;
    public GameObject TitleLightEffect;
    public MeshRenderer TitleLightMesh;

    public TweenScale RightLabelBeginTw;
    public TweenScale RightLabelIdelTw;

    public TweenScale _beiTelvarelGuangTs;
    public UILabel _exitLab;
    /// <summary>
    /// Parent of the loaded hero model and its FSM, so both move with this tween. Its onFinished
    /// event drives the rest of the chain through OnModTpEnd.
    /// </summary>
    public TweenPosition _modTp;

    public TweenAlpha _arrtiTp;

    private GameObject _fsmGo;
    private GameObject _modGo;
    /// <summary>
    /// Set by SetData and read by almost every later step, including the timed ones.
    /// </summary>
    private ReHero _heroInfo;
    public TweenAlpha _tweenAlpha;

    /// <summary>
    ///     当前阶级
    /// </summary>
    private GameUnitRankStruct _curRankStruct;


    public GameObject _nameGo;
    public GameObject _one;
    public GameObject _two;
    public GameObject _three;
    public GameObject _four;
    public GameObject _five;

    private HeroSkillData _skill;
    /// <summary>
    /// Set in Init and cleared by the first exit click, so the skill panel is shown at most once
    /// per SetData.
    /// </summary>
    private bool _isHadNewSkill;

    public UILabel _skillTip;
    public UILabel _skillName;
    public UISprite _skillIconSpr;
    public UILabel LblDesc;

    public GameObject mCenter;
    public GameObject mSkill;
    public GameObject mTexture;
    public UILabel TupoShow;
    public UILabel PersentShow;
    public GameObject mEffect_ui_skillknock;
    public GameObject mKong;

    /// <summary>
    /// kAllAttr holds the hero's current full attributes. attr holds the base gain from the break
    /// data and stays null when FillAttri finds no break data.
    /// </summary>
    private AttributeList kAllAttr;
    private AttributeList attr;

    public override void AddReference()
    {
        base.AddReference();
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
    }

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

    /// <summary>
    /// At rank 27 or above, FillAttri and the right-hand name label use the current rank's break
    /// data instead of the next rank's.
    /// </summary>
    private bool IsMax
    {
        get
        {
            return _heroInfo.CurRank >= 27;
        }
    }

    public void SetData(ReHero info)
    {
        _heroInfo = info;

        // The table key packs the hero ID and rank: hero 105 at rank 3 gives 105003.
        _curRankStruct =
            ViSealedDB<GameUnitRankStruct>.Data(_heroInfo.Hero.ID*1000 + _heroInfo.CurRank);

        Init();
    }

    #region Init

    private void Init()
    {
        TitleTexture.gameObject.SetActive(false);
        StartEffect.SetActive(false);
        TitleEffect.SetActive(false);
        ArrowEffect.SetActive(false);
        FaZhenEffectI.SetActive(false);
        FaZhenEffectII.SetActive(false);
        TitleLightEffect.SetActive(false);
        AttriWidget.alpha = 0;

        RightLabelBeginTw.enabled = false;
        RightLabelIdelTw.enabled = false;

        for (int i = 0; i < PropertyTwAlphas.Length; i++)
        {
            PropertyTwAlphas[i].gameObject.SetActive(false);
        }

        // Runs before the animation so that _skill is already set when a later exit click calls
        // FillSkill.
        _isHadNewSkill = IsHadNewSkill();

        FillAttri();

        _exitLab.text = string.Empty;
        // The handler is registered now, but the label stays inactive until ShowTitleEffect turns
        // it on, so it can't be clicked during the opening animation.
        UIEventListener.Get(_exitLab.gameObject).onClick = OnClickExit;
        _exitLab.gameObject.SetActive(false);
        _modTp.enabled = false;
        _arrtiTp.enabled = false;
        _beiTelvarelGuangTs.enabled = false;

        // While the audio clips are still loading, the opening sound is skipped, but the animation
        // chain still starts.
        if (!AudioClipManager.AudioClipManagerIsWaitReady)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[11], 150, 1f);
        }

        PlayStartEffect();
    }
    #endregion


    private void PlayStartEffect()
    {
        StartEffect.SetActive(true);

        // Each pending timer is cancelled before it is scheduled again, so calling SetData twice
        // during the chain doesn't make the steps fire twice.
        if (IsInvoking("LoadMod"))
        {
            CancelInvoke("LoadMod");
        }

        Invoke("LoadMod", 0.1f);

        if (IsInvoking("OnMoveHeroPos"))
        {
            CancelInvoke("OnMoveHeroPos");
        }

        Invoke("OnMoveHeroPos", 1f);

        if (IsInvoking("OnTitleLightEffect"))
        {
            CancelInvoke("OnTitleLightEffect");
        }
        Invoke("OnTitleLightEffect", 1f);
    }

    private void OnTitleLightEffect()
    {
        TitleLightEffect.SetActive(true);
    }

    private void OnMoveHeroPos()
    {
        // Passing true makes the handler one-shot, so restarting the tween doesn't pile up
        // repeated OnModTpEnd calls.
        EventDelegate.Add(_modTp.onFinished, OnModTpEnd, true);

        _modTp.ResetToBeginning();
        _modTp.enabled = true;
    }

    private void PlayPropertyEffect()
    {
        List<PropertyIndex> lst = new List<PropertyIndex>
            {
                PropertyIndex.MaxHP,
                PropertyIndex.PhyAttack,
                PropertyIndex.MagAttack,
                PropertyIndex.PhyDefence,
                PropertyIndex.MagDefence
            };

        // Every row is made visible, but only rows 0 to 4 get arrows and values, because lst names
        // five properties.
        for (int i = 0; i < PropertyTwAlphas.Length; i++)
        {
            TweenAlpha temp1 = PropertyTwAlphas[i];

            temp1.ResetToBeginning();
            temp1.enabled = true;
            temp1.gameObject.SetActive(true);

            //属性箭头特效
            if (i < 5)
            {
                TweenAlpha temp2 = PropertyArrowTwAlphas[i];
                // The arrow tweens copy the row's delay, so each arrow and its count-up start
                // together with their row's fade.
                temp2.delay = temp1.delay;
                temp2.gameObject.SetActive(true);
                temp2.value = 0;
                temp2.ResetToBeginning();
                temp2.enabled = true;

                TweenPosition temp3 = PropertyArrowTwPos[i];
                temp3.delay = temp1.delay;
                temp3.ResetToBeginning();
                temp3.enabled = true;

                SetAttri(i, lst[i], temp1.delay);
            }
        }

        for (int i = 0; i < PropertyTwPos.Length; i++)
        {
            TweenPosition temp1 = PropertyTwPos[i];
            temp1.ResetToBeginning();
            temp1.enabled = true;
        }
    }

    private void FillAttri()
    {
        kAllAttr = AttributeControler.Instance.SelfHeroAttr(_heroInfo.Hero.ID);

        UILabel lab;

        BreakHeroData bd = null;
        // The next rank's data supplies the gain that is about to be shown. At the cap, the
        // current rank's data is used, so the right-hand values still resolve.
        if (!IsMax)
        {
            bd =
            ViSealedXMLHashDB<BreakHeroData, BreakHeroDataCollect>.GetData(_heroInfo.Hero.ID*1000 +
                                                                _heroInfo.CurRank + 1);
        }
        else
        {
            bd =
            ViSealedXMLHashDB<BreakHeroData, BreakHeroDataCollect>.GetData(_heroInfo.Hero.ID*1000 +
                                                                _heroInfo.CurRank);
        }

        // With no break data, attr stays unset. SetAttri then treats the gain as zero when the rows
        // animate.
        if (bd == null)
        {
            return;
        }

        attr = bd.GetBaseAttr();

        // The left label shows the current break name. The right label shows the next rank's name,
        // or the current one at the cap.
        lab = this.GetElement<UILabel>(_nameGo, "Left");
        lab.text = string.Format("{0}{1}[-]", UICommon.GoldStr, this._heroInfo.BreakData.Name);
        lab = this.GetElement<UILabel>(_nameGo, "Right");

        lab.text = string.Format("{0}{1}[-]", UICommon.GoldStr, this._heroInfo.GetBreakData(IsMax ? _heroInfo.CurRank : _heroInfo.CurRank+1).Name);
        ReHero CurHero = UIDataMgr.Ins.HeroDataMgr.CurHeroInfo;
        TupoShow.text = _GetTextName(15674);
        // This reads UIDataMgr's current hero rather than _heroInfo. With a current rate of 12 and
        // a rank-1 rate of 5, it shows "8%".
        PersentShow.text = (CurHero.BreakData.DominateRate - CurHero.GetBreakData(1).DominateRate + 1).ToString() + "%";
    }

    /// <summary>
    /// 获得两个部分的值
    /// </summary>
    /// <param name="lst"></param>
    /// <param name="bd"></param>
    private void GetNextAttriNum(out List<int> lst, BreakHeroData bd)
    {
        // The list is assigned before the early return, so callers always get a list, which is
        // empty when there is no usable break data.
        lst = new List<int>();
        if (bd == null || bd.ID == 0)
        {
            return;
        }

        List<PropertyIndex> indexs = new List<PropertyIndex>
            {
                PropertyIndex.MaxHP,
                PropertyIndex.PhyAttack,
                PropertyIndex.MagAttack,
                PropertyIndex.PhyDefence,
                PropertyIndex.MagDefence
            };

        for (int i = 0; i < 5; i++)
        {
            lst.Add(0);
        }

        // Each of the five properties sums its value over slots 0 to 5, and then the break's base
        // attribute is added below.
        for (int i = 0; i < 5; i++)
        {
            lst[i] += bd.GetSlotAttr(0).Get(indexs[i]);
            lst[i] += bd.GetSlotAttr(1).Get(indexs[i]);
            lst[i] += bd.GetSlotAttr(2).Get(indexs[i]);
            lst[i] += bd.GetSlotAttr(3).Get(indexs[i]);
            lst[i] += bd.GetSlotAttr(4).Get(indexs[i]);
            lst[i] += bd.GetSlotAttr(5).Get(indexs[i]);
        }

        lst[0] += bd.GetBaseAttr().Get(PropertyIndex.MaxHP);

        lst[1] += bd.GetBaseAttr().Get(PropertyIndex.PhyAttack);

        lst[2] += bd.GetBaseAttr().Get(PropertyIndex.MagAttack);

        lst[3] += bd.GetBaseAttr().Get(PropertyIndex.PhyDefence);

        lst[4] += bd.GetBaseAttr().Get(PropertyIndex.MagDefence);
    }


    /// <summary>
    /// 设置属性值
    /// </summary>
    /// <param name="index"></param>
    /// <param name="type"></param>
    /// <param name="delay"></param>
    private void SetAttri(int index, PropertyIndex type, float delay)
    {
        UILabel temp;

        temp = LblPropertyNames[index];
        temp.text = UICommon.GetAttriNameByPropertyIndex(type);

        temp = LblPropertyLefts[index];
        // Before value = current total minus this break's base gain. For example, MaxHP 5000 with
        // a gain of 300 shows "4700". Without attr, it shows the full total.
        temp.text = (kAllAttr.Get(type)-(attr != null ? attr.Get(type) : 0)).ToString();

        temp = LblPropertyRights[index];
        temp.text = "0";

        // The right label starts at "0" and counts up to the current total once the row's delay
        // has passed.
        StartCoroutine(ShowNumEffect(temp, kAllAttr.Get(type), delay));
    }

    /// <summary>
    /// 显示数字的特效
    /// </summary>
    /// <param name="lab"></param>
    /// <param name="targetNum"></param>
    /// <param name="delay"></param>
    /// <param name="isPercent"></param>
    /// <returns></returns>
    private IEnumerator ShowNumEffect(UILabel lab, int targetNum, float delay = 0.0f, bool isPercent = false)
    {
        yield return new WaitForSeconds(delay);
        int count = 0;
        // Steps of about one fifteenth of the target, every 0.04 s. For 5000, the gap is 333:
        // after 15 steps, 4995 < 5000, so a 16th step briefly shows 5328.
        int gap = targetNum/15;
        if (gap <= 0)
        {
            gap = 1;
        }

        while (count < targetNum)
        {
            yield return new WaitForSeconds(1.0f/25);
            count += gap;
            if (isPercent)
            {
                lab.text = string.Format("{0}%", count);
            }
            else
            {
                lab.text = count.ToString();
            }
        }

        // The loop can pass the target, and a target of zero or less skips it entirely, so the
        // exact target is written at the end in both cases.
        if (isPercent)
        {
            lab.text = string.Format("{0}%", targetNum);
        }
        else
        {
            lab.text = targetNum.ToString();
        }
    }

    private void LoadMod()
    {
        // Removes any model and FSM from an earlier call, so only one model sits under _modTp.
        if (_fsmGo != null)
        {
            Destroy(_fsmGo);
        }

        if (_modGo != null)
        {
            Destroy(_modGo);
        }

        if (string.IsNullOrEmpty(_heroInfo.Hero.PrefabName))
        {
            return;
        }

        _modGo = ResourceMoudle.LoadGameObject(_heroInfo.Hero.PrefabName,
                                                UICommon.QueryUIShowModeResType(_heroInfo.Hero.PrefabName));
        if (_modGo == null)
        {
            return;
        }

        // Turned half a turn around Y, offset back and down, and scaled by the hero's UIScale
        // inside the tween's space.
        _modGo.transform.parent = _modTp.transform;
        _modGo.transform.localEulerAngles = new Vector3(0, 180, 0);
        _modGo.transform.localPosition = new Vector3(0, -250, -1200);
        _modGo.transform.localScale = Vector3.one*_heroInfo.Hero.UIScale;

        // Every child gets the tween's layer, so the whole model is culled by the same camera as
        // this panel.
        SeLayerRecursively(_modGo, _modTp.gameObject.layer);

        _modGo.gameObject.SetActive(true);

        // The FSM object is parented under the tween too, so it moves with the model and is
        // destroyed by the next LoadMod.
        _fsmGo = UICommon.LoadFsm((uint)_heroInfo.Hero.ID, _modGo);
        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = _modTp.transform;
        }

        if (_fsmGo != null)
        {
            _fsmGo.SetActive(true);
        }
    }

    /// <summary>
    ///  设置层级
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value"></param>
    private void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;

        // Depth-first, so every descendant takes the layer, not only the direct children.
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform t = obj.transform.GetChild(i);

            SeLayerRecursively(t.gameObject, value);
        }
    }

    private void FillSkill()
    {
        _skillTip.text = _GetTextName(15198);

        // The tip text is still set when there is no skill, so the panel never shows a stale tip.
        if (_skill == null)
        {
            return;
        }

        _skillName.text = UICommon.GetTextName(_skill.SKillName);
        _skillIconSpr.spriteName = _skill.Icon;
        // Looks up the skill's full data by the hero record's ID and the found skill's ID in order
        // to read its description.
        HeroSkillData newSkilldata = ReHeroHelper.GetHeroSkillDataByIdAndSkilId((int)_heroInfo.ID, _skill.SkillID);
        string desc = ReHeroHelper.GetLabelNewLineStr(UICommon.GetTextName(newSkilldata.Describe));
        desc = NGUIText.StripSymbols(desc);
        // NGUIText.StripSymbols removes any markup from the description, so this single colour tag
        // sets the text colour.
        LblDesc.text = "[391700]" + desc;

    }

    public void ShowTexiao()
    {
        iTween.ShakePosition(gameObject, Vector3.one * 0.02f, 0.4f);
        // Switching the effect off and then on again restarts it each time ShowTexiao runs.
        mEffect_ui_skillknock.gameObject.SetActive(false);
        mEffect_ui_skillknock.gameObject.SetActive(true);
    }
    private List<string> _GetSkillDmgValue(SpellStruct3 spellStruct, int skillLevel)
    {
        List<string> lst = new List<string>();

        // Table values are stored in hundredths. This factor scales the per-level additions and
        // turns the percent fields into percentages.
        float curPowe = 0.01f;

        for (int i = 0; i < spellStruct.Effects.Length; i++)
        {
            SpellStruct3.DamageEffect effect = spellStruct.Effects[i];
            // The output holds five strings per effect, in this order: damage, damage add %, buff
            // damage, buff add %, buff lifetime. With DmgValue 100, DmgVA 500 and level 3, damage
            // is 100 + 2·500·0.01 = 110.
            lst.Add(AttributeDicManager.Instance().GetAttValue(effect.DmgType,
                                 (int)(effect.DmgValue + (skillLevel - 1) * effect.DmgVA * curPowe)));

            // With DmgAddValue 1500, DmgAddVA 200 and level 3, (1500 + 4)·0.01 = 15.04. This
            // rounds to "15.0", and parsing and printing it again gives "15%".
            lst.Add(
                string.Format("{0}%", float.Parse(((effect.DmgAddValue + (skillLevel - 1) * effect.DmgAddVA * curPowe) * curPowe).ToString("#0.0"))));

            BuffStruct3 buffData = ViSealedDB<BuffStruct3>.Data(effect.BuffID);

            lst.Add(AttributeDicManager.Instance().GetAttValue(buffData.DmgType,
                                 (int)(buffData.DmgValue + (skillLevel - 1) * buffData.DmgVA * curPowe)));

            lst.Add(
                string.Format("{0}%", float.Parse(((buffData.DmgAddValue + (skillLevel - 1) * buffData.DmgAddVA * curPowe) * curPowe).ToString("#0.0"))));

            lst.Add(float.Parse(((buffData.LifeTime + (skillLevel - 1) * buffData.LifeTimeAdd * curPowe) * curPowe).ToString("#0.0")).ToString());
        }

        return lst;
    }

    #region 是否获得获得了新技能

    /// <summary>
    ///     是否获得了新技能
    /// </summary>
    /// <returns></returns>
    private bool IsHadNewSkill()
    {
        List<HeroSkillData> skillLst = ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas;
        int itemCount = skillLst.Count;

        HeroSkillData tempData;
        int sType = 1;

        // Returns on the first entry for this hero with slot type 1 whose Value equals the player
        // rank + 1, and stores it in _skill.
        for (int i = 0; i < itemCount; i++)
        {
            tempData = skillLst[i];

            if (tempData.HeroID != _heroInfo.Hero.ID)
            {
                continue;
            }

            if (sType != tempData.SlotType)
            {
                continue;
            }

            if (tempData.Value != (_heroInfo.PlayerProperty.Rank + 1))
            {
                continue;
            }

            _skill = tempData;

            return true;
        }

        return false;
    }

    #endregion

    private void OnModTpEnd()
    {
        // Runs once, when the model tween finishes: the title and both FaZhen effects appear, and
        // the attribute rows follow 0.6 s later.
        TitleTexture.gameObject.SetActive(true);
        PlayTween.Play(true);
        Invoke("ShowTitleEffect", 0.6f);
        FaZhenEffectI.SetActive(true);
        FaZhenEffectII.SetActive(true);
    }

    private void ShowTitleEffect()
    {
        TitleEffect.SetActive(true);
        // Init set this widget's alpha to 0 to hide the rows, and this restores it before the row
        // tweens play.
        AttriWidget.alpha = 1;

        PlayPropertyEffect();

        // The exit label gets its text and becomes clickable only now, at the end of the chain.
        _exitLab.text = _GetTextName(15196);
        _exitLab.gameObject.SetActive(true);
        ArrowEffect.SetActive(true);

        RightLabelBeginTw.ResetToBeginning();
        RightLabelBeginTw.enabled = true;

        RightLabelIdelTw.ResetToBeginning();
        RightLabelIdelTw.enabled = true;
    }

    private void OnArrtiTpEnd()
    {
        mTexture.SetActive(true);
    }

    public void OnClickExit(GameObject go)
    {
        // The first click swaps the centre panel for the skill panel and clears the flag, so the
        // next click takes the else branch.
        if (_isHadNewSkill)
        {
            _isHadNewSkill = false;
            mCenter.SetActive(false);
            FillSkill();
            mSkill.SetActive(true);
            Invoke("_Sound",0.4f);
        }
        else
        {
            // Returns to the parent window, then refreshes the hero main window's fight power if
            // that window has a component.
            SoundManager.Instance.PlayBtnScrollCloseSound();
            _GetController().GetParent().Back();
            if (AllWndInstance.Instance.ReHeroMainIns.Comp != null)
            {
                AllWndInstance.Instance.ReHeroMainIns.Comp.RefreshFightPower();    
            }
            
        }
        
    }

    private void _Sound()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_Common_Hero_Magic_Fire_Hit, 150, 1f);
    }
}
