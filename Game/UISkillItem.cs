/*
 * One row in the skill list. A click reports its SkillId, learned state and current spell level
 * through the ShowSkillInfo delegate, which the skill page assigns. The add icon is shown only for
 * open skills and runs the level-up checks: spell points first, then gold, then that the hero
 * level exceeds the spell level. The first failed check shows a notice and stops. On success the
 * row refreshes the detail view and replays the upgrade effect.
 */
using System;
using UnityEngine;

public class UISkillItem : UISkillBase
{
    public delegate void _ShowSkillInfo(uint skillId,bool isOpen,int skillLevel);

    private GameObject _addIconSprite;
    private GameObject _Effect_SkillUpgrade_New;
    public _ShowSkillInfo ShowSkillInfo;
    public uint SkillId;
    public UISkillItem()
        : base()
    {

    }
    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(_addIconSprite.gameObject).onClick = _LevelUpBtnOnClick;
        UIEventListener.Get(gameObject).onClick = _OnItemClick;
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

    public override void AddReference()
    {
        base.AddReference();

        _addIconSprite = transform.Find("AddIcon").gameObject;
        _Effect_SkillUpgrade_New = transform.Find("Effect_SkillUpgrade_New").gameObject;
    }
    public void Reflesh()
    {
        _Bind();
    }
    protected override void _Bind()
    {
        base._Bind();
        _SetDescriptionLabel();
        _SetAddIcon();
    }

    private void _SetAddIcon()
    {
        _addIconSprite.gameObject.SetActive(IsSkillOpen());
    }

    private void _SetDescriptionLabel()
    {
        UInt32 spellID = _getSpellID();
        SpellStruct3 depict = ViSealedDB<SpellStruct3>.Data(spellID);
    }

    private void _ShowNotEnoughWater()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(81));
    }

    private void _ShowNotEnoughSpellPoint()
    {
        cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
        AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, _GetTextName(73));
    }

    /// <summary>
    /// For the player, the base spell id from the item data is offset by the current spell level;
    /// for example, id 10300 at level 2 gives 10302.
    /// </summary>
    private UInt32 _getSpellID()
    {
        UInt32 spellID = (UInt32)_data.ID;
        if(_IsPlayer())
        {
            spellID += (uint)_GetCurrSpellLevel();
        }
        else
        {
            int curLevle = _GetCurrSpellLevel();

        }
        return spellID;
    }

    /// <summary>
    /// Rounds down to a multiple of 100, so 10302 gives 10300.
    /// </summary>
    private uint _GetBasicSpell(uint spellID)
    {
        return spellID / 100 * 100;
    }

    private void _LevelUpBtnOnClick(GameObject go)
    {
        if (!LocalPlayerControler.Instance.IsSpellPointEnoughForSkillUP())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(73).Name);
            return;
        }
        if (GetCoin() > Player.LocalPlayer.JinBi)
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(20035).Name);
            return;
        }
        // The spell level may not reach the hero level: a level 5 hero stops a spell at level 5.
        if (LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).Level <= _GetCurrSpellLevel())
        {
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice);
            AllWndInstance.Instance.TouchNoticeWndInstance.ShowMessage(string.Empty, ViSealedDB<UITextStruct>.Data(20020).Name);
            return;
        }
        // Refreshes the detail panel through the same path as a row click.
        _OnItemClick(null);
        var property = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
        // Turning the effect off and then on re-enables it even if it was already active.
        _Effect_SkillUpgrade_New.SetActive(false);
        _Effect_SkillUpgrade_New.SetActive(true);
    }

    private void _OnItemClick(GameObject go)
    {
        if(ShowSkillInfo != null)
        {
            ShowSkillInfo(SkillId, IsSkillOpen(),_GetCurrSpellLevel());
        }
    }
}
