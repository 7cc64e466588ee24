/*
 * Holds a partner's display data in MateCommonInfo and draws one list entry for it with
 * UIMateItem. The constructor takes the identity, type, quality, name, prefab and icon. Level,
 * power, fragments, lock, follow and the other stats keep default values until their Set methods
 * are called. Assigning UIMateItem.MateInfo stores the info and redraws the entry at once, and an
 * entry whose ID equals the local player's ID is drawn as the player. Clicking an entry hands its
 * info and the item to ShowLeftInfo, so the list's owner decides what to show.
 */
using UnityEngine;

/// <summary>
/// Exposes read-only properties with separate setters; the setters only assign fields, so no view
/// redraws until it is given the object again.
/// </summary>
public class MateCommonInfo
{
    private ulong _iD;
    private int _templateID;
    private int _type;
    private int _elementType;
    private int _level;
    private int _star;
    private int _power;
    private int _quality;
    private int _attack;
    private int _defense;
    private int _blood;
    private int _frag;
    private int _needFrag;
    private int _needWater;
    private bool _follow;
    private bool _locked;
    private string _iCon;
    private string _fragIcon;
    private string _name;
    private string _prefab;

    public MateCommonInfo(ulong _ID, int _Template, int _Type, int _Quality, string _Name, string _Prefab, string _Icon)
    {
        _iD = _ID;
        _templateID = _Template;
        _type = _Type;
        _quality = _Quality;
        _name = _Name;
        _iCon = _Icon;
        _prefab = _Prefab;
    }

    public ulong ID { get { return _iD; } }
    public int TemplateID { get { return _templateID; } }
    public int Type { get { return _type; } }
    public int ElementType { get { return _elementType; } }
    public int Level { get { return _level; } }
    public int Star { get { return _star; } }
    public int Power { get { return _power; } }
    public int Quality { get { return _quality; } }
    public int Attack { get { return _attack; } }
    public int Defense { get { return _defense; } }
    public int Blood { get { return _blood; } }
    public int Frag { get { return _frag; } }
	public int Needfrag { get { return _needFrag; } }
	public int NeedWater { get { return _needWater; } }
    public bool Follow { get { return _follow; } }
    public bool Locked { get { return _locked; } }
    public string Icon { get { return _iCon; } }
    public string FragIcon { get { return _fragIcon; } }
    public string Name { get { return _name; } }
    public string Prefab { get { return _prefab; } }

    public void SetLevel(int _Level)
    {
        _level = _Level;
    }

    public void SetPower(int _Power)
    {
        _power = _Power;
    }

    public void SetAtk(int _Atk)
    {
        _attack = _Atk;
    }

    public void SetDefense(int _Dfs)
    {
        _defense = _Dfs;
    }

    public void SetBlood(int _Blood)
    {
        _blood = _Blood;
    }

    public void SetStar(int _Star)
    {
        _star = _Star;
    }

    /// <summary>
    /// Owned and needed counts are set together; the views compare them to choose between the
    /// combine button and the not-combinable mark, and to fill the sliders.
    /// </summary>
    public void SetFrag(int _Frag, int _NeedFrag)
    {
        _frag = _Frag;
		_needFrag = _NeedFrag;
    }

    public void SetFollow(bool _Follow)
    {
        _follow = _Follow;
    }

    public void SetLocked(bool _Lock)
    {
        _locked = _Lock;
    }

    public void SetFragIcon(string _Icon)
    {
        _fragIcon = _Icon;
    }

    public void SetElementType(int type)
    {
        _elementType = type;
    }
}

public class UIMateItem : MonoBehaviour
{
    UISprite _iconSprite;
    UISprite _qualitySprite;
    UISprite _bgSprite;
    UISprite _typeIcon;
    UISprite _followBg;
    UILabel _nameLabel;
    UILabel _powerLabel;
    UILabel _levelLabel;
    UILabel _fragLab;
    UISlider _fragSlider;
    GameObject _powerObj;
    UILabel _followLab;

    GameObject _followBtn;
    GameObject _selected;
    GameObject _gou;
    GameObject _suo;
    GameObject _unCombin;
    GameObject _canOprate;

    UILabel _combinLab;
    GameObject _combinBtn;

    MateCommonInfo _mInfo;

    public UIAtlas NormalAtlas;
    public UIAtlas GrayAtlas;

    bool _isBattle = false;
    bool _seleted = false;
    bool _isLock = false;
    int _tag = 0;

    public delegate void ShowMateInfo(MateCommonInfo info, UIMateItem item);
    public ShowMateInfo ShowLeftInfo;

    /// <summary>
    /// The setter redraws through SetData, so assigning the same object again after changing its
    /// fields refreshes the entry.
    /// </summary>
    public MateCommonInfo MateInfo { get { return _mInfo; } set { _mInfo = value; SetData(value); } }

