/*
 * Constructs the game's window and UI controller objects, one per public field, and resolves
 * module enum values and module names to the ViewController registered for each. Init creates the
 * single Instance and then runs InitAllWndInstance, which builds each object from its
 * WndModuleDefine.WNDMODULE value and two strings, takes three more from static Instance members,
 * and finally hands lists of module values to BackgroundRenderDAL, WinCloseDAL and
 * JoyStickManager. Name lookups use mapNameToWndModuleEnum, which the constructor fills with every
 * enum member name and RegisterModuleName extends with numbers above WND_PREDEFINED_END. Within
 * this class only _RegWinController writes _moduleDic, and GetViewController reads it back by
 * value or by name. The class carries xLua's LuaCallCSharp attribute, so Lua code can call these
 * members.
 */
using System;
using System.Collections.Generic;
using XLua;


//类型导出的地方
[LuaCallCSharp(GenFlag.No)]
public class AllWndInstance
{
	/// <summary>
	/// Maps a module value to the controller handed to _RegWinController. Each key holds one
	/// controller, so a second registration for the same module replaces the first. It starts
	/// empty, and a module nobody registered simply has no entry here, even though its window field
	/// may be set.
	/// </summary>
	private Dictionary<WndModuleDefine.WNDMODULE, ViewController> _moduleDic = new Dictionary<WndModuleDefine.WNDMODULE, ViewController>();
	    
	/// <summary>
	/// Seeds the name table before any lookup can run, so every enum member resolves by its
	/// upper-cased name even if no controller for it is ever registered and RegisterModuleName is
	/// never called.
	/// </summary>
	public AllWndInstance()
	{
		// Enum.GetValues returns the members ordered by their underlying values, and that order
		// decides which member wins when two names collide in the loop below.
		WndModuleDefine.WNDMODULE[] modules = (WndModuleDefine.WNDMODULE[])Enum.GetValues(typeof(WndModuleDefine.WNDMODULE));
		foreach (WndModuleDefine.WNDMODULE one in modules)
		{
			// Keys are upper-cased, so two members whose names differ only in case share one key
			// and the one written later here wins. WND_PlayerSet and WND_PLAYERSET, both used in
			// InitAllWndInstance, are such a pair. The indexer overwrites rather than throwing on
			// that clash.
			mapNameToWndModuleEnum[one.ToString().ToUpper()] = one;	
		} 
	}
	
	/// <summary>
	/// Calling this again replaces Instance with a fresh object and constructs every window and
	/// controller anew; the earlier object and its tables are no longer reachable through Instance.
	/// </summary>
	public static void Init()
	{
		// Instance is assigned before InitAllWndInstance runs, so any code reached from the window
		// constructors that reads AllWndInstance.Instance gets this object instead of null.
		Instance = new AllWndInstance();
		Instance.InitAllWndInstance();
	}
	
	/// <summary>
	/// Null until Init has run; the private setter means only code in this class can assign it, and
	/// Init is the place that does.
	/// </summary>
	public static AllWndInstance Instance{ get; private set;}

	/// <summary>
	/// Looks up by exact enum value. TryGetValue leaves ret null on a miss, so a module with no
	/// registered controller returns null and callers must check before use.
	/// </summary>
	public ViewController GetViewController(WndModuleDefine.WNDMODULE module)
	{
		ViewController ret = null;
		_moduleDic.TryGetValue(module, out ret);
		return ret;
	}
	
	/// <summary>
	/// Resolves the string through GetWndModuleEnum first. Example: "wnd_bag" fails the exact test,
	/// becomes "WND_BAG" in the table and yields WND_Bag, then whatever controller is registered
	/// for WND_Bag. An unknown name becomes WND_UNKNOWN and returns null unless a controller was
	/// registered under WND_UNKNOWN.
	/// </summary>
	public ViewController GetViewController(string moduleName)
	{
		return GetViewController(GetWndModuleEnum(moduleName));
	}

	/// <summary>
	/// Counter for names that are not enum members. It is pre-incremented before use, so with
	/// WND_PREDEFINED_END at value N the first new name gets N+1, and N itself is not handed out as
	/// a new number.
	/// </summary>
	private WndModuleDefine.WNDMODULE NextRegisterWndModule = WndModuleDefine.WNDMODULE.WND_PREDEFINED_END;
	
	/// <summary>
	/// Upper-cased name to module value: every enum member name from the constructor plus each new
	/// name added by RegisterModuleName. Nothing in this class removes entries.
	/// </summary>
	private Dictionary<string, WndModuleDefine.WNDMODULE> mapNameToWndModuleEnum = new Dictionary<string, WndModuleDefine.WNDMODULE>();

	/// <summary>
	/// Returns the module value for a name, allocating one when the name is new. Example with
	/// WND_PREDEFINED_END at N: "MyWnd" is stored as MYWND with N+1, a later "mywnd" returns N+1
	/// again, and another new name then gets N+2. A name equal to an enum member in any case
	/// returns that member's existing value. A null name throws at ToUpper.
	/// </summary>
	public WndModuleDefine.WNDMODULE RegisterModuleName(string moduleName)
	{
		// Upper-casing here and in the fallback of GetWndModuleEnum makes registration and lookup
		// agree regardless of the caller's casing.
		moduleName = moduleName.ToUpper();
		if (!mapNameToWndModuleEnum.ContainsKey(moduleName))
		{
			// Only a name not yet in the table advances the counter, so registering the same name
			// repeatedly does not consume numbers.
			mapNameToWndModuleEnum[moduleName] = ++NextRegisterWndModule;
		}
		// Reading back from the table gives new and existing names one return path.
		return mapNameToWndModuleEnum[moduleName];                                     
	}

	/// <summary>
	/// Falls back to the case-insensitive table when the exact test fails. Example: "wnd_playerset"
	/// misses the exact test, becomes "WND_PLAYERSET", and returns whichever of WND_PlayerSet and
	/// WND_PLAYERSET the constructor wrote last; a name neither defined nor registered returns
	/// WND_UNKNOWN.
	/// </summary>
	public WndModuleDefine.WNDMODULE GetWndModuleEnum(string moduleName)
	{
		// An exact enum member name resolves to that member, so members whose names differ only
		// in case stay distinct.
		if (moduleName != null && Enum.IsDefined(typeof(WndModuleDefine.WNDMODULE), moduleName))
		{
			// IsDefined has just confirmed this exact name, so Parse returns that member; both are
			// case-sensitive here.
			return (WndModuleDefine.WNDMODULE)Enum.Parse(typeof(WndModuleDefine.WNDMODULE), moduleName);
		}
		// A null name skips the exact test above and reaches this call, which throws, so callers
		// must pass a non-null name.
		moduleName = moduleName.ToUpper();
		WndModuleDefine.WNDMODULE ret = WndModuleDefine.WNDMODULE.WND_UNKNOWN;
		// On a miss TryGetValue writes the enum's zero value into ret, overwriting the WND_UNKNOWN
		// set just above, and that zero value need not be WND_UNKNOWN.
		if (!mapNameToWndModuleEnum.TryGetValue(moduleName, out ret))
		{
			// Restores the unknown marker after the failed lookup, so callers can test one
			// sentinel.
			ret = WndModuleDefine.WNDMODULE.WND_UNKNOWN;
		}
		return ret;
	}

	#region 返回对应UI窗口
	/// <summary> 登陆界面 </summary>
	public LoginWnd LoginWndInstance;
	
	/// <summary> 创建角色 </summary>
	public CreateCharacterWnd CreateCharacterWndInstance;
	
	/// <summary> HP 战斗血量模块</summary>
	public HPWnd HPWndWndInstance;
	
