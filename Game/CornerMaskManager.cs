/*
 * Decides whether red-dot corner marks in the UI should light, and refreshes the marker components
 * that show them. Components are added to an instance list through RegisterCornerMarkComp, and
 * SetTargetActive asks all of them, or only those of one mark, to refresh. AddCornerMaker creates
 * a marker from a prefab under a parent. GetCornerMarkState resolves a mark in this order: a
 * static Lua delegate for Lua-range values, then static hooks, then a large switch over player and
 * UI data, and finally a recursive walk of the parent-to-child table until some descendant lights.
 * Callers can reserve new mark values by name and register hooks, and both are kept in static maps
 * shared by every instance.
 */
using UnityEngine;
using System.Collections.Generic;
using XLua;

/// <summary>
/// Normally used through the lazily created Instance. The registered component list and the
/// recursive resolver belong to each instance, while the Lua name map, the Lua delegate and the
/// hook map are static and shared.
/// </summary>
public class CornerMaskManager
{
    /// <summary>
    /// CSharpCallLua lets xLua bind a Lua function to this delegate type so C# can call it.
    /// </summary>
    [CSharpCallLua]
    public delegate CornorMaskData DelegateGetCornerMarkState(ECornerMark eCornerMark, CornorMaskData data);

    /// <summary>
    /// Signature for a hook stored by RegisterCornerMarkHook. The hook receives the data
    /// GetCornerMarkState was given, and its return value is handed back as is, with no walk over
    /// that mark's child entries afterwards.
    /// </summary>
    [CSharpCallLua]
    public delegate CornorMaskData DelegateCornerMarkHook(CornorMaskData data);

    /// <summary>
    /// Holds the activity record fetched by the activity-gated cases, and its NeedTask decides
    /// whether the system counts as open. Every case that reads it sets it just before, so no value
    /// carries over between marks.
    /// </summary>
    private Activity active = null;

