/*
 * One skill slot showing an icon, a type marker, level text and an upgrade mark. The slot is drawn
 * from a second atlas until the local servant reaches LevelLimit. Init must run first to find the
 * child objects. LevelLimit must also be set before SpellData, because assigning SpellData renders
 * at once using the limit. A click plays a sound and passes the spell and its limit to
 * ShowSpellData.
 */
using UnityEngine;

public class UISkillSlot : MonoBehaviour
{
    public delegate void ShowDescription(SpellStruct3 data, int limitLv, bool delay = false);

    public UIAtlas NormalAtlas;
    public UIAtlas GreyAtlas;

    UISprite _skillIcon;
    UISprite _skillType;
    UILabel _skillLevel;

    GameObject _selected;
    GameObject _canUpMark;

    public ShowDescription ShowSpellData;

    int _levelLimit;
    public int LevelLimit { get { return _levelLimit; } set { _levelLimit = value; } }

    SpellStruct3 _spellData;
    public SpellStruct3 SpellData
    {
        get { return _spellData; }
        set { _spellData = value; SetData(value); }
    }

    public void Init()
    {
        _skillIcon = transform.Find("Icon").GetComponent<UISprite>();
        _skillType = transform.Find("Type").GetComponent<UISprite>();
        _skillLevel = transform.Find("Label").GetComponent<UILabel>();
        _selected = transform.Find("Selected").gameObject;
        _canUpMark = transform.Find("CanUpMark").gameObject;

        _selected.SetActive(false);
    }

    public bool IsSelected
    {
        get { return _selected.activeSelf; }
        set { _selected.SetActive(value); }
    }

    private void SetData(SpellStruct3 data)
    {
        int serLv = LocalPlayerControler.Instance.GetLocalServantLevel();
        int serLearnLv = AttributeControler.Instance.GetSkillLevel(LocalPlayerControler.Instance.LocalPlayer.GetMainHero(), data.ID);
        // A slot opens once the servant level reaches the limit: with a limit of 10, level 10
        // opens it and level 9 does not.
        var isOpened = LocalPlayerControler.Instance.GetLocalServantLevel() >= _levelLimit;

        _skillIcon.atlas = (isOpened) ? NormalAtlas : GreyAtlas;
        _skillType.atlas = (isOpened) ? NormalAtlas : GreyAtlas;
        _skillIcon.spriteName = data.IconName;
        // Type 100 selects one sprite name and every other type selects the other; type 1 hides
        // the marker entirely.
        _skillType.spriteName = (data.SkillType == 100) ? "BeiDong" : "ZhuDong";
        _skillType.gameObject.SetActive(!(data.SkillType == 1));

        _skillLevel.fontSize = (isOpened) ? 26 : 20;

        var spellSpoint = AllWndInstance.Instance.RoleBoardInstance.SpellSpoint() > 0;

        var canLevelUp = serLearnLv < serLv;
        
        // The upgrade mark needs all three conditions: an open slot, at least one spell point, and
        // a learned level below the servant level.
        _canUpMark.SetActive(isOpened && spellSpoint && canLevelUp);

        if (isOpened)
        {
            _skillLevel.text = string.Format(UICommon.GetTextName(15643), serLearnLv);
        }
        else
        {
            _skillLevel.text = string.Format("{0}级开启", _levelLimit);
        }
    }

    /// <summary>
    /// Does nothing, including the sound, when no ShowSpellData handler is set.
    /// </summary>
    private void OnClick()
    {
        if (ShowSpellData != null)
        {
            _PlaySelectSound();
            ShowSpellData(_spellData, _levelLimit);
        }
    }

    private void _PlaySelectSound()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[24], 150, 1);
    }
}
