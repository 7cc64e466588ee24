using System;

/// <summary>
/// Client-side mirror of one player's server state. Each field is a receive-data wrapper that takes
/// updates for its own property, and every update, start, end and clear is also forwarded to the
/// script layer.
/// </summary>
public class PlayerReceiveProperty : ViReceiveProperty
{
    public static readonly int INDEX_PROPERTY_COUNT;
    private ViReceiveDataUInt64 AccountID = new ViReceiveDataUInt64();	//	账号ID
    public ViReceiveDataString AccountName = new ViReceiveDataString();	//	账号名
    public ViReceiveDataString PlayerName = new ViReceiveDataString();	//	角色名
    public ViReceiveDataInt16 Level = new ViReceiveDataInt16();	//	等级
    public ViReceiveDataInt16 VIPLevel = new ViReceiveDataInt16();	//	VIP等级
    private ViReceiveDataInt32 LastSpaceID = new ViReceiveDataInt32();	//	上次所在空间
    private ViReceiveDataInt8 Online = new ViReceiveDataInt8();	//	是否在线
    private ViReceiveDataVector3 LastBigSpacePos = new ViReceiveDataVector3();	//	上次所在大空间的位置
    public ViReceiveDataUInt8 Faction = new ViReceiveDataUInt8();	//	阵营
    public ViReceiveDataUInt8 Occupation = new ViReceiveDataUInt8();	//	职业
    public ViReceiveDataInt32 Avartar = new ViReceiveDataInt32();	//	形象外观
    public ViReceiveDataInt32 Wing = new ViReceiveDataInt32();	//	翅膀外观
    public ViReceiveDataUInt64 CreateTime = new ViReceiveDataUInt64();	//	角色创建时间
    public ViReceiveDataString PlayerDesc = new ViReceiveDataString();	//	玩家个性签名
    public ViReceiveDataInt32 GuideID = new ViReceiveDataInt32( );	//	高级引导ID
    public ViReceiveDataInt8 HasZhenPoint = new ViReceiveDataInt8();	//	镇元点数
    public ViReceiveDataInt8 EquipBlessLevel = new ViReceiveDataInt8();	//	装备证魂等级
    /// <summary>
    /// Each dictionary pairs a stream key type with the matching C# key type, for example
    /// ViStreamInt32 with int. The two must agree, or keys are read with the wrong width.
    /// </summary>
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataItemProperty, ItemProperty > ItemList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataItemProperty, ItemProperty >( );	//	物品列表
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataHeroProperty, HeroProperty > HeroPropertyList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataHeroProperty, HeroProperty >( );	//	英雄列表
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataSpaceServantProperty, SpaceServantProperty > SpaceServantPropertyList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataSpaceServantProperty, SpaceServantProperty >( );	//	空间造物列表
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataChapterProperty, ChapterProperty > ChapterList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataChapterProperty, ChapterProperty >( );	//	章节任务数据列表
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataMissionProperty, MissionProperty > MissionList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataMissionProperty, MissionProperty >( );	//	任务列表，任务缩进ID，任务数据
    public ViReceiveDataUInt32 NowMissionID = new ViReceiveDataUInt32();	//	当前的主线任务，用于引导
    /// <summary>
    /// Mail ids use 64-bit keys, and ResValueList and ControlList use 16-bit keys. Changing a key
    /// width here changes how many bytes each key takes on the stream.
    /// </summary>
    public ViReceiveDataDictionary< ViStreamInt64, long, ReceiveDataMailProperty, MailProperty > MailList = new ViReceiveDataDictionary< ViStreamInt64, long, ReceiveDataMailProperty, MailProperty >( );	//	玩家邮件列表
    private ViReceiveDataUInt64 LastMailID = new ViReceiveDataUInt64();	//	最后一封邮件的ID
    public ViReceiveDataDictionary< ViStreamUInt16, ushort, ReceiveDataInt64Property, Int64Property > ResValueList = new ViReceiveDataDictionary< ViStreamUInt16, ushort, ReceiveDataInt64Property, Int64Property >( );	//	资源列表，条目ID，资源数量
    public ViReceiveDataDictionary< ViStreamUInt16, ushort, ReceiveDataControlProperty, ControlProperty > ControlList = new ViReceiveDataDictionary< ViStreamUInt16, ushort, ReceiveDataControlProperty, ControlProperty >( );	//	控制条目列表
    /// <summary>
    /// Array properties hold ordered entries without keys, unlike the dictionaries, which hold
    /// entries by id.
    /// </summary>
    private ViReceiveDataArray< ReceiveDataLootProperty, LootProperty > LootList = new ViReceiveDataArray< ReceiveDataLootProperty, LootProperty >();	//	掉落列表
    public ViReceiveDataDictionary< ViStreamUInt32, uint, ReceiveDataTrialProperty, TrialProperty > TrialPropertyList = new ViReceiveDataDictionary< ViStreamUInt32, uint, ReceiveDataTrialProperty, TrialProperty >( );	//	试炼数据列表，关卡ID
    public ReceiveDataArenaProperty ArenaInfo = new ReceiveDataArenaProperty( );	//	竞技场数据
    public ViReceiveDataInt32 ArenaRankRewardInfo = new ViReceiveDataInt32( );	//	竞技场排名领取状态	
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataShopItemProperty, ShopItemProperty > ShopItemList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataShopItemProperty, ShopItemProperty >( );	//	商店物品列表，商店模板ID，物品剩余数
    public ViReceiveDataDictionary< ViStreamInt16, short, ReceiveDataTreasureProperty, TreasureProperty > TreasureList = new ViReceiveDataDictionary< ViStreamInt16, short, ReceiveDataTreasureProperty, TreasureProperty >( );	//	寻宝状态列表
    public ViReceiveDataUInt8 TreasureSysStatus = new ViReceiveDataUInt8();	//	寻宝系统状态
    public ViReceiveDataArray< ReceiveDataInt32Property, Int32Property > BoxList = new ViReceiveDataArray< ReceiveDataInt32Property, Int32Property >();	//	铜藏列表
    public ViReceiveDataArray< ReceiveDataTreasureDigRecord, TreasureDigRecord > DigRecordList = new ViReceiveDataArray< ReceiveDataTreasureDigRecord, TreasureDigRecord >();	//	挖宝记录列表
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataEquipProperty, EquipProperty > EquipPropertyList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataEquipProperty, EquipProperty >( );	//	装备列表
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataEquipAchieveProperty, EquipAchieveProperty > EquipAchieveList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataEquipAchieveProperty, EquipAchieveProperty >( );	//	装备成就列表
    public ViReceiveDataDictionary< ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty > FriendList = new ViReceiveDataDictionary< ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty >( );	//	好友列表
    public ViReceiveDataDictionary< ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty > FriendBlackList = new ViReceiveDataDictionary< ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty >( );	//	黑名单列表
    public ViReceiveDataDictionary< ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty > FriendApplyList = new ViReceiveDataDictionary< ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty>( );	//	好友申请列表
    public ViReceiveDataDictionary< ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty > FriendAppliedList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendBaseProperty, FriendBaseProperty>();	//	请求加我好友的列表
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendSelfProperty, FriendSelfProperty> FriendSelfPropertyList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFriendSelfProperty, FriendSelfProperty>();	//	对其他人关系列表