    public bool IsBattle { get { return _isBattle; } set { _isBattle = value; } }

    /// <summary>
    /// Writing IsSelected shows or hides the selection background and the tick object together.
    /// </summary>
    public bool IsSelected
    {
        get { return _seleted; }
        set
        {
            _seleted = value;
            _selected.SetActive(value);
            _gou.SetActive(value);
        }
    }

    public bool IsLock { get { return _isLock; } set { _isLock = value; _suo.SetActive(value); } }

    /// <summary>
    /// Optional children are cached only when present, so one script serves item prefabs with or
    /// without the fragment, follow, combine, selection and lock widgets; the tick and lock objects
    /// start hidden.
    /// </summary>
    void Awake()
    {
        _iconSprite = transform.Find("Icon").GetComponent<UISprite>();
        _typeIcon = transform.Find("Mark").GetComponent<UISprite>();
        _bgSprite = transform.Find("ItemBG").GetComponent<UISprite>();
        _qualitySprite = transform.Find("QualityBG").GetComponent<UISprite>();
        _nameLabel = transform.Find("LabName").GetComponent<UILabel>();
        _powerLabel = transform.Find("Power/Power").GetComponent<UILabel>();
        _levelLabel = transform.Find("LabLv").GetComponent<UILabel>();
        _powerObj = transform.Find("Power").gameObject;

        if (transform.Find("WeiHeCheng") != null)
        {
            _unCombin = transform.Find("WeiHeCheng").gameObject;
        }
        if (transform.Find("TipPoint") != null)
        {
            _canOprate = transform.Find("TipPoint").gameObject;
        }
        if (transform.Find("FragCnt") != null)
        {
            _fragSlider = transform.Find("FragCnt").GetComponent<UISlider>();
            _fragLab = transform.Find("FragCnt/Label").GetComponent<UILabel>();
        }

        if (transform.FindChild("FollowBtn") != null)
        {
            _followBtn = transform.FindChild("FollowBtn").gameObject;
            _followLab = transform.Find("FollowBtn/Label").GetComponent<UILabel>();
            _followBg = transform.FindChild("FollowBtn/Background").GetComponent<UISprite>();
        }
        if (transform.FindChild("CombinBtn") != null)
        {
            _combinBtn = transform.FindChild("CombinBtn").gameObject;
            _combinLab = transform.Find("CombinBtn/Label").GetComponent<UILabel>();
        }


        if (transform.FindChild("SelectedBg") != null)
        {
            _selected = transform.FindChild("SelectedBg").gameObject;
        }
        if (transform.FindChild("gou") != null)
        {
            _gou = transform.FindChild("gou").gameObject;
            _gou.SetActive(false);
        }
        if (transform.FindChild("suo") != null)
        {
            _suo = transform.FindChild("suo").gameObject;
            _suo.SetActive(false);
        }
        if (_followBtn != null)
        {
            UIEventListener.Get(_followBtn).onClick = _Follow;
        }

        if (_combinBtn != null)
        {
            UIEventListener.Get(_combinBtn).onClick = _ComBin;
        }
    }

    /// <summary>
    /// Draws the local player's own entry with the avatar icon, the local servant level, the
    /// player's name and a power of 0, and hides the partner-only widgets. The tip point then shows
    /// whether the role board reports something that can be equipped.
    /// </summary>
    void _SetData(MateCommonInfo info)
    {
        _iconSprite.atlas = NormalAtlas;
        _SetRoleIcon();
        _levelLabel.text = string.Format(UICommon.GetTextName(15643), LocalPlayerControler.Instance.GetLocalServantLevel());
        _nameLabel.text = Player.LocalPlayer.Name;
        _powerLabel.text = string.Format("{0}", 0);
        _powerObj.gameObject.SetActive(true);
        _followBtn.gameObject.SetActive(false);
        _fragSlider.gameObject.SetActive(false);
        _unCombin.SetActive(false);
        _combinBtn.SetActive(false);
        _typeIcon.gameObject.SetActive(false);

        _canOprate.gameObject.SetActive(false);

        bool itemNeedZhuangbei = AllWndInstance.Instance.RoleBoardInstance.CanArm();
        _canOprate.SetActive(itemNeedZhuangbei);
    }

    /// <summary>
    /// Looks up the avatar config by the player's avatar value and uses its icon, falling back to
    /// the TouXiang sprite when that icon is null or empty.
    /// </summary>
    void _SetRoleIcon()
    {
        var struc = ViSealedDB<PlayerConfigStruct>.GetData(Player.LocalPlayer.Property.Avartar.Value);
        string name = struc.icon;
        if (string.IsNullOrEmpty(name))
            _iconSprite.spriteName = "TouXiang";
        else
            _iconSprite.spriteName = name;

    }

