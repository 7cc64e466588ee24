/*
 * Shows one skill slot of a hero: icon, name, level or unlock hint, background and the coin cost
 * to level up, all driven by whether the skill at _slot is learned. SetSlot must be called before
 * SetData or Show, because the slot feeds both the learned check and the level lookup. SetData
 * stores the id, spell data and rank requirement and then rebinds, and Show rebinds again with the
 * stored values. SkillItemLevelUpdateData is a separate holder for a hero id, skill id and
 * required level, and its equality compares the id only.
 */
using UnityEngine;

public class UISkillBase : BaseSubPanelComp
{
    private UISprite _skillIcon;
    private UILabel _skillLevel;
    private UISprite _itemBg;
    private UISprite _itemSelectBg;
    private GameObject _canUpMark;
    /// <summary>
    /// _useJinBi shows the coin price and _coinIcon is toggled with it; _coin keeps the last price
    /// shown, for GetCoin.
    /// </summary>
    private UILabel _useJinBi;
	private GameObject _coinIcon;
	private byte _slot;
    private int _coin;

    protected UILabel _NameLabel;

    private ViAsynCallback<ViReceiveDataNode, object> _SpellPropertyCallback = new ViAsynCallback<ViReceiveDataNode, object>();
    protected SpellStruct3 _data;
    protected ulong _id;

    /// <summary>
    /// Rank needed to unlock the skill; it picks the unlock hint text while the skill is not
    /// learned.
    /// </summary>
    protected int _needRank;

    public UISkillBase() : base()
    {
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
        _Bind();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();
        _skillIcon = transform.Find("Item/Icon").GetComponent<UISprite>();
        _skillLevel = transform.Find("Text/LevelLabel").GetComponent<UILabel>();
        _canUpMark = transform.Find("Item/CanUpMark").gameObject;
        _NameLabel = transform.Find("Text/NameLabel").GetComponent<UILabel>();
        _useJinBi = transform.Find("Coin/Label").GetComponent<UILabel>();
        _coinIcon = transform.Find("Coin/Icon").gameObject;

        // SelectBG and ItemBG are optional children.
        if (transform.Find("Back/SelectBG") != null)
        {
            // The selection highlight starts disabled; EnableItemSelectBG toggles it and does
            // nothing when it is absent.
            _itemSelectBg = transform.Find("Back/SelectBG").GetComponent<UISprite>();
            _itemSelectBg.enabled = false;
        }

        if (transform.Find("Back/ItemBG") != null)
        {
            _itemBg = transform.Find("Back/ItemBG").GetComponent<UISprite>();
        }
    }

    public virtual void SetData(ulong id, SpellStruct3 data, int needRank)
    {
        _id = id;
        _data = data;
        _needRank = needRank;
        _Bind();
    }

    /// <summary>
    /// _SetLevel also sets the coin cost, then icon, name and background follow; each step queries
    /// the learned state again.
    /// </summary>
    protected virtual void _Bind()
    {
        _SetLevel();
        _BindIcon();
        _SetNameLabel();
        _SetSkillBg();
    }

	/// <summary>
	/// 使用金币
	/// </summary>
	private void _SetUseJinBi(int level)
    {
        // A cost is shown only for a learned skill at a level above zero, priced from the
        // HeroLevelStruct row for that level. Otherwise the icon is hidden and the text cleared,
        // while _coin keeps its previous value.
        if (level > 0 && IsSkillOpen())
        {            
            _coinIcon.SetActive(true);
            _coin = GetPriceByLevel(level);
            _useJinBi.text = _coin.ToString();
        }
        else
        {            
            _coinIcon.SetActive(false);
            _useJinBi.text = string.Empty;
        }
	}

    private void _SetSkillBg()
    {
        if (_itemBg == null)
        {
            return;
        }
        if (IsSkillOpen())
        {
            _itemBg.spriteName = "ShuXingDi";
        }
        else
        {
            _itemBg.spriteName = "YeQianHui";
        }
    }

    /// <summary>
    /// 设置技能等级
    /// </summary>
    private void _SetLevel()
    {
        // _IsPlayer returns false, so the current level is used. A learned skill fills text 94
        // with the level. A locked skill turns the label red and shows text 307 with the fate
        // beast's name for the last spell slot, or the rank hint from _needRank for any other
        // slot.
        int level = _IsPlayer() ? _GetNextSpellLevel() : _GetCurrSpellLevel();
        if (IsSkillOpen())
        {
            _skillLevel.text = string.Format(_GetTextName(94), level);
        }
        else
        {
            HeroProperty la = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
            HeroStruct hs = ViSealedDB<HeroStruct>.GetData(la.TemplateId);
            _skillLevel.gameObject.SetActive(true);
            _skillLevel.color = Color.red;
            if (hs.Spells.Length - 1 == _slot)
            {
                _skillLevel.text = string.Format(_GetTextName(307), _GetTextName(hs.FateBeast.Beast.Data.NameID));
            }
            else
            {
                _skillLevel.text = _GetOpenSkillStr(_needRank);
            }
        }
        _SetUseJinBi(level);
    }

