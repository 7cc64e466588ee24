/*
 * Checks a guide condition string against the live game state. The string holds clauses separated
 * by '-', and each clause has the form "type:value". Every clause must pass for the string to
 * pass, and an empty string passes. GetConditionByType picks a check by the lowercased type and
 * reads the player, the current hero, the mission battle form or the equipment window. A type it
 * does not know counts as passed.
 */
using UnityEngine;
using System;
using HayUtil;

public class ConditionFactroy
{
    static private ConditionFactroy m_Ins = null;
    static public ConditionFactroy Ins
    {
        get
        {
            if (m_Ins == null)
                m_Ins = new ConditionFactroy();
            return m_Ins;
        }
    }

    /// <summary>
    /// Example: "teamlevelequal:5-pagepop:X" passes only if both clauses hold. A clause with no ':'
    /// fails the whole string, and so does a clause whose type or value is empty. Any parts after
    /// the second ':' are ignored.
    /// </summary>
    public bool EqualsCondtion(string Condtion)
    {
        if (string.IsNullOrEmpty(Condtion))
        {
            return true;
        }
        string[] condtionlist = Condtion.Split('-');
        for (int i = 0; i < condtionlist.Length; i++)
        {
            var condtions = condtionlist[i].Split(':');
            if (condtions.Length < 2)
                return false;
            if (condtions[0] == string.Empty || condtions[1] == string.Empty)
            {
                return false;
            }
            if (!GetConditionByType(condtions[0].ToString(), condtions[1].ToString()))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Convert.ToInt16 throws on a value that is not numeric or lies outside -32768..32767, so
    /// numeric types need clean integer values.
    /// </summary>
    private bool GetConditionByType(string ConditionType, object CondtionValue)
    {
        switch (ConditionType.ToLower())
        {
            case "teamlevelequal":
                return Player.LocalPlayer.Property.Level.Value == Convert.ToInt16(CondtionValue);
            case "getbattleid":
                return UIDataMgr.Ins.Guide.LevelMessageID == CondtionValue.ToString();
            case "missionnopass":
                return Player.LocalPlayer.Property.NowMissionID.Value == Convert.ToInt16(CondtionValue);
            case "pagepop":
                return cWndManager.Instance.WndIsOpen(CondtionValue.ToString());
            case "tupolevel":
                return HeroTuPoLevel() == Convert.ToInt16(CondtionValue);
            case "tupojihuo":
                // A value of 0 passes when the hero is not activated. Any other number passes when
                // it is activated.
                return Convert.ToInt16(CondtionValue) == 0 ? !HeroActived() : HeroActived();
            case "equiplevel":
                return EqualsEquipLevel(CondtionValue);
            case "gobattle":
                return EqualsBattleFormat(CondtionValue);
            default: break;
        }
        return true;
    }
    /// <summary>
    /// Activated means a current hero exists and all six of its rank slots are active.
    /// </summary>
    bool HeroActived()
    {
        if (UIDataMgr.Ins.HeroDataMgr.CurHeroInfo == null)
        {
            return false;
        }
        if (isFull())
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Gives -1 when there is no current hero, so "tupolevel" then compares the value against -1.
    /// </summary>
    int HeroTuPoLevel()
    {
        if (UIDataMgr.Ins.HeroDataMgr.CurHeroInfo == null)
        {
            return -1;
        }
        return UIDataMgr.Ins.HeroDataMgr.CurHeroInfo.BreakData.ID;
    }
    /// <summary>
    /// Checks slots 0 to 5 and dereferences CurHeroInfo without a null check, so callers must check
    /// it first, as HeroActived does.
    /// </summary>
    bool isFull()
    {
        for (int i = 0; i < 6; i++)
        {
            if (!UIDataMgr.Ins.HeroDataMgr.CurHeroInfo.IsRankSlotActive(i))
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// The bool returned by TryGetBattleForm is not read; only result's hero count is used. For
    /// example, "gobattle:2" passes with 0, 1 or 2 heroes.
    /// </summary>
    bool EqualsBattleFormat(object CondtionValue)
    {
        BattleForm result = new BattleForm();
        LocalPlayerControler.Instance.TryGetBattleForm(IntercationType.BATTLE_MISSION, ref result);
        return result.HeroList.Count <= Convert.ToInt16(CondtionValue);
    }
    /// <summary>
    /// The value has the form "slot,level". For example, "3,10" passes when the strength info for
    /// slot 3 equals 10. A value with fewer than two parts fails.
    /// </summary>
    bool EqualsEquipLevel(object CondtionValue)
    {
        string[] SlotConditon = CondtionValue.ToString().Split(',');
        if (SlotConditon.Length < 2)
            return false;
        return AllWndInstance.Instance.MasterWndInstance.Comp.equip.GetEquipStrengthInfo(Convert.ToInt32(SlotConditon[0])) == Convert.ToInt32(SlotConditon[1]);
    }
}