    public ReceiveDataFestivalDataProperty FestivalInfo = new ReceiveDataFestivalDataProperty( );	//	节日基本信息
    public ViReceiveDataArray< ReceiveDataFestivalReceiveProperty, FestivalReceiveProperty > FestivalReceivedList = new ViReceiveDataArray< ReceiveDataFestivalReceiveProperty, FestivalReceiveProperty >( );	//	节日领取成就id列表
    public ViReceiveDataDictionary< ViStreamUInt64, ulong, ReceiveDataFestivalDailyMainTaskProperty, FestivalDailyMainTaskProperty > DailyTaskPropertyList = new ViReceiveDataDictionary< ViStreamUInt64, ulong, ReceiveDataFestivalDailyMainTaskProperty, FestivalDailyMainTaskProperty >( );	//	节日每日任务容器
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalDailyMainTaskProperty, FestivalDailyMainTaskProperty> MainTaskPropertyList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalDailyMainTaskProperty, FestivalDailyMainTaskProperty>();	//	节日成就容器
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataFestivalSelfStateProperty, FestivalSelfStateProperty > FestivalSelfStateList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataFestivalSelfStateProperty, FestivalSelfStateProperty >( );	//	节日自己道具状态容器
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalShareStateProperty, FestivalShareStateProperty> SharePropertyList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalShareStateProperty, FestivalShareStateProperty>();	//	节日分享属性列表

