/*
 * Wraps one hero's template record (HeroStruct) together with either the local player's per-hero
 * record or another player's detail and formation data, and derives display and upgrade values
 * from them. SetheroProperty marks the hero as owned, and CurStar, CurLevel, CurExp and CurRank
 * then read from that record instead of template defaults. SetOherProperty and SetBattleHeroInfo
 * clear _isMyself, which switches ID and FightNum to the other-player path. Costs and thresholds
 * come from the ViSealedDB and ViSealedXMLHashDB tables, and item counts from Player.LocalPlayer.
 * The two static comparers order lists of these objects.
 */
using System.Collections.Generic;

public class HeroComInfo
{
    private HeroStruct _heroStruct;
    private HeroProperty _playerProperty; // 自己的英雄属性
    private OtherDetailProperty _otherProperty; // 他人的英雄属性
    private BattleHeroInfo _battleHeroInfo; // 他人的英雄自要阵型数据
    private bool _isMyself = true; // 是否是我的英雄(用于判断英雄缺失数据的获取方式，若为自己，则是从user那里获取，否则是其他通过断线重连，添加数据方式添加)
    private bool _isOwn; // 是否已获得
    public bool IsUnHero;
    /// <summary>
    /// Starts true so the first FightNum read on an owned hero computes the value; only FightNum
    /// clears it, so callers must set it back to true after the hero's attributes change or the
    /// cached power stays stale.
    /// </summary>
    public bool AttriButeIsDirty = true; // 是否战力数据已经改变
    /// <summary>
    /// Cache for FightNum; for an unowned hero it is overwritten on every read.
    /// </summary>
    private int _fightNum; // 战斗力
    public HeroComInfo(HeroStruct hs)
    {
        _heroStruct = hs;
    }

    public void SetheroProperty(HeroProperty sp)
    {
        _playerProperty = sp;
        // Does not touch _isMyself, so an object set up this way stays on the local-player path.
        _isOwn = true;
    }

    public void SetOherProperty(OtherDetailProperty otherProperty)
    {
        // Nothing shown sets _isMyself back to true, so this choice is permanent for the object.
        _isMyself = false;
        _otherProperty = otherProperty;
    }

    public void SetBattleHeroInfo(BattleHeroInfo info)
    {
        _isMyself = false;
        _battleHeroInfo = info;
    }

    /// <summary>
    /// 获取自己英雄属性
    /// </summary>
    public HeroProperty PlayerProperty
    {
        get { return _playerProperty; }
    }

    /// <summary>
    /// 获取其他人的英雄属性
    /// </summary>
    public OtherDetailProperty OtherProperty
    {
        get
        {
            // When _otherProperty still equals its default (for example when only
            // SetBattleHeroInfo was called), HeroInfo is filled from _battleHeroInfo before
            // returning, so later reads no longer match the default.
            if (_otherProperty.Equals(default(OtherDetailProperty)))
            {
                _otherProperty.HeroInfo = _battleHeroInfo;
            }
            return _otherProperty;
        }
    }

    /// <summary>
    /// 是否是自己的英雄(除了阵型界面和他人信息界面，都是自己的英雄)
    /// </summary>
    public bool IsMyself
    {
        get { return _isMyself; }
    }

    /// <summary>
    /// 获得英雄的ID
    /// </summary>
    public long ID
    {
        get
        {
            if (_isMyself)
            {
                // An own hero that is not yet owned reports ID 0.
                return _isOwn ? _playerProperty.ID : 0;
            }
            else
            {
                return _playerProperty.ID;
            }
        }
    }

