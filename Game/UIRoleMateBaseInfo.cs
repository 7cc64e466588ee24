/*
 * Drives the left info column of a role board for one mate hero: name, fight power, an experience
 * bar and one of two attribute pages, chosen by mCurPage. AddReference must run first to resolve
 * every widget. SetData then loads the hero and refreshes whichever page is current, with every
 * hero lookup going through _id. The BasicAttr page is the LeftAttr EnitityAttributeList filled by
 * SetLeftAttrList, and the BatterInfo page is the RightAttr grid rebuilt from the hero template by
 * InitRightAttr. Horizontal drags on a trigger object flip pages, and a click on it opens the hero
 * basic info view while BasicAttr is current.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRoleMateBaseInfo : UIRoleBoardLeftBase
{
    private UILabel _nameLab;
    private MateCommonInfo _info;
    private UILabel _fightNum;
    private List<GameObject> skills = new List<GameObject>();
    private EnitityAttributeList _attributeList;
    private UISprite m_ElementSprite;
    private UISlider _expSlider;
    private UILabel _expProcessLabel;

    /// <summary>
    /// mGoLeftAttr is the same RoleInfo/LeftAttr object that holds _attributeList (the BasicAttr
    /// page), and mGoRightAttr is RoleInfo/RightAttr (the BatterInfo page). mGridLeftAttr,
    /// mLeftAttrTemplate and mLeftAttrDingWei all live under RightAttr.
    /// </summary>
    private GameObject mGoLeftAttr;
    private GameObject mGoRightAttr;
    private UIGrid mGridLeftAttr;
    private GameObject mLeftAttrTemplate;
    private UISprite mLeftPagePoint;
    private UISprite mRightPagePoint;
    private UILabel mLeftAttrDingWei;

    /// <summary>
    /// Current page stored as an int AttrPage value; it decides which list SetData refreshes and
    /// whether a click opens the hero basic info view.
    /// </summary>
    private int mCurPage;
    /// <summary>
    /// Rows cloned from mLeftAttrTemplate by InitRightAttr, tracked so ClearAttrList can destroy
    /// them before the next rebuild.
    /// </summary>
    private List<GameObject> mLeftAttrList = new List<GameObject>();

    /// <summary>
    /// Plus values keyed by int PropertyIndex, replaced only when SetLeftAttrList receives a
    /// dictionary, and handed to the hero basic info view on click.
    /// </summary>
    private Dictionary<int, int> mDicPlusValue = new Dictionary<int, int>();
    /// <summary>
    /// Given BatterInfo, it activates LeftAttr, sets the left dot to Dian_1 and records BasicAttr.
    /// Given BasicAttr, it rebuilds and activates RightAttr, swaps the dots and records BatterInfo.
    /// Any other value changes nothing. Unlike OnDragAttr, it does not refill the BasicAttr list.
    /// </summary>
    public void SwitchPage(int nPage)
    {
        if (nPage == (int)AttrPage.BatterInfo)
        {
            mGoRightAttr.SetActive(false);
            mGoLeftAttr.SetActive(true);

            mLeftPagePoint.spriteName = "Dian_1";
            mRightPagePoint.spriteName = "Dian_2";

            mCurPage = (int)AttrPage.BasicAttr;
        }
        else if (nPage == (int)AttrPage.BasicAttr)
        {
            mGoRightAttr.SetActive(true);
            mGoLeftAttr.SetActive(false);

            InitRightAttr();

            mLeftPagePoint.spriteName = "Dian_2";
            mRightPagePoint.spriteName = "Dian_1";
            mCurPage = (int)AttrPage.BatterInfo;
        }
    }
    public override void AddEventListener()
    {
        base.AddEventListener();
        
        // The DragTrigger object carries both handlers, so a drag switches pages while a click
        // opens the detail view.
        Transform tran = transform.Find("AnchorsLeft/RoleInfo/DragTrigger");

        UIEventListener.Get(tran.gameObject).onDrag = OnDragAttr;

        UIEventListener.Get(tran.gameObject).onClick = _OpenHeroBasicInfoView;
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
        // All paths below are relative to AnchorsLeft; SetData, SwitchPage and the drag handler
        // all rely on the references resolved here.
        Transform tran = transform.Find("AnchorsLeft");
        GameObject _fightGO = GetGo(tran.gameObject, "RoleInfo/Fight");
        GetElement<UILabel>(_fightGO, "Tip").text = _GetTextName(15098);
        _fightNum = GetElement<UILabel>(_fightGO, "Num");

        _nameLab = tran.Find("RoleInfo/Name").GetComponent<UILabel>();

        m_ElementSprite = tran.Find("RoleInfo/Type").GetComponent<UISprite>();
        _expSlider = tran.Find("RoleInfo/Exp").GetComponent<UISlider>();
        _expProcessLabel = _expSlider.transform.Find("Level").GetComponent<UILabel>();
        _attributeList = tran.Find("RoleInfo/LeftAttr").GetComponent<EnitityAttributeList>();
        // Sized for five entries, matching the five properties SetLeftAttrList can add.
        _attributeList.InitVisibleSize(5);
        _attributeList.AddReference();



        mGoRightAttr = tran.Find("RoleInfo/RightAttr").gameObject;
        mGoLeftAttr = tran.Find("RoleInfo/LeftAttr").gameObject;

        // LeftAttr starts hidden even though mCurPage is set to BasicAttr at the end. The template
        // row is hidden so that only its activated clones show in the grid.
        mGoLeftAttr.SetActive(false);
        mGridLeftAttr = GetElement<UIGrid>(mGoRightAttr, "gc");
        mLeftAttrDingWei = GetElement<UILabel>(mGoRightAttr, "DingWeiValue");

        mLeftAttrTemplate = GetGo(mGoRightAttr, "Template");

        mLeftAttrTemplate.SetActive(false);

        mLeftPagePoint = tran.Find("RoleInfo/LeftPagePoint").GetComponent<UISprite>();
        mRightPagePoint = tran.Find("RoleInfo/RightPagePoint").GetComponent<UISprite>();
        mCurPage = (int)AttrPage.BasicAttr;
    }

    /// <summary>
    /// Clicks are ignored unless BasicAttr is current. Otherwise it pushes the hero basic info
    /// window onto the role board and passes it the hero id and the stored plus values.
    /// </summary>
    private void _OpenHeroBasicInfoView(GameObject go)
    {
        if (mCurPage != (int)AttrPage.BasicAttr)
        {
            return;
        }

        AllWndInstance.Instance.RoleBoardInstance.PopChild(WndModuleDefine.WNDMODULE.WND_HEROBASICINFO);
        AllWndInstance.Instance.HeroBasicInfoWndInstance.Comp.SetData(_id, mDicPlusValue);
    }



    /// <summary>
    /// base.SetData runs first; then the mate info for this id is resolved and passed to the
    /// overload below.
    /// </summary>
    public override void SetData(ulong id)
    {
        base.SetData(id);
        MateCommonInfo info = _GetMateCommonInfo(id);
        SetData(info);
    }

    /// <summary>
    /// Hero state is read through _id rather than through info, so _id must already name the same
    /// hero, as it does when this is reached from SetData(ulong).
    /// </summary>
    public void SetData(MateCommonInfo info)
    {
        m_ElementSprite.spriteName = string.Empty;
        string name;
        // A nonzero result is appended after a plus sign: quality 7 yields 2, giving "Name+2",
        // while quality 5 yields 0 and leaves the name bare. The name is then wrapped in the rank
        // color and closed with NGUI's [-] tag.
        if (GetRankString(info.Quality) == 0)
        {
            name = info.Name;
        }
        else
        {
            name = string.Format("{0}+{1}", info.Name, GetRankString(info.Quality));
        }
        _nameLab.text = string.Format("{0}{1}[-]", UICommon.GetNameColorByRank(info.Quality, SystemType.hero), name);
        _info = info;
        HeroProperty la = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);

        _fightNum.text = UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(la.TemplateId).ToString();

        // Only the visible page is rebuilt; the other one is rebuilt when a drag or SwitchPage
        // shows it. No dictionary is passed here, so the rows carry no plus values.
        if (mCurPage == (int)AttrPage.BasicAttr)
            SetLeftAttrList();
        else
            InitRightAttr();
        _SetExp();

    }

    /// <summary>
    /// For quality 2 through 19 this equals (quality + 1) % 3, cycling 1, 2, 0 from quality 3
    /// upward. Quality 1 and anything outside 1..19 give 0.
    /// </summary>
    int GetRankString(int rank)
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
            default:
                return 0;
        }
    }

    /// <summary>
    /// Builds the BasicAttr page from the hero's base attributes in the fixed order MaxHP,
    /// PhyAttack, MagAttack, PhyDefence, MagDefence. A non-null dictionary replaces mDicPlusValue
    /// after the old one is cleared. Row plus values come only from the argument, not from the
    /// stored dictionary.
    /// </summary>
    public void SetLeftAttrList(Dictionary<int,int> dicPlusValue = null)
    {
		if (dicPlusValue != null) {
			mDicPlusValue.Clear ();
            mDicPlusValue = dicPlusValue;
		}

        HeroProperty la = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
        List<AttrbuiteData> list = new List<AttrbuiteData>();
        List<PropertyIndex> pList = new List<PropertyIndex>()
        {
            PropertyIndex.MaxHP,
            PropertyIndex.PhyAttack,
            PropertyIndex.MagAttack,
            PropertyIndex.PhyDefence,
            PropertyIndex.MagDefence
        };
        AttributeList attr = AttributeList.HeroBaseAttr(la);
        foreach (PropertyIndex p in pList)
        {
            int lf = attr.Get(p);
            AttributePlusData d = new AttributePlusData();
            d.AttributeValue = lf;
            d.AttributeType = (int)p;

			if (dicPlusValue != null)
			{
				if (dicPlusValue.ContainsKey((int)p))
				{
                    d.AttributePlusValue = dicPlusValue[(int)p];
				}
			}
            // Properties whose base value is zero or negative are left out, so the list can hold
            // fewer than five rows.
            if (lf > 0)
            {
                list.Add(d);
            }
        }
        _attributeList.SetData(list);
        _attributeList.Show();
    }

    /// <summary>
    /// Fills the slider with exp divided by the m_iExp of the HeroLevelStruct keyed by the current
    /// level: exp 150 against 600 gives 0.25. The quotient is computed in decimal and cast to
    /// float, and a nonpositive m_iExp leaves the bar at 0. The label shows text 15643 formatted
    /// with the level.
    /// </summary>
    void _SetExp()
    {
        HeroProperty la = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);

        long exp = la.Exp;
        int lv = la.Level;
        HeroLevelStruct nextLv = ViSealedDB<HeroLevelStruct>.Data(lv);
        float value = 0.0f;
        if (nextLv.m_iExp > 0)
        {
            value = (float)((decimal)exp / (decimal)nextLv.m_iExp);
        }
        _expSlider.value = value;
        string value1 = string.Format(UICommon.GetTextName(15643), lv);
        _SetLabelValue(_expProcessLabel, value1);
    }


    void _SetLabelValue(UILabel label, string text)
    {
        if (label != null)
        {
            label.text = text;
        }
    }


    /// <summary>
    /// Splits a total into base and bonus: a total of 120 with 20 stored for the type gives
    /// AttributeValue 100 and AttributePlusValue 20. A type missing from dic keeps the whole total
    /// as base.
    /// </summary>
    AttributePlusData _CreateAttributePlusData(int type, int value, Dictionary<int, int> dic)
    {
        int plusValue = 0;
        if (dic.ContainsKey(type))
        {
            plusValue = dic[type];
        }
        AttributePlusData data = new AttributePlusData()
        {
            AttributeType = type,
            AttributeValue = value - plusValue,
            AttributePlusValue = plusValue
        };
        return data;
    }

    /// <summary>
    /// Only the sign of the horizontal delta matters: leftward moves from BasicAttr to BatterInfo
    /// and rightward moves back, each rebuilding the page it shows. The page check makes later drag
    /// events in the same direction do nothing, and a zero x delta changes nothing.
    /// </summary>
    void OnDragAttr(GameObject go, Vector2 delta)
    {
        if (delta.x < 0)
        {
            if (mCurPage == (int)AttrPage.BasicAttr)
            {
                mGoRightAttr.SetActive(true);
                mGoLeftAttr.SetActive(false);

                InitRightAttr();


                mLeftPagePoint.spriteName = "Dian_2";
                mRightPagePoint.spriteName = "Dian_1";

                mCurPage = (int)AttrPage.BatterInfo;
            }
        }
        else if (delta.x > 0)
        {
            if (mCurPage == (int)AttrPage.BatterInfo)
            {
                mGoRightAttr.SetActive(false);
                mGoLeftAttr.SetActive(true);

                SetLeftAttrList();

                mLeftPagePoint.spriteName = "Dian_1";
                mRightPagePoint.spriteName = "Dian_2";

                mCurPage = (int)AttrPage.BasicAttr;
            }
        }
    }

    /// <summary>
    /// Clears old rows, sets the role text from the template's DefinitionType, then clones one row
    /// per stat.
    /// </summary>
    void InitRightAttr()
    {
        ClearAttrList();

        HeroProperty lp = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty(_id);
        HeroStruct hs = ViSealedDB<HeroStruct>.Data(lp.TemplateId);

        string textName;
        switch (hs.DefinitionType)
        {
            case (int)HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE:
                textName = ViSealedDB<UITextStruct>.Data(20001).Name;
                break;

            case (int)HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ATTACK:
                textName = ViSealedDB<UITextStruct>.Data(20000).Name;
                break;

            case (int)HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSIST:
                textName = ViSealedDB<UITextStruct>.Data(20002).Name;
                break;

            // Any other DefinitionType falls back to the same text as the defense case.
            default:
                textName = ViSealedDB<UITextStruct>.Data(20001).Name;
                break;
        }

        mLeftAttrDingWei.text = textName;

        // Value i is paired with caption text 20048 + i, and the loop count of five must match
        // this array's length.
        int[] values = new int[]
        {
           hs.HP, hs.PhyATK,
            hs.MagATK, hs.MagArmor, hs.PhyArmor
        };

        for (int i = 0; i < 5; ++i)
        {
            GameObject go = NGUITools.AddChild(mGridLeftAttr.gameObject, mLeftAttrTemplate);
            go.SetActive(true);

            go.transform.Find("Caption").GetComponent<UILabel>().text = ViSealedDB<UITextStruct>.Data(20048 + i).Name;

            // Stats are shown as a fraction of 10000, so HP 2500 fills a quarter of the bar; no
            // clamping is applied.
            go.transform.Find("Progress").GetComponent<UIProgressBar>().value = values[i] / 10000.0f;
            mLeftAttrList.Add(go);
        }
        // Reposition lays out the new children at once, and repositionNow asks the grid to lay
        // them out again on its next update.
        mGridLeftAttr.Reposition();
        mGridLeftAttr.repositionNow = true;
    }

    /// <summary>
    /// Destroys only the clones tracked in mLeftAttrList, so the hidden template survives and can
    /// be cloned again.
    /// </summary>
    void ClearAttrList()
    {
        if (mLeftAttrList.Count > 0)
        {
            foreach (GameObject go in mLeftAttrList)
            {
                NGUITools.Destroy(go);
            }

            mLeftAttrList.Clear();
        }
    }


}
/// <summary>
/// Page ids stored in mCurPage as ints: BasicAttr (0) is the LeftAttr list and BatterInfo (1) is
/// the RightAttr grid.
/// </summary>
public enum AttrPage
{
    BasicAttr,
    BatterInfo

}