	/// <summary> 资源进度  </summary>
	public ResourceLoadWnd ResourceLoadWndInstance;
	
	/// <summary> 触摸屏幕的提示  </summary>
	public TouchNoticeWnd TouchNoticeWndInstance;
	
	/// <summary> MessageTip </summary>
	public UIMessageTipWnd MessageTipWndInstance;
	
	/// <summary> BattleWND </summary>
	public UIBattleWnd BattleWndInstance;
	
	/// <summary> 游戏启动logo  </summary>
	public UILogoWnd LogoWndInstance;
	
	/// <summary> UIRoleBoardInstance  </summary>
	public UIRoleBoardWnd RoleBoardInstance;

	/// <summary> UICover  </summary>
	public UICoverWnd CoverInstance;

	/// <summary> effect界面  </summary>
	public UIEffectWnd EffectInstance;

	/// <summary> ReHeroListIns  </summary>
	public ReHeroListWnd ReHeroListIns;
	
	/// <summary> HeroZhuanJiIns  </summary>
	public HeroZhuanJiWnd HeroZhuanJiIns;

	/// <summary> TaskWndInstance  </summary>
	public UITaskWnd TaskWndInstance;

	/// <summary> GetStoryTreasureBoxWndInstance  </summary>
	public UIGetStoryTreasureBoxWnd GetStoryTreasureBoxWndInstance;

	/// <summary> ItemDataWndInstance  </summary>
	public UIItemDataWnd ItemDataWndInstance;

	/// <summary> EnemyInfoWndInstance  </summary>
	public UIEnemyInfoWnd EnemyInfoWndInstance;

	/// <summary> SaoDangWndInstance  </summary>
	public UISaoDangWnd SaoDangWndInstance;

	/// <summary> ShowRewardWndInstance 觉醒书界面 </summary>
	public UIShowRewardWnd ShowRewardWndInstance;

	/// <summary> BuyWndInstance  </summary>
	public UIBuyWnd BuyWndInstance;
	
	/// <summary> BagWndInstance  </summary>
	public UIBagWnd BagWndInstance;

	/// <summary> UISellItemWnd </summary>
	public UISellItemWnd SellItemWndInstance;
	
	/// <summary> UseItemWndInstance </summary>
	public UIUseItemWnd UseItemWndInstance;
	
	/// <summary> CombineItemWndInstance </summary>
	public UICombineItemWnd CombineItemWndInstance;
	
	/// <summary> ShowBattleResultWndInstance </summary>
	public UIShowBattleResultWnd ShowBattleResultWndInstance;
	
	/// <summary> ShowBattleResultDataWndInstance </summary>
	public UIShowBattleResultDataWnd ShowBattleResultDataWndInstance;
	
	/// <summary> PlayerLevelUpWndInstance </summary>
	public UIPlayerLevelUpWnd PlayerLevelUpWndInstance;
	
	/// <summary> MapWndInstance </summary>
	public UIMapWnd MapWndInstance;
	
	/// <summary> SystemMessageWndInstance </summary>
	public UISystemMessageWnd SystemMessageWndInstance;
	
	/// <summary> ShopWndInstance </summary>
	public UIShopWnd ShopWndInstance;
	
	/// <summary> ChouKaWndInstance </summary>
	public UIChouKaWnd ChouKaWndInstance;
	
	/// <summary> NewMailWndInstance </summary>
	public UINewMailWnd NewMailWndInstance;
	
	/// <summary> MailDataWndInstance </summary>
	public UIMailDataWnd MailDataWndInstance;
	
	/// <summary> PlayerInfoWndInstance </summary>
	public UIPlayerInfoWnd PlayerInfoWndInstance;
	
	/// <summary> HeroShowWndInstance </summary>
	public UIHeroShowWnd HeroShowWndInstance;
	
	/// <summary> CreateTeamWndInstance </summary>
	public UICreateTeamWnd CreateTeamWndInstance;
	
	/// <summary> TiLiInfoWndInstance </summary>
	public UITiLiInfoWnd TiLiInfoWndInstance;
	
	/// <summary> DigTreasureInfoWndInstance </summary>
	public UIDigTreasureInfoWnd DigTreasureInfoWndInstance;
	
	/// <summary> FriendWndInstance </summary>
	public UIFriendWnd FriendWndInstance;
	
	/// <summary> PlayerCheckWndInstance </summary>
	public UIPlayerCheckWnd PlayerCheckWndInstance;
	
	/// <summary> PlayerListWndInstance </summary>
	public UIPlayerListWnd PlayerListWndInstance;
	
	/// <summary> RankWndInstance </summary>
	public UIRankWnd RankWndInstance;
	
	/// <summary> BuyBuffWndInstance </summary>
	public UIBuyBuffWnd BuyBuffWndInstance;
	
	/// <summary> LadderWndInstance </summary>
	public UILadderWnd LadderWndInstance;
	
	/// <summary> LadderReadyWndInstance </summary>
	public UILadderReadyWnd LadderReadyWndInstance;
	
	/// <summary> LadderPassWndInstance </summary>
	public UILadderPassWnd LadderPassWndInstance;
	
	/// <summary> FunctionViewInstance </summary>
	public UIFunctionViewWnd FunctionViewInstance;
	
	/// <summary> MasterWndInstance </summary>
	public UIMasterWnd MasterWndInstance;
	
	/// <summary> BuyItemWndInstance </summary>
	public UIBuyItemWnd BuyItemWndInstance;
	
	/// <summary> MonsterHuntWndInstance </summary>
	public UIMonsterHuntWnd MonsterHuntWndInstance;
	
	/// <summary> GMWndInstance </summary>
	public GMWnd GMWndInstance;
	
	/// <summary> ColorAttributeUPWndInstance </summary>
	public UIUpStarSuccessWnd ColorAttributeUPWndInstance;
	
	/// <summary> WaitingWndInstance </summary>
	public UIWaitingWnd WaitingWndInstance;
	
	/// <summary> PlayerSettingWndInstance </summary>
	public PlayerSetWnd PlayerSetWndInstance;
	
	/// <summary> LevelChapterWndInstance </summary>
	public UILevelChapterWnd LevelChapterWndInstance;
	
	/// <summary> MainWndInstance </summary>
	public UIMainWnd MainWndInstance;
	
	/// <summary> FormationWndInstance </summary>
	public UIFormationWnd FormationWndInstance;
	
	/// <summary> SkillWndInstance </summary>
	public UISkillWnd SkillWndInstance;
	
	/// <summary> HeroBasicInfoWndInstance </summary>
	public HeroBasicInfoWnd HeroBasicInfoWndInstance;
	
	/// <summary> DialogWndInstance </summary>
	public UIDialogWnd DialogWndInstance;
	
	/// <summary> UIBattleMonsterTipWndInstance </summary>
	public UIBattleMonsterTipWnd UIBattleMonsterTipWndInstance;
	
	/// <summary> UIAimWndInstance </summary>
	public UIAimWnd UIAimWndInstance;
	
	/// <summary> 新版活动 </summary>
	public UIActivityWndNew ActivityNew;
	
	/// <summary> 打落金池 </summary>
	public UIDaLuoJinChiWnd DaLuoJinChi;

	/// <summary>
	/// Built with WND_POSTIP_WND, which is passed to JoyStickManager but not to the background or
	/// close passes.
	/// </summary>
	public UIPostipWnd PostipWndInstance;
	
	/// <summary>
	/// Built with WND_ARENAMAIN, which is in both the BackgroundRenderDAL and the WinCloseDAL
	/// lists.
	/// </summary>
	public UIAreanMainWnd ArenaMainIns;
	
