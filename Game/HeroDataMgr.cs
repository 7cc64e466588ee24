/*
 * Builds and caches views of the local player's heroes from the hero table and the player's owned
 * hero records, and views of another player's heroes from detail or battle data. HeroDataMgr
 * lazily builds HeroInfoList, which has one ReHero per table row with a positive ID. From its
 * owned entries it derives the sorted HadHeroList and picks the current hero from that list.
 * UpDateHeroList drops both lists and marks the current hero to be looked up again by ID on its
 * next read. ReHero answers star, level, rank, experience and chip queries from either the
 * player's record or the table row, depending on ownership. ReMyHero reads counts from the local
 * inventory, and HeroExpItem wraps experience items counted from that inventory.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HeroDataMgr
{
    public delegate void CloseBack();

    public bool IsPlaying = false;

    /// <summary>
    /// The selected hero. CurHeroInfo fills it lazily, and it can still point into an older
    /// HeroInfoList until CurHeroInfo looks it up again by ID.
    /// </summary>
    private ReHero _curHeroInfo;

    /// <summary>
    /// Set by UpDateHeroList. It tells CurHeroInfo to swap the cached hero for the entry with the
    /// same template ID in the rebuilt HeroInfoList.
    /// </summary>
    private bool isNeedUpDate = false;

    public HeroDataMgr()
    {
    }

    public void Clear()
    {
        // Only the cached lists are dropped. The selected hero is kept and looked up again by ID
        // on the next CurHeroInfo read.
        UpDateHeroList();
    }

    public ReHero CurHeroInfo
    {
        get
        {
            // With nothing selected, the first owned hero is used. HadHeroList is sorted by
            // CompareForAll, so this is the owned hero with the highest star, then the highest
            // FightNum.
            if (_curHeroInfo == null)
            {
                if (HadHeroList.Count > 0)
                    _curHeroInfo = HadHeroList[0];
                else
                {
                    // With no owned heroes, an unowned view of the first table row is used, so the
                    // getter still returns a non-null hero.
                    _curHeroInfo = new ReMyHero(ViSealedDB<HeroStruct>.Datas[0]);//创建了一个假数据，仅仅是临时用
                    Debug.LogError("系统错误，当前没有任何英雄！此数据是临时new出来的！");
                }
            }
            // If no entry has a matching ID, the flag stays set and the old object is returned, so
            // the search runs again on every read until a match appears.
            if (isNeedUpDate)
            {
                for (int i = 0; i < HeroInfoList.Count; i++)
                {
                    if (HeroInfoList[i].Hero.ID == _curHeroInfo.Hero.ID)
                    {
                        isNeedUpDate = false;
                        _curHeroInfo = HeroInfoList[i];
                        break;
                    }
                }
            }
            return _curHeroInfo;
        }
        set
        {
            _curHeroInfo = value;
        }
    }

    /// <summary>
    /// Setting the fields to null is what makes the getters rebuild on their next access. Each list
    /// is also cleared first, so a caller that still holds an old list sees it empty.
    /// </summary>
    public void UpDateHeroList()
    {
        if (_heroInfoList != null)
        {
            _heroInfoList.Clear();
            _heroInfoList = null;
        }

        if (_hadHeroList != null)
        {
            _hadHeroList.Clear();
            _hadHeroList = null;
        }

        isNeedUpDate = true;
    }

    private List<ReHero> _heroInfoList;
    /// <summary>
    /// 英雄基本信息列表
    /// </summary>
    public List<ReHero> HeroInfoList
    {
        get
        {
            // Built once per invalidation, in table order. Each row goes through GetMyHeroInfo,
            // which asks the local player for its hero list again, so building costs one such
            // query per table row.
            if (_heroInfoList == null)
            {
                _heroInfoList = new List<ReHero>();
                for (int i = 0; i < ViSealedDB<HeroStruct>.Datas.Count; i++)
                {
                    if (ViSealedDB<HeroStruct>.Datas[i].ID <= 0) continue;//ID<=0的是编辑器测试临时用的
                    ReHero humanInfo;
                    GetMyHeroInfo(ViSealedDB<HeroStruct>.Datas[i], out humanInfo);
                    // Null means the player lacks this hero and its row has a ChipID value of
                    // zero.
                    if (humanInfo == null)
                        continue;
                    _heroInfoList.Add(humanInfo);
                }
            }
            return _heroInfoList;
        }
    }

    /// <summary>
    /// Linear search by template ID. It returns null for IDs the list skips, such as rows with ID ≤
    /// 0 or unowned heroes whose ChipID value is zero.
    /// </summary>
    public ReHero GetHeroCompInfoByTempleteId(int templeteId)
    {
        foreach (var info in HeroInfoList)
        {
            if (info.Hero.ID == templeteId)
                return info;
        }
        return null;
    }

    private List<ReHero> _hadHeroList;
    /// <summary>
    /// 已经拥有的英雄列表
    /// </summary>
    public List<ReHero> HadHeroList
    {
        get
        {
            // Filtered from HeroInfoList, so both lists hold the same ReHero objects. Every entry
            // here is owned and falls in CompareForAll group 1, so the order is by star, then
            // FightNum, both descending.
            if (_hadHeroList == null)
            {
                _hadHeroList = new List<ReHero>();
                for (int i = 0; i < HeroInfoList.Count; i++)
                {
                    if (HeroInfoList[i].IsOwn)
                    {
                        _hadHeroList.Add(HeroInfoList[i]);
                    }
                }
                _hadHeroList.Sort(ReHero.CompareForAll);
            }
            return _hadHeroList;
        }
    }

    /// <summary>
    /// 得到计算完毕后的英雄属性列表
    /// </summary>
    /// <param name="hs"></param>
    /// <returns></returns>
    public void GetMyHeroInfo(HeroStruct hs, out ReHero heroInfo)
    {
        // Gets the player's hero records with argument 0 and matches them by TemplateId. The first
        // match gives an owned view built on the player's record. With no match, a ChipID value of
        // zero gives null.
        List<HeroProperty> propertyList = new List<HeroProperty>();
        Player.LocalPlayer.GetHeroList(ref propertyList, 0);
        for (int i = 0; i < propertyList.Count; i++)
        {
            if (propertyList[i].TemplateId == hs.ID)
            {//拥有
                heroInfo = new ReMyHero(hs, propertyList[i]);
                return;
            }
        }
        //不拥有
        if (hs.ChipID.Value == 0)
        {
            heroInfo = null;
            return;
        }
        // Unowned but with a chip item: the view uses a default record at level 1 with the table's
        // star and rank.
        heroInfo = new ReMyHero(hs);
    }

    public int GetMyHeroFightPower(ReHero heroInfo)
    {
        // Adds the hero's own FightNum to the FightPower value of the attribute set that
        // HeroDominateAttr derives from its record. IsFightValueRangeLarge computes the same sum.
        return heroInfo.FightNum + AttributeControler.Instance.HeroDominateAttr(heroInfo.PlayerProperty).Get(PropertyIndex.FightPower);
    }

    public int GetMyHeroFightPower(int templeteId)
    {
        ReHero heroInfo;
        // Builds a fresh view through GetMyHeroInfo instead of reading the cached HeroInfoList, so
        // it reflects the player's hero list at the time of the call.
        HeroStruct heroData = ViSealedDB<HeroStruct>.Data(templeteId);
        UIDataMgr.Ins.HeroDataMgr.GetMyHeroInfo(heroData, out heroInfo);
        return UIDataMgr.Ins.HeroDataMgr.GetMyHeroFightPower(heroInfo);
    }

    /// <summary>
    /// Drops the cached list so that HeroExpItemList rebuilds it on its next read.
    /// </summary>
    public void UpDateExpItemList()
    {
        if (_heroExpItemList != null)
        {
            _heroExpItemList.Clear();
            _heroExpItemList = null;
        }
    }

    private List<HeroExpItem> _heroExpItemList;

    public List<HeroExpItem> HeroExpItemList
    {
        get
        {
            if (_heroExpItemList == null)
            {
                // Collects every item row of the hero experience type, then sorts the held items
                // ahead of those with a count of zero. Num is read live, so the order reflects the
                // counts at build time only.
                _heroExpItemList = new List<HeroExpItem>();

                List<ItemStruct> itemList = ViSealedDB<ItemStruct>.Datas;
                for (int i = 0; i < itemList.Count; i++)
                {
                    if (itemList[i].m_Type == (int)item_type.item_type_Herro) //item_type.item_type_Herro为经验道具
                    {
                        HeroExpItem v = new HeroExpItem(itemList[i]);
                        _heroExpItemList.Add(v);
                    }
                }
                _heroExpItemList.Sort(HeroExpItem.Compare);
            }
            return _heroExpItemList;
        }
    }

    public bool IsShowHeroListDynamicEffect = true;

    /// <summary>
    /// Opponent heroes. Either setter below replaces the contents, and the list is null until one
    /// of them runs.
    /// </summary>
    private List<ReOtherHero> _otherPlayerHeroList;

    private OtherDetailProperty _otherDetailProperty;

    /// <summary>
    /// 设置对方的英雄数据结构从OtherDetailProperty得到
    /// </summary>
    /// <param name="detail"></param>
    public void SetOtherPlayerHeroList(OtherDetailProperty detail)
    {
        // Only this setter updates the detail, so after SetBattleHeroInfo, OtherDetailProperty
        // still holds the previous detail.
        _otherDetailProperty = detail;
        if (_otherPlayerHeroList == null)
        {
            _otherPlayerHeroList = new List<ReOtherHero>();
        }
        else
        {
            // The list object is reused, so a caller holding OtherPlayerHeroList sees the new
            // contents.
            _otherPlayerHeroList.Clear();
        }

        List<HeroProperty> heroPropertyList = AttributeControler.GetHero(detail.HeroInfo);

        for (int i = 0; i < heroPropertyList.Count; i++)
        {
            HeroStruct hs = ViSealedDB<HeroStruct>.GetData(heroPropertyList[i].TemplateId);
            // Each view also keeps the detail's battle hero info, which ReOtherHero exposes as
            // OtherHeroInfo.
            ReOtherHero heroInfo = new ReOtherHero(hs, heroPropertyList[i], _otherDetailProperty.HeroInfo);
            _otherPlayerHeroList.Add(heroInfo);
        }
    }

    /// <summary>
    /// 设置对方的英雄数据结构从BattleHeroInfo得到
    /// </summary>
    /// <param name="info"></param>
    public void SetBattleHeroInfo(BattleHeroInfo info)
    {
        if (_otherPlayerHeroList == null)
        {
            _otherPlayerHeroList = new List<ReOtherHero>();
        }
        else
        {
            _otherPlayerHeroList.Clear();
        }

        // Same steps as SetOtherPlayerHeroList, but each view keeps the given battle info.
        List<HeroProperty> heroPropertyList = AttributeControler.GetHero(info);

        for (int i = 0; i < heroPropertyList.Count; i++)
        {
            HeroStruct hs = ViSealedDB<HeroStruct>.GetData(heroPropertyList[i].TemplateId);
            ReOtherHero heroInfo = new ReOtherHero(hs, heroPropertyList[i], info);
            _otherPlayerHeroList.Add(heroInfo);
        }
    }


    public List<ReOtherHero> OtherPlayerHeroList
    {
        get
        {
            return _otherPlayerHeroList;
        }
    }

    public OtherDetailProperty OtherDetailProperty
    {
        get { return _otherDetailProperty; }
    }

    /// <summary>
    /// 是否闪光
    /// </summary>
    /// <param name="herodata"></param>
    /// <returns></returns>
    public bool IsFightValueRangeLarge(ReHero herodata)
    {
        // Counts the owned heroes other than this one (skipped by reference) whose fight power sum
        // exceeds this hero's sum. The result is true while fewer than 8 do. Example: with 5
        // stronger heroes, Above is 5 and the result is true. With 9 stronger heroes it is false.
        bool isLarge = false;
        if (herodata == null)
        {
            return false;
        }

        int current = herodata.FightNum + AttributeControler.Instance.HeroDominateAttr(herodata.PlayerProperty).Get(PropertyIndex.FightPower);
        int Above = 0;
        for (int i = 0; i < HadHeroList.Count; i++)
        {
            if (herodata == HadHeroList[i])
            {
                continue;
            }
            else
            {
                if (current < (HadHeroList[i].FightNum + AttributeControler.Instance.HeroDominateAttr(HadHeroList[i].PlayerProperty).Get(PropertyIndex.FightPower)))
                {
                    Above++;
                }
            }
        }

        isLarge = Above < 8;
        return isLarge;
    }
}

/// <summary>
/// m_heroStruct is the table row. m_playerProperty is either the player's record or a default built
/// from the row, and m_bIsOwn decides which of the two the Cur* properties read.
/// </summary>
public abstract class ReHero
{
    protected bool m_bIsOwn = false;

    // 英雄基础结构
    protected HeroStruct m_heroStruct;
    // 已经拥有的英雄玩家属性
    protected HeroProperty m_playerProperty;
    // 用于介绍玩法的标志
    public bool IsUnHero = false;

    private StarUp m_starUpData;

    /// <summary>
    /// Builds a default record at level 1 with the table's star and rank, each narrowed to sbyte,
    /// so attribute queries have data even when the hero is not owned.
    /// </summary>
    public ReHero(HeroStruct hs)
    {
        m_heroStruct = hs;
        HeroProperty heroProperty = new HeroProperty();
        heroProperty.TemplateId = m_heroStruct.ID;
        heroProperty.Level = 1;
        heroProperty.Star = (sbyte)m_heroStruct.Star;
        heroProperty.Rank = (sbyte)m_heroStruct.RankID;
        m_playerProperty = heroProperty;
    }

    public ReHero(HeroStruct hs, HeroProperty hp)
    {
        m_heroStruct = hs;
        m_playerProperty = hp;
    }

    public abstract int FightNum { get; }

    /// <summary>
    /// These defaults apply to views without a local inventory; ReMyHero overrides them.
    /// </summary>
    public virtual int HadChipNum { get { return 0; } }

    public virtual long HadTotalExpNum { get { return 0L; } }

    public virtual bool CanLevelOneUp() { return false; }

    public virtual bool CanTuPo() { return false; }

    public virtual bool CanUpStar() { return false; }

    public virtual bool CanPutOnEquip(int type) { return false; }

    protected bool m_bIsMySelf = true;

    public HeroStruct Hero { get { return m_heroStruct; } }

    public HeroProperty PlayerProperty { get { return m_playerProperty; } }

    /// <summary>
    /// 符文槽是否激活
    /// </summary>
    /// <param name="slot"></param>
    /// <returns></returns>
    public bool IsRankSlotActive(int slot)
    {
        // Tests bit slot of RankSlotFlag. Example: slot 2 tests mask 4, so a flag of 5 (binary
        // 101) gives true and a flag of 3 gives false.
        return ((m_playerProperty.RankSlotFlag & (1 << slot)) == 0) ? false : true;
    }

    /// <summary>
    /// Unowned views report ID 0.
    /// </summary>
    public long ID { get { return m_bIsOwn ? m_playerProperty.ID : 0; } }

    /// <summary>
    /// 是否已经拥有
    /// </summary>
    public bool IsOwn
    {
        get { return m_bIsOwn; }
        set { m_bIsOwn = value; }
    }

    /// <summary>
    /// Counts as full only when CurStar is exactly 31.
    /// </summary>
    public bool StarIsFull { get { return CurStar == 31; } }

    /// <summary>
    /// Owned heroes report the player's star and unowned ones the table star. CurRank follows the
    /// same rule, and CurLevel and CurExp fall back to 1 and 0.
    /// </summary>
    public int CurStar { get { return m_bIsOwn ? m_playerProperty.Star : m_heroStruct.Star; } }

    public int CurLevel
    {
        get
        {
            int result;
            if (m_bIsOwn)
            {
                result = m_playerProperty.Level;
            }
            else
            {
                result = 1;
            }
            return result;
        }
    }

    public long CurExp { get { return m_bIsOwn ? m_playerProperty.Exp : 0; } }

    public int CurRank { get { return m_bIsOwn ? m_playerProperty.Rank : m_heroStruct.RankID; } }

    public abstract bool IsOwnBeast(int beastTempleteId);

    #region 用于英雄列表显示数据

    /// <summary>
    /// Requires enough chips for NeedChipNum and a star below full. NeedChipNum is at least 1, so
    /// with the base HadChipNum of 0 this is false.
    /// </summary>
    public bool IsCanGet { get { return HadChipNum >= NeedChipNum && !StarIsFull; } }

    /// <summary>
    /// 达到了觉醒的标准
    /// </summary>
    public bool IsAwake { get { return m_playerProperty.Star >= ConstValue.HeroAwakeStarNum.Value && m_bIsOwn; } }

    #endregion

    /// <summary>
    /// 得到升星的数据
    /// </summary>
    public StarUp GetStarUpData(int starNum)
    {
        // Returns null and logs an error when the star level has no StarUp row.
        StarUp starUpData = null;
        if (ViSealedXMLHashDB<StarUp, StarUpCollect>.HasData(starNum))
        {
            starUpData = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(starNum);
        }
        else
        {
            HayUtil.Debug.LogError(string.Format("所给的数据不存在，starNum={0}", starNum));
        }
        return starUpData;
    }

    /// <summary>
    /// 获取该英雄所属组的编号
    /// </summary>
    /// <returns>0:可合成组   1:已够合成英雄像素组   2:未开启合成的组</returns>
    public int GroupNum()
    {
        // Ownership is checked before chips, so an owned hero is group 1 even when IsCanGet holds.
        if (m_bIsOwn)
            return 1;
        else if (this.IsCanGet)
            return 0;
        else
            return 2;
    }

    /// <summary>
    /// 升星的数据
    /// </summary>
    public StarUp StarUpData
    {
        get
        {
            // Fetched for the star at first read and kept afterwards. A row that is missing is
            // retried on each read.
            if (m_starUpData == null && ViSealedXMLHashDB<StarUp, StarUpCollect>.HasData(CurStar))
            {
                m_starUpData = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(CurStar);
            }
            return m_starUpData;
        }
    }

    /// <summary>
    /// 合成需要的碎片数
    /// </summary>
    public int NeedChipNum
    {
        get
        {
            // For an unowned hero, sums NeedPiece over star rows 1 up to one below the table star.
            // Example: a table star of 3 sums rows 1 and 2, so pieces of 10 and 20 give 30. For an
            // owned hero below full star, the current star's row is used. A total of 0, from an
            // unowned star-1 hero, a full star or missing rows, becomes 1.
            int numTotal = 0;
            if (this.IsOwn == false)
            {
                for (int i = 1; i < m_heroStruct.Star; i++)
                {
                    StarUp data = GetStarUpData(i);
                    if (data != null)
                        numTotal += data.NeedPiece;
                }
            }
            else if (!StarIsFull)
            {
                numTotal = StarUpData.NeedPiece;
            }
            if (numTotal == 0)
                numTotal = 1;
            return numTotal;
        }
    }

    /// <summary>
    /// Cached like the star row: fetched for the rank at first read and not refreshed.
    /// </summary>
    private BreakData m_breakData;

    /// <summary>
    /// Returns null without logging when the rank has no row.
    /// </summary>
    public BreakData GetBreakData(int rankNum)
    {
        BreakData breakData = null;
        if (ViSealedXMLHashDB<BreakData, BreakDataCollect>.HasData(rankNum))
        {
            breakData = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(rankNum);
        }
        return breakData;
    }

    /// <summary>
    /// 突破的数据
    /// </summary>
    public BreakData BreakData
    {
        get
        {
            if (m_breakData == null && ViSealedXMLHashDB<BreakData, BreakDataCollect>.HasData(CurRank))
            {
                m_breakData = ViSealedXMLHashDB<BreakData, BreakDataCollect>.GetData(CurRank);
            }
            return m_breakData;
        }
    }

    /// <summary>
    /// 下一级需要的经验值
    /// </summary>
    public int NeedExpToNextLevel
    {
        get
        {
            int needExpCount = 0;
            // Row L of the level table holds the experience needed to go from level L to L+1, the
            // same indexing that GetNeedExpByLevel sums.
            if (ViSealedDB<HeroLevelStruct>.Datas[CurLevel] != null)
            {
                needExpCount = ViSealedDB<HeroLevelStruct>.Datas[CurLevel].m_iExp;
            }
            if (needExpCount == 0)
            {
                needExpCount = 1;//主要用于避免分母为0
            }
            return needExpCount;
        }
    }

    /// <summary>
    /// 返回把我的level升到所传的值，总共需要的经验，（不是下一级需要的经验），仅用于本地玩家英雄
    /// </summary>
    public int GetNeedExpByLevel(int level)
    {
        // Caps the target at the player's level, sums m_iExp over rows CurLevel to target-1, then
        // subtracts CurExp. Example: CurLevel 3, target 5, rows holding 100 and 150, and CurExp 40
        // give 250 - 40 = 210. An empty sum becomes 1, so a target at or below CurLevel yields 1 -
        // CurExp.
        long needExpCount = 0;
        level = Mathf.Min((int)(Player.LocalPlayer.Property.Level.Value), level);
        if (ViSealedDB<HeroLevelStruct>.Datas[level] != null)
        {
            for (int i = CurLevel; i < level; i++)
            {
                needExpCount += ViSealedDB<HeroLevelStruct>.Datas[i].m_iExp;
            }
        }
        if (needExpCount == 0)
        {
            needExpCount = 1;//主要用于避免分母为0
        }
        return (int)(needExpCount - this.CurExp);
    }

    /// <summary>
    /// 我可以直接升阶至哪一级，仅用于本地玩家英雄
    /// </summary>
    public int GetMaxLevel(long totalExp)
    {
        // Adds up level costs from row CurLevel for at most min(player level, 5) rows. It returns
        // how many levels fit in totalExp, a count rather than an absolute level. Example: with
        // totalExp 200 and rows of 100 and 150, the sum reaches 250 at the second row and 1 is
        // returned. If every row fits, the cap is returned.
        long needExpCount = 0;
        int maxLevel = Mathf.Min((int)(Player.LocalPlayer.Property.Level.Value), 5);
        if (ViSealedDB<HeroLevelStruct>.Datas[maxLevel] != null)
        {
            for (int i = 0; i < maxLevel; i++)
            {
                needExpCount += ViSealedDB<HeroLevelStruct>.Datas[i + CurLevel].m_iExp;
                if (needExpCount > totalExp)
                {
                    return i;
                }
            }
        }
        return maxLevel;
    }

    private AttributeList _baseAttrList;

    /// <summary>
    /// 英雄的基础属性
    /// </summary>
    public AttributeList BaseAttrList
    {
        get
        {
            // Derived once from the record and cached.
            if (_baseAttrList == null)
            {
                _baseAttrList = AttributeList.HeroBaseAttr(m_playerProperty);
            }
            return _baseAttrList;
        }
    }

    private ZhuanJiData _zhuanJi;
    /// <summary>
    /// 获取该英雄专精数据
    /// </summary>
    /// <returns></returns>
    public ZhuanJiData ZhuanJi
    {
        get
        {
            // Scans keys 1 to Count and takes the first row whose HeroID equals this hero's table
            // ID. If none matches, the field stays null and the scan repeats on each read.
            if (_zhuanJi == null)
            {
                ZhuanJiData tempData = null;
                for (int i = 1; i <= ViSealedXMLHashDB<ZhuanJiData, ZhuanJiDataCollect>.Datas.Count; i++)
                {
                    if (ViSealedXMLHashDB<ZhuanJiData, ZhuanJiDataCollect>.HasData(i))
                    {
                        tempData = ViSealedXMLHashDB<ZhuanJiData, ZhuanJiDataCollect>.GetData(i);
                        if (tempData.HeroID == this.m_heroStruct.ID)
                        {
                            _zhuanJi = tempData;
                            break;
                        }
                    }
                }
            }
            return _zhuanJi;
        }
    }

    public static int CompareForAll(ReHero left, ReHero right)
    {
        // Groups sort ascending (0, 1, 2). Within group 0, higher AttributeID comes first. Within
        // group 1, higher star comes first, then higher FightNum. Within group 2, more chips comes
        // first, then higher AttributeID.
        int leftOwn = left.GroupNum();
        int rightOwn = right.GroupNum();
        if (leftOwn == rightOwn)
        {
            if (leftOwn == 0)
            {
                return left.Hero.AttributeID > right.Hero.AttributeID ? -1 : 1;
            }
            else if (leftOwn == 1)
            {
                if (left.CurStar == right.CurStar)
                    return left.FightNum > right.FightNum ? -1 : 1;
                else
                    return left.CurStar > right.CurStar ? -1 : 1;
            }
            else
            {
                if (left.HadChipNum == right.HadChipNum)
                {
                    return left.Hero.AttributeID > right.Hero.AttributeID ? -1 : 1;
                }
                else                    
                    return left.HadChipNum > right.HadChipNum ? -1 : 1;
            }
        }
        return leftOwn < rightOwn ? -1 : 1;
    }

    /// <summary>
    /// Orders by table AttributeID, descending.
    /// </summary>
    public static int CompareForOwned(ReHero left,ReHero right)
    {
        if (left.m_heroStruct.AttributeID > right.m_heroStruct.AttributeID)
        {
            return -1;
        }
        return 1;
    }
}

/// <summary>
/// Chip and experience counts come from Player.LocalPlayer at each read.
/// </summary>
public class ReMyHero : ReHero
{
    public ReMyHero(HeroStruct hs)
        : base(hs)
    {
        m_bIsMySelf = true;
        m_bIsOwn = false;
    }

    public ReMyHero(HeroStruct hs, HeroProperty hp)
        : base(hs, hp)
    {
        m_bIsOwn = true;
        m_bIsMySelf = true;
    }

    public override int FightNum
    {
        // Reads FightPower from the cached BaseAttrList.
        get { return this.BaseAttrList.Get(PropertyIndex.FightPower); }
    }

    public override int HadChipNum
    {
        get
        {
            return Player.LocalPlayer.GetItemCount(m_heroStruct.ChipID.Value);
        }
    }

    public override bool IsOwnBeast(int beastTempleteId)
    {
        return false;
    }

    public override long HadTotalExpNum
    {
        get
        {
            // The experience that all held experience items would give, the sum of count ×
            // m_EffectValue. Example: 3 items worth 100 and 2 worth 500 give 1300. The sum builds
            // up in an int before it is widened to long.
            int expNumTotal = 0;
            HeroExpItem data;
            for (int i = 0; i < UIDataMgr.Ins.HeroData.HeroExpItemList.Count; i++)
            {
                data = UIDataMgr.Ins.HeroData.HeroExpItemList[i];
                expNumTotal += data.Num * data.Item.m_EffectValue;
            }
            return expNumTotal;
        }
    }

    public override bool CanLevelOneUp()
    {
        // Needs ownership, a next level no higher than the player's level, and held item
        // experience of at least NeedExpToNextLevel. CurExp already in the hero is not counted.
        if (IsOwn == false)
            return false;
        if (CurLevel + 1 > Player.LocalPlayer.Property.Level.Value)
        {
            return false;
        }
        if (this.HadTotalExpNum < this.NeedExpToNextLevel)
        {
            return false;
        }
        return true;
    }

    public override bool CanTuPo()
    {
        if (IsOwn == false)
            return false;
        if (CurRank >= 19)
            return false;


        // The rank row key is template ID × 1000 + current rank, so hero 12 at rank 3 looks up
        // 12003.
        GameUnitRankStruct data = ViSealedDB<GameUnitRankStruct>.Data(Hero.ID * 1000 + CurRank);


        // The level comes from LocalPlayerControler's record for this hero's ID, not from
        // m_playerProperty.
        int heroLevel = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty((ulong)this.ID).Level;
        if (data.NeedLevel > heroLevel)
        {
            return false;
        }
        if (data.JinbiCost > Player.LocalPlayer.JinBi)
        {
            return false;
        }
        MaterialStruct material = data.Material.Data;
        // Every material entry must be met. One short entry is enough to fail.
        for (int i = 0; i < material.Materials.Length; i++)
        {
            int needNum = material.Materials[i].ReqJewlryCount;
            int hadNum = Player.LocalPlayer.GetItemCount(material.Materials[i].ReqJewlry.Data.ID);
            if (hadNum < needNum)
            {
                return false;
            }
        }
        return true;
    }

    public override bool CanUpStar()
    {
        if (IsOwn == false)
            return false;
        if (StarIsFull)
            return false;
        // Needs ownership, a star below full, and enough chips for the current star row's
        // NeedPiece.
        return HadChipNum >= StarUpData.NeedPiece;
    }
}

/// <summary>
/// An opponent's hero, built from the battle data. It counts as owned, so its level, star, rank
/// and ID are the opponent's.
/// </summary>
public class ReOtherHero : ReHero
{
    private BattleHeroInfo m_otherHeroInfo;

    private BeastComInfo _otherPlayerBeastInfo;

    public ReOtherHero(HeroStruct hs, HeroProperty hp, BattleHeroInfo heroInfo)
        : base(hs, hp)
    {
        m_bIsOwn = true;
        m_bIsMySelf = false;
        m_otherHeroInfo = heroInfo;
    }

    public BattleHeroInfo OtherHeroInfo
    {
        get { return m_otherHeroInfo; }
    }

    /// <summary>
    /// Computed from the record at each read, not cached.
    /// </summary>
    public override int FightNum
    {
        get
        {
            return AttributeList.HeroBasePower(m_playerProperty);
        }
    }

    private void GetOtherPlayerEquipIds(out List<int> lst)
    {
        lst = new List<int>();
        List<HeroProperty> heroPropertyList = AttributeControler.GetHero(OtherHeroInfo);
        for (int i = 0; i < heroPropertyList.Count; i++)
        {
            if (this.ID == heroPropertyList[i].ID)
            {
                break;
            }
        }
    }

    private int GetEnemyEquipTempleteId(int id, ref int level)
    {
        return 0;
    }

    public override bool IsOwnBeast(int beastTempleteId)
    {
        if (beastTempleteId == 0)
        {
            return false;
        }
        return false;
    }
}

/// <summary>
/// Wraps an item row. Its held count is read live from the local inventory.
/// </summary>
public class HeroExpItem
{
    private ItemStruct _item;

    public HeroExpItem(ItemStruct item)
    {
        _item = item;
    }

    public ItemStruct Item
    {
        get
        {
            return _item;
        }
    }

    /// <summary>
    /// 拥有的数量
    /// </summary>
    public int Num
    {
        get
        {
            int itemCount = 0;
            if (this.Item != null)
            {
                itemCount = Player.LocalPlayer.GetItemCount(this.Item.ID);
            }
            return itemCount;
        }
    }

    /// <summary>
    /// Only separates held items from those with a count of zero. Pairs that are both held, or both
    /// zero, return 0.
    /// </summary>
    public static int Compare(HeroExpItem left, HeroExpItem right)
    {
        if (left.Num == 0 && right.Num != 0)
            return 1;
        if (left.Num != 0 && right.Num == 0)
            return -1;
        return 0;
    }
}