    public ReceiveDataTowerProperty TowerInfo = new ReceiveDataTowerProperty( );	//	摇奖塔信息
    public ViReceiveDataInt32 BankLevel = new ViReceiveDataInt32( );	//	钱庄等级
    public ViReceiveDataInt32 BankCurrentLevelExp = new ViReceiveDataInt32( );	//	钱庄投资经验
    
    /// <summary>
    /// A set holds only ids, with no value per entry. Adding the same id twice leaves one entry.
    /// </summary>
    public ViReceiveDataSet< ViStreamInt32, int > OpenFunctionReward = new ViReceiveDataSet< ViStreamInt32, int >( );	//	已被领取的开放功能奖励
    public ViReceiveDataInt32 ServerRedPoint = new ViReceiveDataInt32( );	//	开放功能红点
    public ViReceiveDataInt32 GlobalLevelFlag = new ViReceiveDataInt32( );	//	领取全局等级奖励的标识
    public ViReceiveDataInt32 GlobalLevelReward = new ViReceiveDataInt32( );	//	领取全局等级奖励的等级
    public ReceiveDataDominateProperty DominateCommonProperty = new ReceiveDataDominateProperty( );	//	天使系统数据
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataDominateEquipSoltInfo, DominateEquipSoltInfo > 
										DominateEquipSoltInfoList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataDominateEquipSoltInfo, DominateEquipSoltInfo >( );	//	天使装备信息
    public ViReceiveDataInt32 HeroBlessLevel = new ViReceiveDataInt32( );	//	英魂等级
    private ViReceiveDataDictionary< ViStreamUInt16, ushort, ReceiveDataRandomControlProperty, RandomControlProperty > RandomControlList = new ViReceiveDataDictionary< ViStreamUInt16, ushort, ReceiveDataRandomControlProperty, RandomControlProperty >( );
    public ViReceiveDataDictionary< ViStreamUInt16, ushort, ReceiveDataDominateLingQiProperty, DominateLingQiProperty > DominateLingQiList = new ViReceiveDataDictionary< ViStreamUInt16, ushort, ReceiveDataDominateLingQiProperty, DominateLingQiProperty >( );
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataDominateBeastProperty, DominateBeastProperty > DominateBeastList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataDominateBeastProperty, DominateBeastProperty >( );
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataDominateStoneProperty, DominateStoneProperty > DominateStoneList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataDominateStoneProperty, DominateStoneProperty >( );
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataInt32Property, Int32Property > TaskList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataInt32Property, Int32Property >( );	//	玩家身上接到的任务
    public ViReceiveDataSet< ViStreamInt32, int > FinishTask = new ViReceiveDataSet< ViStreamInt32, int >( );	//	玩家完成过的任务
    public ViReceiveDataInt16 ExpeditionLevel = new ViReceiveDataInt16( );	//	探险召唤出来的怪物等级
    public ViReceiveDataInt16 ExpeditionFinishCount = new ViReceiveDataInt16( );	//	探险已完成关卡数
    public ViReceiveDataInt16 ExpeditionRewardLevel = new ViReceiveDataInt16( );	//	探险领取奖励的等级
    public ViReceiveDataInt16 ExpeditionJumpSlot = new ViReceiveDataInt16( );	//	探险跳过槽
    private ViReceiveDataDictionary< ViStreamInt8, sbyte, ReceiveDataExpeditionNodeProperty, ExpeditionNodeProperty > ExpeditionList = new ViReceiveDataDictionary< ViStreamInt8, sbyte, ReceiveDataExpeditionNodeProperty, ExpeditionNodeProperty >( );	//	探险怪物数据
    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataInt8Property, Int8Property > ExpeditionHeroHP = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataInt8Property, Int8Property >( );	//	探险每个英雄的血量
    private ViReceiveDataInt32 ExpeditionEnergy = new ViReceiveDataInt32( );	//	探险玩家获取的经验
    private ViReceiveDataInt32 ExpeditionUseMonsterSkill = new ViReceiveDataInt32( );	//	探险玩家用法宝的次数

