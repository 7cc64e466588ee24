/*
 * Holds one fate record read from XML, keyed by its ID attribute, and derives cached views of it.
 * These are the required hero IDs parsed from a semicolon-separated string, their display names
 * and colored name markup, and up to three attribute bonuses, split by type into flat values and
 * percentages. FixState fills the ownership flags and state through JudgeEnough, so the colored
 * names, _FateState and _HeroOwn depend on it having run. FixState also relies on _Index, which
 * selects the bit tested in the hero's FateFlag.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// 命格数据模型
/// </summary>
[XmlType("FateData")]
public class NewFateData : ViSealedXMLDataKey
{
    [XmlAttribute("ID")] public override int Key { get { return _key; } set { _key=value; } }
    [XmlAttribute("Name")] public string Name;
    [XmlAttribute("Des")] public string Des;
    [XmlAttribute("NeedHeroId")] public string NeedHeroId;
    [XmlAttribute("Attribute1")] public string Attribute1;
    [XmlAttribute("Type1")] public string Type1;
    [XmlAttribute("TypeDes1")] public int TypeDes1;
    [XmlAttribute("Value1")] public int Value1;
    [XmlAttribute("Attribute2")] public string Attribute2;
    [XmlAttribute("Type2")] public string Type2;
    [XmlAttribute("TypeDes2")] public int TypeDes2;
    [XmlAttribute("Value2")] public int Value2;
    [XmlAttribute("Attribute3")] public string Attribute3;
    [XmlAttribute("Type3")] public string Type3;
    [XmlAttribute("TypeDes3")] public int TypeDes3;
    [XmlAttribute("Value3")] public int Value3;
    [XmlAttribute("BasicPower")] public int BasicPower;

    #region	public method

    /// <summary>
    /// Type1 to Type3 are compared with these strings by exact, case-sensitive equality, which
    /// routes a slot into GetAttr for Value or GetRate for Percent; any other string puts the slot
    /// in neither.
    /// </summary>
    static public readonly string m_sTYPE_VALUE = "Value";
    static public readonly string m_sTYPE_PERCENTAGE = "Percent";

    /// <summary>
    /// Filled by the first GetHeroIDs call that finds a non-empty NeedHeroId, and reused
    /// afterwards.
    /// </summary>
    private int[] m_pHeroNeeds = null;
    private bool[] m_pHeroOwnState;	//需求武将是否已拥有
    private string[] m_pHeroNeedNames;//需求武将名字
    private EFateState m_eFateState;
    private int m_iHeroOwn;
    private KeyValuePair<string, List<object>>[] m_pAddAttributes;
    private AttributeList m_kAttr;
    private AttributeList m_kRate;

    public int[] GetHeroIDs()
    {
        // Returns null for a null or empty NeedHeroId. Otherwise it splits on ';' and parses each
        // piece with int.Parse, so "101;102" gives {101, 102}, while an empty piece from a
        // trailing ';' or a non-numeric piece throws FormatException.
        if (string.IsNullOrEmpty(NeedHeroId))
            return null;
        if (this.m_pHeroNeeds == null)
        {
            string[] pIDs = NeedHeroId.Split(';');
            int iLength = pIDs.Length;
            m_pHeroNeeds = new int[iLength];
            for (int i = 0; i < iLength; ++i)
                m_pHeroNeeds[i] = int.Parse(pIDs[i]);
        }
        return m_pHeroNeeds;
    }

    public string[] _NeedHeroNames
    {
        get
        {
            if (string.IsNullOrEmpty(NeedHeroId))
                return null;
            if (m_pHeroNeedNames == null)
            {
                // Looks each name up through UICommon.GetTextName once and caches the names in the
                // same order as the hero IDs.
                int[] pHeroIDs = this.GetHeroIDs();
                int iLength = pHeroIDs.Length;
                m_pHeroNeedNames = new string[iLength];
                for (int i = 0; i < iLength; ++i)
                    m_pHeroNeedNames[i] = UICommon.GetTextName(pHeroIDs[i]);
            }
            return m_pHeroNeedNames;
        }
    }

    public object[] _NeddHeroNames_Color
    {
        get
        {
            // Reads the per-hero flags left by the last JudgeEnough, index-aligned with these
            // names. An owned hero's name gets the yellow tag and the others gray, e.g. "X" owned
            // becomes "[FFDD23]X[-]".
            string[] pHerNames = this._NeedHeroNames;
            int iLength = pHerNames.Length;
            object[] pNamesColors = new object[iLength];
            for (int i = 0; i < iLength; ++i)
            {
                if (m_pHeroOwnState[i]) pNamesColors[i] = string.Format(m_sYELLO, pHerNames[i]);
                else pNamesColors[i] = string.Format(m_sGRAY, pHerNames[i]);
            }
            return pNamesColors;
        }
    }

    /// <summary>
    /// Color markup strings that wrap a name at the {0} placeholder.
    /// </summary>
    readonly private string m_sYELLO = "[FFDD23]{0}[-]";
    readonly private string m_sGRAY = "[B4B4B4]{0}[-]";

    public EFateState _FateState { get { return m_eFateState; } }

    public int _HeroOwn
    { get { return m_iHeroOwn; } }

    public int[] GetProgress()
    { return new int[] { m_iHeroOwn, this.GetHeroIDs().Length }; }

    /// <summary>
    /// -1 means the index was never set; the getter logs an error but still returns -1.
    /// </summary>
    private int m_iIndex = -1;

    public int _Index
    {
        get
        {
            if (m_iIndex == -1)
                global::HayUtil.Debug.LogError("Fate index 未初始化");
            return m_iIndex;
        }
        set { m_iIndex = value; }
    }

    public void FixState(int iHeroId)
    {
        int iMark = 0;
        // Takes the FateFlag bit mask of the first local hero whose TemplateId equals iHeroId; if
        // none matches, iMark stays 0 and the fate cannot count as active.
        foreach (var node in Player.LocalPlayer.Property.HeroPropertyList.Array)
            if (node.Value.Property.TemplateId == iHeroId)
            { iMark = node.Value.Property.FateFlag; break; }

        //激活
        if ((1 << m_iIndex & iMark) != 0)
        {
            // Reached when bit m_iIndex of FateFlag is set. Shift binds tighter than &, so with
            // index 2 and FateFlag 5 the test is 4 & 5 = 4, which is non-zero and counts as
            // active.
            m_eFateState = EFateState.EFS_Actived;
            // Ensures the m_pHeroNeeds cache is filled, since the next line reads it directly.
            this.GetHeroIDs();
            m_iHeroOwn = m_pHeroNeeds.Length;
            // Called even for an active fate so the per-hero ownership flags and owned count match
            // the current hero list.
            this.JudgeEnough(this.GetHeroIDs(), UIDataMgr.Ins.HeroDataMgr.HeroInfoList);
        }//可激活
        else if (this.JudgeEnough(this.GetHeroIDs(), UIDataMgr.Ins.HeroDataMgr.HeroInfoList))
        { m_eFateState = EFateState.EFS_Enough; }
        else
        { m_eFateState = EFateState.EFS_NotEnough; }
    }

    /// <summary>
    /// Built once. It holds (attribute name, [value, type, type description]) pairs for each slot
    /// with a positive value, in slot order; e.g. Value1 = 0 and Value2 = 50 gives a single pair
    /// for Attribute2.
    /// </summary>
    public KeyValuePair<string, List<object>>[] _AddAttributes
    {
        get
        {
            if (m_pAddAttributes == null)
            {
                List<KeyValuePair<string, List<object>>> lstKvp = new List<KeyValuePair<string, List<object>>>();
                if (Value1 > 0) lstKvp.Add(new KeyValuePair<string, List<object>>(this.Attribute1, new List<object>() { Value1, Type1, TypeDes1 }));
                if (Value2 > 0) lstKvp.Add(new KeyValuePair<string, List<object>>(this.Attribute2, new List<object>() { Value2, Type2, TypeDes2 }));
                if (Value3 > 0) lstKvp.Add(new KeyValuePair<string, List<object>>(this.Attribute3, new List<object>() { Value3, Type3, TypeDes3 }));
                m_pAddAttributes = lstKvp.ToArray();
            }
            return m_pAddAttributes;
        }
    }

    /// <summary>
    /// 命格属性列表
    /// </summary>
    /// <returns></returns>
    public AttributeList GetAttr()
    {
        // Cached on first call. A slot is added only if its Type is exactly "Value" and its
        // attribute name maps to a known property; unlike _AddAttributes, the value's sign is not
        // checked.
        if (m_kAttr == null)
        {
            m_kAttr = new AttributeList();
            PropertyIndex pro;

            pro = AttributeList.GetType(this.Attribute1);
            if (this.Type1 == NewFateData.m_sTYPE_VALUE && pro != PropertyIndex.PROPERTY_INDEX_NULL)
                m_kAttr.Add(pro, this.Value1, 1);

            pro = AttributeList.GetType(this.Attribute2);
            if (this.Type2 == NewFateData.m_sTYPE_VALUE && pro != PropertyIndex.PROPERTY_INDEX_NULL)
                m_kAttr.Add(pro, this.Value2, 1);

            pro = AttributeList.GetType(this.Attribute3);
            if (this.Type3 == NewFateData.m_sTYPE_VALUE && pro != PropertyIndex.PROPERTY_INDEX_NULL)
                m_kAttr.Add(pro, this.Value3, 1);
        }
        return m_kAttr;
    }

    /// <summary>
    /// 命格属性比例加成
    /// </summary>
    /// <returns></returns>
    public AttributeList GetRate()
    {
        // Mirrors GetAttr but keeps only "Percent" slots, so any slot appears in at most one of
        // the two lists.
        if (m_kRate == null)
        {
            m_kRate = new AttributeList();
            PropertyIndex pro;

            pro = AttributeList.GetType(this.Attribute1);
            if (this.Type1 == NewFateData.m_sTYPE_PERCENTAGE && pro != PropertyIndex.PROPERTY_INDEX_NULL)
                m_kRate.Add(pro, this.Value1, 1);

            pro = AttributeList.GetType(this.Attribute2);
            if (this.Type2 == NewFateData.m_sTYPE_PERCENTAGE && pro != PropertyIndex.PROPERTY_INDEX_NULL)
                m_kRate.Add(pro, this.Value2, 1);

            pro = AttributeList.GetType(this.Attribute3);
            if (this.Type3 == NewFateData.m_sTYPE_PERCENTAGE && pro != PropertyIndex.PROPERTY_INDEX_NULL)
                m_kRate.Add(pro, this.Value3, 1);
        }
        return m_kRate;
    }

    /// <summary>
    /// Rebuilds the owned count and per-hero flags from scratch, scanning the whole owned list for
    /// each required ID. It returns true only when no required hero is missing, so an empty
    /// requirement array returns true, and duplicated required IDs are each counted.
    /// </summary>
    private bool JudgeEnough(int[] heroNeedIds, List<ReHero> heroOwnList)
    {
        //0401--更新激活状态时添加的
        m_iHeroOwn = 0;
        int iUnOwn = 0;
        m_pHeroOwnState = new bool[heroNeedIds.Length];
        for (int i = 0; i < heroNeedIds.Length; i++)
        {
            bool bResult = false;
            for (int j = 0; j < heroOwnList.Count; j++)
            {
                if (heroOwnList[j].ID == heroNeedIds[i])
                { bResult = true; break; }
            }
            m_pHeroOwnState[i] = bResult;
            if (!bResult) ++iUnOwn;
            else m_iHeroOwn++;
        }

        //全有
        if (iUnOwn > 0) return false;
        return true;
    }

    #endregion
}