	/// <summary>
	/// Its module WND_COMMOMTIP is in none of the three registration lists, as is the case for the
	/// record, rule, reward, history and call board arena windows that follow, apart from
	/// PvpJieSuanIns.
	/// </summary>
	public UIComTipWnd ComTipIns;
	
	public UIArenaRecordWnd ArenaRecordIns;
	
	public UIArenaRuleWnd ArenaRuleIns;
	
	public UIArenaRewardWndNew ArenaRewardIns;
	
	public UIArenaLiShiXinGaoWnd ArenaLiShiXinGaoIns;
	
	/// <summary>
	/// WND_PvpJieSuan is in both the background and the close lists, unlike the other arena fields
	/// around it.
	/// </summary>
	public UIPvpJieSuanWnd PvpJieSuanIns;
	
	public UICallBoardWnd CallBoardIns;
	
	/// <summary>
	/// Built with WND_PLAYERSET, while PlayerSetWndInstance uses WND_PlayerSet; the two are
	/// separate objects, and only an exact-name lookup in GetWndModuleEnum tells their modules
	/// apart.
	/// </summary>
	public UIPlayerSetWnd PlayerSetIns;
	
	/// <summary>
	/// WND_ChangePlayerName is in the close list only, whereas WND_ChangePlayerIcon for the next
	/// field is in both the close and background lists.
	/// </summary>
	public UIChangePlayerNameWnd ChangePlayerNameIns;
	
	public UIChangePlayerIconWnd ChangePlayerIconIns;
	
	public UIBeastListWnd BeastListIns;
	
	public UIBeastInfoWnd BeastInfoIns;
	
	public TuPoSuccessWnd TuPoSuccessIns;
	
	public UngetHeroInfoWnd UngetHeroInfoIns;
	
	public UIHeroInfoMainWnd HeroInfoMainIns;
	
	public ReHeroMainWnd ReHeroMainIns;
	
	/// <summary>
	/// An UpStarSuccessWnd on WND_HeroUpStarSuccess, which is in the background and close lists;
	/// ColorAttributeUPWndInstance is a different type, UIUpStarSuccessWnd, on WND_STAR_UP and is
	/// in neither.
	/// </summary>
	public UpStarSuccessWnd UpStarSuccessIns;
	
	public GodBlessInfoWnd GodBlessInfoIns;
	
	public UICommonSuccessWnd CommonSuccessInstance;
	
	public WanNengSuiPianWnd WanNengSuiPianIns;
	
	public TelvarelJieShuoMingWnd TelvarelJieShuoMingIns;
	
	/// <summary>
	/// The field, type and module names differ in spelling (TrailRewardIns, TrilRewardWnd,
	/// WND_TrailReward); all three are used exactly as written, and the module is in no
	/// registration list.
	/// </summary>
	public TrilRewardWnd TrailRewardIns;
	
	public ReLingZangWnd ReLingZangIns;
	
	public UIHeroBenifitWnd HeroBenifitIns;
	
	public OtherPlayerInfoMainWnd OtherPlayerInfoMainIns;

	public UIItemSourceWnd ItemSourceWndInstance;
	
	public UILingZangTipWnd LingZangTipIns;
	
	/// <summary>
	/// WND_ChatMain is in the close list only.
	/// </summary>
	public UIChatMainWnd ChatMainWndIns;
	
	/// <summary>
	/// WND_SmallChat is in the close and joystick lists but not in the background list.
	/// </summary>
	public UISmallChatWnd SmallChatWndIns;
	
	public UIDailyMainTaskWnd DailyMainTaskIns;

	public UIReconnectConfirmWnd ReconnectConfirmWndIns;

	/// <summary>
	/// The guide, dialog guide, small dialog and battle talk objects are all listed with
	/// JoyStickManager, and none is in the background or close lists.
	/// </summary>
	public GuideController GuideControll;
	
	public UIDialogGuideController DialogGuideControll;
	
	public UIBossShowController BossShowControll;
	
	public UIInteractionController InteractionControll;

	/// <summary>
	/// Built with WND_RolesHeadBarManager, which is listed with JoyStickManager only.
	/// </summary>
	public RoleHeadBarManagerController RolesHeadBarManagerController;

	/// <summary>
	/// WND_Bank is listed for background rendering only.
	/// </summary>
	public UIBankController BankController;

	public LoginShowControll LoginShowController;

	public UICiDengJiangLiController CiDengController;
	
	public UIZiWoXiuXingController ZiWoXiuXingController;
	
	public UIQuanMinChongciControllerNew QuanMinChongCiController;

	public UIOpenFunctionController OpenFunctionController;
	
	/// <summary>
	/// Uses WND_Tasks, a different module from WND_Task given to TaskWndInstance; only WND_Task is
	/// in the background list.
	/// </summary>
	public UITaskController TaskController;
	
	public UITaskRewardController TaskRewardController;
	
	/// <summary>
	/// WND_Beast is in the background list only, while WND_BEASTLIST and WND_BEASTINFO, used by the
	/// beast list and info windows, are in both the background and close lists.
	/// </summary>
	public UIBeastMainController BeastController;
	
	public SmallDialogGuideController SmallDialogController;

	/// <summary>
	/// WND_EightDay is listed for background rendering only.
	/// </summary>
	public UIEightDayController EightDayActivity;
	
	/// <summary>
	/// Built with WND_BattleTalk, which is listed with JoyStickManager.
	/// </summary>
	public BattleTalkDialogGuideControl BattleTalk;

	/// <summary> UIPowerUpWndInstance </summary>
	public UIPowerUpWnd PowerUpIns;
	
	/// <summary> UIBloodNewWndInstance </summary>
	public UIBloodNewWnd BloodNewWndIns;
	
	/// <summary> 小龙钻石购买宝箱界面 </summary>
	public UIBuyWndFromXL BuyWndFromXL;
	
	/// <summary> 远征界面 </summary>
	public UIExpeditionWnd ExpeditionWnd;
	
	/// <summary> 上阵界面中的升级翅膀界面 </summary>
	public UIHeroWingWnd HeroWingWnd;
	
	/// <summary> 上阵界面中的升级翅膀成功界面 </summary>
	public UIHeroWingSuccessWnd HeroWingWndSuccessWnd;
	
	/// <summary> Sky monster界面 </summary>
	public UISkyMonsterWnd SkyMonsterWnd;

	/// <summary> Sky monster 阵型界面 </summary>
	public UISkyMonsterShangZhenWnd SkyMonsterShangZhenWnd;
	
	/// <summary> Sky monster 组队界面 </summary>
	public UISkyMonsterTeamWnd SkyMonsterTeamWnd;

	/// <summary> 斗气规则界面 </summary>
	public UIRuleDescriptionWnd RuleDescriptionWnd;

	/// <summary> Sky monster 结算界面 </summary>
	public UISkyMonsterResultWnd  SkyMonsterResultWnd;

	/// <summary> hero wake up 英灵唤醒界面 </summary>
	public UIHeroWakeUpWnd HeroWakeUpWnd;
	
	/// <summary> UISkyMonsterCommandWndInstance </summary>
	public UISkyMonsterCommandWnd SkyMonsterCommandWnd;
	
	/// <summary> UIFirstChargeWndInstance </summary>
	public UIFirstChargeWnd FirstChargeWnd;
	
	/// <summary> UIVipWndInstance </summary>
	public UIVipWnd VipWnd;
	
	/// <summary> UIRechargeWndInstance </summary>
	public UIRechargeWnd RechargeWnd;

	/// <summary> UISelfPlateWndInstance </summary>
	public UISelfPlateWnd SelfPlateWnd;

