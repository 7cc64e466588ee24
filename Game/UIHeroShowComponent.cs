/*
 * Shows one hero's detail card. SetData loads the hero model, then either fills the panel right
 * away or first plays a card reveal that waits for a background click. _Init activates the root
 * and model, fills hero info, talent bars, skills and the rank sprite, then wires the confirm,
 * model click and drag handlers. The card sequence runs through delayed calls by method name: step
 * 1 on SetData, step 2 one second later, and step 3 plus a delayed _Init after a background click.
 * Skill icons carry their data through UIBindData, so one shared click handler can show whichever
 * skill was chosen.
 */
using UnityEngine;
using System.Collections.Generic;
using HayUtil;

public class UIHeroShowComponent : BaseSubPanelComp
{
    public GameObject cardAppearEffect;
    public GameObject cardMaintainEffect;
    public GameObject cardDisappearEffect;

    public GameObject bg;
    public GameObject root;

    public GameObject _left;
    public UILabel _heroName;
    public UISprite _heroClass;
    public UISprite _heroElement;
    public GameObject _heroStars;
    public GameObject _heroLife;
    public GameObject _heroPhy;
    public GameObject _heroMag;
    public GameObject _heroFuZhu;
    public GameObject _heroDif;


    public GameObject _right;
    public UILabel _skill;
    public GameObject[] _skillIcons;
    public GameObject _selectedSign;
    public UILabel _skillName;
    public UILabel _skillDescription;

    public UISprite _ziZhi;

    public GameObject _confirmBtn;

    public GameObject _heroBtn;
    private ReHero _heroData;
    private GameObject _heroModel;
    private GameObject _fsmGo;

    private bool _showCard;

    /// <summary>
    /// Materials of the appear and disappear card effects, looked up in AddReference and given the
    /// hero's card texture in SetData.
    /// </summary>
    private Material _cardAppertEffectMat;
    private Material _cardDisappearEffectMat;

