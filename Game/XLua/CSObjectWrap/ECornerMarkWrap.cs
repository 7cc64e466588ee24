/*
 * Makes the C# enum ECornerMark usable from Lua through xLua. __Register fills the class table for
 * one Lua state with each member listed below under its C# name, plus UnderlyingSystemType and a
 * __CastFrom function. __CastFrom is the way back from plain Lua data: it turns an integer or a
 * member name passed from Lua into an ECornerMark and pushes it through the state's
 * ObjectTranslator. Both methods look that translator up from the state pointer on each call, so
 * the class keeps no state. The member names appear twice, in the same order: once per method.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds no fields. __CastFrom can be called from Lua only through the function entry that
    /// __Register adds to the class table, so a Lua state on which __Register has not run has no
    /// way to reach it.
    /// </summary>
    public class ECornerMarkWrap
    {
		/// <summary>
		/// Empty constructor. Both methods are static and nothing reads instance state, so an
		/// instance carries nothing.
		/// </summary>
		public ECornerMarkWrap()
		{
		}
		
		/// <summary>
		/// Builds the Lua view of ECornerMark for the state L in a fixed order: the empty
		/// object-side registration, then BeginClassRegister, then every constant and function
		/// added at Utils.CLS_IDX, then EndClassRegister. Utils.CLS_IDX is a relative stack
		/// position. It points at the class table only while the tables pushed by
		/// BeginClassRegister are still on the stack, so every RegisterObject and RegisterFunc call
		/// has to stay between the Begin and End calls. Moving one outside that range would write
		/// into whatever else sits at that position.
		/// </summary>
		public static void __Register(RealStatePtr L)
        {
			// Each Lua state is paired with its own ObjectTranslator, looked up here from the raw
			// state pointer. The translator turns the boxed enum values and the Type object below
			// into Lua values, so it has to be the one for L and not one taken from another state.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The same Type object is passed to both the object and the class registration, which
			// ties the metatable and the class table to ECornerMark itself rather than to this
			// wrapper class.
			System.Type type = typeof(ECornerMark);
            // An enum value exposes no instance methods, getters or setters, so the object-side
            // registration is opened with zero counts for all of them.
            Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);			
			// Closing it straight away, with null handler slots, pops what BeginObjectRegister
			// pushed. This leaves the Lua stack as it was before BeginClassRegister pushes the
			// class-side tables.
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // Opens the class table that Lua code sees for ECornerMark. The creator argument is
		    // null, so the class table gets no constructor and calling it from Lua makes no value.
		    // ECornerMark values in Lua come only from the named fields below or from __CastFrom.
		    // No static getters or setters are declared, which fits a table that holds only
		    // constants and one function.
		    Utils.BeginClassRegister(type, L, null, 153, 0, 0);
			
			// Each call stores one enum constant in the class table under a string key spelled
			// like the C# member, so Lua code reading ECornerMark.eNone gets the same constant C#
			// code uses. The key is a separate literal. Renaming a member in C# therefore means
			// changing three things: the value expression, this string, and the matching literal
			// in __CastFrom. Otherwise Lua keeps using the old name.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eNone", ECornerMark.eNone);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eMainHero", ECornerMark.eMainHero);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroTabAll", ECornerMark.eHeroTabAll);
			// The order of these calls has no effect on lookups, because each call writes its own
			// key into the table. A new member can be inserted anywhere in this list, as long as a
			// branch for it is also added to the string chain in __CastFrom. Without that branch,
			// the field works in Lua but the name fails to convert.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroTabFangYu", ECornerMark.eHeroTabFangYu);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroTabZhanDou", ECornerMark.eHeroTabZhanDou);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroTabCiKe", ECornerMark.eHeroTabCiKe);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroTabShuChu", ECornerMark.eHeroTabShuChu);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroTabFuZhu", ECornerMark.eHeroTabFuZhu);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroItem", ECornerMark.eHeroItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroUpLevel", ECornerMark.eHeroUpLevel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroUpOneLevel", ECornerMark.eHeroUpOneLevel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroUpFiveLevel", ECornerMark.eHeroUpFiveLevel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroBreak", ECornerMark.eHeroBreak);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroBreakChild", ECornerMark.eHeroBreakChild);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroUpStar", ECornerMark.eHeroUpStar);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroUpStarChild", ECornerMark.eHeroUpStarChild);
			// The value stored is whatever the enum declaration assigns to that member; this file
			// never writes a number itself. Reordering or renumbering the enum therefore changes
			// what Lua sees with no edit here. Plain numbers that Lua code kept from before would
			// then convert through __CastFrom to different members.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eMainEquip", ECornerMark.eMainEquip);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipItemSlot", ECornerMark.eEquipItemSlot);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipOneKey", ECornerMark.eEquipOneKey);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipOneKeyStrength", ECornerMark.eEquipOneKeyStrength);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipUpOneLevel", ECornerMark.eEquipUpOneLevel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipUpTenLevel", ECornerMark.eEquipUpTenLevel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipTipUpLevel", ECornerMark.eEquipTipUpLevel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipOneKeyUpLevel", ECornerMark.eEquipOneKeyUpLevel);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipStrength", ECornerMark.eEquipStrength);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipTipStrength", ECornerMark.eEquipTipStrength);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipBlessing", ECornerMark.eEquipBlessing);
			// eTask here and eTaskTreasureBox on the next line are separate keys. A key is only
			// ever matched in full, so Lua code must write the whole name to reach either
			// constant.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTask", ECornerMark.eTask);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTaskTreasureBox", ECornerMark.eTaskTreasureBox);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eMail", ECornerMark.eMail);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eActivity", ECornerMark.eActivity);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eActivitySevenDay", ECornerMark.eActivitySevenDay);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eActivityLevelReward", ECornerMark.eActivityLevelReward);
			// eTTask and eTask differ by one letter, and both are stored under their exact
			// spelling. A slip in Lua that happens to spell another member reaches that member
			// instead.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTTask", ECornerMark.eTTask);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eMainTask", ECornerMark.eMainTask);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eDailyTask", ECornerMark.eDailyTask);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eChouKa", ECornerMark.eChouKa);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipSingleChange", ECornerMark.eEquipSingleChange);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eChouKaHero", ECornerMark.eChouKaHero);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eChouKaEquip", ECornerMark.eChouKaEquip);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTaskEliteTreasureBox", ECornerMark.eTaskEliteTreasureBox);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipToHero", ECornerMark.eEquipToHero);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eActivityPrefectSelf", ECornerMark.eActivityPrefectSelf);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eFriend", ECornerMark.eFriend);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eFriendList", ECornerMark.eFriendList);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eFriendApplyList", ECornerMark.eFriendApplyList);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eFunctionView", ECornerMark.eFunctionView);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eCiDengJiangLi", ECornerMark.eCiDengJiangLi);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eQuanMingChongJi", ECornerMark.eQuanMingChongJi);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEquipToMainHero", ECornerMark.eEquipToMainHero);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTaskNightmareTreasureBox", ECornerMark.eTaskNightmareTreasureBox);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroUpSkill", ECornerMark.eHeroUpSkill);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroZhuJi", ECornerMark.eHeroZhuJi);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZai", ECornerMark.eZhuZai);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiEquip", ECornerMark.eZhuZaiEquip);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiTreasure", ECornerMark.eZhuZaiTreasure);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroFate", ECornerMark.eHeroFate);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroFuwen", ECornerMark.eHeroFuwen);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroLevelUp", ECornerMark.eHeroLevelUp);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroStarUp", ECornerMark.eHeroStarUp);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eNewHeroInfo", ECornerMark.eNewHeroInfo);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiEquipQuality", ECornerMark.eZhuZaiEquipQuality);
			// Keys copy the C# member spelling letter for letter, as with eZhuZaiEquipStength here
			// and eWuDaoHuiSocreReward further down. Lua scripts and the matching literal in
			// __CastFrom have to use that same spelling to find the constant.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiEquipStength", ECornerMark.eZhuZaiEquipStength);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiEquipStar", ECornerMark.eZhuZaiEquipStar);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiEquipQualityMaster", ECornerMark.eZhuZaiEquipQualityMaster);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiEquipStengthMaster", ECornerMark.eZhuZaiEquipStengthMaster);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiEquipStarMaster", ECornerMark.eZhuZaiEquipStarMaster);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiEquipQualityItem", ECornerMark.eZhuZaiEquipQualityItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiEquipStengthItem", ECornerMark.eZhuZaiEquipStengthItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiEquipStarItem", ECornerMark.eZhuZaiEquipStarItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroWingForUpStar", ECornerMark.eHeroWingForUpStar);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eHeroWingForUpLevel", ECornerMark.eHeroWingForUpLevel);
			// eBeast and the entries after it are pushed with the same translator obtained at the
			// top of __Register, so they land in the state L only.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eBeast", ECornerMark.eBeast);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eBeastLevelUp", ECornerMark.eBeastLevelUp);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eBeastStarUp", ECornerMark.eBeastStarUp);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eBeastSkill", ECornerMark.eBeastSkill);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eBeastItem", ECornerMark.eBeastItem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eStoneBtn", ECornerMark.eStoneBtn);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eStoneEquipBtn", ECornerMark.eStoneEquipBtn);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eStoneBeastBtn", ECornerMark.eStoneBeastBtn);
			// Entries need no grouping by prefix. eTianYouCanLevelUp sits between eLiLian entries
			// below, and this does not affect how any of them is looked up.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLian", ECornerMark.eLiLian);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianDaLuoJinCi", ECornerMark.eLiLianDaLuoJinCi);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianLingZang", ECornerMark.eLiLianLingZang);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianLingZangSystem", ECornerMark.eLiLianLingZangSystem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianLingZangFriendBox", ECornerMark.eLiLianLingZangFriendBox);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianLeiYu", ECornerMark.eLiLianLeiYu);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianLinShouGu", ECornerMark.eLiLianLinShouGu);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianLieShouZhan", ECornerMark.eLiLianLieShouZhan);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianJiuTianTi", ECornerMark.eLiLianJiuTianTi);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianWuDaoHui", ECornerMark.eLiLianWuDaoHui);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianLinLuJiZhan", ECornerMark.eLiLianLinLuJiZhan);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianLinLuJiZhanSystem", ECornerMark.eLiLianLinLuJiZhanSystem);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianLinLuJiZhanCup", ECornerMark.eLiLianLinLuJiZhanCup);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTianYouCanLevelUp", ECornerMark.eTianYouCanLevelUp);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLiLianBaiLongDian", ECornerMark.eLiLianBaiLongDian);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTaskPuTong", ECornerMark.eTaskPuTong);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTaskTelvarelYing", ECornerMark.eTaskTelvarelYing);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTaskEMeng", ECornerMark.eTaskEMeng);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eTelvarelJi", ECornerMark.eTelvarelJi);
			// eEightDayActivity, eEightDayActivityByDay and eEightDayActivityByDayAndTab are three
			// independent constants. Registering them in this order does not nest one inside
			// another in Lua.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEightDayActivity", ECornerMark.eEightDayActivity);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEightDayActivityByDay", ECornerMark.eEightDayActivityByDay);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEightDayActivityByDayAndTab", ECornerMark.eEightDayActivityByDayAndTab);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLeftRedShow", ECornerMark.eLeftRedShow);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eRightRedShow", ECornerMark.eRightRedShow);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eWuDaoHuiRankReward", ECornerMark.eWuDaoHuiRankReward);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eWuDaoHuiSocreReward", ECornerMark.eWuDaoHuiSocreReward);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eFirstCharge", ECornerMark.eFirstCharge);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eKuaFuRedShow", ECornerMark.eKuaFuRedShow);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eActivityOpenServer", ECornerMark.eActivityOpenServer);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eActivityKFJJ", ECornerMark.eActivityKFJJ);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eActivityQMFL", ECornerMark.eActivityQMFL);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eActivityMonthCard", ECornerMark.eActivityMonthCard);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eWuDaoHuiReport", ECornerMark.eWuDaoHuiReport);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiZhengBa", ECornerMark.eZhuZaiZhengBa);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eZhuZaiZhengBaTest", ECornerMark.eZhuZaiZhengBaTest);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eActivityDynamic", ECornerMark.eActivityDynamic);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ePlateDaZhuZai", ECornerMark.ePlateDaZhuZai);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ePlateGongMing", ECornerMark.ePlateGongMing);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eOnLineRewards", ECornerMark.eOnLineRewards);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eActivityCrazyDiamond", ECornerMark.eActivityCrazyDiamond);
			// eVip, registered here, and eVipLeft and eVipRight, registered later, share a prefix
			// but are distinct keys. Neither the table lookup nor the string chain in __CastFrom
			// treats a shorter name as covering the longer ones.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eVip", ECornerMark.eVip);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ePlateDaZhuZaiEquipLeft", ECornerMark.ePlateDaZhuZaiEquipLeft);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ePlateDaZhuZaiEquipMiddle", ECornerMark.ePlateDaZhuZaiEquipMiddle);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ePlateDaZhuZaiEquipRight", ECornerMark.ePlateDaZhuZaiEquipRight);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eSkyMonsterScore", ECornerMark.eSkyMonsterScore);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eSkyMonsterBuyBack", ECornerMark.eSkyMonsterBuyBack);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eSkyMonster", ECornerMark.eSkyMonster);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eSkyMonsterEnergy", ECornerMark.eSkyMonsterEnergy);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLieShouZhanTreasure", ECornerMark.eLieShouZhanTreasure);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLieShouZhanSaoDang", ECornerMark.eLieShouZhanSaoDang);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLuckyWheelMain", ECornerMark.eLuckyWheelMain);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLuckyWheelOnce", ECornerMark.eLuckyWheelOnce);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLuckyWheelTenth", ECornerMark.eLuckyWheelTenth);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLuckyWheelScore", ECornerMark.eLuckyWheelScore);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eWeiXinShare", ECornerMark.eWeiXinShare);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eWuDaoHuiDefense", ECornerMark.eWuDaoHuiDefense);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eSevenArena", ECornerMark.eSevenArena);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eSevenArenaScoreReward", ECornerMark.eSevenArenaScoreReward);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eSevenArenaTimes", ECornerMark.eSevenArenaTimes);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eVipLeft", ECornerMark.eVipLeft);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eVipRight", ECornerMark.eVipRight);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eBadget", ECornerMark.eBadget);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eSingleBadget", ECornerMark.eSingleBadget);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eElement", ECornerMark.eElement);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eElementTask", ECornerMark.eElementTask);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eMonsterRide", ECornerMark.eMonsterRide);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eElementScoreReward", ECornerMark.eElementScoreReward);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eCrossServerCost", ECornerMark.eCrossServerCost);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eJiuGongGeReward", ECornerMark.eJiuGongGeReward);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eEightDayHeroWing", ECornerMark.eEightDayHeroWing);
			// eLuaCornerMarkStart is registered like every other member and is the last constant
			// in this list. Whatever value the enum declaration gives it, this file passes it on
			// unchanged.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "eLuaCornerMarkStart", ECornerMark.eLuaCornerMarkStart);
			// Stores the System.Type of ECornerMark in the class table under UnderlyingSystemType,
			// so Lua code can reach the C# Type object itself, not only its values. It is a plain
			// object entry like the constants above, not a function. __CastFrom has no branch for
			// this name, so passing it as a string raises the invalid string error.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ECornerMark));
			
			// Adds __CastFrom as a function on the class table. Lua code calls it through the
			// class with one argument, either a number or one of the member names, and gets an
			// ECornerMark back. It is the last entry added before the table is closed.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
			// Closes the class registration. After this, Utils.CLS_IDX no longer refers to the
			// class table, so any further RegisterObject or RegisterFunc call for ECornerMark
			// would have to move above this line.
			Utils.EndClassRegister(type, L, translator);
        }
        
        /// <summary>
        /// Marks __CastFrom so it can be handed to native Lua code as a lua_CSFunction callback,
        /// which IL2CPP and other ahead-of-time Unity builds require for static methods called from
        /// native code. The method reads its one argument at stack index 1. On success it pushes
        /// exactly one ECornerMark and returns 1. It raises a Lua error through luaL_error for a
        /// string that matches no member, or for any argument type other than number or string.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        private static int __CastFrom(RealStatePtr L)
        {
			// The function receives only the state pointer, so the translator for that state has
			// to be found from it on each call.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // lua_type reports the argument's actual type without coercion. A numeric string such
            // as "5" is therefore LUA_TSTRING and takes the name branch, where it matches no
            // member and raises the invalid string error. Only a real Lua number takes the integer
            // branch. Calling with no argument gives LUA_TNONE, which falls to the final else.
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            // Numbers are checked first, and the string branch below is tried only when the
            // argument is not a number. Each call therefore takes exactly one of the three paths.
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
				// The integer is cast directly, with no check against the named members, and C#
				// lets an enum hold a value that matches no member. So __CastFrom(3) yields
				// whichever member the enum declaration numbers 3, or an unnamed ECornerMark if no
				// member has that value.
				translator.PushECornerMark(L, (ECornerMark)LuaAPI.xlua_tointeger(L, 1));
			}
            else if(lua_type == LuaTypes.LUA_TSTRING)
            {
                // The string branch compares the argument against each member name in turn and
                // stops at the first equal one. The test is whole-string equality, not a prefix
                // check, and the literals are all distinct. So the order of the tests never
                // changes which member is chosen, only how many comparisons run. A name near the
                // end, such as eLuaCornerMarkStart, is compared against every earlier literal
                // before it matches.
                if (LuaAPI.xlua_is_eq_str(L, 1, "eNone"))
                {
                    // The first test, so "eNone" is found with a single comparison. Each matched
                    // branch pushes exactly one value and falls through to the shared return 1 at
                    // the end; no branch returns on its own. Adding a member means adding an
                    // else-if pair in this same shape.
                    translator.PushECornerMark(L, ECornerMark.eNone);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eMainHero"))
                {
                    translator.PushECornerMark(L, ECornerMark.eMainHero);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroTabAll"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroTabAll);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroTabFangYu"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroTabFangYu);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroTabZhanDou"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroTabZhanDou);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroTabCiKe"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroTabCiKe);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroTabShuChu"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroTabShuChu);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroTabFuZhu"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroTabFuZhu);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroItem"))
                {
                    // Each failed test before a match is one more string comparison against the
                    // argument at index 1. For "eHeroItem", eight literals from eNone to
                    // eHeroTabFuZhu fail first, and this push runs after the ninth comparison.
                    translator.PushECornerMark(L, ECornerMark.eHeroItem);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroUpLevel"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroUpLevel);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroUpOneLevel"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroUpOneLevel);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroUpFiveLevel"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroUpFiveLevel);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroBreak"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroBreak);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroBreakChild"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroBreakChild);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroUpStar"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroUpStar);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroUpStarChild"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroUpStarChild);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eMainEquip"))
                {
                    translator.PushECornerMark(L, ECornerMark.eMainEquip);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipItemSlot"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipItemSlot);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipOneKey"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipOneKey);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipOneKeyStrength"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipOneKeyStrength);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipUpOneLevel"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipUpOneLevel);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipUpTenLevel"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipUpTenLevel);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipTipUpLevel"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipTipUpLevel);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipOneKeyUpLevel"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipOneKeyUpLevel);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipStrength"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipStrength);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipTipStrength"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipTipStrength);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipBlessing"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipBlessing);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eTask"))
                {
                    // Reached only when the argument equals "eTask" in full. A call with
                    // "eTaskTreasureBox" fails this test and goes on to the next one, even though
                    // it begins with the same letters.
                    translator.PushECornerMark(L, ECornerMark.eTask);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eTaskTreasureBox"))
                {
                    translator.PushECornerMark(L, ECornerMark.eTaskTreasureBox);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eMail"))
                {
                    translator.PushECornerMark(L, ECornerMark.eMail);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eActivity"))
                {
                    // eActivity is tested before eActivitySevenDay and eActivityLevelReward.
                    // Because each test needs an exact match, "eActivitySevenDay" skips this
                    // branch and is caught by the next test.
                    translator.PushECornerMark(L, ECornerMark.eActivity);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eActivitySevenDay"))
                {
                    translator.PushECornerMark(L, ECornerMark.eActivitySevenDay);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eActivityLevelReward"))
                {
                    translator.PushECornerMark(L, ECornerMark.eActivityLevelReward);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eTTask"))
                {
                    translator.PushECornerMark(L, ECornerMark.eTTask);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eMainTask"))
                {
                    translator.PushECornerMark(L, ECornerMark.eMainTask);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eDailyTask"))
                {
                    translator.PushECornerMark(L, ECornerMark.eDailyTask);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eChouKa"))
                {
                    translator.PushECornerMark(L, ECornerMark.eChouKa);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipSingleChange"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipSingleChange);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eChouKaHero"))
                {
                    translator.PushECornerMark(L, ECornerMark.eChouKaHero);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eChouKaEquip"))
                {
                    translator.PushECornerMark(L, ECornerMark.eChouKaEquip);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eTaskEliteTreasureBox"))
                {
                    translator.PushECornerMark(L, ECornerMark.eTaskEliteTreasureBox);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipToHero"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipToHero);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eActivityPrefectSelf"))
                {
                    translator.PushECornerMark(L, ECornerMark.eActivityPrefectSelf);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eFriend"))
                {
                    // eFriend, eFriendList and eFriendApplyList are three separate tests.
                    // "eFriendList" is not equal to "eFriend", so it continues to the following
                    // branch.
                    translator.PushECornerMark(L, ECornerMark.eFriend);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eFriendList"))
                {
                    translator.PushECornerMark(L, ECornerMark.eFriendList);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eFriendApplyList"))
                {
                    translator.PushECornerMark(L, ECornerMark.eFriendApplyList);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eFunctionView"))
                {
                    translator.PushECornerMark(L, ECornerMark.eFunctionView);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eCiDengJiangLi"))
                {
                    translator.PushECornerMark(L, ECornerMark.eCiDengJiangLi);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eQuanMingChongJi"))
                {
                    translator.PushECornerMark(L, ECornerMark.eQuanMingChongJi);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEquipToMainHero"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEquipToMainHero);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eTaskNightmareTreasureBox"))
                {
                    translator.PushECornerMark(L, ECornerMark.eTaskNightmareTreasureBox);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroUpSkill"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroUpSkill);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroZhuJi"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroZhuJi);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZai"))
                {
                    // Several names begin with eZhuZai, but only an argument equal to "eZhuZai"
                    // itself lands here. Longer ones such as "eZhuZaiEquip" or "eZhuZaiZhengBa"
                    // each reach their own branch further down.
                    translator.PushECornerMark(L, ECornerMark.eZhuZai);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiEquip"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiEquip);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiTreasure"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiTreasure);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroFate"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroFate);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroFuwen"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroFuwen);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroLevelUp"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroLevelUp);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroStarUp"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroStarUp);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eNewHeroInfo"))
                {
                    translator.PushECornerMark(L, ECornerMark.eNewHeroInfo);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiEquipQuality"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiEquipQuality);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiEquipStength"))
                {
                    // The literal here must stay spelled as the C# member is, eZhuZaiEquipStength.
                    // A Lua caller passing a differently spelled name gets no match and ends in
                    // the invalid string error.
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiEquipStength);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiEquipStar"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiEquipStar);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiEquipQualityMaster"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiEquipQualityMaster);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiEquipStengthMaster"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiEquipStengthMaster);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiEquipStarMaster"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiEquipStarMaster);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiEquipQualityItem"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiEquipQualityItem);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiEquipStengthItem"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiEquipStengthItem);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiEquipStarItem"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiEquipStarItem);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroWingForUpStar"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroWingForUpStar);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eHeroWingForUpLevel"))
                {
                    translator.PushECornerMark(L, ECornerMark.eHeroWingForUpLevel);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eBeast"))
                {
                    translator.PushECornerMark(L, ECornerMark.eBeast);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eBeastLevelUp"))
                {
                    translator.PushECornerMark(L, ECornerMark.eBeastLevelUp);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eBeastStarUp"))
                {
                    translator.PushECornerMark(L, ECornerMark.eBeastStarUp);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eBeastSkill"))
                {
                    translator.PushECornerMark(L, ECornerMark.eBeastSkill);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eBeastItem"))
                {
                    translator.PushECornerMark(L, ECornerMark.eBeastItem);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eStoneBtn"))
                {
                    translator.PushECornerMark(L, ECornerMark.eStoneBtn);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eStoneEquipBtn"))
                {
                    translator.PushECornerMark(L, ECornerMark.eStoneEquipBtn);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eStoneBeastBtn"))
                {
                    translator.PushECornerMark(L, ECornerMark.eStoneBeastBtn);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLian"))
                {
                    // Names are compared as raw strings, so "eLiLian" matches here. A variant in
                    // other casing matches no branch and ends in the invalid string error.
                    translator.PushECornerMark(L, ECornerMark.eLiLian);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianDaLuoJinCi"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianDaLuoJinCi);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianLingZang"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianLingZang);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianLingZangSystem"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianLingZangSystem);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianLingZangFriendBox"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianLingZangFriendBox);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianLeiYu"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianLeiYu);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianLinShouGu"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianLinShouGu);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianLieShouZhan"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianLieShouZhan);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianJiuTianTi"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianJiuTianTi);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianWuDaoHui"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianWuDaoHui);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianLinLuJiZhan"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianLinLuJiZhan);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianLinLuJiZhanSystem"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianLinLuJiZhanSystem);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianLinLuJiZhanCup"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianLinLuJiZhanCup);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eTianYouCanLevelUp"))
                {
                    translator.PushECornerMark(L, ECornerMark.eTianYouCanLevelUp);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLiLianBaiLongDian"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLiLianBaiLongDian);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eTaskPuTong"))
                {
                    translator.PushECornerMark(L, ECornerMark.eTaskPuTong);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eTaskTelvarelYing"))
                {
                    translator.PushECornerMark(L, ECornerMark.eTaskTelvarelYing);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eTaskEMeng"))
                {
                    translator.PushECornerMark(L, ECornerMark.eTaskEMeng);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eTelvarelJi"))
                {
                    translator.PushECornerMark(L, ECornerMark.eTelvarelJi);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEightDayActivity"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEightDayActivity);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEightDayActivityByDay"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEightDayActivityByDay);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEightDayActivityByDayAndTab"))
                {
                    // The longest of the three eEightDayActivity names is tested last of them.
                    // Each of the three needs its own full literal to match.
                    translator.PushECornerMark(L, ECornerMark.eEightDayActivityByDayAndTab);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLeftRedShow"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLeftRedShow);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eRightRedShow"))
                {
                    translator.PushECornerMark(L, ECornerMark.eRightRedShow);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eWuDaoHuiRankReward"))
                {
                    translator.PushECornerMark(L, ECornerMark.eWuDaoHuiRankReward);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eWuDaoHuiSocreReward"))
                {
                    translator.PushECornerMark(L, ECornerMark.eWuDaoHuiSocreReward);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eFirstCharge"))
                {
                    translator.PushECornerMark(L, ECornerMark.eFirstCharge);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eKuaFuRedShow"))
                {
                    translator.PushECornerMark(L, ECornerMark.eKuaFuRedShow);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eActivityOpenServer"))
                {
                    translator.PushECornerMark(L, ECornerMark.eActivityOpenServer);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eActivityKFJJ"))
                {
                    translator.PushECornerMark(L, ECornerMark.eActivityKFJJ);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eActivityQMFL"))
                {
                    translator.PushECornerMark(L, ECornerMark.eActivityQMFL);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eActivityMonthCard"))
                {
                    translator.PushECornerMark(L, ECornerMark.eActivityMonthCard);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eWuDaoHuiReport"))
                {
                    translator.PushECornerMark(L, ECornerMark.eWuDaoHuiReport);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiZhengBa"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiZhengBa);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eZhuZaiZhengBaTest"))
                {
                    translator.PushECornerMark(L, ECornerMark.eZhuZaiZhengBaTest);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eActivityDynamic"))
                {
                    translator.PushECornerMark(L, ECornerMark.eActivityDynamic);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ePlateDaZhuZai"))
                {
                    translator.PushECornerMark(L, ECornerMark.ePlateDaZhuZai);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ePlateGongMing"))
                {
                    translator.PushECornerMark(L, ECornerMark.ePlateGongMing);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eOnLineRewards"))
                {
                    translator.PushECornerMark(L, ECornerMark.eOnLineRewards);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eActivityCrazyDiamond"))
                {
                    translator.PushECornerMark(L, ECornerMark.eActivityCrazyDiamond);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eVip"))
                {
                    // eVip comes before eVipLeft and eVipRight in the chain. With exact matching
                    // that order is harmless, and "eVipLeft" passes this test to reach its own
                    // branch later on.
                    translator.PushECornerMark(L, ECornerMark.eVip);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ePlateDaZhuZaiEquipLeft"))
                {
                    translator.PushECornerMark(L, ECornerMark.ePlateDaZhuZaiEquipLeft);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ePlateDaZhuZaiEquipMiddle"))
                {
                    translator.PushECornerMark(L, ECornerMark.ePlateDaZhuZaiEquipMiddle);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ePlateDaZhuZaiEquipRight"))
                {
                    translator.PushECornerMark(L, ECornerMark.ePlateDaZhuZaiEquipRight);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eSkyMonsterScore"))
                {
                    translator.PushECornerMark(L, ECornerMark.eSkyMonsterScore);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eSkyMonsterBuyBack"))
                {
                    translator.PushECornerMark(L, ECornerMark.eSkyMonsterBuyBack);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eSkyMonster"))
                {
                    // eSkyMonsterScore and eSkyMonsterBuyBack are tested before the shorter
                    // eSkyMonster. This is harmless for the same reason: "eSkyMonster" is equal to
                    // neither longer literal, so it first matches here.
                    translator.PushECornerMark(L, ECornerMark.eSkyMonster);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eSkyMonsterEnergy"))
                {
                    translator.PushECornerMark(L, ECornerMark.eSkyMonsterEnergy);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLieShouZhanTreasure"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLieShouZhanTreasure);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLieShouZhanSaoDang"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLieShouZhanSaoDang);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLuckyWheelMain"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLuckyWheelMain);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLuckyWheelOnce"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLuckyWheelOnce);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLuckyWheelTenth"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLuckyWheelTenth);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLuckyWheelScore"))
                {
                    translator.PushECornerMark(L, ECornerMark.eLuckyWheelScore);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eWeiXinShare"))
                {
                    translator.PushECornerMark(L, ECornerMark.eWeiXinShare);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eWuDaoHuiDefense"))
                {
                    translator.PushECornerMark(L, ECornerMark.eWuDaoHuiDefense);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eSevenArena"))
                {
                    // eSevenArena is tested ahead of eSevenArenaScoreReward and eSevenArenaTimes.
                    // A call with the shorter name stops here after fewer comparisons than either
                    // longer name needs.
                    translator.PushECornerMark(L, ECornerMark.eSevenArena);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eSevenArenaScoreReward"))
                {
                    translator.PushECornerMark(L, ECornerMark.eSevenArenaScoreReward);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eSevenArenaTimes"))
                {
                    translator.PushECornerMark(L, ECornerMark.eSevenArenaTimes);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eVipLeft"))
                {
                    translator.PushECornerMark(L, ECornerMark.eVipLeft);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eVipRight"))
                {
                    translator.PushECornerMark(L, ECornerMark.eVipRight);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eBadget"))
                {
                    translator.PushECornerMark(L, ECornerMark.eBadget);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eSingleBadget"))
                {
                    translator.PushECornerMark(L, ECornerMark.eSingleBadget);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eElement"))
                {
                    // eElement is followed by eElementTask and, after eMonsterRide, by
                    // eElementScoreReward. Each name lands only on its own exact literal.
                    translator.PushECornerMark(L, ECornerMark.eElement);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eElementTask"))
                {
                    translator.PushECornerMark(L, ECornerMark.eElementTask);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eMonsterRide"))
                {
                    translator.PushECornerMark(L, ECornerMark.eMonsterRide);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eElementScoreReward"))
                {
                    translator.PushECornerMark(L, ECornerMark.eElementScoreReward);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eCrossServerCost"))
                {
                    translator.PushECornerMark(L, ECornerMark.eCrossServerCost);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eJiuGongGeReward"))
                {
                    translator.PushECornerMark(L, ECornerMark.eJiuGongGeReward);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eEightDayHeroWing"))
                {
                    translator.PushECornerMark(L, ECornerMark.eEightDayHeroWing);
                }
                else if (LuaAPI.xlua_is_eq_str(L, 1, "eLuaCornerMarkStart"))
                {
                    // Last named branch, for eLuaCornerMarkStart. The chain ends with the same
                    // member as the registration list, and the two lists stay in step, so each
                    // field readable in Lua can also be produced from its name.
                    translator.PushECornerMark(L, ECornerMark.eLuaCornerMarkStart);
                }
                else
                {
                   // A string that equals none of the names raises a Lua error in the calling
                   // script instead of pushing a value. luaL_error does not come back normally;
                   // its int is returned only so this path yields a value. For example, "eNONE",
                   // or "eNone" with a leading space, both end here.
                   return LuaAPI.luaL_error(L, "invalid string for ECornerMark!");
                }
            }
            else
            {
               // Any type other than number or string raises a Lua error whose message ends with
               // the name of the LuaTypes value. This covers nil, boolean, table or a missing
               // argument. Passing a table gives a message ending in "got + LUA_TTABLE", and
               // passing nothing gives one ending in "got + LUA_TNONE".
               return LuaAPI.luaL_error(L, "invalid lua type for ECornerMark! Expect number or string, got + " + lua_type);
            }
            
            
            // Reached only after one of the push branches above, so it tells Lua that exactly one
            // result, the ECornerMark value, sits on the stack. The error paths return earlier and
            // never get here.
            return 1;
        }
	}
}