    public ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataHunterProperty, HunterProperty > HunterList = new ViReceiveDataDictionary< ViStreamInt32, int, ReceiveDataHunterProperty, HunterProperty >( );	//	猎手数据
    /// <summary>
    /// Bit 2 of this byte is the reward-claimed flag and bit 1 is the validity flag, so both are
    /// read with bit masks rather than as a number.
    /// </summary>
    public ViReceiveDataUInt8 HunterBoxReward =new ViReceiveDataUInt8();	//	2位表示领取完成奖励标志 1位表示合法性
    public ViReceiveDataDictionary< ViStreamUInt32, uint, ReceiveDataGlobalTrialProperty, GlobalTrialProperty > GlobalTrialPropertyList = new ViReceiveDataDictionary< ViStreamUInt32, uint, ReceiveDataGlobalTrialProperty, GlobalTrialProperty >( );	//	对玩家数据的扩展试炼记录

    public ViReceiveDataInt32 HotCardDataRound = new ViReceiveDataInt32( );	//	首冲卡次数
    public ViReceiveDataInt64 HotCardDataNextTime = new ViReceiveDataInt64( );	//	下次时间戳
    
    public ViReceiveDataInt32 SkyBlessLevel = new ViReceiveDataInt32( );	//	仙魂等级
    public ViReceiveDataInt32 CreateDays = new ViReceiveDataInt32( );	//	创建3天为0, 7天为1，从自定义的加载字段中读取
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty> EightDayList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>();	//	八天任务
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property> EightDaySellItemNumList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property>();	//	八天商店购买物品个数
    public ViReceiveDataInt64 EightDayVersionTime = new ViReceiveDataInt64();	//	八天任务版本创建时间
    public ViReceiveDataInt8 FirstRechargeFlag = new ViReceiveDataInt8();	//	首充活动标志
    public ViReceiveDataInt32 RechargeFlag = new ViReceiveDataInt32();	//	累计充值标志
    public ViReceiveDataInt32 VipFreeRewardFlag = new ViReceiveDataInt32();	//	Vip免费领取标志
    public ViReceiveDataInt32 VipSellRewardFlag = new ViReceiveDataInt32();	//	Vip领取专属大礼标志
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty> FoundationTaskList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>();	//	基础任务
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty> FoundationRewardList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>();    //  基础活动领取状态
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataOperateActivityBase, OperateActivityBase> OperateActivityList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataOperateActivityBase, OperateActivityBase>();	//	限时运营活动
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataCommonActivityProperty, CommonActivityProperty> CommonActivityInfo = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataCommonActivityProperty, CommonActivityProperty>( );	//	通用活动容器
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInscriptionItemProperty, InscriptionItemProperty> InscriptionItemList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInscriptionItemProperty, InscriptionItemProperty>();	//	铭文背包
    public ViReceiveDataInt32 ZhuZaiZhengBaRewardFlag = new ViReceiveDataInt32( );	//	诸神争霸领取积分奖励标志

    private ViReceiveDataInt32 ClientPoint = new ViReceiveDataInt32();	//	客户端使用的点数（神话录现在用）

    public ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataRebuyProperty, RebuyProperty> RebuyList = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataRebuyProperty, RebuyProperty>();	//  首次进度列表
    public ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt8Property, Int8Property> DoubleRewardList = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt8Property, Int8Property>();	//  活动双倍奖励列表

    public ReceiveDataMobilePhoneBindProperty MobilePhoneBindInfo = new ReceiveDataMobilePhoneBindProperty();	//  手机绑定信息
    public ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt32Property, Int32Property> RewardFlagList = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt32Property, Int32Property>();		//	通用奖励 组id， 标记位
    
    public ViReceiveDataInt32 PacketFlag = new ViReceiveDataInt32();		//	领取新手礼包标志

    public ViReceiveDataInt8 BadgeActiveID = new ViReceiveDataInt8();		//	正在进行的勋章活动
    public ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataBadgeProperty, BadgeProperty> BadgeList = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataBadgeProperty, BadgeProperty>();		//  勋章列表
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty> ElementTaskList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataEightDayProperty, EightDayProperty>();	//	铭文任务列表
    
    public ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt32Property, Int32Property> ActivityRankValue = new ViReceiveDataDictionary<ViStreamInt8, sbyte, ReceiveDataInt32Property, Int32Property>();	//  活动排名数据

