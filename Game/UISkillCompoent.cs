/*
 * Drives the skill page of a role board: it lists a hero's spells in a drag panel, shows details
 * for the selected spell, and keeps the spell point count and its recovery countdown current every
 * frame. Show and SetData both rebind, which resets the selection to the first listed spell. The
 * hero property callback is attached in AddReference and ended in RemoveEventListener, and it
 * refreshes the list and details whenever hero data changes. Row clicks reach _ShowSkillInfo
 * through each UISkillItem's delegate. The buy button opens either a purchase prompt or a notice
 * once purchases run out.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISkillCompoent : UIRoleBoardLeftBase
{
    private UILabel _skillPoint;
    private UILabel _skillPointCaption;
    private UILabel _skillPointState;
    private UIScrollView _panel;
    private GameObject _buySkilPointBtn;

    /// <summary>
    /// Current selection. A value of 0 means none, and _BindItems then picks the first spell it
    /// lists.
    /// </summary>
    private uint _curSkillId;
    private bool _curSkillIsOpen;
    private int _curSkillLevel;

    private UILabel _curSkillLevelLabel;
    private UILabel _curSkillNameLabel;
    private UILabel _curSkillDesLabel;
    private UILabel _curSkillCastRangLabel;
    private UILabel _curSkillCDLabel;
    private UISprite _curSkillIconSprite;

    protected UIDragPanelOptimise _dragPanel;

    private float _cdTimes = 1;
    private float _cdCircleTime = 300;
    /// <summary>
    /// Detached in RemoveEventListener.
    /// </summary>
    private ViTimeNode1 _tipTimerNode = new ViTimeNode1();

    public UISkillCompoent()
    {
    }

    public override void AddEventListener()
    {
        base.AddEventListener();
        UIEventListener.Get(_buySkilPointBtn).onClick = _OpenBuySkillPointPanel;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
        _tipTimerNode.Detach();

        // Ends the subscription made in AddReference, so hero updates no longer call
        // _OnServantUpdate.
        _ServantCallback.End();
    }

    public override void Show()
    {
        base.Show();

        _Bind();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        var anchorsLeft = transform.Find("AnchorsLeft");
        var anchorsRight = transform.Find("AnchorsRight");

        _skillPoint = anchorsRight.Find("Skill/NameInfo/NumLabel").GetComponent<UILabel>();
        _skillPointCaption = anchorsRight.Find("Skill/NameInfo/Caption").GetComponent<UILabel>();
        _skillPointState = anchorsRight.Find("Skill/NameInfo/CDLabel").GetComponent<UILabel>();

        _panel = anchorsRight.Find("Skill/AnchorCenter/Panel").gameObject.GetComponent<UIScrollView>();
        _dragPanel = anchorsRight.Find("Skill/AnchorCenter/Panel").GetComponent<UIDragPanelOptimise>();
        _buySkilPointBtn = anchorsRight.Find("Skill/BuySkillPointBtn").gameObject;
        // Sets only the initial visibility; _SetSkillPoint re-evaluates it every frame.
        _buySkilPointBtn.SetActive(_SkillPoint() <= 0);

        _curSkillIconSprite = anchorsLeft.Find("SkillInfo/Icon").GetComponent<UISprite>();
        _curSkillCDLabel = anchorsLeft.Find("SkillInfo/Time").GetComponent<UILabel>();
        _curSkillDesLabel = anchorsLeft.Find("SkillInfo/Dec").GetComponent<UILabel>();
        _curSkillLevelLabel = anchorsLeft.Find("SkillInfo/Level").GetComponent<UILabel>();
        _curSkillNameLabel = anchorsLeft.Find("SkillInfo/Name").GetComponent<UILabel>();
        _curSkillCastRangLabel = anchorsLeft.Find("SkillInfo/Distance").GetComponent<UILabel>();

        // Pairs with _ServantCallback.End() in RemoveEventListener.
        Player.LocalPlayer.Property.HeroPropertyList.UpdateArrayCallbackList.Attach(_ServantCallback, _OnServantUpdate);
    }

    public override void SetData(ulong id)
    {
        base.SetData(id);

        _Bind();
    }

    /// <summary>
    /// Unity calls this every frame, so the count, button state and countdown track the spell
    /// points without any event.
    /// </summary>
    void Update()
    {
        _SetSkillPoint();
    }

    private int _SkillPoint()
    {
        return Player.LocalPlayer.SpellPoint;
    }

    /// <summary>
    /// Splits a count into minutes and seconds for text 342; for example, 125 gives 2 and 5.
    /// </summary>
    private string _GetSubTime(int subTime)
    {
        int minite = subTime / 60;
        int second = subTime % 60;
        return string.Format(_GetTextName(342), minite, second);
    }



    private void _Bind()
    {
        _SetSkillPoint();

        // Clearing the id makes _BindItems select the first valid spell and load its open state
        // and level, which are then shown.
        _curSkillId = 0;
        _BindItems();
        _SetCaptionLabelText();

        _ShowSkillInfo(_curSkillId,_curSkillIsOpen,_curSkillLevel);
    }

    private void _SetCaptionLabelText()
    {
        _skillPointCaption.text = ViSealedDB<UITextStruct>.Data(361).Name;
    }

    private ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty> _ServantCallback = new ViAsynCallback<ViStreamInt32, ReceiveDataHeroProperty>();
    /// <summary>
    /// Keeps the current selection, but refreshes the list and the detail panel with the new hero
    /// data.
    /// </summary>
    private void _OnServantUpdate(uint eventID, ViStreamInt32 Key, ReceiveDataHeroProperty Value)
    {
        _BindItems();
        _ShowSkillInfo(_curSkillId, _curSkillIsOpen, _curSkillLevel);
    }

    private void _BindItems()
    {
        // Builds one row per spell slot of the hero template, starting at index 1, so slot 0 is
        // never listed. Null spells are skipped, but their index still counts, so slot numbers
        // stay aligned with the template and the open-rank list.
        List<SkillItemLevelUpdateData> list = new List<SkillItemLevelUpdateData>();

        var property = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
        HeroStruct heroStruct = ViSealedDB<HeroStruct>.Data(property.TemplateId);

        for(int i = 1 ; i < heroStruct.Spells.Length ; ++i)
        {
            SpellStruct3 spellStruct = (SpellStruct3)heroStruct.Spells[i].SpellKey;
            if(spellStruct == null)
            {
                continue;
            }
     
            SkillItemLevelUpdateData itemData = new SkillItemLevelUpdateData();
            itemData.SetSlot((byte)i);
            itemData.Init(_id, (uint)spellStruct.ID, ConstValue.VALUE_OpenSpellRankList.Value[i]);
            list.Add(itemData);

            // With no selection, the first listed spell becomes current. Otherwise this only
            // refreshes the open state and level of the already selected spell once it is found.
            if (_curSkillId == 0 || _curSkillId == spellStruct.ID)
            {
                _curSkillId = (uint)spellStruct.ID;
                _curSkillIsOpen = LocalPlayerControler.GetServantIsLearn(_id,(byte)i);
                _curSkillLevel = LocalPlayerControler.Instance.GetSevantSpellLevel(_id, i);
            }
        }

        _UpdateStrangerList(list);
    }

    /// <summary>
    /// Called by the drag panel for each row it fills, possibly again for the same row object. For
    /// that reason the delegate is set only once, while the highlight is recomputed on every call.
    /// </summary>
    protected void _OnRefreshItemCallback(UIDragPanelOptimise dragPanel, int index, GameObject go, object dataElement)
    {
        SkillItemLevelUpdateData updateData = (SkillItemLevelUpdateData)dataElement;

        UISkillBase itemPanel = go.GetComponent<UISkillBase>();
        itemPanel.AddReference();
        itemPanel.AddEventListener();

        var skillItem = go.GetComponent<UISkillItem>();
        if (skillItem.ShowSkillInfo == null)
        {
            skillItem.ShowSkillInfo = _ShowSkillInfo;
        }
        skillItem.SkillId = updateData.SkillID;
        skillItem.SetSlot(updateData.GetSlot());
        if (_curSkillId == skillItem.SkillId)
        {
            itemPanel.EnableItemSelectBG(true);
        }
        else
        {
            itemPanel.EnableItemSelectBG(false);
        }

        SpellStruct3 spellStruct = ViSealedDB<SpellStruct3>.Data(updateData.SkillID);
        itemPanel.SetData(updateData.ID, spellStruct, updateData.RequireLevel);
    }

    private void _UpdateStrangerList(List<SkillItemLevelUpdateData> list)
    {
        _dragPanel.Begin(list, _OnRefreshItemCallback, 3, 0, 0, null, null, null);
    }

    /// <summary>
    /// Returns five strings per effect, in this order: effect flat value, effect percent, buff flat
    /// value, buff percent and buff lifetime. Effect i therefore fills format slots 5i to 5i+4 of
    /// the effect text. Each value grows linearly from level 1, with growth rates scaled by 0.01.
    /// </summary>
    private List<string> _GetSkillDmgValue(SpellStruct3 spellStruct, int skillLevel)
    {
        List<string> strList = new List<string>();
        float Value = 0.01f;
        
        HeroProperty property = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
        for (int i = 0 ; i < spellStruct.Effects.Length ; ++i )
        {
            SpellStruct3.DamageEffect effect = spellStruct.Effects[i];

            strList.Add(AttributeDicManager.Instance().GetAttValue(effect.DmgType, (int)(effect.DmgValue + (skillLevel - 1)*effect.DmgVA * Value )));
            // Example: DmgAddValue 1500, DmgAddVA 200 and level 3 give (1500 + 2*200*0.01)*0.01 =
            // 15.04. That is rounded to one decimal as 15.0, parsed to 15 and shown as 15%.
            float floatVlaue = float.Parse(((effect.DmgAddValue + (skillLevel - 1) * effect.DmgAddVA * Value) * Value).ToString("#0.0"));
            strList.Add(string.Format("{0}%",floatVlaue));

            // Each effect reads its own buff through effect.BuffID.
            BuffStruct3 buff = ViSealedDB<BuffStruct3>.Data(effect.BuffID);
            strList.Add(AttributeDicManager.Instance().GetAttValue(buff.DmgType, (int)(buff.DmgValue + (skillLevel - 1) * buff.DmgVA * Value)));
            float buffPerentValue = float.Parse(((buff.DmgAddValue + (skillLevel - 1) * buff.DmgAddVA * Value) * Value).ToString("#0.0"));
            strList.Add(string.Format("{0}%", buffPerentValue));

            float bufftime = float.Parse(((buff.LifeTime + (skillLevel - 1) * buff.LifeTimeAdd * Value) * Value).ToString("#0.0"));
            strList.Add(bufftime.ToString());
        }

        return strList;
    }

    /// <summary>
    /// Entry point for row clicks and rebinding. An id of 0 is ignored, so nothing is shown before
    /// a spell has been picked.
    /// </summary>
    private void _ShowSkillInfo(uint skillId,bool isOpen,int skillLevel)
    {
        if(skillId == 0)
        {
            return;
        }

        _curSkillId = skillId;
        _curSkillIsOpen = isOpen;
        _curSkillLevel = skillLevel;

        // The item list is rebuilt once the clicked skill is current, so row highlights follow a
        // new click.
        _BindItems();

        SpellStruct3 spellStruct = ViSealedDB<SpellStruct3>.Data(skillId);
        // The spell name line is always shown; the effect text with its values is added only when
        // the spell is learned.
        string effectString = string.Format("[e0d39d]{0}[-]", ViSealedDB<SkillLocalStruct>.Data(int.Parse(spellStruct.LocalID)).Name);
        if(isOpen)
        {
            // The localized text from EffectLocalID acts as the format string, and its numbered
            // slots take the values from _GetSkillDmgValue.
            string ExtraString = string.Format(ViSealedDB<SkillLocalStruct>.Data(int.Parse(spellStruct.EffectLocalID)).Name, _GetSkillDmgValue(spellStruct,skillLevel).ToArray());
            effectString = effectString + "[ff00ff]\n" + ExtraString + "[-]";
        }

        // Localized texts store line breaks as a backslash followed by n; they are turned into
        // real newlines here.
        string result = effectString.Replace("\\n","\n");
        _curSkillDesLabel.text = result;
        _curSkillIconSprite.spriteName = spellStruct.IconName;
        _curSkillNameLabel.text = spellStruct._Name;
        // Cooldown and cast range are divided by 100 for display, so a CD of 1200 shows as 12.
        _curSkillCDLabel.text = string.Format("[00ff00]{0}[-]{1}",spellStruct.CD / 100,_GetTextName(20021));
        // The level label is hidden for level 0.
        if (skillLevel > 0)
        {
            _curSkillLevelLabel.enabled = true;
            _curSkillLevelLabel.text = string.Format(UICommon.GetTextName(15643), skillLevel);
        }
        else
        {
            _curSkillLevelLabel.enabled = false;
        }

        _curSkillCastRangLabel.text = string.Format("[00ff00]{0}[-]{1}", spellStruct.CastRang / 100, _GetTextName(20022));
    }

    /// <summary>
    /// Purchases are capped by the number of entries in the price list, and the next price is the
    /// entry at the current purchase count. With three prices, counts 0 to 2 pick a price, while
    /// count 3 shows notice 20038 instead.
    /// </summary>
    private void _OpenBuySkillPointPanel(GameObject go)
    {
        int count = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_SPELLPOINT_RECOVER).BuyCount;
        if (count >= ConstValue.BuySpellPointPrice.Value.Count)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(20038).Name);
            return;
        }

        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP);
        CommonTipStruct d = new CommonTipStruct();
        d.OnOk = OnSureCallBack;
        string text = string.Format(_GetTextName(20039), ConstValue.BuySpellPointPrice.Value[count], ConstValue.SPELLPOINT_MAX.Value, count);
        d.Content = text.Replace("\\n", "\n");
        AllWndInstance.Instance.ComTipIns.SetData(d);
    }


    /// <summary>
    /// Below the cap, zero points shows the buy button and a nonzero count hides it; in both cases
    /// the countdown to the next point is shown. At or above the cap, text 85 replaces the
    /// countdown. The zero branch leaves the caption and count visibility as they were.
    /// </summary>
    private void _SetSkillPoint()
    {
        if(_skillPoint != null)
        {
            _skillPoint.text = string.Format("{0}", _SkillPoint());
            if (_SkillPoint() < ConstValue.SPELLPOINT_MAX.Value)
            {
                if (_SkillPoint() == 0)
                {
                    _buySkilPointBtn.SetActive(true);
                }
                else
                {
                    _skillPointCaption.gameObject.SetActive(true);
                    _skillPoint.gameObject.SetActive(true);
                    _buySkilPointBtn.SetActive(false);
                    _skillPoint.text = string.Format("{0}", _SkillPoint());
                }
                // The returned value is split by 60 in _GetSubTime.
                int subTime = LocalPlayerControler.GetSpellPointCDTime();
                _skillPointState.text = string.Format("({0})", _GetSubTime(subTime));
            }
            else
            {
                _skillPointCaption.gameObject.SetActive(true);
                _buySkilPointBtn.SetActive(false);

                _skillPoint.gameObject.SetActive(true);
                _skillPoint.text = string.Format("{0}", _SkillPoint());
                _skillPointState.text = _GetTextName(85);
            }
        }
    }

    private void _BackBtnOnClick(GameObject go)
    {
        _GetController().GetParent().Back();
    }

    private void OnSureCallBack()
    {
    }
}
