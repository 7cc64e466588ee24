/*
 * Drives one hero cell in the formation window's selection list. initData stores the hero and the
 * owning UIFormationComponent, then initView looks up the child widgets and shows the check mark
 * when the manager reports the hero as placed. InitHeadObj uses those widgets and the manager's
 * atlases, so it must run after initData. It builds the portrait and styles it by the window's
 * formationType: expedition shows an HP bar and greys dead heroes, seven-versus-seven greys heroes
 * already chosen, and other modes hide the HP bar. A click adds or removes the hero through the
 * manager, then refreshes the check mark.
 */
using UnityEngine;

public class UIFormationRoleCellComponent : MonoBehaviour
{
    public HeroProperty _data;

    private UIFormationComponent _cellManager;
    private UISprite _element;
    private UISprite _class;
    private GameObject _gou;
    private GameObject _hpBack;
    private UISprite _hpFront;
    private UISprite _sign;
    private UILabel _hp;

    private GameObject _roleHeadObj;

    /// <summary>
    /// 是否是天界角色
    /// </summary>
    public bool isFaery = false;

    /// <summary>
    /// isFaery is reset here, so a caller that wants the flag set must set it after initData.
    /// </summary>
    public void initData(HeroProperty data, UIFormationComponent manager)
    {
        isFaery = false;
        _data = data;
        _cellManager = manager;

        initView();
        // Assigning onClick with = replaces any earlier handler, so calling initData again on the
        // same cell does not stack click handlers.
        UIEventListener.Get(gameObject).onClick =
            new UIEventListener.VoidDelegate(OnCellClick);
    }

    public void InitHeadObj(HeroProperty data)
    {
        ReHero heroData;

        HeroStruct heroConfig = ViSealedDB<HeroStruct>.Data(data.TemplateId);
        UIDataMgr.Ins.HeroDataMgr.GetMyHeroInfo(heroConfig, out heroData);

        Transform go1 = transform.Find("P_UIRoleItemIcon");
        // The star count is forced to 0 in expedition mode and is the hero's own count in every
        // other mode; the existing P_UIRoleItemIcon child, or null when there is none, is handed
        // to the factory.
        Transform go3 =
            UIItemTempleteFactory.CreateItemTemplete(
                UICommon.GetConsumeItems(data.TemplateId, 102), Vector3.one * 0.88f,
                Vector3.zero, transform, heroData.StarUpData.Rank,
                AllWndInstance.Instance.FormationWndInstance.formationType ==
                IntercationType.BATTLE_EXPEDITION
                    ? 0
                    : heroData.StarUpData.StarNum, true, string.Empty, string.Empty,
                string.Format(UICommon.GetTextName(94), data.Level), string.Empty,
                go1 == null ? null : go1.gameObject, false).transform;
        go3.Find("Label").localPosition = new Vector3(0f, 67f, 0f);
        // The portrait's collider is disabled so it does not take the click meant for the cell's
        // own listener.
        go3.GetComponent<BoxCollider>().enabled = false;
        if (AllWndInstance.Instance.FormationWndInstance.formationType ==
            IntercationType.BATTLE_EXPEDITION)
        {
            _hpBack.SetActive(true);
            _hpFront.gameObject.SetActive(true);
            float hp = LocalPlayerControler.Instance.GetExpeditionHeroHp(
                data.TemplateId);
            // HP is treated as a percentage: 45 fills the bar to 0.45, and a value of 45.7 is
            // truncated and shows as 45%.
            _hpFront.fillAmount = hp / 100f;

            _hp.text = ((int)hp).ToString() + "%";
            // Both branches set every shader, frame, atlas and widget state, so a cell rebuilt
            // after the hero's HP changes does not keep the other look.
            if (hp == 0)
            {
                UIItemTempleteFactory.GetTexture(go3).shader =
                    Shader.Find("Unlit/Transparent Greyed");
                UIItemTempleteFactory.SetFrameGrey(go3.gameObject);
                var componentsInChildren =
                    UIItemTempleteFactory.GetCorners(go3.gameObject);
                for (int i = 0; i < componentsInChildren.Count; i++)
                {
                    var sprite =
                        componentsInChildren[i].GetComponent<UISprite>();
                    sprite.atlas = _cellManager.greyAtlasCommon;
                }
                _sign.gameObject.SetActive(true);
                _sign.spriteName = "SiWangBiaoShi";
                _sign.MakePixelPerfect();
                _hp.gameObject.SetActive(false);
                _hpBack.SetActive(false);
                _hpFront.gameObject.SetActive(false);
            }
            else
            {
                UIItemTempleteFactory.GetTexture(go3).shader =
                    Shader.Find("Unlit/Transparent Colored");
                UIItemTempleteFactory.ResetFrame(go3.gameObject);
                var componentsInChildren =
                    UIItemTempleteFactory.GetCorners(go3.gameObject);
                for (int i = 0; i < componentsInChildren.Count; i++)
                {
                    var sprite =
                        componentsInChildren[i].GetComponent<UISprite>();
                    sprite.atlas = _cellManager.normalAtlasCommon;
                }
                _sign.gameObject.SetActive(false);
                _hp.gameObject.SetActive(true);
                _hpBack.SetActive(true);
                _hpFront.gameObject.SetActive(true);
            }
        }
        else if (AllWndInstance.Instance.FormationWndInstance.formationType ==
                 IntercationType.BATTLE_SEVEN_BATTLE)
        {
            // A hero the player has already picked in this mode is greyed, stars included, and
            // marked with the used sign; otherwise the colored look and normal stars are restored.
            if (UIDataMgr.Ins.UISevenVSSevenDataMgr.IsHeroSelfChoose(
                data.TemplateId))
            {
                UIItemTempleteFactory.GetTexture(go3).shader =
                    Shader.Find("Unlit/Transparent Greyed");
                UIItemTempleteFactory.SetFrameGrey(go3.gameObject);
                var componentsInChildren =
                    UIItemTempleteFactory.GetCorners(go3.gameObject);
                for (int i = 0; i < componentsInChildren.Count; i++)
                {
                    var sprite =
                        componentsInChildren[i].GetComponent<UISprite>();
                    sprite.atlas = _cellManager.greyAtlasCommon;
                }
                UIItemTempleteFactory.GetStarsComponent(go3.gameObject)
                    .SetStarGray(_cellManager.greyAtlasCommon);
                _sign.gameObject.SetActive(true);
                _sign.spriteName = "YiShiYong";
                _sign.MakePixelPerfect();
            }
            else
            {
                UIItemTempleteFactory.GetTexture(go3).shader =
                    Shader.Find("Unlit/Transparent Colored");
                UIItemTempleteFactory.ResetFrame(go3.gameObject);
                var componentsInChildren =
                    UIItemTempleteFactory.GetCorners(go3.gameObject);
                for (int i = 0; i < componentsInChildren.Count; i++)
                {
                    var sprite =
                        componentsInChildren[i].GetComponent<UISprite>();
                    sprite.atlas = _cellManager.normalAtlasCommon;
                }
                UIItemTempleteFactory.GetStarsComponent(go3.gameObject)
                    .SetStarGray(_cellManager.normalAtlasCommon);
                _sign.gameObject.SetActive(false);
            }
        }
        else
        {
            // Modes other than expedition and seven-versus-seven only hide the HP bar.
            _hpBack.SetActive(false);
            _hpFront.gameObject.SetActive(false);
        }
        // Element and class icons are set in every mode from the hero's config.
        _element.spriteName = UICommon.GetHeroElementSpr(heroConfig.ElementType);
        _class.spriteName = UICommon.GetHeroClassSprNameByType(
            (HeroStruct.DefinitionTypeEnum) heroConfig.DefinitionType);
    }