    public ViReceiveDataInt32 TrumpTemplateID = new ViReceiveDataInt32();	//	法宝模板ID
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataTrumpItemProperty, TrumpItemProperty> TrumpItemList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataTrumpItemProperty, TrumpItemProperty>();	//  法宝物品列表
    public ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property> TrumpAvatarList = new ViReceiveDataDictionary<ViStreamInt32, int, ReceiveDataInt32Property, Int32Property>();	//	法宝显示列表
    public ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalSelfStateProperty, FestivalSelfStateProperty> CeMaYangBianPropertyList = new ViReceiveDataDictionary<ViStreamUInt64, ulong, ReceiveDataFestivalSelfStateProperty, FestivalSelfStateProperty>();	//	测吗羊编属性列表

    public ReceiveDataJiuGongGeProperty JiuGongGeProperty = new ReceiveDataJiuGongGeProperty();	//	九宫格


    public static readonly int SIZE = 186;

    //以下为LUA需要绑定的函数==========================================================================================================
    public static Action< PlayerReceiveProperty > lua_Register;
    /// <summary>
    /// All five script hooks are invoked without null checks. Each must be bound before the
    /// matching C# method runs, or that call throws.
    /// </summary>
    public static Action< PlayerReceiveProperty, ushort, ViIStream, ViEntity > lua_StartProperty;
    public static Action< ViEntity > lua_EndProperty;
    public static Action lua_Clear;
    public static Action< ushort, byte, ViIStream, ViEntity > lua_OnPropertyUpdate;

    /// <summary>
    /// Invoking a null delegate throws NullReferenceException. lua_Register must therefore be
    /// assigned before any instance is created, including the one made for a field initializer
    /// elsewhere.
    /// </summary>
    public PlayerReceiveProperty()
    {
        // The script layer receives the instance itself, so it can keep a reference to these same
        // field objects rather than a copy.
        lua_Register( this );
    }
    /// <summary>
    /// Packs three visibility flags into a channel bitmask: DB is bit 1, OWN_CLIENT is bit 2 and
    /// ALL_CLIENT is bit 4. For example, DB and ALL_CLIENT give 1 | 4 = 5, and all three give 7.
    /// With no flags set, the result is 0.
    /// </summary>
    public static ushort ConvertChannel( bool DB, bool OWN_CLIENT, bool ALL_CLIENT )
    {
        // Starts empty so each flag only adds its own bit. The order of the checks does not change
        // the result.
        ushort channel = 0;
        if ( DB )
        {
            channel |= (ushort)1;
        }
        if ( OWN_CLIENT )
        {
            channel |= (ushort)2;
        }
        if ( ALL_CLIENT )
        {
            channel |= (ushort)4;
        }
        return channel;
    }

    /// <summary>
    /// The type id is read here, so both the C# handler and the script handler start from the
    /// payload just after it.
    /// </summary>
    public override void OnPropertyUpdate( byte channel, ViIStream IS, ViEntity entity )
    {
        ushort type;
        IS.Read( out type );
        int OldCurrentPos = IS.CurrentPos;
        // The C# mirror is updated before the script layer hears of the change, so script code
        // reading these fields sees the new value.
        this.OnUpdate( type, channel, IS, entity );
        // OnUpdate advances the stream as it parses. Rewinding to the saved position lets
        // lua_OnPropertyUpdate read the same payload again. Without this, the script layer would
        // read from wherever the C# parse stopped.
        IS.CurrentPos = OldCurrentPos;
        // The channel is passed unchanged, so script handlers can apply the same channel filtering
        // as the C# side.
        lua_OnPropertyUpdate( type, channel, IS, entity );
    }
    /// <summary>
    /// The base class reads the initial state for the given channel mask first. The script layer
    /// then receives the same stream and entity.
    /// </summary>
    public override void StartProperty( ushort channelMask, ViIStream IS, ViEntity entity )
    {
        base.StartProperty( channelMask, IS, entity );
        // The stream is not rewound here, unlike in OnPropertyUpdate. The script hook sees IS at
        // whatever position base.StartProperty left it.
        lua_StartProperty( this, channelMask, IS, entity );
    }