	/// <summary> 分解展示界面 </summary>
	public UIResolveShowWnd ResolveShwoWnd;

	/// <summary> 拼霸界面 </summary>
	public UIPlateGongMingWnd PlateGongMingWnd;
	
	/// <summary> 天下无敌报名 </summary>
	public UIMasterSupremacyWnd MasterSupremacyWnd;
	
	/// <summary> 天下无敌排队 </summary>
	public UIMasterSupremacyWaitWnd MasterSupremacyWaitWnd;
	
	/// <summary> 天下无敌战报 </summary>
	public UIMasterShowWnd MasterShowWnd;

	/// <summary> 奇谷天成  </summary>
	public UISevenVSSevenWnd SevenVSSevenWnd;
	
	/// <summary> 奇谷天成排行 </summary>
	public UISkyRankWnd SkyRankWnd;

	/// <summary> 奇谷天成查看 </summary>
	public UISevenVSSevenCheckWnd SevenVSSevenCheckWnd;
	
	/// <summary> UIRebuyItemWndInstance  </summary>
	public UIRebuyItemWnd RebuyItemWnd;
	
	/// <summary> UILuckyWheelWndInstance  </summary>
	public UILuckyWheelWnd LuckyWheelWnd;
	
	/// <summary> UIWeiXinShareWndInstance </summary>
	public UIWeiXinShareWnd WeiXinShareWnd;
	
	/// <summary> UIExpansionPackWndInstance </summary>
	public UIExpansionPackWnd ExpansionPackWnd;
	
	/// <summary> UIExpansionPackDownloadWndInstance </summary>
	public UIExpansionPackDownloadWnd ExpansionPackDLWnd;
	
	/// <summary> UIMasterElementWndInstance </summary>
	public UIMasterElementWnd MasterElementWnd;

	/// <summary> UIMonsterRideWndInstance </summary>
	public UIMonsterRideWnd MonsterRideWnd;

	/// <summary> DamageTextWndInstance  </summary>
	public DamageTextWnd DamageTextWnd;

	/// <summary> MovieWndInstance  </summary>
	public MovieWnd MovieWnd;

	/// <summary> PreLoadingWndInstance  </summary>
	public PreLoadingWnd PreLoadingWnd;
	
	#endregion

	/// <summary>
	/// Stores the controller under its module, replacing any earlier one, then makes sure the
	/// module's name resolves. For a defined member the constructor already put its upper-cased
	/// name in the table, so the second call only returns the existing value.
	/// </summary>
	public void _RegWinController(WndModuleDefine.WNDMODULE module, ViewController viewController)
	{
		_moduleDic[module] = viewController;
		// RegisterModuleName leaves an existing key untouched, so this call cannot change which
		// member an upper-cased name already points to.
		RegisterModuleName(module.ToString());
	}
	