    private void initView()
    {
        // Runs on every refresh, so these child lookups repeat each time; each name must exist
        // under the cell, or Find returns null and the call throws.
        _element = transform.Find("Element").GetComponent<UISprite>();
        _class = transform.Find("Class").GetComponent<UISprite>();
        _gou = transform.Find("Gou").gameObject;
        _hpBack = transform.Find("HPBack").gameObject;
        _hpFront = transform.Find("HPFront").GetComponent<UISprite>();
        _sign = transform.Find("Sign").GetComponent<UISprite>();
        _hp = transform.Find("Hp").GetComponent<UILabel>();
        bool isInBattle = false;
        // The check mark reflects the manager's current lineup, read fresh on each call.
        isInBattle = _cellManager.IsInBattle(_data.TemplateId);
        _SetInformationIcon(_data.TemplateId, isInBattle);
    }

    private void _SetInformationIcon(int templeteID, bool isInBattle)
    {
        if (isInBattle)
        {
            _gou.SetActive(true);
        }
        else
        {
            _gou.SetActive(false);
        }
    }

    public void OnCellClick(GameObject go)
    {
        SoundManager.Instance.PlayButtonClickSound();
        // A cell with isFaery set ignores the toggle but still refreshes.
        if (!isFaery)
        {
            // A hero not yet placed is added by passing this cell; a placed hero is removed by the
            // formation position the manager looks up for it.
            if (!_cellManager.IsInBattle(_data.TemplateId))
            {
                _cellManager.EnterFormation(this);
            }
            else
            {
                _cellManager.LeaveFormation(
                    _cellManager.GetFormationPos(_data.TemplateId));
            }
        }
        // Refreshing after the toggle brings the check mark in line with the manager's new state.
        updateView();
    }

    public void updateView()
    {
        initView();
    }
}