    /// <summary>
    /// Ends the mirror for this entity. The base class runs first, then the script layer, then each
    /// field in declaration order.
    /// </summary>
    public override void EndProperty( ViEntity entity )
    {
        base.EndProperty( entity );
        lua_EndProperty( entity );

        AccountID.End( entity );
        AccountName.End( entity );
        PlayerName.End( entity );
        Level.End( entity );
        VIPLevel.End( entity );
        LastSpaceID.End( entity );
        Online.End( entity );
        LastBigSpacePos.End( entity );
        Faction.End( entity );
        Occupation.End( entity );
        Avartar.End( entity );
        Wing.End( entity );
        CreateTime.End( entity );
        PlayerDesc.End( entity );
        GuideID.End( entity );
        HasZhenPoint.End( entity );
        EquipBlessLevel.End( entity );
        ItemList.End( entity );
        HeroPropertyList.End( entity );
        SpaceServantPropertyList.End( entity );
        ChapterList.End( entity );
        MissionList.End( entity );
        NowMissionID.End( entity );
        MailList.End( entity );
        LastMailID.End( entity );
        ResValueList.End( entity );
        ControlList.End( entity );
        LootList.End( entity );
        TrialPropertyList.End( entity );
        ArenaInfo.End( entity );
        ArenaRankRewardInfo.End( entity );
        ShopItemList.End( entity );
        TreasureList.End( entity );
        TreasureSysStatus.End( entity );
        BoxList.End( entity );
        DigRecordList.End( entity );
        EquipPropertyList.End( entity );
        EquipAchieveList.End( entity );
        FriendList.End( entity );
        FriendBlackList.End( entity );
        FriendApplyList.End( entity );
        FriendAppliedList.End( entity );
		FriendSelfPropertyList.End( entity );
        FestivalInfo.End( entity );
        FestivalReceivedList.End( entity );
        DailyTaskPropertyList.End( entity );
	    MainTaskPropertyList.End( entity );
        FestivalSelfStateList.End( entity );
        SharePropertyList.End( entity );
        TowerInfo.End( entity );
        BankLevel.End( entity );
        BankCurrentLevelExp.End( entity );
        OpenFunctionReward.End( entity );
        ServerRedPoint.End( entity );
        GlobalLevelFlag.End( entity );
        GlobalLevelReward.End( entity );
        DominateCommonProperty.End( entity );
        DominateEquipSoltInfoList.End( entity );
        HeroBlessLevel.End( entity );
        RandomControlList.End( entity );
        DominateLingQiList.End( entity );
        DominateBeastList.End( entity );
        DominateStoneList.End( entity );
        TaskList.End( entity );
        FinishTask.End( entity );
        ExpeditionLevel.End( entity );
        ExpeditionFinishCount.End( entity );
        ExpeditionRewardLevel.End( entity );
        ExpeditionJumpSlot.End( entity );
        ExpeditionList.End( entity );
        ExpeditionHeroHP.End( entity );
        ExpeditionEnergy.End( entity );
        ExpeditionUseMonsterSkill.End( entity );
        HunterList.End( entity );
        HunterBoxReward.End( entity );
        GlobalTrialPropertyList.End( entity );
        HotCardDataRound.End( entity );
        HotCardDataNextTime.End( entity );
        SkyBlessLevel.End( entity );
        CreateDays.End( entity );
        EightDayList.End( entity );
        EightDaySellItemNumList.End( entity );
        EightDayVersionTime.End( entity );
        FirstRechargeFlag.End( entity );
        RechargeFlag.End( entity );
        VipFreeRewardFlag.End( entity );
        VipSellRewardFlag.End( entity );
        FoundationTaskList.End( entity );
        FoundationRewardList.End( entity );
        OperateActivityList.End( entity );
        this.CommonActivityInfo.End( entity );
        InscriptionItemList.End( entity );
        ZhuZaiZhengBaRewardFlag.End( entity );
        ClientPoint.End( entity );
        RebuyList.End( entity );
        DoubleRewardList.End( entity );
        MobilePhoneBindInfo.End( entity );
        RewardFlagList.End( entity );
        PacketFlag.End( entity );
        BadgeActiveID.End( entity );
        BadgeList.End( entity );
        ElementTaskList.End( entity );
		ActivityRankValue.End( entity );
        TrumpTemplateID.End( entity );
        TrumpItemList.End( entity );
        TrumpAvatarList.End( entity );
        CeMaYangBianPropertyList.End( entity );
        // Composite properties such as ArenaInfo, FestivalInfo, TowerInfo, DominateCommonProperty,
        // MobilePhoneBindInfo and JiuGongGeProperty are ended like the plain fields. Each of them
        // forwards End to its own members.
        this.JiuGongGeProperty.End( entity );
	}
    /// <summary>
    /// Resets the whole mirror. The base class is cleared first, then the script layer, then every
    /// field.
    /// </summary>
    public override void Clear( )
    {
        base.Clear( );

        // The script side is cleared before the C# fields. Script code that still reads these
        // fields during lua_Clear sees the old values.
        lua_Clear( );

        AccountID.Clear( );
        AccountName.Clear( );
        PlayerName.Clear( );
        Level.Clear( );
        VIPLevel.Clear( );
        LastSpaceID.Clear( );
        Online.Clear( );
        LastBigSpacePos.Clear( );
        Faction.Clear( );
        Occupation.Clear( );
        Avartar.Clear( );
        Wing.Clear( );
        CreateTime.Clear( );
        PlayerDesc.Clear( );
        GuideID.Clear( );
        HasZhenPoint.Clear( );
        EquipBlessLevel.Clear( );
        ItemList.Clear( );
        HeroPropertyList.Clear( );
        SpaceServantPropertyList.Clear( );
        ChapterList.Clear( );
        MissionList.Clear( );
        NowMissionID.Clear( );
        MailList.Clear( );
        LastMailID.Clear( );
        ResValueList.Clear( );
        ControlList.Clear( );
        LootList.Clear( );
        TrialPropertyList.Clear( );
        ArenaInfo.Clear( );
        ArenaRankRewardInfo.Clear( );
        ShopItemList.Clear( );
        TreasureList.Clear( );
        TreasureSysStatus.Clear( );
        BoxList.Clear( );
        DigRecordList.Clear( );
        EquipPropertyList.Clear( );
        EquipAchieveList.Clear( );
        FriendList.Clear( );
        FriendBlackList.Clear( );
        FriendApplyList.Clear( );
        FriendAppliedList.Clear( );
	    FriendSelfPropertyList.Clear( );
        FestivalInfo.Clear( );
        FestivalReceivedList.Clear( );
        DailyTaskPropertyList.Clear( );
        MainTaskPropertyList.Clear( );
        FestivalSelfStateList.Clear( );
        SharePropertyList.Clear( );
        TowerInfo.Clear( );
        BankLevel.Clear( );
        BankCurrentLevelExp.Clear( );
        OpenFunctionReward.Clear( );
        ServerRedPoint.Clear( );
        GlobalLevelFlag.Clear( );
        GlobalLevelReward.Clear( );
        DominateCommonProperty.Clear( );
        DominateEquipSoltInfoList.Clear( );
        HeroBlessLevel.Clear( );
        RandomControlList.Clear( );
        DominateLingQiList.Clear( );
        DominateBeastList.Clear( );
        DominateStoneList.Clear( );
        TaskList.Clear( );
        FinishTask.Clear( );
        ExpeditionLevel.Clear( );
        ExpeditionFinishCount.Clear( );
        ExpeditionRewardLevel.Clear( );
        ExpeditionJumpSlot.Clear( );
        ExpeditionList.Clear( );
        ExpeditionHeroHP.Clear( );
        ExpeditionEnergy.Clear( );
        ExpeditionUseMonsterSkill.Clear( );
        HunterList.Clear( );
        HunterBoxReward.Clear( );
        GlobalTrialPropertyList.Clear( );
        HotCardDataRound.Clear( );
        HotCardDataNextTime.Clear();
        SkyBlessLevel.Clear();
        CreateDays.Clear( );
        EightDayList.Clear();
        EightDaySellItemNumList.Clear();
        EightDayVersionTime.Clear();
        FirstRechargeFlag.Clear();
        RechargeFlag.Clear();
        VipFreeRewardFlag.Clear();
        VipSellRewardFlag.Clear();
        FoundationTaskList.Clear();
        FoundationRewardList.Clear();
        OperateActivityList.Clear();
        this.CommonActivityInfo.Clear();
        InscriptionItemList.Clear();
        ZhuZaiZhengBaRewardFlag.Clear();
        ClientPoint.Clear();
        RebuyList.Clear();
        DoubleRewardList.Clear();
        MobilePhoneBindInfo.Clear();
        RewardFlagList.Clear();
        PacketFlag.Clear();
        BadgeActiveID.Clear();
        BadgeList.Clear();
        ElementTaskList.Clear();
        ActivityRankValue.Clear();
        TrumpTemplateID.Clear();
        TrumpItemList.Clear();
        TrumpAvatarList.Clear();
        CeMaYangBianPropertyList.Clear();
        this.JiuGongGeProperty.Clear();
    }
}