	/// <summary>
	/// 初始化各个窗口
	/// </summary>
	private void InitAllWndInstance()
	{
		// Each object gets its module value and two strings. Fields are assigned in this order, so
		// a constructor that reads another field of this object sees null for any field assigned
		// after it.
		LoginWndInstance			   = new LoginWnd(WndModuleDefine.WNDMODULE.WND_LOGIN, "LoginWnd", "P_LoginWnd");
		CreateCharacterWndInstance	   = new CreateCharacterWnd(WndModuleDefine.WNDMODULE.WND_CREATEPLAYER, "CreateCharacterWnd", "P_CreateCharacterWnd");
		HPWndWndInstance			   = new HPWnd(WndModuleDefine.WNDMODULE.WND_HP, "HPWnd", "P_HPWnd");
		ResourceLoadWndInstance		   = new ResourceLoadWnd(WndModuleDefine.WNDMODULE.WND_ResourceLoad, "ResourceLoadWnd", "P_ResourceLoadWnd");
		MessageTipWndInstance		   = new UIMessageTipWnd(WndModuleDefine.WNDMODULE.WND_MessageTip, "UIMessageTipWnd", "P_MessageTipWnd");
		TouchNoticeWndInstance		   = new TouchNoticeWnd(WndModuleDefine.WNDMODULE.WND_TouchNotice, "TouchNoticeWnd", "P_TouchNoticeWnd");
		BattleWndInstance			   = new UIBattleWnd(WndModuleDefine.WNDMODULE.WND_Battle, "BattleWnd", "P_BattleWnd");
		LogoWndInstance				   = new UILogoWnd(WndModuleDefine.WNDMODULE.WND_LOGO2, "UILogoWnd", "P_LogoWnd");
		RoleBoardInstance			   = new UIRoleBoardWnd(WndModuleDefine.WNDMODULE.WND_ROLEBOARD, "UIRoleBoardWnd", "P_UIRoleBord");
		CoverInstance				   = new UICoverWnd(WndModuleDefine.WNDMODULE.WND_COVER, "UICoverWnd", "P_Cover");
		EffectInstance				   = new UIEffectWnd(WndModuleDefine.WNDMODULE.WND_EFFECT, "UIEffectWnd", "P_UIEffect");
		ReHeroListIns				   = new ReHeroListWnd(WndModuleDefine.WNDMODULE.WND_ReHeroList, "ReHeroListWnd", "P_ReHeroList_DaZhuZai");
		HeroZhuanJiIns				   = new HeroZhuanJiWnd(WndModuleDefine.WNDMODULE.WND_HeroZhuanJi, "HeroZhuanJiWnd", "P_HeroZhuanJi_DaZhuZai");
		TaskWndInstance				   = new UITaskWnd(WndModuleDefine.WNDMODULE.WND_Task, "UITaskWnd", "P_UITaskWnd");
		GetStoryTreasureBoxWndInstance = new UIGetStoryTreasureBoxWnd(WndModuleDefine.WNDMODULE.WND_GetStoryTreasureBox, "UIGetStoryTreasureBoxWnd", "P_UIGetStoryTreasureBoxWnd");
		ItemDataWndInstance			   = new UIItemDataWnd(WndModuleDefine.WNDMODULE.WND_ItemData, "UIItemDataWnd", "P_UIItemDataWnd");
		EnemyInfoWndInstance		   = new UIEnemyInfoWnd(WndModuleDefine.WNDMODULE.WND_EnemyInfo, "UIEnemyInfoWnd", "P_UIEnemyInfoWnd");
		SaoDangWndInstance			   = new UISaoDangWnd(WndModuleDefine.WNDMODULE.WND_SaoDang, "UISaoDangWnd", "P_UISaoDangWnd");
		ShowRewardWndInstance		   = new UIShowRewardWnd(WndModuleDefine.WNDMODULE.WND_ShowReward, "UIShowRewardWnd", "P_UIShowRewardWnd");
		BuyWndInstance				   = new UIBuyWnd(WndModuleDefine.WNDMODULE.WND_Buy, "UIBuyWnd", "P_UIBuyWnd");
		BagWndInstance				   = new UIBagWnd(WndModuleDefine.WNDMODULE.WND_Bag, "UIBagWnd", "P_UIBagWnd");
		SellItemWndInstance			   = new UISellItemWnd(WndModuleDefine.WNDMODULE.WND_SellItem, "UISellItemWnd", "P_UISellItemWnd");
		UseItemWndInstance			   = new UIUseItemWnd(WndModuleDefine.WNDMODULE.WND_UseItem, "UIUseItemWnd", "P_UIUseItemWnd");
		CombineItemWndInstance		   = new UICombineItemWnd(WndModuleDefine.WNDMODULE.WND_CombineItem, "UICombineItemWnd", "P_UICombineItemWnd");
		ShowBattleResultWndInstance	   = new UIShowBattleResultWnd(WndModuleDefine.WNDMODULE.WND_ShowBattleResult, "UIShowBattleResultWnd", "P_UIShowBattleResultWnd");
		ShowBattleResultDataWndInstance= new UIShowBattleResultDataWnd(WndModuleDefine.WNDMODULE.WND_ShowBattleResultData, "UIShowBattleResultDataWnd", "P_UIShowBattleResultDataWnd");
		PlayerLevelUpWndInstance       = new UIPlayerLevelUpWnd(WndModuleDefine.WNDMODULE.WND_PlayerLevelUp, "UIPlayerLevelUpWnd", "P_UIPlayerLevelUpWnd");
		MapWndInstance				   = new UIMapWnd(WndModuleDefine.WNDMODULE.WND_Map, "UIMapWnd", "P_UIMapWnd");
		SystemMessageWndInstance	   = new UISystemMessageWnd(WndModuleDefine.WNDMODULE.WND_SystemMessage, "UISystemMessageWnd", "P_UISystemMessageWnd");
		ShopWndInstance				   = new UIShopWnd(WndModuleDefine.WNDMODULE.WND_Shop, "UIShopWnd", "P_UIShopWnd");
		ChouKaWndInstance			   = new UIChouKaWnd(WndModuleDefine.WNDMODULE.WND_ChouKa, "UIChouKaWnd", "P_UIChouKaWnd");
		NewMailWndInstance			   = new UINewMailWnd(WndModuleDefine.WNDMODULE.WND_Mail, "UINewMailWnd", "P_UIMailWnd");
		MailDataWndInstance			   = new UIMailDataWnd(WndModuleDefine.WNDMODULE.WND_MailData, "UIMailDataWnd", "P_UIMailDataWnd");
		PlayerInfoWndInstance		   = new UIPlayerInfoWnd(WndModuleDefine.WNDMODULE.WND_PlayerInfo, "UIPlayerInfoWnd", "P_UIPlayerInfoWnd");
		HeroShowWndInstance			   = new UIHeroShowWnd(WndModuleDefine.WNDMODULE.WND_HeroShow, "UIHeroShowWnd", "P_UIHeroShowWnd");
		CreateTeamWndInstance		   = new UICreateTeamWnd(WndModuleDefine.WNDMODULE.WND_CreateTeam, "UICreateTeamWnd", "P_UICreateTeamWnd");
		TiLiInfoWndInstance			   = new UITiLiInfoWnd(WndModuleDefine.WNDMODULE.WND_TiLiInfo, "UITiLiInfoWnd", "P_UITiLiInfoWnd");
		DigTreasureInfoWndInstance     = new UIDigTreasureInfoWnd(WndModuleDefine.WNDMODULE.WND_DigTreasureInfo, "UIDigTreasureInfoWnd", "P_UIDigTreasureInfoWnd");
		FriendWndInstance			   = new UIFriendWnd(WndModuleDefine.WNDMODULE.WND_Friend, "UIFriendWnd", "P_UIFriendWnd");
		PlayerCheckWndInstance		   = new UIPlayerCheckWnd(WndModuleDefine.WNDMODULE.WND_PlayerCheck, "UIPlayerCheckWnd", "P_UIPlayerCheckWnd");
		PlayerListWndInstance		   = new UIPlayerListWnd(WndModuleDefine.WNDMODULE.WND_PlayerList, "UIPlayerListWnd", "P_UIPlayerListWnd");
		RankWndInstance				   = new UIRankWnd(WndModuleDefine.WNDMODULE.WND_Rank, "UIRankWnd", "P_UIRankWnd");
		BuyBuffWndInstance			   = new UIBuyBuffWnd(WndModuleDefine.WNDMODULE.WND_BuyBuff, "UIBuyBuffWnd", "P_UIBuyBuffWnd");
		LadderWndInstance			   = new UILadderWnd(WndModuleDefine.WNDMODULE.WND_Ladder, "UILadderWnd", "P_UILadderWnd");
		LadderReadyWndInstance		   = new UILadderReadyWnd(WndModuleDefine.WNDMODULE.WND_LadderReady, "UILadderReadyWnd", "P_UILadderReadyWnd");
		LadderPassWndInstance		   = new UILadderPassWnd(WndModuleDefine.WNDMODULE.WND_LadderPass, "UILadderPassWnd", "P_UILadderPassWnd");
		FunctionViewInstance		   = new UIFunctionViewWnd(WndModuleDefine.WNDMODULE.WND_FunctionView, "UIFunctionViewWnd", "P_UIFunctionViewWnd");
		MasterWndInstance			   = new UIMasterWnd(WndModuleDefine.WNDMODULE.WND_Master, "UIMasterWnd", "P_UIMasterWnd");
		BuyItemWndInstance			   = new UIBuyItemWnd(WndModuleDefine.WNDMODULE.WND_BuyItem, "UIBuyItemWnd", "P_UIBuyItemWnd");
		MonsterHuntWndInstance		   = new UIMonsterHuntWnd(WndModuleDefine.WNDMODULE.WND_MonsterHunt, "UIMonsterHuntWnd", "P_UIMonsterHuntWnd");
		// GMWnd is given "UIFPSWnd" and "p_GMSend" as its strings; they are passed exactly as
		// written.
		GMWndInstance				   = new GMWnd(WndModuleDefine.WNDMODULE.WND_GM, "UIFPSWnd", "p_GMSend");
		// ColorAttributeUPWndInstance holds a UIUpStarSuccessWnd on WND_STAR_UP; the hero star-up
		// window built later is a separate UpStarSuccessWnd on WND_HeroUpStarSuccess.
		ColorAttributeUPWndInstance	   = new UIUpStarSuccessWnd(WndModuleDefine.WNDMODULE.WND_STAR_UP, "UIUpStarSuccessWnd", "P_UIUpStarSuccessWnd");
		WaitingWndInstance			   = new UIWaitingWnd(WndModuleDefine.WNDMODULE.WND_Waiting, "UIWaitingWnd", "P_WaitingWnd");
		// Uses WND_PlayerSet; PlayerSetIns further down uses WND_PLAYERSET, a member differing
		// only in case.
		PlayerSetWndInstance		   = new PlayerSetWnd(WndModuleDefine.WNDMODULE.WND_PlayerSet, "PlayerSetWnd", "P_UIPlayerSet");
		LevelChapterWndInstance		   = new UILevelChapterWnd(WndModuleDefine.WNDMODULE.WND_LevelChapter, "UILevelChapterWnd", "P_UILevelChapter");
		MainWndInstance				   = new UIMainWnd(WndModuleDefine.WNDMODULE.WND_MAIN, "UIMainWnd", "P_UIMain");
		FormationWndInstance		   = new UIFormationWnd(WndModuleDefine.WNDMODULE.WND_FORMATION, "UIFormationWnd", "P_UIShangZhengWnd");
		SkillWndInstance			   = new UISkillWnd(WndModuleDefine.WNDMODULE.WND_ROLESKILL, "UISkillWnd", "P_UIRoleSkill");
		HeroBasicInfoWndInstance	   = new HeroBasicInfoWnd(WndModuleDefine.WNDMODULE.WND_HEROBASICINFO, "HeroBasicInfoWnd", "P_HeroBasicInfoWnd");
		DialogWndInstance			   = new UIDialogWnd(WndModuleDefine.WNDMODULE.WND_DIALOG, "UIDialogWnd", "P_DialogWnd");
		UIBattleMonsterTipWndInstance  = new UIBattleMonsterTipWnd(WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP, "UIBattleMonsterTipWnd", "P_BattleMonstersTipWnd");
		UIAimWndInstance			   = new UIAimWnd(WndModuleDefine.WNDMODULE.WND_AIM, "UIAimWnd", "P_AimTargetWnd");
		ActivityNew					   = new UIActivityWndNew(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW, "UIActivityWndNew", "P_ActivityNew");
		DaLuoJinChi					   = new UIDaLuoJinChiWnd(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI, "UIDaLuoJinChiWnd", "P_UITrial_DaZhuZai");
		ArenaMainIns				   = new UIAreanMainWnd(WndModuleDefine.WNDMODULE.WND_ARENAMAIN, "UIAreanMainWnd", "P_Arena_DaZhuZai");
		ComTipIns					   = new UIComTipWnd(WndModuleDefine.WNDMODULE.WND_COMMOMTIP, "UIComTipWnd", "P_TipCommon_DaZhuZai");
		WanNengSuiPianIns			   = new WanNengSuiPianWnd(WndModuleDefine.WNDMODULE.WND_WanNengSuiPian, "WanNengSuiPianWnd","P_WanNengSuiPian_DaZhuZai");
		TelvarelJieShuoMingIns			   = new TelvarelJieShuoMingWnd(WndModuleDefine.WNDMODULE.WND_TelvarelJieShuoMing, "TelvarelJieShuoMingWnd", "P_TelvarelJieShuoMing_DaZhuZai");
		ArenaRecordIns				   = new UIArenaRecordWnd(WndModuleDefine.WNDMODULE.WND_ARENARECORD, "UIArenaRecordWnd", "P_AgainstTheRecord_DaZhuZai");
		ArenaRuleIns				   = new UIArenaRuleWnd( WndModuleDefine.WNDMODULE.WND_ARENARULE, "UIArenaRuleWnd", "P_ArenaRule_DaZhuZai");
		ArenaRewardIns				   = new UIArenaRewardWndNew(WndModuleDefine.WNDMODULE.WND_ARENAREWARDNEW, "UIArenaRewardWndNew", "P_ArenaReward_DaZhuZai");
		ArenaLiShiXinGaoIns			   = new UIArenaLiShiXinGaoWnd(WndModuleDefine.WNDMODULE.WND_ArenaLiShiXinGao, "UIArenaLiShiXinGaoWnd", "P_ArenaLiShiXinGao_DaZhuZai");
		PvpJieSuanIns				   = new UIPvpJieSuanWnd(WndModuleDefine.WNDMODULE.WND_PvpJieSuan, "UIPvpJieSuanWnd", "P_PVPJieSuan_DaZhuZai");
		BeastListIns				   = new UIBeastListWnd(WndModuleDefine.WNDMODULE.WND_BEASTLIST, "UIBeastListWnd", "P_BeastList_DaZhuZai");
		BeastInfoIns				   = new UIBeastInfoWnd(WndModuleDefine.WNDMODULE.WND_BEASTINFO, "UIBeastInfoWnd", "P_BeastInfo_DaZhuZai");
		CallBoardIns				   = new UICallBoardWnd(WndModuleDefine.WNDMODULE.WND_CALLBOARD, "UICallBoardWnd", "P_CallBorard_DaZhuZai");
		PlayerSetIns				   = new UIPlayerSetWnd(WndModuleDefine.WNDMODULE.WND_PLAYERSET, "UIPlayerSetWnd", "P_PlayerSet_DaZhuZai");
		PostipWndInstance			   = new UIPostipWnd(WndModuleDefine.WNDMODULE.WND_POSTIP_WND, "UIPostipWnd", "P_PosTipWnd");
		ItemSourceWndInstance		   = new UIItemSourceWnd(WndModuleDefine.WNDMODULE.WND_ItemSourceWnd, "UIItemSourceWnd", "P_UIItemSourceWnd");
		TuPoSuccessIns				   = new TuPoSuccessWnd(WndModuleDefine.WNDMODULE.WND_TuPoSuccess, "TuPoSuccessWnd", "P_TuPoChengGong_DaZhuZai");
		UpStarSuccessIns			   = new UpStarSuccessWnd(WndModuleDefine.WNDMODULE.WND_HeroUpStarSuccess,"UpStarSuccessWnd", "P_StarUpChengGong_DaZhuZai");
		GodBlessInfoIns				   = new GodBlessInfoWnd(WndModuleDefine.WNDMODULE.WND_GodBlessInfo, "GodBlessInfoWnd", "P_GoldBlessInfo_DaZhuZai");
		CommonSuccessInstance		   = new UICommonSuccessWnd(WndModuleDefine.WNDMODULE.WND_CommonSuccess, "UICommonSuccessWnd", "P_UICommonSuccessWnd");
		TrailRewardIns				   = new TrilRewardWnd(WndModuleDefine.WNDMODULE.WND_TrailReward, "TrilRewardWnd", "P_UITrilReward_DaZhuZai");
		UngetHeroInfoIns			   = new UngetHeroInfoWnd(WndModuleDefine.WNDMODULE.WND_UngetHeroInfo, "UngetHeroInfoWnd", "P_UnGetHero_DaZhuZai");
		HeroInfoMainIns				   = new UIHeroInfoMainWnd(WndModuleDefine.WNDMODULE.WND_UIHeroInfoMain, "UIHeroInfoMainWnd", "P_HeroInfo_DaZhuZai");
		ReHeroMainIns				   = new ReHeroMainWnd(WndModuleDefine.WNDMODULE.WND_ReHeroMain, "ReHeroMainWnd", "P_ReHeroMain_DaZhuZai");
		HeroBenifitIns				   = new UIHeroBenifitWnd(WndModuleDefine.WNDMODULE.WND_HeroBenifit, "UIHeroBenifitWnd", "P_HeroInfo_Benifit_DaZhuZai");
		ReLingZangIns				   = new ReLingZangWnd(WndModuleDefine.WNDMODULE.WND_ReLingZang, "ReLingZangWnd", "P_ReLingZang_DaZhuZai");
		LingZangTipIns				   = new UILingZangTipWnd(WndModuleDefine.WNDMODULE.WND_LingZangTip, "UILingZangTipWnd", "P_LingZangTip_DaZhuZai");
		ChangePlayerNameIns			   = new UIChangePlayerNameWnd(WndModuleDefine.WNDMODULE.WND_ChangePlayerName, "UIChangePlayerNameWnd", "P_UIChangePlayerName_DaZhuZai");
		ChangePlayerIconIns			   = new UIChangePlayerIconWnd(WndModuleDefine.WNDMODULE.WND_ChangePlayerIcon, "UIChangePlayerIconWnd", "P_UIChangePlayerIcon_DaZhuZai");
		OtherPlayerInfoMainIns		   = new OtherPlayerInfoMainWnd(WndModuleDefine.WNDMODULE.WND_OtherPlayerInfoMain, "OtherPlayerInfoMainWnd", "P_UIOtherPlayerInfo_DaZhuZai");
		ChatMainWndIns				   = new UIChatMainWnd(WndModuleDefine.WNDMODULE.WND_ChatMain, "UIChatMainWnd", "P_UIChatMain");
		SmallChatWndIns				   = new UISmallChatWnd(WndModuleDefine.WNDMODULE.WND_SmallChat, "UISmallChatWnd", "P_SmallChatWnd");		
		DailyMainTaskIns			   = new UIDailyMainTaskWnd(WndModuleDefine.WNDMODULE.WND_DailyMainTask, "UIDailyMainTaskWnd", "P_DailyMainTaskWnd");
		ReconnectConfirmWndIns         = new UIReconnectConfirmWnd(WndModuleDefine.WNDMODULE.WND_ReconnectConfirmWnd, "UIReconnectConfirmWnd", "P_ReconnectConfirmWnd");
		// The guide and later controller types take the same three arguments as the windows above:
		// a module value and two strings.
		GuideControll				   = new GuideController(WndModuleDefine.WNDMODULE.WND_Guide, "GuideWnd", "P_UIGuide");
		DialogGuideControll 		   = new UIDialogGuideController(WndModuleDefine.WNDMODULE.WND_DialogGuide, "DialogGuide", "P_DialoguGuideWnd");
		BossShowControll                = new UIBossShowController(WndModuleDefine.WNDMODULE.WND_BossShow,"BossShow","P_BossShowUI");
		InteractionControll			   = new UIInteractionController(WndModuleDefine.WNDMODULE.WND_Interaction, "InterationWND", "P_UIInteraction");
		RolesHeadBarManagerController  = new RoleHeadBarManagerController(WndModuleDefine.WNDMODULE.WND_RolesHeadBarManager,"RolesHeadBarManager","P_RolesHeadBarManager");
		BankController				   = new UIBankController(WndModuleDefine.WNDMODULE.WND_Bank, "Bank", "P_UIBank");
		LoginShowController			   = new LoginShowControll(WndModuleDefine.WNDMODULE.WND_LoginShow, "LoginShow", "P_UILoginShow");
		CiDengController			   = new UICiDengJiangLiController(WndModuleDefine.WNDMODULE.WND_CiDeng, "CiDengJiangLi", "P_UICiDengJiangLi");
		ZiWoXiuXingController		   = new UIZiWoXiuXingController(WndModuleDefine.WNDMODULE.WND_ZiWoXiuXing, "ZiWoXiuXing", "P_UIZiWoXiuXing");
		QuanMinChongCiController	   = new UIQuanMinChongciControllerNew(WndModuleDefine.WNDMODULE.WND_QuanMinChongCi, "QuanMinChongCiNew", "P_UIQuanMinChongCiNew");
		OpenFunctionController		   = new UIOpenFunctionController(WndModuleDefine.WNDMODULE.WND_OpenFunction,"OpenFunction","P_UIOpenFunction");
		// WND_Tasks here is not WND_Task, which TaskWndInstance was built with, so the two are
		// looked up under different keys.
		TaskController				   = new UITaskController(WndModuleDefine.WNDMODULE.WND_Tasks,"Task","P_UITaskMain");
		TaskRewardController		   = new UITaskRewardController(WndModuleDefine.WNDMODULE.WND_TaskReward,"TaskReward","P_TaskReward");
		BeastController				   = new UIBeastMainController(WndModuleDefine.WNDMODULE.WND_Beast,"Beast","P_UIBeastMain");
		SmallDialogController 		   = new SmallDialogGuideController(WndModuleDefine.WNDMODULE.WND_SmallDialogWnd, "SmallDialog", "P_SmallDialogGuideWnd");
		EightDayActivity 		   = new UIEightDayController(WndModuleDefine.WNDMODULE.WND_EightDay, "EightDay", "P_UIEightDay");
		BattleTalk				        = new BattleTalkDialogGuideControl (WndModuleDefine.WNDMODULE.WND_BattleTalk ,"BattleTalk","P_BattleDialogGuideWnd");
		PowerUpIns							= new UIPowerUpWnd(WndModuleDefine.WNDMODULE.WND_PowerUp, "UIPowerUpWnd", "P_UIPowerUpWnd");
		BloodNewWndIns						= new UIBloodNewWnd(WndModuleDefine.WNDMODULE.WND_BloodNew, "UIBloodNewWnd", "P_NewBloodWnd");
		BuyWndFromXL						= new UIBuyWndFromXL(WndModuleDefine.WNDMODULE.WND_BuyFromXL, "UIBuyWndFromXL", "P_UIBuyWndFromXL");
		ExpeditionWnd						= new UIExpeditionWnd(WndModuleDefine.WNDMODULE.WND_Expedition, "UIExpeditionWnd", "P_UIExpeditionWnd");
		HeroWingWnd							= new UIHeroWingWnd(WndModuleDefine.WNDMODULE.WND_HeroWing, "UIHeroWingWnd", "P_UIHeroWingWnd");
		HeroWingWndSuccessWnd				= new UIHeroWingSuccessWnd(WndModuleDefine.WNDMODULE.WND_HeroWingSuccess, "UIHeroWingSuccessWnd", "P_UIHeroWingSuccessWnd");
		SkyMonsterWnd						= new UISkyMonsterWnd(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd, "UISkyMonsterMainCpt", "P_UISkyMonsterWnd");
		SkyMonsterShangZhenWnd				= new UISkyMonsterShangZhenWnd(WndModuleDefine.WNDMODULE.WND_UISkyMonsterShangZhenWnd, "UISkyMonsterShangZhenWnd", "P_UISkyMonsterShangZhenWnd");
		RuleDescriptionWnd					= new UIRuleDescriptionWnd(WndModuleDefine.WNDMODULE.WND_UIRuleDescriptionWnd, "UIRuleDescriptionWnd", "P_UIRuleDescriptionWnd");
		SkyMonsterResultWnd					= new UISkyMonsterResultWnd(WndModuleDefine.WNDMODULE.WND_UISkyMonsterResultWnd, "UISkyMonsterResultCpt", "P_UISkyMonsterResultWnd");
		HeroWakeUpWnd						= new UIHeroWakeUpWnd(WndModuleDefine.WNDMODULE.WND_UIHeroWakeUp, "UIHeroWakeUpWnd", "P_UIHeroWakeUpWnd");
		SkyMonsterCommandWnd				= new UISkyMonsterCommandWnd(WndModuleDefine.WNDMODULE.WND_UISkyMonsterCommandWnd, "SkyMonsterCommandWnd", "P_SkyMonsterCommandWnd");
		FirstChargeWnd						= new UIFirstChargeWnd(WndModuleDefine.WNDMODULE.WND_UIFirstCharge , "UIFirstChargeWnd", "P_UIFirstChargeWnd");
		VipWnd								= new UIVipWnd(WndModuleDefine.WNDMODULE.WND_Vip, "UIVipWnd", "P_UIVipWnd");
		RechargeWnd							= new UIRechargeWnd(WndModuleDefine.WNDMODULE.WND_Recharge, "UIRechargeWnd", "P_UIRechargeWnd");
		SelfPlateWnd						= new UISelfPlateWnd(WndModuleDefine.WNDMODULE.WND_SelfPlate, "UISelfPlateWnd", "P_UISelfPlateWnd");
		ResolveShwoWnd						= new UIResolveShowWnd(WndModuleDefine.WNDMODULE.WND_ResolveShow, "UIResolveShow", "P_UIResolveShowWnd");
		PlateGongMingWnd					= new UIPlateGongMingWnd(WndModuleDefine.WNDMODULE.WND_PlateGongMing, "UIPlateGongMingWnd", "P_UIPlateGongMingWnd");		
		MasterSupremacyWnd					= new UIMasterSupremacyWnd(WndModuleDefine.WNDMODULE.WND_MasterSupremacy, "UIMasterSupremacyWnd", "P_UIMasterSupremacyWnd");
		MasterSupremacyWaitWnd				= new UIMasterSupremacyWaitWnd(WndModuleDefine.WNDMODULE.WND_MasterSupremacyWait, "UIMasterSupremacyWaitWnd", "P_UIMasterSupremacyWaitWnd");
		MasterShowWnd						= new UIMasterShowWnd(WndModuleDefine.WNDMODULE.WND_MasterShowWnd, "UIMasterShowWnd","P_UIMasterShowWnd");
		SevenVSSevenWnd						= new UISevenVSSevenWnd(WndModuleDefine.WNDMODULE.WND_UISevenVSSevenWnd, "UISevenVSSevenWnd","P_UISevenVSSevenWnd");
		SkyRankWnd							= new UISkyRankWnd(WndModuleDefine.WNDMODULE.WND_UISkyRankWnd, "UISkyRankWnd","P_UISkyRankWnd");
		SevenVSSevenCheckWnd				= new UISevenVSSevenCheckWnd(WndModuleDefine.WNDMODULE.WND_UISevenVSSevenCheckWnd, "UISevenVSSevenCheckWnd", "P_UISevenVSSevenCheckWnd");
		RebuyItemWnd						= new UIRebuyItemWnd(WndModuleDefine.WNDMODULE.WND_RebuyItemWnd , "UIRebuyItemWnd", "P_UIRebuyItemWnd");
		LuckyWheelWnd						= new UILuckyWheelWnd(WndModuleDefine.WNDMODULE.WND_LuckyWheelWnd, "UILuckyWheelWnd", "P_UILuckyWheelWnd");
		WeiXinShareWnd						= new UIWeiXinShareWnd(WndModuleDefine.WNDMODULE.WND_WeiXinShareWnd, "UIWeiXinShareWnd", "P_UIWeiXinShareWnd");
		SkyMonsterTeamWnd					= new UISkyMonsterTeamWnd(WndModuleDefine.WNDMODULE.WND_UISkyMonsterTeamWnd, "UISkyMonsterTeamWnd", "P_UISkyMonsterTeamWnd");
		ExpansionPackWnd					= new UIExpansionPackWnd(WndModuleDefine.WNDMODULE.WND_UIExpansionPackWnd, "UIExpansionPackWnd", "P_UIExpansionPackWnd");
		ExpansionPackDLWnd					= new UIExpansionPackDownloadWnd(WndModuleDefine.WNDMODULE.WND_UIExpansionPackDLWnd, "UIExpansionPackDownloadWnd", "P_UIExpansionPackDownloadWnd");
		MasterElementWnd					= new UIMasterElementWnd(WndModuleDefine.WNDMODULE.WND_MasterElementWnd, "UIMasterElementWnd", "P_UIMasterElementWnd");
		MonsterRideWnd						= new UIMonsterRideWnd(WndModuleDefine.WNDMODULE.WND_MonsterRideWnd,"MonsterRide","P_UIMonsterRide");
		// global:: names each type explicitly because these fields share their types' names. These
		// three come from each type's static Instance, so no module value or strings are passed
		// here.
		DamageTextWnd						= global::DamageTextWnd.Instance; //1.旧写法的文件保持原状
		MovieWnd							= global::MovieWnd.Instance;
		PreLoadingWnd 						= global::PreLoadingWnd.Instance;
		// The three registration passes run after every field is assigned. They pass only module
		// values, not the objects just built, and each goes to a different singleton.
		_RegBackgroundRenders();
		_RegCloseWin();
		_RegJoyStickWin();
	}
		