    /// <summary>
    /// Player entries branch off to _SetData. For partners, a locked one gets the grey atlas,
    /// hidden power and follow widgets, and a fragment bar.
    /// </summary>
    void SetData(MateCommonInfo info)
    {
        if (info.ID == Player.LocalPlayer.ID)
        {
            _SetData(info);
            return;
        }
        _iconSprite.atlas = info.Locked ? GrayAtlas : NormalAtlas;
        _iconSprite.spriteName = info.Icon;
        _typeIcon.gameObject.SetActive(true);

        _powerLabel.text = string.Format("{0}", info.Power);
        _levelLabel.text = string.Format(UICommon.GetTextName(15643), info.Level == 0 ? 1 : info.Level);
        _powerObj.SetActive(!info.Locked);
        if (_followBtn != null)
        {
            _followBtn.SetActive(!info.Locked);
        }
        if (_fragSlider != null)
        {
            _fragSlider.gameObject.SetActive(info.Locked);
            if (info.Locked)
            {
                // Uses the same clamped ratio as the detail panel: 4 of 10 gives 0.4, 15 of 10
                // gives 1, and at 0 the foreground is hidden.
                _fragSlider.value = info.Frag > info.Needfrag ? 1f : (float)info.Frag / (float)info.Needfrag;
                GameObject fore = _fragSlider.transform.FindChild("foreground").gameObject;
                fore.SetActive(_fragSlider.value > 0f);
                _fragLab.text = string.Format("{0}/{1}", info.Frag, info.Needfrag);
            }
            // For a locked partner exactly one of these shows: Frag 9 with Needfrag 10 shows the
            // not-combinable mark, while 10 with 10 shows the combine button. Both are hidden once
            // the partner is unlocked.
            _unCombin.SetActive(info.Locked && info.Frag < info.Needfrag);
            _combinBtn.SetActive(info.Locked && !(info.Frag < info.Needfrag));
        }

        if (_canOprate != null)
        {
            bool itemNeedZhuangbei = LocalPlayerControler.Instance.IsEnableOperate(info);
            _canOprate.SetActive(itemNeedZhuangbei);
        }

        if (_followBtn != null)
        {
            _followBtn.SetActive(!info.Locked);
            if (!info.Locked)
            {
                // A followed partner shows the cancel text at font size 26 with the second button
                // sprite; otherwise the follow text shows at size 30 with the first sprite.
                _followLab.text = info.Follow ? "取消跟随" : "跟随";
                _followLab.fontSize = info.Follow ? 26 : 30;
                _followBg.spriteName = info.Follow ? "FangAnNiu2" : "FangAnNiu1";
            }
        }

        // Redrawing clears the selection background but leaves the tick alone, so set IsSelected
        // again after assigning MateInfo if the entry should stay selected.
        if (_selected != null)
        {
            _selected.SetActive(false);
        }

        // The quality frame is hidden for every partner, and unlocked partners also get its sprite
        // name cleared.
        _qualitySprite.gameObject.SetActive(false);
        if (!info.Locked)
        {
            _qualitySprite.spriteName = string.Empty;
        }
    }

    /// <summary>
    /// NGUI sends OnClick to the clicked object. When a listener is set, this plays the select
    /// sound and passes this entry's info and the item itself to ShowLeftInfo.
    /// </summary>
    void OnClick()
    {
        if (_IsPlayer())
        {
        }
        if (ShowLeftInfo != null)
        {
            _PlaySelectSound();
            ShowLeftInfo.Invoke(_mInfo, this);
        }
    }

    /// <summary>
    /// Only unlocked partners play the select sound; locked entries click silently.
    /// </summary>
    void _PlaySelectSound()
    {
        if (!_mInfo.Locked)
        {
            SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)SoundDefine.SOUND_FUNCITON], 150, 1);
        }
    }

    void _Follow(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
    }

    /// <summary>
    /// Sends the combine request with no fragment check here, because this button only shows when
    /// Frag is at least Needfrag. It then plays the click and a second UI sound.
    /// </summary>
    void _ComBin(GameObject go)
    {
        PlayerClientCellInvoker.CombineServant(LocalPlayerControler.Instance.LocalPlayer, _mInfo.TemplateID);
        SoundManager.Instance.PlayButtonClickSound();
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNames[(int)SoundDefine.SOUND_JINBAOXIANGZI], 150, 1);
    }

    /// <summary>
    /// Clones the icon child as a new scene-root object, activates it and destroys it 0.3 seconds
    /// later, so the caller has that long to use it.
    /// </summary>
    public GameObject GetFlyItem()
    {
        GameObject go = Instantiate(transform.Find("Icon").gameObject) as GameObject;
        go.SetActive(true);
        Destroy(go, 0.3f);
        return go;
    }

    /// <summary>
    /// True for the entry that stands for the local player, matched by ID in the same way as in
    /// SetData.
    /// </summary>
    bool _IsPlayer()
    {
        return _mInfo.ID == Player.LocalPlayer.ID;
    }
}