    /// <summary>
    /// 基本属性
    /// </summary>
    public HeroStruct Hero { get { return _heroStruct; } }
    /// <summary>
    /// 是否已拥有
    /// </summary>
    public bool IsOwn { get { return _isOwn; } }
    /// <summary>
    /// 是否可以获取
    /// </summary>
    public bool IsCanGet { get { return HadChipNum >= NeedChipNum && !StarIsFull; } }
    /// <summary>
    /// 是否到达星数上限
    /// </summary>
    public bool StarIsFull { get { return CurStar == 5; } }
    /// <summary>
    /// 星数
    /// </summary>
    public int CurStar { get { return _isOwn ? _playerProperty.Star : _heroStruct.Star; } }
    /// <summary>
    /// 等级
    /// </summary>
    public int CurLevel { get { return _isOwn ? _playerProperty.Level : 1; } }
    /// <summary>
    /// 当前经验
    /// </summary>
    public long CurExp { get { return _isOwn ? _playerProperty.Exp : 0; } }
    /// <summary>
    /// 进阶
    /// </summary>
    public int CurRank { get { return _isOwn ? _playerProperty.Rank : _heroStruct.RankID; } }
    /// <summary>
    /// 战斗力
    /// </summary>
    public int FightNum
    {
        get
        {
            if (_isMyself)
            {
                if (IsOwn)
                {
                    // The attribute lookup runs only while the dirty flag is set; otherwise the
                    // cached _fightNum is returned.
                    if (AttriButeIsDirty)
                    {
                        // 战斗力是当前属性的值,而不是基础属性值
                        _fightNum = AttributeControler.Instance.SelfHeroAttr(Hero.ID).Get(PropertyIndex.FightPower);
                        AttriButeIsDirty = false;
                    }
                }
                else
                {
                    // An unowned hero is rated as level 1, rank 1 at its template star count,
                    // recomputed on every read since no dirty check applies.
                    HeroProperty p = new HeroProperty { Level = 1, Star = (sbyte)_heroStruct.Star, Rank = 1 };
                    _fightNum = AttributeList.HeroBasePower(p);
                }

                return _fightNum;
            }
            else
            {
                // Looked up by this hero's ID among the attributes built from the other player's
                // formation, with no caching.
                return AttributeControler.Instance.BattleHeroAttrs(OtherProperty.HeroInfo)[ID].Get(PropertyIndex.FightPower);
            }


        }
    }
    /// <summary>
    /// 所需碎片数
    /// </summary>
    public int NeedChipNum
    {
        get
        {
            int temp = 0;

            StarUp starUp = null;
            // HasData guards the lookup, so a star count with no row leaves starUp null and falls
            // through to the default.
            if (ViSealedXMLHashDB<StarUp, StarUpCollect>.HasData(CurStar))
            {
                starUp = ViSealedXMLHashDB<StarUp, StarUpCollect>.GetData(CurStar);
            }

            if (starUp != null)
            {
                temp = starUp.NeedPiece;
            }

            // A missing row or a zero NeedPiece both become 1, so NeedChipNum never returns 0.
            if (temp == 0) temp = 1;
            return temp;
        }
    }
    /// <summary>
    /// 已拥有碎片数
    /// </summary>
    public int HadChipNum { get { return Player.LocalPlayer.GetItemCount(_heroStruct.ChipID.Value); } }

    /// <summary>
    /// 根据英雄获取 觉醒信息
    /// </summary>
    public Benefits Benefit
    {
        get
        {
            List<Benefits> beBenefits = ViSealedXMLHashDB<Benefits, BenefitCollect>.Datas;
            // Keyed by the hero template ID.
            Benefits benefits = ViSealedXMLHashDB<Benefits, BenefitCollect>.GetData(Hero.ID);
            return benefits;
        }
    }

    /// <summary>
    /// 达到下一等级所需经验(当前等级)
    /// </summary>
    public int NeedExpToNextLevel
    {
        get
        {
            int temp = 0;
            // The row at the current level holds the experience for the next level; a null row or
            // zero value gives 1.
            if (ViSealedDB<HeroLevelStruct>.Datas[CurLevel] != null)
            {
                temp = ViSealedDB<HeroLevelStruct>.Datas[CurLevel].m_iExp;
            }

            if (temp == 0) temp = 1;
            return temp;
        }
    }

    /// <summary>
    /// 达到下一个指定等级所需经验(多个时相加)
    /// </summary>
    public int GetNeedExpByLevel(int level)
    {
        long temp = 0;
        // 将 level 限制在玩家等级以内
        level = UnityEngine.Mathf.Min((int)Player.LocalPlayer.Property.Level.Value, level);
        // Only the target row is checked; the loop then sums rows CurLevel to level - 1. For
        // example CurLevel 3, level 5 and player level 10 sum rows 3 and 4, then subtract CurExp.
        // If level is not above CurLevel the sum stays 0, becomes 1, and 1 - CurExp is returned.
        if (ViSealedDB<HeroLevelStruct>.Datas[level] != null)
        {
            for (int i = CurLevel; i < level; ++i)
            {
                temp += ViSealedDB<HeroLevelStruct>.Datas[i].m_iExp;
            }
        }

        if (temp == 0) temp = 1;
        return (int)(temp - CurExp);
    }

    /// <summary>
    /// 当前经验下的等级
    /// </summary>
    public int GetMaxLevel(long totalExp)
    {
        // 当前累计经验
        long currentExp = 0;
        // 英雄最高等级
        int maxHeroLvl = UnityEngine.Mathf.Min((int)Player.LocalPlayer.Property.Level.Value, 5);
        // Returns an offset past CurLevel, not an absolute level. For example CurLevel 2, rows 2
        // and 3 holding 100 and 200, totalExp 250: i = 0 gives 100, not above 250; i = 1 gives
        // 300, so 1 is returned. If the loop never exceeds totalExp, the cap maxHeroLvl is
        // returned.
        if (ViSealedDB<HeroLevelStruct>.Datas[maxHeroLvl] != null)
        {
            for (int i = 0; i < maxHeroLvl; i++)
            {
                currentExp += ViSealedDB<HeroLevelStruct>.Datas[i + CurLevel].m_iExp;
                if (currentExp > totalExp)
                {
                    return i;
                }
            }
        }
        return maxHeroLvl;
    }

    private int GetEnemyEquipTempleteId(int id, ref int level)
    {
        int equipId = 0;

        return equipId;
    }

    /// <summary>
    /// 他人是否拥有英灵
    /// </summary>
    public bool OtherPlayerIsOwnBeast(int beastTempleteId)
    {
        if (_isMyself)
        {
            return false;
        }

        if (beastTempleteId == 0)
        {
            return false;
        }

        return false;
    }