	#region 背景渲染
	/// <summary>
	/// Passes 52 module values, each a different one, to BackgroundRenderDAL.Instance.RegisterWin.
	/// 24 of them also go to WinCloseDAL, and only WND_ResourceLoad also goes to JoyStickManager; a
	/// module missing here is simply never passed.
	/// </summary>
	private void _RegBackgroundRenders()
	{
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_LevelChapter);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ReHeroList);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Task);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Bag);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ChouKa);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Shop);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_HeroShow);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_FORMATION);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Friend);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Rank);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_BuyBuff);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Ladder);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_LadderReady);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_LadderPass);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_FunctionView);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Master);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_BuyItem);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_MonsterHunt);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Map);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ARENAMAIN);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_PvpJieSuan);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_BEASTLIST);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_BEASTINFO);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_TuPoSuccess);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_HeroUpStarSuccess);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UngetHeroInfo);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ReLingZang);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_LingZangTip);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UIHeroInfoMain);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ReHeroMain);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ChangePlayerIcon);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Beast);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_OtherPlayerInfoMain);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_DailyMainTask);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_EightDay);
		
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_BloodNew);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Expedition);
		// WND_PlayerInfo is listed here but not in the close pass.
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_PlayerInfo);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UISkyMonsterShangZhenWnd);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_MasterSupremacy);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_QuanMinChongCi);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Recharge);
		// WND_Mail is the module NewMailWndInstance was built with; WND_MailData, used by
		// MailDataWndInstance, is not listed.
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Mail);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Bank);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Vip);
		
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_LuckyWheelWnd);
		// WND_ResourceLoad is the only module in this list that is also passed to JoyStickManager.
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_WeiXinShareWnd);
		BackgroundRenderDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UISkyMonsterTeamWnd);
	}
	#endregion

	#region 窗口关闭方式
	/// <summary>
	/// Passes 28 module values to WinCloseDAL.Instance.RegisterWin. All but four of them
	/// (TouchNotice, ChangePlayerName, ChatMain and SmallChat) are also in the background pass, and
	/// neither list is derived from the other, so a new module has to be added to each list it
	/// needs.
	/// </summary>
	private void _RegCloseWin()
	{
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ReHeroList);
		// WND_TouchNotice is also in the joystick list but not in the background list.
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_TouchNotice);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ACTIVITYNEW);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_DALUOJINCHI);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ARENAMAIN);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_PvpJieSuan);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_BEASTLIST);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_BEASTINFO);
		
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_TuPoSuccess);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_HeroUpStarSuccess);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UngetHeroInfo);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ReHeroMain);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UIHeroInfoMain);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ReLingZang);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_LingZangTip);
		// WND_ChangePlayerName gets a close entry without a background entry, while
		// WND_ChangePlayerIcon on the next line has both.
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ChangePlayerName);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ChangePlayerIcon);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_OtherPlayerInfoMain);
		// WND_ChatMain is one of the four close-only modules with no background entry.
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ChatMain);
		// WND_SmallChat is also in the joystick list.
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_SmallChat);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_DailyMainTask);
		
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_BloodNew);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Expedition);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UISkyMonsterShangZhenWnd);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UISkyMonsterWnd);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_LuckyWheelWnd);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_WeiXinShareWnd);
		WinCloseDAL.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UISkyMonsterTeamWnd);
	}
	#endregion
	
	#region 需要摇杆隐藏的窗口
	/// <summary>
	/// Passes 18 module values to JoyStickManager.Instance.RegisterWin. The list shares
	/// WND_ResourceLoad with the background pass and WND_TouchNotice and WND_SmallChat with the
	/// close pass; the other fifteen appear in neither.
	/// </summary>
	private void _RegJoyStickWin()
	{
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_RolesHeadBarManager);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_COVER);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_EFFECT);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_SystemMessage);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_DialogGuide);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_POSTIP_WND);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_Guide);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_SmallDialogWnd);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_BattleTalk);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_SmallChat);
		// WND_DAMAGETEXT and WND_MOVIE are listed even though DamageTextWnd and MovieWnd are taken
		// from static Instance members in InitAllWndInstance rather than built here with a module
		// value.
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_DAMAGETEXT);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_MOVIE);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_AIM);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_MONSTERS_TIP);
		// WND_ResourceLoad is the one module in this list that is also in the background pass.
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_ResourceLoad);
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_TouchNotice);
		// Among the sky monster windows only the command window is listed here; the main,
		// formation and team windows go to the background and close passes, and the result window
		// to none.
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_UISkyMonsterCommandWnd);
		// WND_DigTreasureInfo appears in this list only.
		JoyStickManager.Instance.RegisterWin(WndModuleDefine.WNDMODULE.WND_DigTreasureInfo);
	}
	#endregion
}
