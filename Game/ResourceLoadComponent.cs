/*
 * Drives the loading-screen panel, choosing one of three layouts when its references are bound: an
 * arena matchup, a mech-match matchup, or a solo screen with a random tip and background. Init
 * reads and clears a one-shot flag from the arena data, then from the seven-versus-seven data, so
 * the flag picks the layout only for the next load. Both matchup layouts fill four hero slots per
 * side and their star rows. Each frame, Update polls the GetResourceNessary delegate and copies
 * the returned fraction into the slider. FixedUpdate animates the trailing dots on the description
 * label.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ResourceLoadComponent : BaseSubPanelComp {

    /// <summary>
    /// Returns the load fraction the slider should show; ResourceLoadWnd supplies one that yields
    /// mCurrentProcessPercent / MaxProcessPercent.
    /// </summary>
    public delegate float GetRecourceLoad();

    /// <summary>
    /// Polled in every Update while it is non-null; set and cleared by the owning window's listener
    /// hooks.
    /// </summary>
    public GetRecourceLoad GetResourceNessary;

    /// <summary>
    /// Four slots per side, indexed in step with the hero lists; entries past the fourth are never
    /// drawn.
    /// </summary>
    public GameObject[] LeftMods = new GameObject[4];
    public GameObject[] RightMods = new GameObject[4];
    public GameObject[] LeftInfos = new GameObject[4];
    public GameObject[] RightInfos = new GameObject[4];
    public GameObject _pvp;
    public GameObject _pve;
    public UILabel _leftName;
    public UILabel _RightName;
    public UISprite _leftSprite;
    public UISprite _rightSprite;
    private string[] loadingIcon;

    private readonly string _texName = "LuoLiTouXiang";
    private readonly string _noTexName = "RenWuYingZi";
    private readonly int _starGap = 20;

    private float _targetValue = 0.0f;

    private float _MaxProgress = 760.0f;

    private float _totalTime = 2f;
    private float _time = 0;
    private float _loadingPointScale = 0;
    /// <summary>
    /// Dot-animation rate: the dot counter grows by this many units per second of elapsed time.
    /// </summary>
    private float _loadingTimeScale = 10;

    UILabel _descriptionLabel;
    UILabel _description2Label;
    UISlider _slider;
    UITexture _pveTex;

    public override void Show() {
        base.Show();
        // Resets the slider to empty each time the panel is shown, before any progress arrives.
        _time = 0;
        _SetProcess(0);
        cGameChiefDispatcher.Instance.SendStatisticData(eSendStatisticDataType.LoadingForEnterGame);
    }

    public override void Hide() {
        base.Hide();
    }

    public override void AddReference() {
        base.AddReference();
        Init();
    }

    public override void AddEventListener() {
        base.AddEventListener();
    }

    void Init() {
        // Both layouts start hidden so that only the branch taken below becomes visible.
        _pve.SetActive(false);
        _pvp.SetActive(false);
        loadingIcon = ConstValue.LoadingPic.Value.Split(',');

        // The flag is cleared as it is read, so a later load without it falls through to the solo
        // layout.
        if (UIDataMgr.Ins.ArenaDataNew.IsPvpLoading) {//是竞技场上车
            UIDataMgr.Ins.ArenaDataNew.IsPvpLoading = false;
            _SetPVP(UIDataMgr.Ins.ArenaDataNew.ShangZhenHeroIdList, UIDataMgr.Ins.ArenaDataNew.OthershangZhenHeroIdList, UIDataMgr.Ins.ArenaDataNew.CurArenaPlayer.Info.PlayerName, UIDataMgr.Ins.ArenaDataNew.CurArenaPlayer.Info.EquipedBadget);
        }
        else if (UIDataMgr.Ins.UISevenVSSevenDataMgr.IsSevenArenaLoading) {//是机甲比赛上车
            UIDataMgr.Ins.UISevenVSSevenDataMgr.IsSevenArenaLoading = false;
            var left = UIDataMgr.Ins.UISevenVSSevenDataMgr.SelfList;
            var right = UIDataMgr.Ins.UISevenVSSevenDataMgr.EnemyList;
            var temp = UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail;
            var playerName = temp.PlayerInfo.Info.PlayerName;
            // Re-reads the same battle detail; the name and badge level come from one player
            // record.
            temp = UIDataMgr.Ins.UISevenVSSevenDataMgr.SevenBattleDetail;
            var equipUpgradeLevel = temp.PlayerInfo.Info.EquipedBadget;
            _SetPVP(left,right,playerName, equipUpgradeLevel);
        }
        else {
            _pve.SetActive(true);
            _descriptionLabel = transform.Find("Pve/Desc/NameLabel").GetComponent<UILabel>();
            _slider = transform.Find("Pve/AnchorsBottom/Slider").GetComponent<UISlider>();
            _description2Label = transform.Find("Pve/AnchorsBottom/DescLabel2").GetComponent<UILabel>();
            // Index into the tip text table, drawn from a fixed range of tip ids.
            var randomTipIndex = ViRandom.Value(9998001,9998026);
            _description2Label.text = _GetTextName(randomTipIndex);///LoadingTips随机取值以9998001为基准建表
            _pveTex = GetElement<UITexture>(gameObject, "Pve/Background");
            // Scales the range by 100 and divides back down to get an icon index; the clamp keeps
            // it in range if the upper bound itself comes back, e.g. 3 icons, 300 / 100 = 3,
            // clamped to 2.
            int r = ViRandom.Value(0, loadingIcon.Length * 100) / 100;
            string x = loadingIcon[Mathf.Clamp(r, 0, loadingIcon.Length - 1)];
            UICommon.GetTextureByName(_pveTex,x, true, true);
        }
    }

    /// <summary>
    /// Binds the arena layout's label and slider, so the shared progress and dot code drives this
    /// layout instead of the solo one.
    /// </summary>
    private void _SetPVP(List<HeroProperty> left, List<HeroProperty> right, string name, int equipUpgradeLevel) {
        //加载竞技场界面
        _pvp.SetActive(true);
        GameObject p = GetGo(gameObject, "NewPvp/Loading");
        _descriptionLabel = GetElement<UILabel>(p, "text");
        _slider = GetElement<UISlider>(p, "Slider");
        FillContent(left, right, name, equipUpgradeLevel);
    }

    //填充
    void FillContent(List<HeroProperty> left, List<HeroProperty> right, string name, int equipUpgradeLevel) {
        _leftName.text = (string)Player.LocalPlayer.Property.PlayerName;
        _RightName.text = name;

        _leftSprite.spriteName = "HuiZhang_" + (Player.LocalPlayer.Property.DominateCommonProperty.UpgradeActiveLevel.Value + 1);
        _rightSprite.spriteName = "HuiZhang_" + (equipUpgradeLevel + 1);
        FillLeftItem(left);
        FillRightItem(right);
    }

    //填充左侧列表
    void FillLeftItem(List<HeroProperty> left) {
        int count = left.Count;
        if (count > 0) {
            for (int j = 0; j < 4; j++) {
                if (j >= count) {
                    GameObject s = GetGo(LeftInfos[j], "Stars");
                    for (int i = 0; i < s.transform.childCount; i++) {
                        GetGo(s, i.ToString()).GetComponent<UISprite>().spriteName = "HuiXing";
                    }
                    var w = GetElement<UILabel>(LeftInfos[j], "WeiShangZhen");
                    w.text = _GetTextName(393);///"尚未上阵";
                    w.gameObject.SetActive(true);
                    GetGo(LeftInfos[j], "Name").SetActive(false);
                    GetGo(LeftInfos[j], "Class").SetActive(false);
                    GetGo(LeftMods[j], "NotKong").SetActive(false);
                    GetGo(LeftMods[j], "Kong").SetActive(true);
                }
                else {
                    HeroProperty data = left[j];
                    //因为模版库内头像尺寸不匹配只能用战役表
                    HeroStruct p = ViSealedDB<HeroStruct>.Data(data.TemplateId);

                    // Uses the large variant of the hero's icon name (see ConvertIconName).
                    LeftMods[j].transform.Find("NotKong/Texture").GetComponent<UISprite>().spriteName = ConvertIconName(p.Icon);

                    GetGo(LeftInfos[j], "Class").SetActive(true);
                    ReHero hero;
                    UIDataMgr.Ins.HeroDataMgr.GetMyHeroInfo(p, out hero);
                    // Wraps the name in NGUI color markup; "[-]" ends the color started by the
                    // rank color prefix.
                    string e = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(hero.StarUpData.Rank, SystemType.item), _GetTextName(p.NameID));
                    var r = LeftInfos[j].transform.Find("Class").GetComponent<UISprite>();
                    r.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)p.DefinitionType);
                    string Type = UICommon.GetHeroElementSpr(p.ElementType);

                    FillInfo(LeftInfos[j], data.Star, e, Type);
                }
            }
        }
    }

    //填充右侧列表
    void FillRightItem(List<HeroProperty> right) {
        int count = right.Count;
        if (count > 0) {
            for (int j = 0; j < 4; j++) {
                if (j >= count) {
                    GameObject s = GetGo(RightInfos[j], "Stars");
                    for (int i = 0; i < s.transform.childCount; i++) {
                        GetGo(s, i.ToString()).GetComponent<UISprite>().spriteName = "HuiXing";
                    }
                    var w = GetElement<UILabel>(RightInfos[j], "WeiShangZhen");
                    w.text = _GetTextName(393);///"尚未上阵";
                    w.gameObject.SetActive(true);
                    GetGo(RightInfos[j], "Name").SetActive(false);
                    GetGo(RightInfos[j], "Class").SetActive(false);
                    GetGo(RightMods[j], "NotKong").SetActive(false);
                    GetGo(RightMods[j], "Kong").SetActive(true);
                }
                else {
                    HeroProperty data = right[j];
                    //因为模版库内头像尺寸不匹配只能用战役表
                    HeroStruct p = ViSealedDB<HeroStruct>.Data(data.TemplateId);
                    RightMods[j].transform.Find("NotKong/Texture").GetComponent<UISprite>().spriteName = ConvertIconName(p.Icon);
                    StarUp item = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData((int)data.Star);

                    string e = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(item.Rank, SystemType.item), _GetTextName(p.NameID));
                    var r = RightInfos[j].transform.Find("Class").GetComponent<UISprite>();
                    r.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)p.DefinitionType);
                    string Type = UICommon.GetHeroElementSpr(p.ElementType);

                    FillInfo(RightInfos[j], data.Star, e, Type);
                }
            }
        }
    }

    //填充
    void FillInfo(GameObject info, int starNum, string name, string jobName) {

        GetGo(info, "WeiShangZhen").SetActive(false);
        GetElement<UILabel>(info, "Name").text = name;
        GetGo(info, "Name").SetActive(true);
        info.transform.Find("Class/Element").GetComponent<UISprite>().spriteName = jobName;
        GameObject s = GetGo(info, "Stars");
        int count = s.transform.childCount;
        var d = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(starNum);
        for (int i = 0; i < count; i++) {
            if (d.StarNum > i) {
                GetGo(s, i.ToString()).GetComponent<UISprite>().spriteName = UICommon.GetStarName(d.Rank);
            }
            else {
                GetGo(s, i.ToString()).GetComponent<UISprite>().spriteName = "HuiXing";
            }
        }
    }

    /// <summary>
    /// Uses Time.deltaTime, which in FixedUpdate gives the fixed step, so the dot speed follows the
    /// physics step.
    /// </summary>
    private void FixedUpdate() {
        _updateDescriptionLabel();
    }

    /// <summary>
    /// The slider jumps straight to the target each frame; _targetValue keeps the last value if the
    /// delegate is cleared.
    /// </summary>
    void Update() {
        if (GetResourceNessary != null) {
            SetProgress(GetResourceNessary());
        }

        if (_slider != null) {
            _slider.value = _targetValue;
        }
    }
    private void _SetProcess(float value) {
        if (_slider != null) {
            _slider.value = value;
        }
    }
    /// <summary>
    /// Stores the value for the next Update; it does not touch the slider directly.
    /// </summary>
    public void SetProgress(float value) {
        _targetValue = value;
    }
    /// <summary>
    /// The counter runs from 0 to 4 and wraps past 4. The loop appends count + 1 dots, so the label
    /// cycles through one to five dots. For example, a counter of 2.3 gives count 2 and three " .
    /// ".
    /// </summary>
    private void _updateDescriptionLabel() {
        _loadingPointScale += Time.deltaTime * _loadingTimeScale;
        if (_loadingPointScale > 4)
            _loadingPointScale = 0;
        var loadingPointCount = (int)_loadingPointScale;
        var loadingText = _GetTextName(374);///"加载中";
        for (int i = 0; i <= loadingPointCount; i++) {
            loadingText += " . ";
        }
        if (_descriptionLabel != null)
            _descriptionLabel.text = loadingText;
    }

    /// <summary>
    /// Requires a bound label: the layout set by Init must have run first.
    /// </summary>
    public void SetLoadText(String text) {
        _descriptionLabel.text = text;
    }
    public void SetPveTex(string texName) {
    }

    /// <summary>
    /// Replaces every "S_" in the name, not only a leading one.
    /// </summary>
    private string ConvertIconName(string icon) {
        return icon.Replace("S_", "L_");
    }

    /// <summary>
    /// Drops cached UI references so they are not held after the panel is destroyed.
    /// </summary>
    void OnDestroy() {
        _pveTex = null;
        _descriptionLabel = null;
        _description2Label = null;
        _slider = null;
    }


}