    private string _GetOpenSkillStr(int needRank)
    {
        // Ranks 1, 2, 5 and 8 map to texts 303 to 306; any other rank falls back to text 303.
        switch (needRank)
        {
            case 1:
                return _GetTextName(303);
            case 2:
                return _GetTextName(304);
            case 5:
                return _GetTextName(305);
            case 8:
                return _GetTextName(306);
        }
        return _GetTextName(303);
        
    }
 
 

    private int GetPriceByLevel(int level)
    {
        return ViSealedDB<HeroLevelStruct>.GetData(level).m_SkillLevelNeedJinbi;
    }

    public void EnableItemSelectBG(bool b)
    {
        if (_itemSelectBg == null)
        {
            return;
        }
        _itemSelectBg.enabled = b;
    }

    private void _BindIcon()
    {
        // Locked skills draw the same icon name from the gray version of the skill atlas.
        _skillIcon.atlas = IsSkillOpen() ? AtlasResourceManager.Instance.GetAtlas(AtlasEnum.Skill) : AtlasResourceManager.Instance.GetGrayAtlas(AtlasEnum.Skill);
        _skillIcon.spriteName = _data.IconName;
    }

    protected int _GetNextSpellLevel()
    {
        return _GetCurrSpellLevel() + 1;
    }

    protected int _GetCurrSpellLevel()
    {
        return LocalPlayerControler.Instance.GetSevantSpellLevel(_id, _slot);
    }

    protected int _GetColor()
    {
        return LocalPlayerControler.Instance.GetColorOfEnitity(_id);
    }

    protected int _GetRank()
    {
        return LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id).Rank;
    }

    protected virtual void _SetNameLabel()
    {
        _NameLabel.text = _data._Name.Trim();
        if (!IsSkillOpen())
        {
            // Locked names are gray at 150/255 (about 0.59) per channel; learned names are white.
            _NameLabel.color = new Color((float)150/255,(float)150/255,(float)150/255);
        }
        else
        {
            _NameLabel.color = new Color(1f, 1f, 1f);
        }
    }

    protected virtual bool IsSkillOpen()
    {
        return LocalPlayerControler.GetServantIsLearn(_id, _slot);
    }

    protected bool _IsPlayer()
    {
        return false;
    }

    /// <summary>
    /// Rebinds on a spell data event, using the stored id, data and slot.
    /// </summary>
    private void _OnSpellUpdate(uint eventID, ViReceiveDataNode node, object old)
    {
        _Bind();
    }

    public void SetSlot(byte solt)
    {
        _slot = solt;
    }

    public byte GetSlot()
    {
        return _slot;
    }

    public int GetCoin()
    {
        return _coin;
    }
}

/// <summary>
/// Holds a hero id, a skill id, a required level and a separately set slot; Reflesh invokes
/// OnReflesh when a handler is attached.
/// </summary>
public class SkillItemLevelUpdateData
{
    ulong _id;
    uint _skillID;
    int _requireLevel;
    byte _slot;
    public UIDelegate.Dele OnReflesh;

    public void Init(ulong id, uint skillID, int requireLevel)
    {
        _id = id;
        _skillID = skillID;
        _requireLevel = requireLevel;
    }

    public void Reflesh()
    {
        if (OnReflesh != null)
        {
            OnReflesh();
        }
    }

    public ulong ID { get { return _id; } }

    public uint SkillID { get { return _skillID; } }

    public int RequireLevel { get { return _requireLevel; } }

    /// <summary>
    /// Two instances are equal when their ids match, whatever their skill id, level or slot; any
    /// other object, including null, is unequal.
    /// </summary>
    public override bool Equals(object other)
    {
        if (!(other is SkillItemLevelUpdateData))
        {
            return false;
        }

        SkillItemLevelUpdateData lhs = (SkillItemLevelUpdateData)other;

        return _id == lhs.ID;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

	public void SetSlot(byte solt)
	{
        _slot = solt;
    }

    public byte GetSlot()
    {
        return _slot;
    }

    public static bool operator ==(SkillItemLevelUpdateData lhs, SkillItemLevelUpdateData rhs)
    {
        // A null operand is equal only to another null.
        if (object.ReferenceEquals(lhs, rhs))
        {
            return true;
        }
        if (object.ReferenceEquals(lhs, null) || object.ReferenceEquals(rhs, null))
        {
            return false;
        }
        // Same rule as Equals: only the id is compared.
        return lhs.ID == rhs.ID;
    }

    public static bool operator !=(SkillItemLevelUpdateData lhs, SkillItemLevelUpdateData rhs)
    {
        return !(lhs == rhs);
    }
}