    /// <summary>
    /// 用于信息查看界面显示英雄装备模型
    /// </summary>
    private void GetOtherPlayerEquipIds(out List<int> lst)
    {
        lst = new List<int>();
        List<HeroProperty> heroProperties = AttributeControler.GetHero(OtherProperty.HeroInfo);
        for (int i = 0; i < OtherProperty.HeroInfo.HeroList.Count; i++)
        {
            if (ID == heroProperties[i].ID) break;
        }
    }

    /// <summary>
    /// 升级
    /// </summary>
    public bool CanLevelOneUp()
    {
        // Requires ownership, a next level not above the player's own level, and enough pooled
        // item experience for the current level's requirement.
        if (!IsOwn) return false;
        if (CurLevel + 1 > Player.LocalPlayer.Property.Level.Value) return false;
        if (HadTotalExpNum < NeedExpToNextLevel) return false;

        return true;
    }

    /// <summary>
    /// 获取当前拥有经验
    /// </summary>
    private long HadTotalExpNum
    {
        get
        {
            // Sums Num times the item's effect value over every experience item in the shared UI
            // list, regardless of which hero is asked.
            int temp = 0;
            HeroExpItem item;
            for (int i = 0; i < UIDataMgr.Ins.HeroData.HeroExpItemList.Count; i++)
            {
                item = UIDataMgr.Ins.HeroData.HeroExpItemList[i];
                temp += item.Num * item.Item.m_EffectValue;
            }

            return temp;
        }
    }

    /// <summary>
    /// 是否可以突破
    /// </summary>
    public bool CanTuPo()
    {
        if (!IsOwn) return false;
        // Rank 19 is the cap; no breakthrough row is read at or above it.
        if (CurRank >= 19) return false;

        // Row key packs hero and rank: hero 12 at rank 3 reads row 12003.
        GameUnitRankStruct nr = ViSealedDB<GameUnitRankStruct>.Data(Hero.ID * 1000 + CurRank);
        // The level check uses the local camp battle record for this ID rather than CurLevel.
        int lvl = LocalPlayerControler.Instance.GetLocalHeroCampBattleHeroProperty((ulong)ID).Level;
        if (nr.NeedLevel > lvl) return false;
        if (nr.JinbiCost > Player.LocalPlayer.JinBi) return false;

        MaterialStruct ms = nr.Material.Data;
        // Any single material held below its required count fails the check.
        for (int i = 0; i < ms.Materials.Length; i++)
        {
            int templeteCount = ms.Materials[i].ReqJewlryCount;
            int haveCount = Player.LocalPlayer.GetItemCount(ms.Materials[i].ReqJewlry.Data.ID);
            if (haveCount < templeteCount) return false;
        }

        return true;
    }

    /// <summary>
    /// 是否可以升星
    /// </summary>
    public bool CanUpStar()
    {
        // Same chip test as IsCanGet, but limited to owned heroes.
        if (!IsOwn) return false;
        if (StarIsFull) return false;

        return HadChipNum >= NeedChipNum;
    }

    /// <summary>
    /// 身上装备是否空缺
    /// </summary>
    public bool CanPutOnEquip(int type)
    {
        return false;
    }

    /// <summary>
    /// Each side gets a score and the lower one sorts first: unowned with enough chips 2,000,000 +
    /// AttributeID; owned 3,000,000, less 5,000 unless its power is strictly greater than the
    /// other's; unowned without enough chips 4,000,000 minus chips held. Owned powers 500 and 800
    /// give 2,995,000 and 3,000,000, so the left returns -1. Equal scores return 1, never 0.
    /// </summary>
    public static int CompareForAll(HeroComInfo left, HeroComInfo right)
    {
        int level1;
        int level2;

        if (left._isOwn)
        {
            level1 = 300 * 10000;
            level1 -= left.FightNum > right.FightNum ? 0 : 1000 * 5;
        }
        else
        {
            if (left.HadChipNum >= left.NeedChipNum)
            {
                level1 = 200 * 10000;
                level1 += left._heroStruct.AttributeID;
            }
            else
            {
                level1 = 400 * 10000;
                level1 -= left.HadChipNum;
            }
        }

        if (right._isOwn)
        {
            level2 = 300 * 10000;
            level2 -= right.FightNum > left.FightNum ? 0 : 1000 * 5;
        }
        else
        {
            if (right.HadChipNum >= right.NeedChipNum)
            {
                level2 = 200 * 10000;
                level2 += right._heroStruct.AttributeID;
            }
            else
            {
                level2 = 400 * 10000;
                level2 -= right.HadChipNum;
            }
        }

        if (level1 < level2) return -1;
        else return 1;
    }

    /// <summary>
    /// Sorts by descending AttributeID; ties return 1.
    /// </summary>
    public static int CompareForOwned(HeroComInfo left, HeroComInfo right)
    {
        if (left._heroStruct.AttributeID > right._heroStruct.AttributeID) return -1;
        return 1;
    }
}
