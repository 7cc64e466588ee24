/*
 * Decides, from the local player's state, whether the mount entry shows a red dot and whether its
 * button is visible at all.
 */
using HayUtil;
public class MonsterRideDataMng {
    /// <summary>
    /// Set to false by MonsterRideComp.OnClickRide; only the day-one branch of HadRedPoint reads
    /// it.
    /// </summary>
    public bool ShowRedPoint = true;
    #region 灵兽驭赠红点
    public bool HadRedPoint()
    {
        int ridestate = Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value;
        bool heroState = ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Beast, false);
        int creatDays = Player.LocalPlayer.Property.CreateDays.Value;
        if (heroState == false)
        {
            // Example: CreateDays 1 with ShowRedPoint false matches neither branch and falls
            // through to the list scan below.
            if (creatDays <= 1 && ShowRedPoint)
            {
                return true;
            }
            else if (creatDays > 1 && ridestate <= 0)
            {
                return true;
            }
        }

        // Reached when the function is open or neither branch matched; any entry with State 1
        // still lights the dot, and an empty list yields false.
        foreach (var one in Player.LocalPlayer.Property.CeMaYangBianPropertyList.Array)
        {
            if (one.Value.Property.State == (sbyte)1)
            {
                return true;
            }
        }
        return false;
    }
    public bool ShowMonsterRideBtn()
    {
        int ridestate = Player.LocalPlayer.Property.DominateCommonProperty.BeastMount.Value;
        bool heroState = ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Beast, false);
        int creatDays = Player.LocalPlayer.Property.CreateDays.Value;
        // A closed Beast function always shows the button; once open, it stays only while some
        // entry has State below 2.
        if (heroState == false )
        {
            return true;
        }
        foreach (var one in Player.LocalPlayer.Property.CeMaYangBianPropertyList.Array)
        {
            if (one.Value.Property.State < 2)
            {
                return true;
            }
        }
        return false;
    }
    #endregion
}
