/*
 * Answers two yes-or-no questions from the local player's friend data: whether any energy gift can
 * still be claimed, and whether any friend request is pending.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFriendDataMgr
{
    public bool HaveFriendTiLiToGet()
    {
        // The claim cap comes from the VIP table row for the player's VIP level, and every self
        // entry whose SelfGetEnergy is not false counts as a claim already used.
        int getLimit = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int) Player.LocalPlayer.Property.VIPLevel).FriendGetEnergyNum;
        int CurNum = 0;
        foreach (var item in Player.LocalPlayer.Property.FriendSelfPropertyList.Array)
        {
            if (item.Value.Property.SelfGetEnergy != (sbyte) YZConstDefine.LOGIC_FALSE)
            {
                CurNum++;
            }
        }
        // With a cap of 10 and 10 claims used, the difference is 0 and nothing more can be
        // claimed, so the friend scan is skipped.
        if ((getLimit - CurNum) <= 0)
        {
            return false;
        }
        var friendList = new List<ViReceiveDataDictionaryNode<ViStreamUInt64, ReceiveDataFriendBaseProperty>>(Player.LocalPlayer.Property.FriendList.Array.Values);
        for (int i = 0; i < friendList.Count; i++)
        {
            // A friend who sent energy counts as claimable when there is no self entry for them
            // yet, or when their entry shows the energy has not been claimed.
            if (Player.LocalPlayer.Property.FriendSelfPropertyList.Array.ContainsKey(new ViStreamUInt64(friendList[i].Property.Info.PlayerID.Value)))
            {
                if (friendList[i].Property.OtherSendEnergy == (sbyte) 1
                    && Player.LocalPlayer.Property.FriendSelfPropertyList.Array[new ViStreamUInt64(friendList[i].Property.Info.PlayerID.Value)].Property.SelfGetEnergy == (sbyte) YZConstDefine.LOGIC_FALSE)
                {
                    return true;
                }
            }
            else
            {
                if (friendList[i].Property.OtherSendEnergy == (sbyte) 1)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public bool HaveFriendApply()
    {
        if (Player.LocalPlayer.Property.FriendAppliedList.Array.Count==0)
        {
            return false;
        }
        return true;
    }
}