    void OnDestroy()
    {
        _cardAppertEffectMat = null;
        _cardDisappearEffectMat = null;
    }
    public override void Show()
    {
        base.Show();

        UICommon.SetLabFormate(this.gameObject);
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void AddReference()
    {
        base.AddReference();

        // Takes the first material of each card plane; SetData with showCard true uses these, so
        // AddReference must already have run.
        _cardAppertEffectMat = cardAppearEffect.transform.Find("Effect_Model_plane01/Effect_Model_plane02").GetComponent<MeshRenderer>().materials[0];
        _cardDisappearEffectMat = cardDisappearEffect.transform.Find("Effect_Model_plane01/Effect_Model_plane02").GetComponent<MeshRenderer>().materials[0];
    }

    public override void AddEventListener()
    {
        base.AddEventListener();

        UIEventListener.Get(bg).onClick = _BgOnClick;
    }

    public override void RemoveEventListener()
    {
        base.RemoveEventListener();
    }

    public void SetData(ReHero heroData, bool showCard = false)
    {
        _heroData = heroData;
        _showCard = showCard;

        // _ShowHeroModel loads the model but leaves it hidden; _Init is what shows it.
        _ShowHeroModel();
        if (!showCard)
        {
            _Init();
        }
        else
        {
            _cardAppertEffectMat.mainTexture = ResourceMoudle.LoadAsset<Texture2D>(SysInfosVars.GetPNGFileName(heroData.Hero.CardPainting),ResType.T_UIDynamicTexture);
            // Both card materials share one texture, so the card looks the same when it appears
            // and when it disappears.
            _cardDisappearEffectMat.mainTexture = _cardAppertEffectMat.mainTexture;

            _CardEffectStep1();
            // Invoke calls by method name, so renaming _CardEffectStep2 or _Init breaks the
            // sequence without a compile error.
            Invoke("_CardEffectStep2", 1.0f);
        }
    }

    private void _CardEffectStep1()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_e_zhanghaoshengji, 150, 1f);
        cardAppearEffect.SetActive(true);
        cardMaintainEffect.SetActive(false);
        cardDisappearEffect.SetActive(false);
    }

    private void _CardEffectStep2()
    {
        cardMaintainEffect.SetActive(true);
    }

    private void _CardEffectStep3()
    {
        SoundManager.Instance.PlayUISound(CommonResourceName.UISoundNameIndicator.UISound_UI_Drop, 150, 1f);
        cardAppearEffect.SetActive(false);
        cardMaintainEffect.SetActive(false);
        cardDisappearEffect.SetActive(true);
    }

    private void _BgOnClick(GameObject go)
    {
        // Background clicks only matter in card mode. The pending step 2 is cancelled so it cannot
        // turn the maintain effect back on after step 3 hides it.
        if (_showCard)
        {
            CancelInvoke("_CardEffectStep2");
            _CardEffectStep3();
            // _Init waits 0.7 seconds so the disappear effect plays before the panel content
            // shows.
            Invoke("_Init", 0.7f);
        }
    }

    /// <summary>
    /// _heroModel is checked for null here, since _ShowHeroModel can return without a
    /// model.
    /// </summary>
    private void _Init()
    {
        root.SetActive(true);
        if (_heroModel != null)
        {
            _heroModel.SetActive(true);
        }
        if (_fsmGo != null)
        {
            _fsmGo.SetActive(true);
        }

        _SetHeroInfo();
        _SetSkillInfo();
        _SetInfo();

        // Handlers are assigned, not added, so running _Init again still leaves one handler each.
        UIEventListener.Get(_confirmBtn).onClick = _ConfirmBtnOnClick;
        UIEventListener.Get(_heroBtn).onClick = _HeroOnClick;
        UIEventListener.Get(_heroBtn).onDrag = _HeroOnDrag;
    }

    private void _SetHeroInfo()
    {
        // The name is wrapped in a colour tag chosen by rank and closed with [-].
        _heroName.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(_heroData.StarUpData.Rank, SystemType.item), _GetTextName(_heroData.Hero.NameID));
        _heroClass.spriteName = UICommon.GetHeroClassSprNameByType((HeroStruct.DefinitionTypeEnum)_heroData.Hero.DefinitionType);
        _heroElement.spriteName = UICommon.GetHeroElementSpr(_heroData.Hero.ElementType);

        _SetStars(UnityAssisstant.GetChildren(_heroStars,"Star"),_heroData.StarUpData.StarNum,_heroData.StarUpData.Rank);
         
        AttributeList baseAttrList = _heroData.BaseAttrList;

        this.GetElement<UILabel>(_heroLife, "Label").text = _GetTextName(90050150);// 生命天赋
        // Each bar is filled by the talent divided by 15000; for example, a talent of 7500 fills
        // half the bar.
        this.GetElement<UISprite>(_heroLife,"Foreground").fillAmount = baseAttrList.Get(PropertyIndex.MaxHPTelent)/15000f ;

        this.GetElement<UILabel>(_heroPhy, "Label").text = _GetTextName(90050170);
        this.GetElement<UISprite>(_heroPhy,"Foreground").fillAmount = baseAttrList.Get(PropertyIndex.PhyAtkTelent)/15000f ;

        this.GetElement<UILabel>(_heroMag, "Label").text = _GetTextName(90050190);
        this.GetElement<UISprite>(_heroMag,"Foreground").fillAmount = baseAttrList.Get(PropertyIndex.MagAtkTelent)/15000f ;

        this.GetElement<UILabel>(_heroFuZhu, "Label").text = _GetTextName(90050210);
        this.GetElement<UISprite>(_heroFuZhu,"Foreground").fillAmount = baseAttrList.Get(PropertyIndex.PhyDefTelent)/15000f ;

        this.GetElement<UILabel>(_heroDif, "Label").text = _GetTextName(90050230);
        this.GetElement<UISprite>(_heroDif,"Foreground").fillAmount = baseAttrList.Get(PropertyIndex.MagDefTelent)/15000f ;
    }

    private void _SetSkillInfo()
    {
        _skill.text = _GetTextName(627);

        int skillIconsCount = _skillIcons.Length;

        // The last icon starts hidden and only shows again if the loop finds skill data for its
        // slot.
        _skillIcons[skillIconsCount - 1].SetActive(false);

        for (int i = 0; i < skillIconsCount; i++)
        {
            HeroSkillData skill_data;
            // Icon 0 takes battle slot 5 and every other icon takes the slot equal to its index;
            // for example, four icons map to slots 5, 1, 2 and 3.
            if (i == 0)
            {
                skill_data = GetSkillData(5);
            }
            else
            {
                skill_data = GetSkillData(i);
            }

            if (skill_data == null)
            {
                HayUtil.Debug.Log("_SetSkillInfo,skill_data == null,i:" + i);
                // Icons without data keep their previous state, apart from the last one hidden
                // above.
                continue;
            }

            GameObject n_SkillIcon = _skillIcons[i];
            n_SkillIcon.SetActive(true);
            UISprite sp = this.GetElement<UISprite>(n_SkillIcon,"Sprite");
            sp.spriteName = skill_data.Icon;

            UIEventListener.Get(n_SkillIcon).onClick = _SkillOnClick;
            UIBindData.AddData(n_SkillIcon, skill_data);
        }
        // Selects the first icon by default; if it has no bound data, the handler logs and
        // returns.
        _SkillOnClick(_skillIcons[0]);
    }

    /// <summary>
    /// Scans all skill records in order and returns the first one matching both the slot and this
    /// hero, or null when none matches.
    /// </summary>
    private HeroSkillData GetSkillData(int battle_slot)
    {
        int heroId = _heroData.Hero.ID;

        List<HeroSkillData> skill_data_list = ViSealedXMLHashDB<HeroSkillData, HeroSkillDataCollect>.Datas;
        for (int i = 0; i < skill_data_list.Count; i++)
        {
            HeroSkillData sd = skill_data_list[i];
            if (sd.BattleSlot == battle_slot && sd.HeroID == heroId)
            {
                return sd;
            }
        }
        return null;
    }

    private void _SetInfo()
    {
        _ziZhi.spriteName = UICommon.GetHeroRankTextureName(_heroData.Hero.HeroRankText);
    }


    void _SetStars(List<GameObject> stars, int star, int rank)
    {
        for (int i = 0; i < stars.Count; i++)
        {
            // The first star entries use the rank's star sprite and the rest use HuiXing; for
            // example, star 3 out of five entries gives three ranked and two HuiXing.
            if (i < star)
            {
                stars[i].GetComponent<UISprite>().spriteName = UICommon.GetStarName(rank);
            }
            else
            {
                stars[i].GetComponent<UISprite>().spriteName = "HuiXing";
            }
        }
    }

    private void _SkillOnClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        HeroSkillData skill_data = (HeroSkillData)UIBindData.GetData(go);

        if (skill_data == null)
        {
            HayUtil.Debug.Log("_SkillOnClick,skill_data == null,name:" + go.name);
            return;
        }

        // Moves the selection marker onto the clicked icon with a small fixed offset.
        _selectedSign.transform.localPosition = go.transform.localPosition + new Vector3(1f, 2f);

        _skillName.text = UICommon.GetTextName(skill_data.SKillName);

        _skillDescription.text = UICommon.GetTextName(skill_data.Describe);
    }

    /// <summary>
    /// 返回带百分号的百分比,保留一位小数
    /// </summary>
    List<string> _GetSkillDmgValue(SpellStruct3 spellStruct, int skillLevel)
    {
        // Each damage effect adds five strings in this order: effect damage value, effect bonus
        // percent, buff damage value, buff bonus percent and buff life time.
        List<string> skillDmgValue = new List<string>();

        float lvFactor = 0.01f;

        for (int j = 0; j < spellStruct.Effects.Length; j++)
        {
            SpellStruct3.DamageEffect dmgEffect = spellStruct.Effects[j];
            skillDmgValue.Add(AttributeDicManager.Instance().GetAttValue(dmgEffect.DmgType, (int)(dmgEffect.DmgValue + (skillLevel - 1) * dmgEffect.DmgVA * lvFactor)));

            // Level scaling adds (level − 1) × VA × 0.01 to the base, then scales the sum by 0.01
            // and cuts it to one decimal. For example, DmgAddValue 500, DmgAddVA 100 and level 3
            // give (500 + 2) × 0.01 = 5.02, formatted as 5.0, parsed to 5 and shown as 5%.
            float aaa = float.Parse(((dmgEffect.DmgAddValue + (skillLevel - 1) * dmgEffect.DmgAddVA * lvFactor) * lvFactor).ToString("#0.0"));
            skillDmgValue.Add(string.Format("{0}%", aaa));

            BuffStruct3 buff = ViSealedDB<BuffStruct3>.Data(dmgEffect.BuffID);
            skillDmgValue.Add(AttributeDicManager.Instance().GetAttValue(buff.DmgType, (int)(buff.DmgValue + (skillLevel - 1) * buff.DmgVA * lvFactor)));

            float debuffv = float.Parse(((buff.DmgAddValue + (skillLevel - 1) * buff.DmgAddVA * lvFactor) * lvFactor).ToString("#0.0"));

            skillDmgValue.Add(string.Format("{0}%", debuffv));
            skillDmgValue.Add(float.Parse(((buff.LifeTime + (skillLevel - 1) * buff.LifeTimeAdd * lvFactor) * lvFactor).ToString("#0.0")).ToString());
        }

        return skillDmgValue;
    }
    public void _ConfirmBtnOnClick(GameObject go)
    {
        SoundManager.Instance.PlayBtnScrollCloseSound();
        // Without a parent the resident window is destroyed; otherwise control goes back to the
        // parent controller through Back.
        if (AllWndInstance.Instance.HeroShowWndInstance.GetParent() == null)
        {
            cWndManager.Instance.OutCallDestoryResidentWnd(WndModuleDefine.WNDMODULE.WND_HeroShow, true);
        }
        else
        {
            _GetController().GetParent().Back();
        }
    }

    void _ShowHeroModel()
    {
        // Returns early with _heroModel null when loading fails, which is why _Init and
        // _HeroOnDrag check it.
        _heroModel = ResourceMoudle.LoadGameObject(_heroData.Hero.PrefabName, UICommon.QueryUIShowModeResType(_heroData.Hero.PrefabName));

        if (_heroModel == null)
        {
            return;
        }

        _fsmGo = UICommon.LoadFsm((uint)_heroData.Hero.ID, _heroModel);

        // The model and the optional FSM object are parented under the hero button, which receives
        // the click and drag handlers set in _Init.
        _heroModel.transform.parent = _heroBtn.transform;
        if (_fsmGo != null)
        {
            _fsmGo.transform.parent = _heroBtn.transform;
        }

        // Puts every object in the model hierarchy on this panel's layer.
        SeLayerRecursively(_heroModel.gameObject, gameObject.layer);

        _heroModel.gameObject.SetActive(true);

        if (_fsmGo != null)
        {
            _fsmGo.SetActive(false);
        }

        // Placed below the button origin, turned 180 degrees about Y and scaled by the hero's
        // UIScale, then hidden until _Init.
        _heroModel.transform.localPosition = new Vector3(0, -134, -0);
        _heroModel.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        _heroModel.transform.localScale = Vector3.one * _heroData.Hero.UIScale;
        _heroModel.SetActive(false);
    }

    /// <summary>
    /// Depth-first: sets the layer on obj, then on each child's whole subtree.
    /// </summary>
    void SeLayerRecursively(GameObject obj, int value)
    {
        obj.layer = value;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform t = obj.transform.GetChild(i);
            SeLayerRecursively(t.gameObject, value);
        }
    }

    void _HeroOnClick(GameObject go)
    {
        // Passes the FSM object, which stays null when none was loaded or the model failed to
        // load.
        UICommon.ClickUIPerfab(_fsmGo);
    }

    void _HeroOnDrag(GameObject go, Vector2 delta)
    {
        if (_heroModel == null)
        {
            return;
        }
        //横向拖拽
        if (delta.x < 0)
        {
            // Only the sign of delta.x matters: each drag event turns the model 6 degrees,
            // positive about Y for a leftward drag and negative for a rightward one.
            _heroModel.transform.Rotate(new Vector3(0, 6f, 0));
        }
        else if (delta.x > 0)
        {
            _heroModel.transform.Rotate(new Vector3(0, -6f, 0));
        }
    }
}
