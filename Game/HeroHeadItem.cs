/*
 * Builds one hero card in a selection list. SetData reads the hero's property by id and its
 * template row, then fills the rank frame, star row, icon, level, operation marker and a
 * rank-colored name. Clicking the card hands the card itself to the SeleteHeroItem subscriber,
 * which reads the hero back through GetId. SetPointState, SetHeroStar and SetColorStruct each
 * re-read the hero, so a list can refresh one part without a full rebind.
 */
using UnityEngine;

public class HeroHeadItem : MonoBehaviour
{

    public delegate void _SeleteHeroItem(HeroHeadItem item);
    public _SeleteHeroItem SeleteHeroItem;
    UILabel m_NameLbl;

    private UITexture _iconTexture;
    private UIGrid _stars;
    private UISprite _elmentSprite;
    private UILabel _levelLabel;
    private UISprite _rankSprite;
    private GameObject _pointObject;

    private ulong _id;

    /// <summary>
    /// Runs on every SetData and finds each child by name again; each name must exist in the
    /// prefab.
    /// </summary>
    private void _InIt()
    {
        _rankSprite     = transform.Find("Rank").GetComponent<UISprite>();
        _iconTexture    = transform.Find("Icon").GetComponent<UITexture>();
        _levelLabel     = transform.Find("Level").GetComponent<UILabel>();
        _stars          = transform.Find("Stars/Grid").GetComponent<UIGrid>();
        _pointObject    = transform.Find("Point").gameObject;
        _elmentSprite   = transform.Find("Elment").GetComponent<UISprite>();
        m_NameLbl       = transform.Find("Name").GetComponent<UILabel>();
    }

    public void SetData(ulong id)
    {
        _InIt();

        _id             = id;
    
        HeroProperty hero = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(id);
        HeroStruct temple = ViSealedDB<HeroStruct>.Data(hero.TemplateId);

        // Reads _id, so it must stay after the assignment above.
        SetPointState();

        SetColorStruct(id);
        SetHeroStar(id);

        UICommon.GetTextureByName(_iconTexture, temple.IconName, true, true);
        _levelLabel.text = hero.Level.ToString();
        _elmentSprite.spriteName = string.Empty;

        // GetRankString gives 0, 1 or 2. At 0 the plain name is shown; otherwise the name gets a
        // plus and that number. Example: rank 4 gives 2, so the label reads the name followed by
        // +2.
        string nameOr = (GetRankString(hero.Rank) == 0) ?
            UICommon.GetTextName(temple.NameID) :
            string.Format("{0}+{1}", UICommon.GetTextName(temple.NameID), GetRankString(hero.Rank));
        // The rank color prefix opens the name, and the NGUI end tag closes the color.
        m_NameLbl.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(hero.Rank, SystemType.hero), nameOr);
    }

    public void SetPointState()
    {
        // The marker shows when the controller reports the hero as operable.
        _pointObject.SetActive(LocalPlayerControler.Instance.IsEnableOperate(_id));
    }

    public void SetHeroStar(ulong id)
    {
        HeroProperty temp = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(id);

        // Only five star slots exist. Each slot is turned on or off, so a card reused for a
        // hero with fewer stars hides the extra ones.
        for (int i = 0; i < 5; ++i)
        {
            _stars.transform.Find("Star" + i).gameObject.SetActive(i < temp.Star);
        }
        _stars.repositionNow = true;
        _stars.Reposition();
    }

    public void SetColorStruct(ulong id)
    {
        HeroProperty temp = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(id);
        _rankSprite.spriteName = UICommon.GetHeroSprNameByRank(temp.Rank, SystemType.beast);
    }

    /// <summary>
    /// NGUI calls this when the card is clicked; with no subscriber the click does nothing.
    /// </summary>
    private void OnClick()
    {
        if (SeleteHeroItem != null)
            SeleteHeroItem(this);
    }

    public ulong GetId()
    {
        return _id;
    }

    /// <summary>
    /// 获取强化等级
    /// </summary>
    /// <returns></returns>
    private int GetRankString(int rank)
    {
        switch (rank)
        {
            case 1:
                return 0;
            case 2:
                return 0;
            case 3:
                return 1;
            case 4:
                return 2;
            case 5:
                return 0;
            case 6:
                return 1;
            case 7:
                return 2;
            case 8:
                return 0;
            case 9:
                return 1;
            case 10:
                return 2;
            case 11:
                return 0;
            case 12:
                return 1;
            case 13:
                return 2;
            case 14:
                return 0;
            case 15:
                return 1;
            case 16:
                return 2;
            case 17:
                return 0;
            case 18:
                return 1;
            case 19:
                return 2;
            default: return 0;
        }
    }
}