/// <summary>
/// Wire tuple ids follow a fixed pattern: each struct has a TUPLE_TYPE and a TUPLE_LIST_TYPE one
/// above it. Here 20032 and 20033 are used, and the next struct starts at 20034.
/// </summary>
public struct Int8Property
{
    /// <summary>
    /// These ids must match the sender's. Reusing or shifting one makes a tuple decode as the wrong
    /// struct.
    /// </summary>
    public static readonly uint TUPLE_TYPE = 20032;
    public static readonly uint TUPLE_LIST_TYPE = 20033;

    public sbyte Value;
}



public struct UInt8Property
{
    public static readonly uint TUPLE_TYPE = 20034;
    public static readonly uint TUPLE_LIST_TYPE = 20035;

    public byte Value;
}


public struct Int16Property
{
    public static readonly uint TUPLE_TYPE = 20036;
    public static readonly uint TUPLE_LIST_TYPE = 20037;

    public short Value;
}


public struct UInt16Property
{
    public static readonly uint TUPLE_TYPE = 20038;
    public static readonly uint TUPLE_LIST_TYPE = 20039;

    public ushort Value;
}


/// <summary>
/// Int32Property is the value type for TaskList, BoxList, TrumpAvatarList and several flag lists
/// above, so changing its layout affects all of them.
/// </summary>
public struct Int32Property
{
    public static readonly uint TUPLE_TYPE = 20040;
    public static readonly uint TUPLE_LIST_TYPE = 20041;