    /// <summary>
    /// Maps a parent mark to the marks whose lit state also lights the parent. Lookup goes one
    /// level per recursive call, so deeper chains (eMainEquip → tabs → eHeroItem → eHeroUpLevel …)
    /// are resolved depth-first. A mark with an empty list has no children.
    /// </summary>
    private Dictionary<ECornerMark, List<ECornerMark>> mCornerMarkRelationDic = new Dictionary<ECornerMark, List<ECornerMark>>()
    {
        {
            ECornerMark.eMainEquip,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroTabFangYu,
                ECornerMark.eHeroTabZhanDou,
                ECornerMark.eHeroTabCiKe,
                ECornerMark.eHeroTabShuChu,
                ECornerMark.eHeroTabFuZhu
            }
        },
        {
            ECornerMark.eHeroTabFangYu,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eHeroTabZhanDou,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eHeroTabCiKe,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eHeroTabShuChu,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eHeroTabFuZhu,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eEquipOneKey,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eEquipToMainHero,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eEquipOneKeyStrength,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eEquipOneKeyUpLevel,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eEquipBlessing,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eHeroItem,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroUpLevel,
                ECornerMark.eHeroBreak,
                ECornerMark.eHeroUpStar,
                ECornerMark.eTianYouCanLevelUp,
                ECornerMark.eBadget
            }
        },
        {
            ECornerMark.eHeroUpLevel,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroUpOneLevel,
                ECornerMark.eHeroUpFiveLevel
            }
        },
        {
            ECornerMark.eHeroBreak,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroBreakChild
            }
        },
        {
            ECornerMark.eHeroUpStar,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroUpStarChild
            }
        },
        {
            ECornerMark.eEquipTipUpLevel,
            new List<ECornerMark>()
            {
                ECornerMark.eEquipUpOneLevel,
                ECornerMark.eEquipUpTenLevel
            }
        },
        {
            ECornerMark.eEquipTipStrength,
            new List<ECornerMark>()
            {
                ECornerMark.eEquipItemSlot
            }
        },
        {
            ECornerMark.eEquipItemSlot,
            new List<ECornerMark>()
            {
                ECornerMark.eEquipUpOneLevel,
                ECornerMark.eEquipUpTenLevel
            }
        },
        {
            ECornerMark.eTask,
            new List<ECornerMark>()
            {
                ECornerMark.eTaskPuTong,
                ECornerMark.eTaskTelvarelYing,
                ECornerMark.eTaskEMeng
            }
        },
        {
            ECornerMark.eTaskPuTong,
            new List<ECornerMark>()
            {
                ECornerMark.eTaskTreasureBox
            }
        },
        {
            ECornerMark.eTaskTelvarelYing,
            new List<ECornerMark>()
            {
                ECornerMark.eTaskEliteTreasureBox
            }
        },
        {
            ECornerMark.eTaskEMeng,
            new List<ECornerMark>()
            {
                ECornerMark.eTaskNightmareTreasureBox
            }
        },
        //各章节宝箱
        {
            ECornerMark.eTaskPuTongGlobe,
            new List<ECornerMark>()   //章节任务普通宝箱
            {
                ECornerMark.eTaskTreasureBox
            }
        },
        {
            ECornerMark.eTaskTelvarelYingGlobe,
            new List<ECornerMark>()   //章节任务精英宝箱
            {
                ECornerMark.eTaskEliteTreasureBox
            }
        },
        {
            ECornerMark.eTaskEMengGlobe,
            new List<ECornerMark>()   //章节任务噩梦宝箱
            {
                ECornerMark.eTaskNightmareTreasureBox
            }
        },
        //活动汇
        {
            ECornerMark.eActivityDynamic,
            new List<ECornerMark>()
            {
                  ECornerMark.eActivitySevenDay,
                  ECornerMark.eActivityPrefectSelf,
                  ECornerMark.eActivityOpenServer,
                  ECornerMark.eActivityMonthCard,
                  ECornerMark.eActivityCrazyDiamond,
                  ECornerMark.eWeiXinShare
            }
        },
        //每日任务
        {
            ECornerMark.eDailyTask,
            new List<ECornerMark>()
            {
                ECornerMark.eMainTask
            }
        },
        {
            ECornerMark.eActivityLevelReward,
            new List<ECornerMark>()
            {
                ECornerMark.eActivityKFJJ,
                ECornerMark.eActivityQMFL
            }
        },
        {
            ECornerMark.eFriend,
            new List<ECornerMark>()
            {
                ECornerMark.eFriendList,
                ECornerMark.eFriendApplyList
            }
        },
        {
            ECornerMark.eEquipToHero,
            new List<ECornerMark>()
            {
                ECornerMark.eHeroItem
            }
        },
        {
            ECornerMark.eZhuZaiEquip,
            new List<ECornerMark>()
            {
                ECornerMark.eZhuZaiEquipQuality,
                ECornerMark.eZhuZaiEquipStength,
                ECornerMark.eZhuZaiEquipStar
            }
        },
        {
            ECornerMark.eZhuZai,
            new List<ECornerMark>()
            {
                ECornerMark.eZhuZaiEquip,
                ECornerMark.eBadget
            }
        },
        {
            ECornerMark.eZhuZaiEquipQuality,
            new List<ECornerMark>()
            {
                ECornerMark.eZhuZaiEquipQualityItem,
                ECornerMark.eZhuZaiEquipQualityMaster
            }
        },
        {
            ECornerMark.eZhuZaiEquipStength,
            new List<ECornerMark>()
            {
                ECornerMark.eZhuZaiEquipStengthItem,
                ECornerMark.eZhuZaiEquipStengthMaster
            }
        },
        {
            ECornerMark.eZhuZaiEquipStar,
            new List<ECornerMark>()
            {
                ECornerMark.eZhuZaiEquipStarItem,
                ECornerMark.eZhuZaiEquipStarMaster
            }
        },
        {
            ECornerMark.eBeast,
            new List<ECornerMark>()
            {
                ECornerMark.eBeastItem
            }
        },
        {
            ECornerMark.eStoneBtn,
            new List<ECornerMark>()
            {
                ECornerMark.eStoneEquipBtn,
                ECornerMark.eStoneBeastBtn
            }
        },
        {
            //试练
            ECornerMark.eLiLian,
            new List<ECornerMark>()
            {
                ECornerMark.eLiLianDaLuoJinCi,
                ECornerMark.eLiLianJiuTianTi,
                ECornerMark.eLiLianLeiYu,
                ECornerMark.eLiLianLieShouZhan,
                ECornerMark.eLiLianLinShouGu,
                ECornerMark.eLiLianBaiLongDian,
                ECornerMark.eTianYouCanLevelUp
            }
        },
        {
            //藏宝
            ECornerMark.eLiLianLingZang,
            new List<ECornerMark>()
            {
                ECornerMark.eLiLianLingZangSystem,
                ECornerMark.eLiLianLingZangFriendBox
            }
        },
        {
            //林露寄站
            ECornerMark.eLiLianLinLuJiZhan,
            new List<ECornerMark>()
            {
                ECornerMark.eLiLianLinLuJiZhanSystem,
                ECornerMark.eLiLianLinLuJiZhanCup,
                ECornerMark.eNewReward
            }
        },
        {
            //狩猎战
            ECornerMark.eLieShouZhanTreasure,
            new List<ECornerMark>()
            {
                ECornerMark.eLieShouZhanSaoDang
            }
        },
        {
            ECornerMark.eLiLianWanBaoLou,
            new List<ECornerMark>()
            {
                ECornerMark.eLiLianLinLuJiZhan,
                ECornerMark.eLiLianWuDaoHui,
                ECornerMark.eSkyMonster,
                ECornerMark.eSevenArena,
                ECornerMark.eNewReward
            }
        },
        {
            ECornerMark.eRightRedShow,
            new List<ECornerMark>()
            {
                ECornerMark.eEightDayActivity,
                ECornerMark.eQuanMingChongJi,
                ECornerMark.eCiDengJiangLi,
                ECornerMark.eZhuZaiZhengBa,
                ECornerMark.eElement,
                ECornerMark.eMonsterRide,
                ECornerMark.eOnLineRewards
            }
        },
        {
            //无道会reward
            ECornerMark.eWuDaoHuiRankReward,
            new List<ECornerMark>()
            {
                ECornerMark.eWuDaoHuiSocreReward,
                ECornerMark.eWuDaoHuiDefense
            }
        },
        {
            ECornerMark.eHeroUpSkill,
            new List<ECornerMark>()
            {
            }
        },
        {
            ECornerMark.eZhuZaiZhengBaTest,
            new List<ECornerMark>()
            {
            }
        },
        {
            ECornerMark.ePlate,
            new List<ECornerMark>()
            {
                ECornerMark.ePlateGongMing,
                ECornerMark.ePlateDaZhuZaiEquipLeft,
                ECornerMark.ePlateDaZhuZaiEquipMiddle,
                ECornerMark.ePlateDaZhuZaiEquipRight,
            }
        },
        {
            ECornerMark.eSkyMonster,
            new List<ECornerMark>()
            {
                ECornerMark.eSkyMonsterBuyBack,
                ECornerMark.eSkyMonsterEnergy,
                ECornerMark.eSkyMonsterScore
            }
        },
        {
            ECornerMark.eLuckyWheelMain,
            new List<ECornerMark>()
            {
                ECornerMark.eLuckyWheelOnce,
                ECornerMark.eLuckyWheelScore,
                ECornerMark.eLuckyWheelTenth
            }
        },
        {
            ECornerMark.eSevenArena,
            new List<ECornerMark>()
            {
                ECornerMark.eSevenArenaTimes,
                ECornerMark.eSevenArenaScoreReward
            }
        },
        {
            ECornerMark.eElementScoreReward,
            new List<ECornerMark>()
            {
            }
        }
    };

    /// <summary>
    /// Backing field for Instance. It stays null until Instance is first read.
    /// </summary>
    private static CornerMaskManager _mInstance = null;
    /// <summary>
    /// The instance is created lazily on first access and reused afterwards.
    /// </summary>
    public static CornerMaskManager Instance
    {
        get
        {
            // The constructor is public, so other instances can be created, but Instance hands
            // back this single stored object once it exists.
            if (_mInstance == null)
            {
                _mInstance = new CornerMaskManager();
            }
            return _mInstance;
        }
    }

    /// <summary>
    /// Components currently showing a mark. It is assigned only in the constructor, so the list
    /// exposed by CurActiveCornerMarkCompList is always the live one.
    /// </summary>
    private List<CornerMaskComp> mCurActiveCornerMarkCompList = null;

    public List<CornerMaskComp> CurActiveCornerMarkCompList
    {
        // Returns the list itself rather than a copy, so a caller that adds or removes entries
        // changes what SetTargetActive walks.
        get { return mCurActiveCornerMarkCompList; }
    }

    public CornerMaskManager()
    {
        // Creating the list here means RegisterCornerMarkComp and UnRegisterCornerMarkComp never
        // run against a null list.
        mCurActiveCornerMarkCompList = new List<CornerMaskComp>();
    }

    /// <summary>
    /// Duplicates are ignored, so a component that registers twice is still refreshed only once per
    /// pass.
    /// </summary>
    public void RegisterCornerMarkComp(CornerMaskComp comp)
    {
        // The duplicate check is a linear scan, so each registration costs time in proportion to
        // the number of components already registered.
        if (!mCurActiveCornerMarkCompList.Contains(comp))
        {
            mCurActiveCornerMarkCompList.Add(comp);
        }
    }

    /// <summary>
    /// Removing a component that was never registered is a no-op.
    /// </summary>
    public void UnRegisterCornerMarkComp(CornerMaskComp comp)
    {
        // Remove also scans linearly and takes out only the first match. Because registration
        // keeps entries unique, that match is the only one.
        if (mCurActiveCornerMarkCompList.Contains(comp))
        {
            mCurActiveCornerMarkCompList.Remove(comp);
        }
    }

    //八日活动数据红点
    private bool EightDayActivityStatus(int day, int tabtype = -1)
    {
        // The stored end time is divided by 100 before being compared with server time. For
        // example, a stored 172800000 is compared as 1728000.
        if (ViTimerInstance.SeverTime > Player.LocalPlayer.Property.FestivalInfo.EightDayEndTime.Value / 100L)
        {
            // Past the end time no day or tab lights, whatever its tasks or sale bit say.
            return false;
        }

        //开启的天数
        if (day > Player.LocalPlayer.Property.CreateDays.Value)
        {
            // A day beyond the character's CreateDays count has not opened yet. For example, with
            // CreateDays 2, day 3 returns false here while day 2 goes on to the data lookup.
            return false;
        }

        // When no entry matches the day, Find returns the default value. The Day == 0 test below
        // treats that as "no data for this day".
        EightDayInfoProperty datainfo =
                UIDataMgr.Ins.EightDayData.EightDaysData.EightDayDataList.Find(obj => { return obj.Day == day; });
        // An entry stored with Day 0 looks the same as no entry, so it never lights.
        if (datainfo.Day == 0)
        {
            return false;
        }

        //详细信息
        if (tabtype != -1)
        {
            //道具出售不一样
            if (tabtype == 4)
            {
                // Bit `day` of DaySellItem is read, and a 0 bit lights the mark. For example, day
                // 3 with value 0b0101 gives (0b0101 >> 3) & 1 = 0, so the mark lights.
                return (Player.LocalPlayer.Property.FestivalInfo.DaySellItem.Value >> day & 1) == 0;
            }
            else
            {
                //看是否有满足条件的
                List<EightDayDetailBaseProperty> list = datainfo.DayTaskDetailList.FindAll((obj) => { return obj.PageType == tabtype; });
                // Only tasks whose PageType equals the tab are checked. If none match, the
                // filtered list is empty and the method reaches the final return false.
                for (int i = 0; i < list.Count; i++)
                {
                    // A task status of 1 is the value treated as claimable here.
                    if (UIDataMgr.Ins.EightDayData.GetTaskStatus(list[i].ID) == 1)
                    {
                        // The first claimable task is enough, and the remaining tasks of the tab
                        // are not queried.
                        return true;
                    }
                }
            }
        }
        else
        {
            //当天红点
            for (int i = 0; i < datainfo.DayTaskDetailList.Count; i++)
            {
                // Without a tab, every task of the day counts, whatever its PageType. The status
                // test is the same one the tab branch uses.
                if (UIDataMgr.Ins.EightDayData.GetTaskStatus(datainfo.DayTaskDetailList[i].ID) == 1)
                {
                    return true;
                }
            }

            // With no claimable task for the day, the whole-day mark still lights while that day's
            // sale bit is unset.
            return (Player.LocalPlayer.Property.FestivalInfo.DaySellItem.Value >> day & 1) == 0;
        }

        // Reached only for a tab other than 4 that has no claimable task, including a tab with no
        // tasks at all for that day.
        return false;
    }

    //八日活动的红点
    private bool EightDayActivityMainStatus()
    {
        //可领取宝箱
        for (int i = 0; i < 4; i++)
        {
            // Boxes 1 to 4 are checked before the end-time test, so a claimable box (status 0)
            // still lights the mark after the activity has ended.
            if (UIDataMgr.Ins.EightDayData.GetBoxStatus(i + 1) == 0)
            {
                // Returning here skips both the end-time test and the server red point, so a
                // pending box is enough on its own.
                return true;
            }
        }

        //活动已经结束
        if (ViTimerInstance.SeverTime > Player.LocalPlayer.Property.FestivalInfo.EightDayEndTime.Value / 100L)
        {
            // The end time is scaled by the same division by 100 as in EightDayActivityStatus, so
            // the main mark and the per-day marks switch off at the same moment.
            return false;
        }

        // While the activity runs and no box is pending, the server-pushed red point decides.
        return LocalPlayerControler.Instance.GetServerRedPointState(ServerRedPoint.TYPE_EIGHT_DAY);
    }

    /// <summary>
    /// Refreshes every registered marker. Null entries in the list are skipped rather than removed.
    /// </summary>
    public void SetTargetActive()
    {
        // The list is read through Instance rather than this, so calling this on any instance
        // refreshes the components registered with the shared one.
        if (Instance.CurActiveCornerMarkCompList.Count == 0)
            return;

        for (int i = 0; i < Instance.CurActiveCornerMarkCompList.Count; i++)
        {
            CornerMaskComp corner = Instance.CurActiveCornerMarkCompList[i];
            // A null slot stays in the list. Only UnRegisterCornerMarkComp removes entries.
            if (corner != null)
            {
                // Components are refreshed in registration order, one at a time.
                corner.SetTargetActive();
            }
        }
    }

    /// <summary>
    /// Refreshes only the markers whose targetType equals the given mark.
    /// </summary>
    public void SetTargetActive(ECornerMark corneMark)
    {
        // Uses the same Instance-based list as the overload without arguments.
        if (Instance.CurActiveCornerMarkCompList.Count == 0)
            return;

        for (int i = 0; i < Instance.CurActiveCornerMarkCompList.Count; i++)
        {
            CornerMaskComp corner = Instance.CurActiveCornerMarkCompList[i];
            // Matching uses only the component's targetType. Item ids and extra info set through
            // SetOtherInfo do not filter, so every marker of that mark refreshes.
            if (corner != null && corner.targetType == corneMark)
            {
                corner.SetTargetActive();
            }
        }
    }

    /// <summary>
    /// Collects the hero entries whose DefinitionType matches the given type.
    /// </summary>
    private List<HeroComInfo> GetHeroInfoByType(HeroStruct.DefinitionTypeEnum type)
    {
        List<HeroComInfo> list = new List<HeroComInfo>();
        for (int i = 0; i < UIDataMgr.Ins.HeroData.HeroComInfoList.Count; i++)
        {
            if (UIDataMgr.Ins.HeroData.HeroComInfoList[i].Hero.DefinitionType == (int)type)
            {
                list.Add(UIDataMgr.Ins.HeroData.HeroComInfoList[i]);
            }
        }

        return list;
    }

    /// <summary>
    /// Same filter as GetHeroInfoByType, but returns hero ids as strings so they can feed the
    /// per-id child checks in GetCornerMarkState.
    /// </summary>
    private List<string> GetHeroTempleteIdByType(HeroStruct.DefinitionTypeEnum type)
    {
        // Ids come from Hero.ID, and the result keeps HeroComInfoList order. That order decides
        // which hero's children are checked first during the walk.
        List<string> list = new List<string>();
        for (int i = 0; i < UIDataMgr.Ins.HeroData.HeroComInfoList.Count; i++)
        {
            if (UIDataMgr.Ins.HeroData.HeroComInfoList[i].Hero.DefinitionType == (int)type)
            {
                // Ids are turned into strings because the child walk passes ids as strings, and
                // the per-hero cases parse them back with int.Parse.
                list.Add(UIDataMgr.Ins.HeroData.HeroComInfoList[i].Hero.ID.ToString());
            }
        }

        return list;
    }

    /// <summary>
    /// Ids of every hero the player owns, used by eMainEquip to check each owned hero's children.
    /// </summary>
    private List<string> GetHasHeroTempleteIdByType()
    {
        // Unlike the tab helpers there is no DefinitionType filter here, and the order follows
        // HadHeroList.
        List<string> list = new List<string>();
        for (int i = 0; i < UIDataMgr.Ins.HeroData.HadHeroList.Count; i++)
        {
            list.Add(UIDataMgr.Ins.HeroData.HadHeroList[i].Hero.ID.ToString());
        }

        return list;
    }

    private List<string> GetEquipIdByHeroCompInfo(string heroTempleteId)
    {
        if (heroTempleteId == "0")
        {
            return new List<string>();
        }

        List<string> list = new List<string>();

        return list;
    }

    /// <summary>
    /// Chapter ids from the first chapter table entry. Chapters with Sequence 0 are left out, so
    /// they never get a chapter box check.
    /// </summary>
    private List<string> GetChapterID()
    {
        List<string> list = new List<string>();
        for (int i = 0; i < ViSealedXMLDB<ChapterDatalist>.GetData(0).list.Count; i++)
        {
            ChapterData chapterData = ViSealedXMLDB<ChapterDatalist>.GetData(0).list[i];
            //剔除50001
            if (chapterData.Sequence == 0)
                continue;

            // Chapter ids become strings for the child walk. There, eTaskTreasureBox and its elite
            // and nightmare variants parse each one back with int.Parse.
            list.Add(chapterData.ID.ToString());
        }

        return list;
    }

    /// <summary>
    /// Ids of every beast in the beast table, used to check eBeastItem once per beast.
    /// </summary>
    private List<string> GetBeastID()
    {
        List<string> list = new List<string>();
        // Order follows the beast table's Datas list, which decides which beast is checked first.
        // Every beast in the table is listed, whether or not the player has it.
        for (int i = 0; i < ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas.Count; i++)
        {
            list.Add(ViSealedXMLHashDB<DominateBeastBaseData, DominateBeastBaseDataCollect>.Datas[i].ID.ToString());
        }

        return list;
    }

    /// <summary>
    /// 创建角标脚本
    /// </summary>
    public void AddCornerMaker(Transform parent, Vector3 markLocalPosition, ECornerMark eMark, string itemId = "-1", int typeX = -1)
    {
        // The prefab is loaded and parented first. Scale and position are then set afterwards,
        // because reparenting keeps the world transform and the local values would otherwise be
        // off.
        GameObject cornerMark = ResourceMoudle.LoadGameObject("UICornerMark", ResType.T_UIWnd);
        // The marker is activated before it is parented, so it is already active when it joins the
        // hierarchy. Whether it is visible still depends on the parent's own active state.
        cornerMark.SetActive(true);
        cornerMark.transform.parent = parent;
        cornerMark.transform.localScale = Vector3.one;
        cornerMark.transform.localPosition = markLocalPosition;

        // The prefab must carry a CornerMaskComp. Otherwise GetComponent gives no component, and
        // setting targetType on the next line throws.
        CornerMaskComp comp = cornerMark.GetComponent<CornerMaskComp>();
        // The target type and extra info must be set before the component refreshes, or it would
        // evaluate the wrong mark.
        comp.targetType = eMark;
        // itemId defaults to "-1", the same value GetCornerMarkState treats as "no specific id".
        comp.SetOtherInfo(itemId, typeX);
    }

    /// <summary>
    /// Static, so one Lua handler answers for every instance. Its result is returned unchanged,
    /// without the child walk that built-in marks get.
    /// </summary>
    public static DelegateGetCornerMarkState luaGetCornerMarkState;

    /// <summary>
    /// Works out whether a mark should light, returning the first lit result found. The same data
    /// object is passed down to every child check. Cases that call int.Parse(id) directly throw
    /// FormatException when id is not numeric. Without the "-1" guard, the default "-1" is parsed
    /// as -1 and passed on as an id.
    /// </summary>
    public CornorMaskData GetCornerMarkState(CornorMaskData data, ECornerMark eCornerMark, string id = "-1", int type = 0)
    {
        // Filled by cases that fan out over many ids: heroes of a tab, owned heroes, chapters,
        // beasts or equipment slot numbers. When it stays null, each child gets the parent's own
        // id instead.
        List<string> heroTempleteIdList = null;
        List<int> chapterIdList = null;

        // Order matters here: ids at or past eLuaCornerMarkStart go to Lua, then registered hooks,
        // then the built-in switch, then the child entries. A hook therefore replaces the switch
        // case for its mark, but never a Lua-range mark. The Lua range needs luaGetCornerMarkState
        // assigned before any such id is checked.
        if ((int)eCornerMark >= (int)ECornerMark.eLuaCornerMarkStart)
        {
            // Any mark value at or above eLuaCornerMarkStart is handled entirely by Lua. Hooks and
            // the relation table are never consulted for it, even if they hold an entry for that
            // value.
            return luaGetCornerMarkState(eCornerMark, data);
        }

        // Hooks are looked up by mark only. The id and type arguments are not passed on, so a hook
        // cannot tell per-hero or per-slot calls apart.
        if(mapCornerMarkMap.ContainsKey(eCornerMark))
        {
            return mapCornerMarkMap[eCornerMark](data);
        }

        // A mark with no case here, or with an empty case, leaves state as it came in and goes
        // straight to its child entries, if it has any.
        switch (eCornerMark)
        {
            case ECornerMark.eKuaFuRedShow:
                {
                    // The chat data's flag is copied as is, so a false there turns this mark off
                    // even if it came in lit.
                    data.state = UIDataMgr.Ins.ChatData.mKuaFuRedShow;
                }
                break;
            case ECornerMark.eLeftRedShow:
                break;
            // Checks the right-side entry in a fixed priority order: free draw, seven-day tasks,
            // level rebate, all-server welfare, ultimate pick, then first recharge or month card.
            // The first check that lights returns at once, so later checks never run.
            case ECornerMark.eRightRedShow:
                {
                    //优先式神卡池提示？
                    if(UICommon.IsOpenSystemByID(250))
                    {
                        // The free-draw check runs only while system 250 is open. When that system
                        // is closed, state keeps its incoming value for the checks that follow.
                        data.state = UIChouKaWnd.HaveFreeChouKa();
                        if (data.state)
                        {
                            return data;
                        }
                    }

                    //七日任务
                    if(UICommon.IsOpenSystemByID(140))
                    {
                        // Uses the same three task flags as eTTask, and any one of them lights the
                        // entry.
                        data.state = UIDataMgr.Ins.DailyMainTaskMgr.HasMainTaskOver || UIDataMgr.Ins.DailyMainTaskMgr.HasDailyTaskOver || UIDataMgr.Ins.DailyMainTaskMgr.HasBoxRewardGet;
                        if (data.state)
                        {
                            return data;
                        }
                    }

                    //冲级返利
                    LuaViewController activitySystem = ViLua.GetLuaView("ActivitySystemWnd");
                    // The Lua "CanGet" result is unboxed straight to bool. The Lua function must
                    // return a boolean, or the cast throws.
                    data.state = (bool)activitySystem.CallLuaFunction("CanGet", 1)[0];
                    if(data.state)
                    {
                        return data;
                    }

                    //全名福利
                    data.state = (bool)activitySystem.CallLuaFunction("CanGet", 2)[0];
                    if(data.state)
                    {
                        return data;
                    }

                    //终极自选判断
                    data.state = UIDataMgr.Ins.PrefectSelf.IsShouldShowRedDot();
                    if(data.state)
                    {
                        return data;
                    }

                    //钻石充值首次充值，首次双倍充值判断
                    if (Player.LocalPlayer.ResValue(ResValueType.RES_VALUE_ALL_RECHARGE) < UIDataMgr.Ins.UIChargeData.ChargeDatas[(int)CHARGE_TYPE.CHARGE_TYPE_DIAMOND].ChargeNum ||
                            ((Player.LocalPlayer.Property.FirstRechargeFlag.Value & (int)DIAMOND_RECHARGE_FLAG.DIAMOND_RECHARGE_TYPE_FIRST) != (int)DIAMOND_RECHARGE_FLAG.DIAMOND_RECHARGE_TYPE_FIRST ||
                                (Player.LocalPlayer.Property.FirstRechargeFlag.Value & (int)DIAMOND_RECHARGE_FLAG.DIAMOND_RECHARGE_TYPE_MONEY) != (int)DIAMOND_RECHARGE_FLAG.DIAMOND_RECHARGE_TYPE_MONEY))
                    {
                        // This branch is entered while total recharge is still below the diamond
                        // charge's ChargeNum, or while either first-recharge flag bit is unset.
                        // For example, with both bits set but recharge below ChargeNum it is still
                        // entered. With both bits set and recharge at or above ChargeNum, state
                        // stays false from the previous check and the children are tried.
                        data.state = UIDataMgr.Ins.UIChargeData.GetFirstChargeCornerMaskState();
                        if(!data.state)
                        {
                            //月卡判断
                            data.state = UIDataMgr.Ins.UIMasterData.IsShowDayCharge();
                        }
                    }
                }
                break;
            case ECornerMark.eTTask:
                // Any of main tasks done, daily tasks done or a task box ready lights this mark.
                // eMainTask and eDailyTask below split the same flags between them.
                data.state = UIDataMgr.Ins.DailyMainTaskMgr.HasMainTaskOver || UIDataMgr.Ins.DailyMainTaskMgr.HasDailyTaskOver || UIDataMgr.Ins.DailyMainTaskMgr.HasBoxRewardGet;
                break;
            case ECornerMark.eMainTask:
                data.state = UIDataMgr.Ins.DailyMainTaskMgr.HasMainTaskOver;
                break;
            case ECornerMark.eDailyTask:
                // eDailyTask's only child is eMainTask, so the main task flag is still consulted
                // through the walk whenever this check is off.
                data.state = UIDataMgr.Ins.DailyMainTaskMgr.HasDailyTaskOver || UIDataMgr.Ins.DailyMainTaskMgr.HasBoxRewardGet;
                break;
            case ECornerMark.eActivityLevelReward:
                LuaViewController ls = ViLua.GetLuaView("ActivitySystemWnd");
                // Same CanGet(2) call as the all-server welfare step in eRightRedShow. When it is
                // off, the children eActivityKFJJ and eActivityQMFL are checked in turn.
                data.state = (bool)ls.CallLuaFunction("CanGet", 2)[0];
                break;
            case ECornerMark.eActivityPrefectSelf:
                data.state = UIDataMgr.Ins.PrefectSelf.IsShouldShowRedDot();
                break;
            case ECornerMark.eActivitySevenDay:
                LuaViewController lvc = ViLua.GetLuaView("ActivitySystemWnd");
                // Same CanGet(1) call that eRightRedShow makes for its level rebate step.
                data.state = (bool)lvc.CallLuaFunction("CanGet", 1)[0];
                break;
            case ECornerMark.eWeiXinShare:
                data.state = UIDataMgr.Ins.AcitivityBusiness.GetWeiXinShareRedState();
                break;
            case ECornerMark.eActivityOpenServer:
                data.state = UIDataMgr.Ins.AcitivityBusiness.GetActivityOpenServerState();
                break;
            case ECornerMark.eActivityKFJJ:
                // Scans the foundation task list and lights on the first entry whose RewardState
                // is 1. The break leaves the foreach at once, and the outer break then ends the
                // case.
                foreach (var item in Player.LocalPlayer.Property.FoundationTaskList.Array)
                {
                    if (item.Value.Property.RewardState == 1)
                    {
                        data.state = true;
                        break;
                    }
                }
                break;
            case ECornerMark.eActivityQMFL:
                // Same scan as eActivityKFJJ, run over the foundation reward list instead.
                foreach (var item in Player.LocalPlayer.Property.FoundationRewardList.Array)
                {
                    if (item.Value.Property.RewardState == 1)
                    {
                        data.state = true;
                        break;
                    }
                }
                break;
            case ECornerMark.eActivityMonthCard:
                ControlProperty monthCard = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_MONTHLY_RECHARGE_FIRST);
                // Each month card lights while it is unexpired and its UseCount is still 0. The
                // second card is only consulted when the first does not light.
                if (monthCard.Time > ViTimerInstance.SeverTime && monthCard.UseCount == 0)
                {
                    data.state = true;
                }
                else
                {
                    // The second card is fetched only here, after the first card failed the test.
                    monthCard = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_MONTHLY_RECHARGE_SECOND);
                    if (monthCard.Time > ViTimerInstance.SeverTime && monthCard.UseCount == 0)
                    {
                        data.state = true;
                    }
                }
                break;
            case ECornerMark.eActivityCrazyDiamond:
                // Only the first five entries not already at status 2 are considered, which are
                // the ones shown. For example, if entries 1 and 2 are at status 2, entries 3 to 7
                // are checked for status 1.
                List<CrazyDiamondData> datas = ViSealedXMLDB<CrazyDiamondDatas>.GetData(0).DataList;
                List<CrazyDiamondData> datasinshow = new List<CrazyDiamondData>();
                for (int i = 0; i < datas.Count; i++)
                {
                    if (datasinshow.Count == 5)
                        break;
                    //查找出条件是否满足
                    if (UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(datas[i].ID) == 2)
                    {
                        continue;
                    }
                    datasinshow.Add(datas[i]);
                }
                // Entries past the fifth unfinished one are never checked, even if they are
                // claimable.
                for (int i = 0; i < datasinshow.Count; i++)
                {
                    if (UIDataMgr.Ins.PrefectSelf.GetReceiveStatue(datasinshow[i].ID) == 1)
                    {
                        data.state = true;
                        break;
                    }
                }
                break;
            case ECornerMark.eActivityDynamic:
                // With id "-1", every running activity of the four listed types is scanned.
                // Otherwise only the activity with that id is checked.
                if (int.Parse(id) == -1)
                {
                    // Each activity is looked up through the entry's Value. Only the RedPoint
                    // count of qualifying activities matters, and any value above 0 lights.
                    foreach (var item in Player.LocalPlayer.Property.OperateActivityList.Array)
                    {
                        if (item.Value.Property.Type.Value != (int)OperateActivityType.SINGLE_RECHARGE &&
                            item.Value.Property.Type.Value != (int)OperateActivityType.SUM_ACTIVITY
                            && item.Value.Property.Type.Value != (int)OperateActivityType.ITEM_EXCHANGE
                            && item.Value.Property.Type.Value != (int)OperateActivityType.DOUBLE_REWARD)
                        { continue; }
                        // An activity counts only strictly between its start and finish times; at
                        // either boundary it is skipped.
                        if (item.Value.Property.StartTime.Value >= ViTimerInstance.SeverTime ||
                            item.Value.Property.FinishTime.Value <= ViTimerInstance.SeverTime)
                        { continue; }
                        if (item.Value.Property.RedPoint > 0)
                        {
                            data.state = true;
                            break;
                        }
                    }
                }
                else
                {
                    // The id is wrapped in ViStreamInt32 to match the list's key type. An id that
                    // is not in the list leaves state unchanged.
                    ViStreamInt32 viStreamInt32 = new ViStreamInt32(int.Parse(id));
                    if (Player.LocalPlayer.Property.OperateActivityList.Array.ContainsKey(viStreamInt32))
                    {
                        data.state = Player.LocalPlayer.Property.OperateActivityList.Array[viStreamInt32].Property.RedPoint > 0;
                    }
                }
                break;
            case ECornerMark.eHeroItem:
                // With "-1" the hero item does nothing itself, and its children then run with "-1"
                // too.
                if (!id.Equals("-1"))
                {
                    HeroComInfo info = UIDataMgr.Ins.HeroData.GetHeroCompInfoByTempleteId(int.Parse(id));
                    data.state = info.IsCanGet;
                }
                break;
            case ECornerMark.eHeroUpOneLevel:
                break;
            case ECornerMark.eHeroUpFiveLevel:
                break;
            case ECornerMark.eHeroBreakChild:
                if (!id.Equals("-1"))
                {
                    HeroComInfo info = UIDataMgr.Ins.HeroData.GetHeroCompInfoByTempleteId(int.Parse(id));
                    // For example, eHeroItem("101") that is not IsCanGet walks to eHeroUpLevel and
                    // then eHeroBreak. eHeroBreak has no case of its own, so
                    // eHeroBreakChild("101") is checked next, and CanTuPo decides.
                    data.state = info.CanTuPo();
                }
                break;
            case ECornerMark.eHeroUpStarChild:
                if (!id.Equals("-1"))
                {
                    HeroComInfo info = UIDataMgr.Ins.HeroData.GetHeroCompInfoByTempleteId(int.Parse(id));
                    data.state = info.CanUpStar();
                }
                break;
            case ECornerMark.eHeroTabFangYu:
                // The tab collects the ids of heroes of its type, and its one child eHeroItem is
                // then checked once per id. The id the tab itself receives is not used.
                heroTempleteIdList = this.GetHeroTempleteIdByType(HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_DEFENSE);
                break;
            case ECornerMark.eHeroTabZhanDou:
                heroTempleteIdList = this.GetHeroTempleteIdByType(HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ATTACK);
                break;
            case ECornerMark.eHeroTabCiKe:
                heroTempleteIdList = this.GetHeroTempleteIdByType(HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSASSIN);
                break;
            case ECornerMark.eHeroTabShuChu:
                heroTempleteIdList = this.GetHeroTempleteIdByType(HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_EXPORT);
                break;
            case ECornerMark.eHeroTabFuZhu:
                heroTempleteIdList = this.GetHeroTempleteIdByType(HeroStruct.DefinitionTypeEnum.DEFINITION_TYPE_ASSIST);
                break;
            case ECornerMark.eMainEquip:
                // Each tab child is called once per owned hero id, and each tab call rebuilds its
                // own type list. The tab walk is therefore repeated for every owned hero until one
                // lights. For example, with three owned heroes the first tab can be evaluated up
                // to three times.
                heroTempleteIdList = this.GetHasHeroTempleteIdByType();
                break;
            case ECornerMark.eEquipOneKey:
                break;
            case ECornerMark.eEquipToMainHero:
                break;
            case ECornerMark.eEquipOneKeyStrength:
                if (!id.Equals("-1"))
                {
                    heroTempleteIdList = this.GetEquipIdByHeroCompInfo(id);
                }

                break;
            case ECornerMark.eEquipOneKeyUpLevel:
                if (!id.Equals("-1"))
                {
                    heroTempleteIdList = this.GetEquipIdByHeroCompInfo(id);
                }

                break;
            case ECornerMark.eEquipBlessing:
                // Never lit by itself. Its child eHeroItem can still light it, using the parent's
                // id.
                data.state = false;
                break;
            case ECornerMark.eTask:
                break;
            case ECornerMark.eTaskPuTong:
                // Each chapter id becomes a separate eTaskTreasureBox check. The elite and
                // nightmare tabs below do the same with their own box marks.
                heroTempleteIdList = this.GetChapterID();
                break;
            case ECornerMark.eTaskTelvarelYing:
                heroTempleteIdList = this.GetChapterID();
                break;
            case ECornerMark.eTaskEMeng:
                heroTempleteIdList = this.GetChapterID();
                break;
            case ECornerMark.eTaskTreasureBox:
                if (!id.Equals("-1"))
                {
                    // With "-1" nothing is checked, so a chapter box lights only for a real
                    // chapter id, either passed down from a tab or given by the caller.
                    data.state = UIDataMgr.Ins.Task.IsChapterTreasureBoxCanGet(int.Parse(id));
                }
                break;
            case ECornerMark.eTaskEliteTreasureBox:
                if (!id.Equals("-1"))
                {
                    data.state = UIDataMgr.Ins.Task.IsChapterEliteTreasureBoxCanGet(int.Parse(id));
                }
                break;
            case ECornerMark.eTaskNightmareTreasureBox:
                if (!id.Equals("-1"))
                {
                    data.state = UIDataMgr.Ins.Task.IsChapterNightmareTreasureBoxCanGet(int.Parse(id));
                }
                break;
            case ECornerMark.eChouKa:
                // The same free-draw check that eRightRedShow runs first, but here without the
                // system-open gate.
                data.state = UIChouKaWnd.HaveFreeChouKa();
                break;
            case ECornerMark.eChouKaHero:
                break;
            case ECornerMark.eChouKaEquip:
                break;
            case ECornerMark.eMail:
                data.state = MailDAL.HasUnHandledMail();
                break;
            // eFriend has no check of its own. It lights through its two children: stamina to
            // collect, then pending friend applications.
            case ECornerMark.eFriend:
                break;
            case ECornerMark.eFriendList:
                data.state = UIDataMgr.Ins.UIFriendDataMgr.HaveFriendTiLiToGet();
                break;
            case ECornerMark.eFriendApplyList:
                data.state = UIDataMgr.Ins.UIFriendDataMgr.HaveFriendApply();
                break;
            case ECornerMark.eFunctionView:
                data.state = UIFunctionViewWnd.HaveFunctionRewardToGet();
                break;
            case ECornerMark.eEquipUpOneLevel:
                break;
            case ECornerMark.eEquipUpTenLevel:
                break;
            case ECornerMark.eEquipTipStrength:
                break;
            case ECornerMark.eEquipSingleChange:
                break;
            case ECornerMark.eEquipItemSlot:
                break;
            case ECornerMark.eEquipToHero:
                {
                }
                break;
            case ECornerMark.eCiDengJiangLi:
                // Lua integers come back as Int64, so the result is unboxed as long and compared
                // with 1.
                data.state = ((System.Int64)ViLua.CallLuaFunction("TianJiangShenBingHelper.GetRewardState")[0]) == 1;
                break;
            case ECornerMark.eQuanMingChongJi:
                LuaViewController lvcQMCJ = ViLua.GetLuaView("ActivitySystemWnd");
                data.state = (bool)lvcQMCJ.CallLuaFunction("CanGet", 2)[0];
                break;
            case ECornerMark.eHeroUpSkill:
                // eHeroUpSkill is also a relation-table key with an empty child list, so this
                // check alone decides it.
                data.state = ReHeroHelper.IsCanUpSkill(int.Parse(id));
                break;
            case ECornerMark.eHeroZhuJi:
                data.state = ReHeroHelper.IsCanActiveSlotForZhuji(int.Parse(id));
                break;
            case ECornerMark.eHeroWingForUpStar:
                data.state = ReHeroHelper.CheckHeroWingUpStar(int.Parse(id));
                break;
            case ECornerMark.eHeroWingForUpLevel:
                data.state = ReHeroHelper.CheckHeroWingUpLevel(int.Parse(id));
                break;
            case ECornerMark.eZhuZaiTreasure:
                data.state = UIDataMgr.Ins.MasterTreasureModel.IsTreasureCanHandle();
                break;
            case ECornerMark.eZhuZai:
                // Slots are numbered from 1. The mark lights if any slot is not both equipped and
                // unlocked at the player's level, which also covers the client showing a slot as
                // equipped before its unlock level is reached.
                for (int i = 0; i < UIDataMgr.MAX_MASTER_BATTLE_POWER_NUM; i++)
                {
                    DominateEquipSoltInfo dominateEquipSlotInfo = UIDataMgr.Ins.UIMasterData.GetDominateEquipSlotInfo(i + 1);
                    // DominateEquipUnlockDatas is indexed by slot number from 1, the same
                    // numbering GetDominateEquipSlotInfo uses.
                    int unLockLevel = UIDataMgr.Ins.UIMasterData.DominateEquipUnlockDatas[i + 1].UnlockLevel;
                    //红点解锁需要，避免等级不到的情况下，客户端默认是有植入过的，但其实人物还无法解锁的bug
                    data.state = (dominateEquipSlotInfo.State == (int)DominateEquipState.DOMINATEEQUIP_HAVE_EQUIP && unLockLevel <= Player.LocalPlayer.Property.Level.Value) ? false : true;
                    if (data.state)
                    {
                        break;
                    }
                }
                break;
            case ECornerMark.eZhuZaiEquip:
                break;
            case ECornerMark.eZhuZaiEquipQuality:
                for (int i = 0; i < UIDataMgr.MAX_MASTER_BATTLE_POWER_NUM; i++)
                {
                    int state = 0;
                    // DominateEquipCanQualityUp returns the match result and also writes the
                    // slot's quality state through the ref argument.
                    bool hasMatchNum = UIDataMgr.Ins.UIMasterData.DominateEquipCanQualityUp(i + 1, ref state);
                    // The quality entry lights for any slot that is in the right-color state, or
                    // that has enough matching material.
                    if (state == (int)MasterPowerQualityState.MASTERPOWER_QUALITY_RIGHT_COLOR || hasMatchNum)
                    {
                        data.state = true;
                        break;
                    }
                }
                break;
            case ECornerMark.eZhuZaiEquipStength:
                // Slot ids "1" up to MAX_MASTER_BATTLE_POWER_NUM are generated so each strength
                // child is checked once per slot.
                heroTempleteIdList = new List<string>();
                for (int i = 0; i < UIDataMgr.MAX_MASTER_BATTLE_POWER_NUM; i++)
                {
                    // Building by concatenation gives "1", "2" and so on, which the Item cases
                    // parse back into slot numbers.
                    heroTempleteIdList.Add("" + (i + 1));
                }
                break;
            case ECornerMark.eZhuZaiEquipStar:
                // While star-up is not open, no slot ids are produced, so the children get a
                // single check with the parent's id.
                if(!ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.MasterEquipStarUp, false))
                {
                    data.state = false;
                }
                else
                {
                    heroTempleteIdList = new List<string>();
                    for (int i = 0; i < UIDataMgr.MAX_MASTER_BATTLE_POWER_NUM; i++)
                    {
                        heroTempleteIdList.Add("" + (i + 1));
                    }
                }
                break;
            case ECornerMark.eZhuZaiEquipQualityItem:
                if (!id.Equals("-1"))
                {
                    int state = 0;
                    // The return value is ignored here. Only the state written through ref decides
                    // whether the mark lights and which arrow it uses.
                    UIDataMgr.Ins.UIMasterData.DominateEquipCanQualityUp(int.Parse(id), ref state);
                    // Right-color gives a green arrow and left-color a blue arrow. The arrow type
                    // only survives when this mark is checked directly, because a parent re-stamps
                    // the type.
                    if (state == (int)MasterPowerQualityState.MASTERPOWER_QUALITY_RIGHT_COLOR)
                    {
                        data.state = true;
                        data.type = EcornerType.eGreenArrow;
                    }
                    else if (state == (int)MasterPowerQualityState.MASTERPOWER_QUALITY_LEFT_COLOR)
                    {
                        data.state = true;
                        data.type = EcornerType.eBlueArrow;
                    }
                    else
                    {
                        data.state = false;
                    }
                }
                break;
            case ECornerMark.eZhuZaiEquipStengthItem:
                if (!id.Equals("-1"))
                {
                    data.state = UIDataMgr.Ins.UIMasterData.DominateEquipCanStrengthUp(int.Parse(id));
                    // The arrow type is written even when state comes back false.
                    data.type = EcornerType.eGreenArrow;
                }
                break;
            case ECornerMark.eZhuZaiEquipStarItem:
                if (!id.Equals("-1"))
                {
                    data.state = UIDataMgr.Ins.UIMasterData.DominateEquipCanStarUp(int.Parse(id));
                    data.type = EcornerType.eGreenArrow;
                }
                break;
            case ECornerMark.eZhuZaiEquipQualityMaster:
                // Each of the three master checks receives its matching active level from the
                // dominate common property: upgrade, strength or star.
                data.state = UIDataMgr.Ins.UIMasterData.DominateEquipQualityMasterCanActive(Player.LocalPlayer.Property.DominateCommonProperty.UpgradeActiveLevel.Value);
                break;
            case ECornerMark.eZhuZaiEquipStengthMaster:
                data.state = UIDataMgr.Ins.UIMasterData.DominateEquipStrengthMasterCanActive(Player.LocalPlayer.Property.DominateCommonProperty.StrengthActiveLevel.Value);
                break;
            case ECornerMark.eZhuZaiEquipStarMaster:
                data.state = UIDataMgr.Ins.UIMasterData.DominateEquipStarMasterCanActive(Player.LocalPlayer.Property.DominateCommonProperty.StarActiveLevel.Value);
                break;
            case ECornerMark.eHeroFate:
                // These four hero checks pass -1 and ignore the mark's id, so per-hero ids handed
                // down from eHeroItem do not change their result.
                data.state = ReHeroHelper.IsCanActiveSlotForFate(-1);
                break;
            case ECornerMark.eHeroFuwen:
                data.state = ReHeroHelper.CanActiveSlotForFuwen(-1);
                break;
            case ECornerMark.eHeroUpLevel:
                data.state = ReHeroHelper.CanActiveSlotForLevelUp(-1);
                break;
            case ECornerMark.eHeroStarUp:
                data.state = ReHeroHelper.CanActiveSlotForStarUp(-1);
                break;
            case ECornerMark.eNewHeroInfo:
                {
                    int templeteId = int.Parse(id);
                    bool status = ReHeroHelper.CanActiveAnyForHero(templeteId);
                    data.state = status;
                }
                break;
            case ECornerMark.eMainHero:
                data.state = ReHeroHelper.CanActiveSlotForMainhero();
                break;
            case ECornerMark.eBeast:
                // Every beast in the table is listed, and eBeastItem is then checked once per
                // beast id until one lights.
                heroTempleteIdList = this.GetBeastID();
                break;
            case ECornerMark.eBeastItem:
                if (!id.Equals("-1"))
                {
                    // The || stops at the first true check, so the later checks and their
                    // int.Parse calls are skipped.
                    data.state = UIDataMgr.Ins.BeastBusinessData.CanBeastLevelUp(int.Parse(id))
                    || UIDataMgr.Ins.BeastBusinessData.HaveBeastSkillToSet(int.Parse(id))
                    || UIDataMgr.Ins.BeastBusinessData.CanBeastStarUp(int.Parse(id));
                }
                break;
            case ECornerMark.eBeastLevelUp:
                if (!id.Equals("-1"))
                {
                    // The three beast sub-marks split eBeastItem's combined test into one check
                    // each.
                    data.state = UIDataMgr.Ins.BeastBusinessData.CanBeastLevelUp(int.Parse(id));
                }
                break;
            case ECornerMark.eBeastSkill:
                if (!id.Equals("-1"))
                {
                    data.state = UIDataMgr.Ins.BeastBusinessData.HaveBeastSkillToSet(int.Parse(id));
                }
                break;
            case ECornerMark.eBeastStarUp:
                if (!id.Equals("-1"))
                {
                    data.state = UIDataMgr.Ins.BeastBusinessData.CanBeastStarUp(int.Parse(id));
                }
                break;
            case ECornerMark.eStoneBtn:
                // Stone marks are evaluated only while system 350 is open. Otherwise state keeps
                // its incoming value, and for eStoneBtn the walk still goes on to its two page
                // children.
                if (UICommon.IsOpenSystemByID(350))
                {
                    data.state = UIDataMgr.Ins.StoneListManager.ControlStoneIconShowRedPoint();
                }
                break;
            case ECornerMark.eStoneEquipBtn:
                if (UICommon.IsOpenSystemByID(350))
                {
                    // The stone list is rebuilt before the equip page is queried. The beast-page
                    // case does not rebuild it.
                    UIDataMgr.Ins.StoneListManager.InitStoneList();
                    data.state = UIDataMgr.Ins.StoneListManager.ControlEquipLittlePageShowRedPoint();
                }
                break;
            case ECornerMark.eStoneBeastBtn:
                if (UICommon.IsOpenSystemByID(350))
                {
                    data.state = UIDataMgr.Ins.StoneListManager.ControlBeastLittlePageShowRedPoint();
                }
                break;
            case ECornerMark.eLiLian:
                break;
            case ECornerMark.eLiLianDaLuoJinCi:
                // active is a shared scratch field, overwritten by every activity-gated case.
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(10001);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    //恶魔入侵没打
                    data.state = UIDataMgr.Ins.TrialDataNew.GetCountByActivity(1, 1) == 0 ? false : true;
                    if (!data.state)
                    {
                        //审判一直有
                        data.state = UIDataMgr.Ins.TrialDataNew.HasRewards(1);
                    }
                }
                break;
            case ECornerMark.eLiLianJiuTianTi:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(10006);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    //数值
                    data.state = Player.LocalPlayer.Property.TowerInfo.CurCoin == 0 ? false : true;
                }
                break;
            case ECornerMark.eLiLianLeiYu:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(10003);
                if(UICommon.IsOpenSystem(active.NeedTask))
                {
                    // Same pattern as the first trial with second argument 2, but with no reward
                    // fallback.
                    data.state = UIDataMgr.Ins.TrialDataNew.GetCountByActivity(1, 2) == 0 ? false : true;
                }
                break;
            case ECornerMark.eLiLianBaiLongDian:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(10008);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    // Second argument 4, and again no reward fallback.
                    data.state = UIDataMgr.Ins.TrialDataNew.GetCountByActivity(1, 4) == 0 ? false : true;
                }
                break;
            case ECornerMark.eLiLianLieShouZhan:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(10005);
                // A closed hunt returns at once, so its child entries are never checked.
                if (!UICommon.IsOpenSystem(active.NeedTask))
                {
                    data.state = false;
                    return data;
                }
                break;
            case ECornerMark.eLieShouZhanTreasure:
                // Counts cleared hunts over the whole monster list. The total is compared with the
                // next tier's gate count below.
                int monsterhuntboxcanget = 0;
                for (int i = 0; i < UIDataMgr.Ins.MonsterHuntData.MonsterList.Count; i++)
                {
                    //已经通关
                    if (LocalPlayerControler.Instance.HaveFinishMonsterHunt(UIDataMgr.Ins.MonsterHuntData.MonsterList[i].ID))
                    {
                        monsterhuntboxcanget++;
                    }
                }

                // The next reward tier is HunterBoxReward + 1. For example, with 2 tiers claimed
                // and tier 3 needing GateNum 6, the mark lights once 6 hunts are cleared. A tier
                // index missing from the table leaves the mark off.
                data.state = UIDataMgr.Ins.MonsterHuntData.HuntRewardDatas.ContainsKey(Player.LocalPlayer.Property.HunterBoxReward.Value + 1)
                    && monsterhuntboxcanget >= UIDataMgr.Ins.MonsterHuntData.HuntRewardDatas[Player.LocalPlayer.Property.HunterBoxReward.Value + 1].GateNum;
                break;
            case ECornerMark.eLieShouZhanSaoDang:
                {
                    // The flags are reset and then rewritten here, so reading this mark also
                    // updates HaveFinishedGate and CanSaoDang for other code. The loop stops at
                    // the first sweepable gate, so HaveFinishedGate only reflects gates up to that
                    // point.
                    UIDataMgr.Ins.MonsterHuntData.HaveFinishedGate = false;
                    UIDataMgr.Ins.MonsterHuntData.CanSaoDang = false;//可扫荡标识

                    for (int i = 0; i < UIDataMgr.Ins.MonsterHuntData.MonsterList.Count; i++)
                    {
                        HunterCampaign hunterData = UIDataMgr.Ins.MonsterHuntData.MonsterList[i];
                        //已经通关
                        if (LocalPlayerControler.Instance.HaveFinishMonsterHunt(hunterData.ID))
                        {
                            UIDataMgr.Ins.MonsterHuntData.HaveFinishedGate = true;
                            //可以扫荡
                            if ((hunterData.ChallengeNum - LocalPlayerControler.Instance.GetHunterCampaignChallengeNum(hunterData.ID)) > 0)
                            {
                                UIDataMgr.Ins.MonsterHuntData.CanSaoDang = true;

                                data.state = true;
                                break;
                            }
                        }
                    }
                }
                break;
            case ECornerMark.eLiLianLingZang:
                break;
            case ECornerMark.eLiLianLingZangSystem:
                if (!UICommon.IsOpenSystemByID(240))
                { data.state = false; }
                else
                {
                    long LingZangLiaoWangYuJLSXTime = ViTimerInstance.SeverTime;
                    // The cooldown Time is an absolute server time, so Time minus now above 0
                    // means the cooldown has not elapsed yet.
                    ControlProperty treasureProperty = Player.LocalPlayer.GetControlProperty(ControlType.TYPE_TREASURE_CD);
                    // While the treasure cooldown is still running and its flag is set, the mark
                    // stays off even if treasures exist.
                    if ((treasureProperty.Time - ViTimerInstance.SeverTime) > 0 && treasureProperty.Flag > 0)
                    { data.state = false; }
                    else
                    { data.state = Player.LocalPlayer.Property.TreasureList.Array.Count == 0 ? false : true; }
                }
                break;
            case ECornerMark.eLiLianLingZangFriendBox:
                if (!UICommon.IsOpenSystemByID(240))
                { data.state = false; }
                else
                {
                    // The friend box state comes from the server-pushed red point, not from local
                    // data.
                    data.state = LocalPlayerControler.Instance.GetServerRedPointState(ServerRedPoint.TYPE_FRIEND_BOX);
                }
                break;
            case ECornerMark.eLiLianLinLuJiZhan:
                break;
            case ECornerMark.eLiLianLinLuJiZhanSystem:
                // The system and cup entries share activity 20003's gate, and differ only in which
                // ExpeditionModel check they call.
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20003);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    data.state = UIDataMgr.Ins.ExpeditionModel.CheckXiaoHongDianState();
                }
                break;
            case ECornerMark.eLiLianLinLuJiZhanCup:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20003);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    data.state = UIDataMgr.Ins.ExpeditionModel.CheckRewardState();
                }
                break;
            case ECornerMark.eNewReward:
                // Not gated here. eNewReward appears under both eLiLianLinLuJiZhan and
                // eLiLianWanBaoLou, so this check can run twice in one walk from eLiLianWanBaoLou.
                data.state = UIDataMgr.Ins.UIMasterData.CanGetNewReward();
                break;
            case ECornerMark.eLiLianLinShouGu:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(10004);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    //噩梦之牙没打
                    data.state = UIDataMgr.Ins.TrialDataNew.GetCountByActivity(1, 3) == 0 ? false : true;
                    if (!data.state)
                    {
                        //资源回收一直有
                        data.state = UIDataMgr.Ins.TrialDataNew.HasRewards(3);
                    }
                }
                break;
            case ECornerMark.eLiLianWuDaoHui:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20001);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    // Remaining attempts are the base count plus bought attempts minus used
                    // attempts. For example, 5 + 2 − 6 = 1, so the mark lights.
                    int totalCount = ConstValue.ArenaNum.Value + Player.LocalPlayer.GetControlProperty(ControlType.TYPE_CONTROL_PVP_COUNT).BuyCount;
                    int leftCount = totalCount - Player.LocalPlayer.GetControlProperty(ControlType.TYPE_CONTROL_PVP_COUNT).UseCount;
                    data.state = leftCount <= 0 ? false : true;
                }
                break;
            case ECornerMark.eWuDaoHuiRankReward:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20001);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    // Only reward rows with a nonzero Rank take part. Each row's ID is a bit
                    // position in ArenaRankRewardInfo.
                    List<ArenaRewardData> datasArena = ViSealedXMLDB<ArenaRewardDatas>.GetData(0).DataList.FindAll(obj => { return obj.Rank != 0; });
                    for (int i = 0; i < datasArena.Count; i++)
                    {
                        //领取条件排名够
                        if ((Player.LocalPlayer.Property.ArenaRankRewardInfo.Value >> datasArena[i].ID & 1) == 1)
                        {
                            continue;
                        }
                        // A reward counts when the best rank reached is at or better than
                        // (numerically ≤) its Rank. A TopRank of 0 means unranked and never
                        // qualifies. For example, Rank 100 with a TopRank of 50 lights.
                        if (datasArena[i].Rank >= UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.TopRank && UIDataMgr.Ins.ArenaDataNew.MyArenaInfo.TopRank > 0)
                        {
                            data.state = true;
                            break;
                        }
                    }
                }
                break;
            case ECornerMark.eWuDaoHuiSocreReward:
                {
                    active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20001);
                    if (UICommon.IsOpenSystem(active.NeedTask))
                    {
                        // Rows with a nonzero Score are the score rewards. The PvP control
                        // property is fetched anew for each test.
                        List<ArenaRewardData> datasArena = ViSealedXMLDB<ArenaRewardDatas>.GetData(0).DataList.FindAll(obj => { return obj.Score != 0; });
                        for (int i = 0; i < datasArena.Count; i++)
                        {
                            // Bit ID of the PvP control Flag marks a score reward as claimed. The
                            // requirement is compared with UseCount, the number of attempts used.
                            if ((Player.LocalPlayer.GetControlProperty(ControlType.TYPE_CONTROL_PVP_COUNT).Flag >> datasArena[i].ID & 1) == 1)
                            {
                                continue;
                            }
                            //条件
                            if (datasArena[i].Score <= Player.LocalPlayer.GetControlProperty(ControlType.TYPE_CONTROL_PVP_COUNT).UseCount)
                            {
                                data.state = true;
                                break;
                            }
                        }

                    }
                }
                break;
            case ECornerMark.eWuDaoHuiReport:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20001);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    // Reads a stored flag, so this mark does not work anything out itself.
                    data.state = UIDataMgr.Ins.ArenaDataNew.ReportRedPointFlag;
                }
                break;
            case ECornerMark.eWuDaoHuiDefense:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20001);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    // SettingDefenseFormation's result is used directly as the state.
                    data.state = UIDataMgr.Ins.ArenaDataNew.SettingDefenseFormation();
                }
                break;
            case ECornerMark.eTianYouCanLevelUp:
                {
                    // eTianYouCanLevelUp sits under both eHeroItem and eLiLian, so both trees
                    // light from this one check.
                    data.state = LocalPlayerHelper.CheckTianYouCanLevelUp();
                }
                break;
            case ECornerMark.eTelvarelJi:
                break;
            case ECornerMark.eEightDayActivityByDay:
                //具体某一天的点
                if (int.Parse(id) != -1)
                {
                    // The day is parsed from id, and the "-1" default skips the check, leaving
                    // state as passed in.
                    data.state = EightDayActivityStatus(int.Parse(id));
                }
                break;
            case ECornerMark.eEightDayActivityByDayAndTab:
                // The id has the form "day_tab". For example, "3_2" checks day 3, tab 2. Ids with
                // no underscore leave state unchanged.
                string[] tab = id.Split(new char[] { '_' });
                if (tab.Length >= 2)
                {
                    // Only the day part is tested against -1. The tab part is passed on as is, so
                    // "3_-1" gives tabtype -1 and checks the whole of day 3.
                    if (int.Parse(tab[0]) != -1)
                    {
                        data.state = EightDayActivityStatus(int.Parse(tab[0]), int.Parse(tab[1]));
                    }
                }
                break;
            case ECornerMark.eEightDayActivity:
                {
                    // The whole-event mark. The per-day and per-tab marks above are separate marks
                    // with their own callers.
                    data.state = EightDayActivityMainStatus();
                }
                break;
            case ECornerMark.eFirstCharge:
                {
                    //钻石充值首次充值，首次双倍充值判断
                    data.state = UIDataMgr.Ins.UIChargeData.GetFirstChargeCornerMaskState();
                    if (!data.state)
                    {
                        //月卡判断
                        data.state = UIDataMgr.Ins.UIMasterData.IsShowDayCharge();
                    }
                }
                break;
            case ECornerMark.eZhuZaiZhengBaTest:
                {
                    // eZhuZaiZhengBaTest is a relation key with an empty child list, so this check
                    // alone decides it.
                    data.state = UIDataMgr.Ins.UIMasterData.CanGetZhuZaiZhengBaReward();
                }
                break;
            case ECornerMark.ePlateDaZhuZai:
                break;
            case ECornerMark.ePlateGongMing:
                // Nameplate marks need system 351 open. The three equipment sides each pass their
                // own NameplateType to the same check.
                if (UICommon.IsOpenSystemByID(351))
                {
                    data.state = UIDataMgr.Ins.NameplateDataMng.IsCanResonate();
                }
                break;
            case ECornerMark.ePlateDaZhuZaiEquipLeft:
                if (UICommon.IsOpenSystemByID(351))
                {
                    data.state = UIDataMgr.Ins.NameplateDataMng.IsShowConerMask(NameplateType.Green_Left_Defence);
                }
                break;
            case ECornerMark.ePlateDaZhuZaiEquipMiddle:
                if (UICommon.IsOpenSystemByID(351))
                {
                    data.state = UIDataMgr.Ins.NameplateDataMng.IsShowConerMask(NameplateType.Red_Middle_Dmg);
                }
                break;
            case ECornerMark.ePlateDaZhuZaiEquipRight:
                if (UICommon.IsOpenSystemByID(351))
                {
                    data.state = UIDataMgr.Ins.NameplateDataMng.IsShowConerMask(NameplateType.Blue_Right_MagicDef);
                }
                break;
            case ECornerMark.eOnLineRewards:
                LuaViewController LVC = ViLua.GetLuaView("OnlineRewardWnd");
                // The field is read from the Lua-side online reward view, so that view must exist
                // when this runs.
                data.state = LVC.GetField<bool>("OnLineRedPoint");
                break;
            case ECornerMark.eVip:
                {
                    // The Vip cases only ever set true. When nothing is free, state stays as it
                    // was passed in.
                    if (AllWndInstance.Instance.VipWnd.HaveFreeVipRewardToGet())
                    {
                        data.state = true;
                    }
                }
                break;
            case ECornerMark.eVipLeft:
                {
                    if (AllWndInstance.Instance.VipWnd.HaveLeftFreeVipRewardToGet())
                    {
                        data.state = true;
                    }
                }
                break;
            case ECornerMark.eVipRight:
                {
                    if (AllWndInstance.Instance.VipWnd.HaveRightFreeVipRewardToGet())
                    {
                        data.state = true;
                    }
                }
                break;
            case ECornerMark.eSkyMonsterScore:
                {
                    // Like the Vip cases, this only sets true, so an off result keeps the incoming
                    // state.
                    if (UIDataMgr.Ins.SkyMonsterModel.HasRankScoreReward())
                    {
                        data.state = true;
                    }
                }
                break;
            case ECornerMark.eSkyMonsterEnergy:
                {
                    // Both the quantity check and the SkyMonster open-function check must pass
                    // before the mark lights.
                    if (UIDataMgr.Ins.SkyMonsterModel.GetTelvarelLiNum() && ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.SkyMonster, false))//需要开启
                    {
                        data.state = true;
                    }
                }
                break;
            case ECornerMark.eSkyMonsterBuyBack:
                {
                    ReceiveDataRebuyProperty info = UIDataMgr.Ins.NameplateDataMng.GetItemPropertyResetBuy();
                    data.state = false;
                }
                break;
            case ECornerMark.eLuckyWheelOnce:
                {
                    // CanRoll takes a roll count: 1 here and 10 for eLuckyWheelTenth.
                    data.state = UIDataMgr.Ins.LuckyWheelMng.CanRoll(1);
                }
                break;
            case ECornerMark.eLuckyWheelScore:
                data.state = UIDataMgr.Ins.LuckyWheelMng.HadScoreReward();
                break;
            case ECornerMark.eLuckyWheelTenth:
                data.state = UIDataMgr.Ins.LuckyWheelMng.CanRoll(10);
                break;
            case ECornerMark.eLuckyWheelMain:
                // eLuckyWheelMain has its own check. Its three children run only when that check
                // is off.
                data.state = UIDataMgr.Ins.LuckyWheelMng.HadRedPointMain();
                break;
            case ECornerMark.eMonsterRide:
                data.state = UIDataMgr.Ins.MonsterRideDataMng.HadRedPoint();
                break;
            case ECornerMark.eSevenArenaScoreReward:
                // Both seven-arena entries share activity 20008's gate. eSevenArena itself has no
                // case and lights only through them.
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20008);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    data.state = UIDataMgr.Ins.UISevenVSSevenDataMgr.HaveScoreRewardToGet();
                }
                break;
            case ECornerMark.eSevenArenaTimes:
                active = UIDataMgr.Ins.ActivityDataNew.GetActivityByID(20008);
                if (UICommon.IsOpenSystem(active.NeedTask))
                {
                    data.state = UIDataMgr.Ins.UISevenVSSevenDataMgr.HaveJoinTimes();
                }
                break;
            case ECornerMark.eBadget:
                // Any badge with State 1 lights, and the loop breaks at the first one. eBadget is
                // a child of both eHeroItem and eZhuZai.
                if (ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Badget, false))
                {
                    foreach (var item in Player.LocalPlayer.Property.BadgeList.Array)
                    {
                        if (item.Value.Property.State == 1)
                        {
                            data.state = true;
                            break;
                        }
                    }
                }

                break;
            case ECornerMark.eSingleBadget:
                if (ReHeroHelper.CheckOpenFunctionState(OpenFunctionType.Badget, false) && !id.Equals("-1"))
                {
                    // sbyte.Parse limits badge ids to −128 through 127; anything outside that
                    // range throws OverflowException.
                    sbyte index = sbyte.Parse(id);
                    // Contain is checked before indexing, so an id that is not in the badge list
                    // leaves state unchanged.
                    if (Player.LocalPlayer.Property.BadgeList.Contain(new ViStreamInt8(index)))
                    {
                        data.state = Player.LocalPlayer.Property.BadgeList.Array[new ViStreamInt8(index)].Property.State == 1;
                    }
                }
                break;
            case ECornerMark.eElement:
                {
                    // eElement, listed under eRightRedShow, checks only task rewards. eElementTask
                    // below also counts tasks still to be taken.
                    data.state = UIDataMgr.Ins.UIMasterData.CanGetElementTaskReward();
                }
                break;
            case ECornerMark.eElementTask:
                {
                    data.state = UIDataMgr.Ins.UIMasterData.HaveElementTaskToGet() || UIDataMgr.Ins.UIMasterData.CanGetElementTaskReward();
                }
                break;
            case ECornerMark.eElementScoreReward:
                {
                    // eElementScoreReward has an empty child list, so this check alone decides it.
                    data.state = UIDataMgr.Ins.UIMasterData.CanGetElementScoreReward();
                }
                break;
            case ECornerMark.eJiuGongGeReward:
                {
                    data.state = UIDataMgr.Ins.UIMasterData.CanGetJiuGongGeReward();
                }
                break;
            case ECornerMark.eEightDayHeroWing:
                {
                    EightDayInfoPropertyList eightInfo = UIDataMgr.Ins.EightDayData.EightDaysData;
                    List<EightDayChestDataInfoProperty> chestList = eightInfo.ChestList;

                    // Only the last chest is checked, so the chest list must not be empty.
                    EightDayChestDataInfoProperty chestInfo = chestList[chestList.Count - 1];
                    // The last chest's Idx, not its list position, is passed to GetBoxStatus.
                    // Status 0 lights, the same rule EightDayActivityMainStatus uses for its
                    // boxes.
                    data.state = UIDataMgr.Ins.EightDayData.GetBoxStatus(chestInfo.Idx) == 0;
                }
                break;
        };

        // A lit result from the mark's own check stops the walk, so the child entries are only
        // visited when the mark itself is off.
        if (data.state)
        {
            return data;
        }

        List<ECornerMark> childMarkList = null;
        // A mark with no entry in the table has no children and returns its own result. Children
        // must never lead back to an ancestor, because the walk ends only when something lights or
        // a mark has no children.
        if (mCornerMarkRelationDic.TryGetValue(eCornerMark, out childMarkList))
        {
            // The parent's marker type is captured before children run. Any child that lights
            // (including the QualityItem arrows) is then re-stamped with the parent's type, so the
            // parent's look wins.
            EcornerType cornerType = data.type;
            // Children are visited in list order. When several would light, that order decides
            // which child's data is returned.
            foreach (ECornerMark childMark in childMarkList)
            {
                // When a case filled heroTempleteIdList, every child is checked once per id. For
                // example, a hero tab with heroes "101" and "102" checks eHeroItem("101") first
                // and then eHeroItem("102"), stopping at the first one that lights. An empty or
                // null list falls through to a single check with the parent's own id.
                if (heroTempleteIdList != null && heroTempleteIdList.Count > 0)
                {
                    foreach (string childId in heroTempleteIdList)
                    {
                        // Each recursive call passes the same data and only a new id. The type
                        // argument is left at its default 0.
                        CornorMaskData childData = this.GetCornerMarkState(data, childMark, childId);
                        if (childData.state == true)
                        {
                            childData.type = cornerType;
                            return childData;
                        }
                    }
                }
                else if (chapterIdList != null && chapterIdList.Count > 0)
                {
                    foreach (int chapterType in chapterIdList)
                    {
                        CornorMaskData childData = this.GetCornerMarkState(data, childMark, id, chapterType);
                        if (childData.state == true)
                        {
                            childData.type = cornerType;
                            return childData;
                        }
                    }
                }
                else
                {
                    // With no id list, the child gets the parent's own id. A caller-given id
                    // therefore flows down through every level that builds no list.
                    CornorMaskData childData = this.GetCornerMarkState(data, childMark, id);
                    if (childData.state == true)
                    {
                        childData.type = cornerType;
                        return childData;
                    }
                }
            }
        }

        // Reached only when neither the mark nor any of its children lit.
        return data;
    }

    /// <summary>
    /// Static map from a caller-chosen name to the mark value reserved for it. It is shared by
    /// every instance.
    /// </summary>
    private static Dictionary<string, ECornerMark> mapLuaTargetToEnum = new Dictionary<string, ECornerMark>();
    /// <summary>
    /// Next value to hand out. It starts at eLuaCornerMarkStart and only ever grows.
    /// </summary>
    private static ECornerMark nextLuaECornerMark = ECornerMark.eLuaCornerMarkStart;
    /// <summary>
    /// Each call takes the next enum value past eLuaCornerMarkStart, even for a name that is
    /// already registered. Registering a name again points it at the new value, and the earlier
    /// value stays unreachable by name.
    /// </summary>
    public static ECornerMark RegisterLuaCornerMarkEnum(string luaTarget)
    {
        // For example, the first registration returns eLuaCornerMarkStart and the second returns
        // eLuaCornerMarkStart + 1. Both are at or past the start, so GetCornerMarkState sends them
        // to luaGetCornerMarkState.
        ECornerMark ret = nextLuaECornerMark;
        // Incrementing can move past the enum's declared members. C# allows such values; they just
        // have no member name.
        ++nextLuaECornerMark;

        mapLuaTargetToEnum[luaTarget] = ret;

        return ret;
    }

    /// <summary>
    /// A name that was never registered does not throw; the value is left as TryGetValue's result.
    /// </summary>
    public static ECornerMark GetLuaCornerMarkEnum(string luaTarget)
    {
        ECornerMark ret = ECornerMark.eNone;

        mapLuaTargetToEnum.TryGetValue(luaTarget, out ret);

        return ret;
    }

    /// <summary>
    /// Static, so a hook registered once applies to every instance and stays in place until it is
    /// replaced.
    /// </summary>
    private static Dictionary<ECornerMark, DelegateCornerMarkHook> mapCornerMarkMap = new Dictionary<ECornerMark, DelegateCornerMarkHook>();
    /// <summary>
    /// Only one hook is kept per mark, and a later registration replaces the earlier one. A hook
    /// takes precedence over the switch case for the same mark.
    /// </summary>
    public static void RegisterCornerMarkHook(ECornerMark eCornerMark, DelegateCornerMarkHook hookFunc)
    {
        // Indexer assignment adds a new entry or overwrites an existing one, so registering the
        // same mark twice does not throw.
        mapCornerMarkMap[eCornerMark] = hookFunc;
    }
}
