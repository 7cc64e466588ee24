/*
 * Client-side state and config lookups for the expedition feature. ReqExpeditionInfo either opens
 * the expedition window directly once mIsInit is set, or sends a server request. The reply arrives
 * in ResponseExpeditionInfo, which stores the ExpeditionDetail and opens the window through the
 * controller that the request remembered. ResponseExpeditionFlag and ResponseExpeditionHpList then
 * patch single nodes of that stored detail in place. The other methods read the local player's
 * properties and the sealed XML expedition tables to get daily counts, level-up and reward checks
 * for the red dot, and the mystery box row chosen by mMysteryBoxID.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ExpeditionModel
{
    /// <summary>
    /// Set by ResponseExpeditionInfo. The node methods below read its NodeList without checking the
    /// detail itself for null, so they need that response to have arrived first.
    /// </summary>
    public ExpeditionDetail mExpeditionDetail;
    /// <summary>
    /// GetChallengeID finds this node's position in NodeList with IndexOf.
    /// </summary>
    public ExpeditionNodeClient mChallengeNode;
    /// <summary>
    /// The mystery box window casts this to its box type enum and uses it to look up box data.
    /// Clear and the give-up button set it back to 0.
    /// </summary>
    public int mMysteryBoxID = 0;
    public bool mIsSkipBattle = false;
    public bool mIsInit = false;	//只请求一次
    /// <summary>
    /// When true, the mystery box window shows its four-part speech bubble.
    /// </summary>
    public bool mIsLastReward = false;

    /// <summary>
    /// Remembered by ReqExpeditionInfo so the later response opens the window under the same
    /// parent. Null means the ActivityNew window is used instead.
    /// </summary>
    private ViewController mViewController;

    public ExpeditionModel()
    {

    }

    /// <summary>
    /// Resets only the per-session flags and the remembered controller. mIsInit, mExpeditionDetail
    /// and mChallengeNode survive, so a later ReqExpeditionInfo opens the window from the cached
    /// detail without asking the server.
    /// </summary>
    public void Clear()
    {
        mIsSkipBattle = false;
        mMysteryBoxID = 0;
        mIsLastReward = false;
        mViewController = null;
    }

    #region SetProperty

    //今日次数上限
    public int UseNumMax
    {
        get
        {
            // The daily limit comes from the VIP table row for the player's VIP level. With no
            // row, the limit falls back to 1.
            VIPData vipData = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
            return vipData != null ? vipData.ExpeditionNum : 1;
        }
    }
    #endregion

    //vip等级是否开启一键通关，//ExpeditionSkip 0表示未开启，1表示开启
    public bool IsOpenByVipLevel()
    {
        VIPData vipData = ViSealedXMLDB<VIPDatalist>.GetData(0).GetDataByLevel((int)Player.LocalPlayer.Property.VIPLevel);
        // Uses the same VIP lookup as UseNumMax. One-click clear is on only when the row exists
        // and its ExpeditionSkip equals UICommon.ONE.
        return (vipData != null && vipData.ExpeditionSkip == UICommon.ONE);
    }


    /// <summary>
    /// 获取剩余次数
    /// </summary>
    public int GetRemainNum()
    {
        int usedCount = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_EXPEDITION).UseCount;
        // Example: a limit of 5 with 7 recorded uses gives -2, which the next line clamps to 0, so
        // callers never see a negative count.
        int remain = UseNumMax - usedCount;
        remain = Math.Max(remain, 0);

        return remain;
    }

    /// <summary>
    /// True only when every node's Flag equals 3. An empty list gives 0 &gt;= 0 and so returns
    /// true, while a null list returns false.
    /// </summary>
    public bool IsFinishedAll()
    {
        if (mExpeditionDetail.NodeList != null)
        {
            int max_count = mExpeditionDetail.NodeList.Count;
            ExpeditionNodeClient info;
            int last_address = 3;
            int complete_count = 0;

            for (int i = 0; i < max_count; i++)
            {
                info = mExpeditionDetail.NodeList[i];
                if (info.Flag == last_address)
                {
                    complete_count++;
                }
            }
            return complete_count >= max_count;
        }

        return false;
    }

    /// <summary>
    /// 挑战上限的关卡编号
    /// </summary>
    public int GetChallengeID()
    {

        if (mExpeditionDetail.NodeList != null)
        {
            // IndexOf returns -1 when mChallengeNode is not in the list, giving 0. A node at index
            // 2 gives 3, a 1-based stage number.
            return mExpeditionDetail.NodeList.IndexOf(mChallengeNode) + 1;
        }

        return 0;
    }


    //ExpeditionDialog
    /// <summary>
    /// 获取关卡的气泡文本
    /// </summary>
    public string GetQiPaoText(int hero_id)
    {
        // Returns null when the dialogue section has no array, but an empty string when no entry
        // matches hero_id.
        ExpeditionDialogueData[] dialogues = ViSealedXMLHashDB<ExpeditionData, ExpeditionDataCollect>.Datas[UICommon.FIRST_INDEX].ExpeditionDialogueSection.ExpeditionDialogueDatas;
        if (dialogues == null)
        {
            return null;
        }

        ExpeditionDialogueData data = null;
        for (int i = 0; i < dialogues.Length; i++)
        {
            data = dialogues[i];
            if (data.HeroID == hero_id)
            {
                // Talk holds comma-separated text IDs. Random.Range with ints excludes the upper
                // bound, so the index stays inside the array. Each entry must parse as an integer,
                // or Convert.ToInt32 throws.
                string[] talk_idsArray = data.Talk.Split(',');
                int random_idx = UnityEngine.Random.Range(UICommon.FIRST_INDEX, talk_idsArray.Length);
                return UICommon.GetTextName(Convert.ToInt32(talk_idsArray[random_idx]));
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// 获取关卡数据
    /// </summary>
    public ExpeditionGateData GetExpeditionGateData(int id)
    {
        // Linear scan of the gate table where the first row with a matching ID wins. Returns null
        // when the table is missing or nothing matches.
        ExpeditionGateData[] gate_list = ViSealedXMLHashDB<ExpeditionData, ExpeditionDataCollect>.Datas[UICommon.FIRST_INDEX].ExpeditionGateSection.ExpeditionGateDatas;
        if (gate_list == null)
        {
            return null;
        }

        ExpeditionGateData data = null;
        for (int i = 0; i < gate_list.Length; i++)
        {
            data = gate_list[i];
            if (data.ID == id)
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// 获取等级文本
    /// </summary>
    public string GetLevelName(int num)
    {
        // Text 77021 is used as a composite format string that receives num.
        string str = UICommon.GetTextName(77021);
        return string.Format(str, num);
    }

    /// <summary>
    /// 获取最大等级
    /// </summary>
    public int GetMaxLevel()
    {
        // The max level is the highest ID in the completion table, not the row count. A missing
        // table gives 0, which makes CheckUpLevel return false for any level of 0 or above.
        ExpeditionCompleteData[] complete_list = ViSealedXMLHashDB<ExpeditionData, ExpeditionDataCollect>.Datas[UICommon.FIRST_INDEX].ExpeditionCompleteSection.ExpeditionCompleteDatas;
        if (complete_list == null)
        {
            return 0;
        }

        int max_level = 0;
        ExpeditionCompleteData data = null;
        for (int i = 0; i < complete_list.Length; i++)
        {
            data = complete_list[i];
            if (data.ID > max_level)
            {
                max_level = data.ID;
            }
        }

        return max_level;
    }

    /// <summary>
    /// 获取等级数据
    /// </summary>
    public ExpeditionCompleteData GetExpeditionCompleteData(int level)
    {
        // Completion rows are keyed by level through their ID. The first match is returned,
        // otherwise null.
        ExpeditionCompleteData[] complete_list = ViSealedXMLHashDB<ExpeditionData, ExpeditionDataCollect>.Datas[UICommon.FIRST_INDEX].ExpeditionCompleteSection.ExpeditionCompleteDatas;
        if (complete_list == null)
        {
            return null;
        }

        ExpeditionCompleteData data = null;
        for (int i = 0; i < complete_list.Length; i++)
        {
            data = complete_list[i];
            if (data.ID == level)
            {
                return data;
            }
        }

        return null;
    }

    //发送请求
    public void ReqExpeditionInfo(ViewController view_controller = null)
    {
        // Stored before the branch so ResponseExpeditionInfo can use it when the request path is
        // taken.
        mViewController = view_controller;
        // After the first response, the cached detail is reused and no request is sent.
        if (mIsInit)
        {
            if (mViewController != null)
            {
                mViewController.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Expedition);
            }
            else
            {
                AllWndInstance.Instance.ActivityNew.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Expedition);
            }
        }
        else
        {
            PlayerClientCellInvoker.ReqExpeditionInfo(Player.LocalPlayer);
        }
    }


    //得到数据
    public void ResponseExpeditionInfo(ExpeditionDetail info)
    {
        // Set first so later ReqExpeditionInfo calls skip the server round trip.
        mIsInit = true;
        mExpeditionDetail = info;

        //探险界面神秘盒子打开了，则需要关闭
        if (AllWndInstance.Instance.ExpeditionWnd.IsOpen() && AllWndInstance.Instance.ExpeditionWnd.GetComp() != null
            && AllWndInstance.Instance.ExpeditionWnd.GetComp().MysteriousBoxComp.gameObject.activeSelf)
        {
            // Hide on the box component also destroys its model and restores its sprites' atlases.
            AllWndInstance.Instance.ExpeditionWnd.GetComp().MysteriousBoxComp.Hide();
        }

        // Picks the target the same way as the cached path in ReqExpeditionInfo.
        if (mViewController != null)
        {
            mViewController.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Expedition);
        }
        else
        {
            AllWndInstance.Instance.ActivityNew.SwitchToChild(WndModuleDefine.WNDMODULE.WND_Expedition);
        }

    }

    public void ResponseExpeditionFlag(SByte Slot, SByte Flag)
    {
        if (mExpeditionDetail.NodeList != null)
        {
            // Slot is a signed byte used directly as the list index. Negative or past-the-end
            // values throw.
            int idx = Slot;
            ExpeditionNodeClient changed_data = mExpeditionDetail.NodeList[idx];
            changed_data.Flag = Flag;
            // The node is read, changed and written back to its slot, so the update reaches the
            // list whether the node type is a class or a struct.
            mExpeditionDetail.NodeList[idx] = changed_data;

            //如果完成，则把下一节点打开
            eExpeditionState enmu = (eExpeditionState)Flag;
            if (enmu == eExpeditionState.eObtained)
            {
                // last_idx is Count minus UICommon.ONE and new_idx is idx plus UICommon.ONE. The
                // next node's Flag becomes UICommon.ONE only while new_idx is inside the list, so
                // obtaining the final node unlocks nothing.
                int last_idx = mExpeditionDetail.NodeList.Count - UICommon.ONE;
                int new_idx = idx + UICommon.ONE;
                if (new_idx <= last_idx)
                {
                    changed_data = mExpeditionDetail.NodeList[new_idx];
                    changed_data.Flag = UICommon.ONE;
                    mExpeditionDetail.NodeList[new_idx] = changed_data;
                }
            }

            //刷新界面
            if (AllWndInstance.Instance.ExpeditionWnd.IsOpen())
            {
                // The refresh runs only when the expedition window is open.
                AllWndInstance.Instance.ExpeditionWnd.RefreshByFlag();
            }
        }
    }

    public void ResponseExpeditionHpList(SByte Slot, List<SByte> HPList)
    {
        if (mExpeditionDetail.NodeList != null)
        {
            int idx = Slot;
            ExpeditionNodeClient changed_data = mExpeditionDetail.NodeList[idx];
            // The HP list reference is replaced as given, and no window refresh follows, unlike
            // flag updates.
            changed_data.HPList = HPList;
            mExpeditionDetail.NodeList[idx] = changed_data;
        }
    }

    /// <summary>
    /// 获取徽章的图标名称
    /// </summary>
    public string GetHuiZhangIconName(int level)
    {
        // The sprite name is "HuiZhang_" followed by level plus UICommon.ONE, so sprite numbering
        // is offset from the level value.
        return "HuiZhang_" + (level + UICommon.ONE);
    }

    /// <summary>
    /// 检测克辛红点状态（次数是否有剩余或者探险等级是否可以升级）
    /// </summary>
    public bool CheckXiaoHongDianState()
    {
        // The red dot is on if any of three checks holds: remaining attempts, a possible level-up,
        // or an unclaimed reward. The || stops at the first true.
        if (GetRemainNum() > 0 || CheckUpLevel() || CheckRewardState())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 是否有领奖励
    /// </summary>
    public bool CheckRewardState()
    {
        // Example: ExpeditionLevel 3 with ExpeditionRewardLevel 1 gives true. Level 0 always gives
        // false.
        return (int)Player.LocalPlayer.Property.ExpeditionLevel > 0
            && (int)Player.LocalPlayer.Property.ExpeditionRewardLevel < (int)Player.LocalPlayer.Property.ExpeditionLevel;
    }

    /// <summary>
    /// 检测升级
    /// </summary>
    public bool CheckUpLevel()
    {
        int level = Player.LocalPlayer.Property.ExpeditionLevel.Value;
        // At or above the highest configured level, no upgrade is possible regardless of
        // experience.
        if (level >= GetMaxLevel())
        {
            return false;
        }

        // The row for the current level holds the experience needed to leave it. A missing row
        // means false.
        ExpeditionCompleteData complete_data = GetExpeditionCompleteData(level);
        if (complete_data != null && Player.LocalPlayer.ExpeditionExp >= complete_data.UpgradeExp)
        {
            return true;
        }

        return false;
    }

    public ExpeditionBoxData GetExpeditionBoxData(int id)
    {
        // Same linear ID lookup as the gate table, over box rows.
        ExpeditionBoxData[] tuntian_data_list = ViSealedXMLHashDB<ExpeditionData, ExpeditionDataCollect>.Datas[UICommon.FIRST_INDEX].ExpeditionBoxSection.ExpeditionBoxDatas;
        if (tuntian_data_list == null)
        {
            return null;
        }

        ExpeditionBoxData data = null;
        for (int i = 0; i < tuntian_data_list.Length; i++)
        {
            data = tuntian_data_list[i];
            if (data.ID == id)
            {
                return data;
            }
        }

        return null;
    }

    /// <summary>
    /// 获取盒子数据，根据mMysteryBoxID
    /// </summary>
    /// <returns></returns>
    public ExpeditionBoxData GetExpeditionBoxDataWidthMysteryBoxID()
    {
        // The mystery box window uses this for the open cost and the shown reward item. A null
        // result makes the cost 0.
        return GetExpeditionBoxData(mMysteryBoxID);
    }
}