    public int Value;
}


public struct UInt32Property
{
    public static readonly uint TUPLE_TYPE = 20042;
    public static readonly uint TUPLE_LIST_TYPE = 20043;

    public uint Value;
}


/// <summary>
/// ResValueList stores resource counts as 64-bit values through this struct.
/// </summary>
public struct Int64Property
{
    public static readonly uint TUPLE_TYPE = 20044;
    public static readonly uint TUPLE_LIST_TYPE = 20045;

    public Int64 Value;
}


public struct UInt64Property
{
    public static readonly uint TUPLE_TYPE = 20046;
    public static readonly uint TUPLE_LIST_TYPE = 20047;

    public UInt64 Value;
}


public struct FloatProperty
{
    public static readonly uint TUPLE_TYPE = 20048;
    public static readonly uint TUPLE_LIST_TYPE = 20049;

    public float Value;
}

public struct StringProperty
{
    public static readonly uint TUPLE_TYPE = 20050;
    public static readonly uint TUPLE_LIST_TYPE = 20051;

    public string Value;
}

/// <summary>
/// Ids 20052 and 20053 continue the sequence after StringProperty's pair.
/// </summary>
public struct CreateRoleProperty
{
    public static readonly uint TUPLE_TYPE = 20052;
    public static readonly uint TUPLE_LIST_TYPE = 20053;

    public string Name;
    public int Occupation;
    public int Other;
}

/// <summary>
/// ChapterList stores this struct, keyed by an int id.
/// </summary>
public struct ChapterProperty
{
    public static readonly uint TUPLE_TYPE = 20054;
    public static readonly uint TUPLE_LIST_TYPE = 20055;
    
    public uint TemplateID;
    public sbyte GainReward;
}

/// <summary>
/// MissionList stores this struct. Star, Count and BuyCount are signed bytes, so each stays within
/// -128 to 127.
/// </summary>
public struct MissionProperty
{
    public static readonly uint TUPLE_TYPE = 20056;
    public static readonly uint TUPLE_LIST_TYPE = 20057;
    
    public sbyte Star;
    public sbyte Count;
    public sbyte BuyCount;
}

/// <summary>
/// ItemList stores this struct. Template is the item template and StackCount is the stack size,
/// both 32-bit.
/// </summary>
public struct ItemProperty
{
    public static readonly uint TUPLE_TYPE = 20058;
    public static readonly uint TUPLE_LIST_TYPE = 20059;
    
    public int Template;	//	道具模板
    public int StackCount;	//	堆叠数量
}

/// <summary>
/// Level is unsigned 16-bit, so it ranges from 0 to 65535.
/// </summary>
public struct SpellProperty
{
    public static readonly uint TUPLE_TYPE = 20060;
    public static readonly uint TUPLE_LIST_TYPE = 20061;
    
    public UInt16 Level;	//	等级		
}
