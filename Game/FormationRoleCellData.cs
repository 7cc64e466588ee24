/*
 * Describes one hero entry in the formation window's list and sets how those entries are ordered.
 * Equals and the == operator treat two entries as the same hero when their TempleteID matches,
 * while CompareTo sorts by GroupType alone. FormationRoleCellDataComparer gives the full order:
 * GroupType ascending, then PosIndex ascending, then a rule that depends on the formation window's
 * formationType and ends in BattleForce descending.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class FormationRoleCellData : IComparable
{
    public int TempleteID;
    public int GroupType;
    public int PosIndex;
    public int BattleForce;

    /// <summary>
    /// Orders only by GroupType ascending and ignores the other fields; rhs is cast directly, so a
    /// non-cell argument throws InvalidCastException and a null one throws on the field read.
    /// </summary>
    public int CompareTo(object rhs)
    {
        if (GroupType > ((FormationRoleCellData)rhs).GroupType)
            return 1;
        else if (GroupType == ((FormationRoleCellData)rhs).GroupType)
            return 0;
        return -1;
    }

    /// <summary>
    /// Identity is the hero template alone: two cells with the same TempleteID but different
    /// PosIndex or BattleForce are equal.
    /// </summary>
    public override bool Equals(object other)
    {
        if (!(other is FormationRoleCellData))
        {
            return false;
        }
        FormationRoleCellData data = (FormationRoleCellData)other;
        return this.TempleteID == data.TempleteID;
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }


    // ==
    public static bool operator ==(FormationRoleCellData lhs, FormationRoleCellData rhs)
    {
        // Two null references are equal; a null and a non-null cell are not.
        if (ReferenceEquals(lhs, rhs))
            return true;
        if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null))
            return false;
        return (lhs.TempleteID == rhs.TempleteID);
    }

    // !=
    public static bool operator !=(FormationRoleCellData lhs, FormationRoleCellData rhs)
    {
        return !(lhs == rhs);
    }
}

public class FormationRoleCellDataComparer : IComparer
{
    public int Compare(object lhs, object rhs)
    {
        // Each tie-breaker runs only when the previous one returns 0, so PosIndex decides only
        // within one GroupType, and the battle-force rule only within one GroupType and PosIndex.
        int res = this._GetCompareGroupType((FormationRoleCellData) lhs,
                                            (FormationRoleCellData) rhs);
        if (res == 0)
        {
            int res2 = this._GetCompareIndex((FormationRoleCellData) lhs,
                                             (FormationRoleCellData) rhs);
            if (res2 == 0)
            {
                int res3 =
                    GetCompareBattleForce((FormationRoleCellData) lhs,
                                          (FormationRoleCellData) rhs);
                return res3;
            }
            else
            {
                return res2;
            }
        }
        else
        {
            return res;
        }
    }

    private int _GetCompareGroupType(FormationRoleCellData lhs,
                                     FormationRoleCellData rhs)
    {
        if (lhs.GroupType > rhs.GroupType)
        {
            return 1;
        }
        else if (lhs.GroupType == rhs.GroupType)
        {
            return 0;
        }
        return -1;
    }

    private int _GetCompareIndex(FormationRoleCellData lhs, FormationRoleCellData rhs)
    {
        if (lhs.PosIndex > rhs.PosIndex)
        {
            return 1;
        }
        else if (lhs.PosIndex == rhs.PosIndex)
        {
            return 0;
        }
        return -1;
    }

    /// <summary>
    /// Returns a negative value when lhs should come first; the mode checks run before BattleForce
    /// and can decide the order on their own.
    /// </summary>
    public int GetCompareBattleForce(FormationRoleCellData lhs,
                                     FormationRoleCellData rhs)
    {
        if (AllWndInstance.Instance.FormationWndInstance.formationType ==
            IntercationType.BATTLE_EXPEDITION)
        {
            float lhsHp = LocalPlayerControler.Instance.GetExpeditionHeroHp(
                lhs.TempleteID);
            float rhsHp = LocalPlayerControler.Instance.GetExpeditionHeroHp(
                rhs.TempleteID);
            // The product is zero when either hero has 0 HP, and then the living hero sorts first:
            // lhs 0 and rhs 80 gives 80, placing lhs after rhs, and both at 0 gives 0. A gap under
            // 1, such as 0 against 0.5, truncates to 0 and counts as a tie. When both heroes are
            // alive, the check falls through to BattleForce.
            if (lhsHp * rhsHp == 0)
                return (int)(rhsHp - lhsHp);
        }
        else if (AllWndInstance.Instance.FormationWndInstance.formationType ==
                 IntercationType.BATTLE_SEVEN_BATTLE)
        {
            int lhsChosed =
                UIDataMgr.Ins.UISevenVSSevenDataMgr.IsHeroSelfChoose(
                    lhs.TempleteID)
                    ? 1
                    : 0;
            int rhsChosed =
                UIDataMgr.Ins.UISevenVSSevenDataMgr.IsHeroSelfChoose(
                    rhs.TempleteID)
                    ? 1
                    : 0;
            // A hero already picked by the player scores 1, so lhs chosen and rhs not gives 1 and
            // moves lhs after rhs; equal flags fall through to BattleForce.
            if (lhsChosed != rhsChosed)
            {
                return lhsChosed - rhsChosed;
            }
        }


        // Descending: a force of 500 against 300 returns -1, putting the stronger hero first.
        if (lhs.BattleForce > rhs.BattleForce)
            return -1;
        if (lhs.BattleForce == rhs.BattleForce)
            return 0;
        return 1;
    }
}
