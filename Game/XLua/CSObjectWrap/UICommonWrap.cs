/*
 * Lets Lua scripts call the static UICommon helpers and read or write its shared statics through
 * xLua. __Register builds an empty instance side and a class table of 97 functions, 5 fixed
 * values, 19 getters and 18 setters. Each table entry is bound to one static entry point in this
 * class. Every entry point receives only the Lua state, reads arguments by stack position, calls
 * UICommon, pushes any results and returns how many it pushed. Overloaded members choose a branch
 * by exact argument count and Lua type, and they fill omitted trailing parameters with fixed
 * defaults. C# exceptions are turned into Lua errors.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
namespace XLua.CSObjectWrap
{
    /// <summary>
    /// This is a static bridge from Lua to UICommon. Each entry point reads its arguments from the
    /// Lua stack, calls the matching UICommon member, pushes the results, and returns how many
    /// values it pushed.
    /// </summary>
    public class UICommonWrap
    {
        /// <summary>
        /// This registers UICommon with one Lua state. Each Begin call must be closed by its End
        /// call before the next pair starts, and the entries go between them.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator is the object converter tied to this Lua state. Entry points that
			// move only numbers, strings or booleans use the raw stack calls instead.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// Every instance count is zero because UICommon is reached from Lua only through
			// static members. An object made by the constructor below carries no methods or fields
			// of its own.
			Utils.BeginObjectRegister(typeof(UICommon), L, translator, 0, 0, 0, 0, -1);
			
			
			
			
			
			// The nulls leave the instance side without custom index or newindex handlers,
			// consistent with the zero counts above.
			Utils.EndObjectRegister(typeof(UICommon), L, translator, null, null, 
			    null, null, null);

		    // These three counts are size hints for the class table, the static getter table and
		    // the static setter table, and they match the entries below. 97 functions plus 5
		    // objects make 102, there are 19 getters, and there are 18 setters because
		    // UIShowModeResType has no setter. A wrong count only makes the tables grow later and
		    // does not cause a failure, but the counts should change whenever an entry is added or
		    // removed.
		    Utils.BeginClassRegister(typeof(UICommon), L, __CreateInstance, 102, 19, 18);
			// Every function in this table is static. Lua calls them with a dot, as
			// UICommon.Name(...), because a colon call would put the class table into argument 1
			// and shift every real argument by one.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetAttriNameByPropertyIndexStr", _m_GetAttriNameByPropertyIndexStr_xlua_st_);
			// Each key string is the exact name Lua code uses, and it matches the UICommon member
			// it reaches. Renaming a key changes the Lua-facing name without touching UICommon, so
			// every Lua caller would have to change with it.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetFormatString", _m_GetFormatString_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetStringByPropertyIndex", _m_GetStringByPropertyIndex_xlua_st_);
			// One key serves every GetConsumeItems overload. Lua has no overloading, so the entry
			// point behind this key tells the Item, three-number and four-argument calls apart at
			// call time.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetConsumeItems", _m_GetConsumeItems_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetRewardDataItem", _m_GetRewardDataItem_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetHeroRankText", _m_GetHeroRankText_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetHeroRankTextureName", _m_GetHeroRankTextureName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetHeroRankTextureBgName", _m_GetHeroRankTextureBgName_xlua_st_);
			// Unlike most entries around it, this one hands a UnityEngine.Color value back to Lua
			// rather than a string.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetColorByNum", _m_GetColorByNum_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetCostIcon", _m_GetCostIcon_xlua_st_);
			// GetRankByType pushes its int result with xlua_pushinteger, as GetStarCount,
			// GetTextLength, GetMixStringLength, GetAttriMultipleByPropertyIndex and GetFightPower
			// do. GetResValue instead pushes a 64-bit value.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetRankByType", _m_GetRankByType_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetHeroSprNameByRank", _m_GetHeroSprNameByRank_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetStringFormat", _m_GetStringFormat_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetItemSprNameByRank", _m_GetItemSprNameByRank_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetEquipSprNameByRank", _m_GetEquipSprNameByRank_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetItemSuiPianName", _m_GetItemSuiPianName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetStarName", _m_GetStarName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetItemNameByItemStruct", _m_GetItemNameByItemStruct_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetNameColorByRank", _m_GetNameColorByRank_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetColorByStoneType", _m_GetColorByStoneType_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetHeroClassSprNameByType", _m_GetHeroClassSprNameByType_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetHeroElementSpr", _m_GetHeroElementSpr_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetElementStr", _m_GetElementStr_xlua_st_);
			// SetButtonSpr and the other overloaded names each get a single key here. The overload
			// is chosen inside the entry point, not by registering several functions under
			// different keys.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetButtonSpr", _m_SetButtonSpr_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetButtonColor", _m_SetButtonColor_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetToggleState", _m_SetToggleState_xlua_st_);
			// The entry behind GetPanel pushes nothing, so a Lua caller receives no result from
			// it.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetPanel", _m_GetPanel_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetPanelDepth", _m_SetPanelDepth_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetLabFormate", _m_SetLabFormate_xlua_st_);
			// Lua keys are case-sensitive, so SetlabFormate and SetLabFormate are separate
			// entries. This one takes an int index, and the one above takes a GameObject.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetlabFormate", _m_SetlabFormate_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetFormateNumStr", _m_GetFormateNumStr_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetFightValueStr", _m_GetFightValueStr_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertValueText", _m_ConvertValueText_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTextName", _m_GetTextName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetLocalText", _m_GetLocalText_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTextureByName", _m_GetTextureByName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetTextureToGray", _m_SetTextureToGray_xlua_st_);
			// Both LoadFsm overloads, the one taking a number and the one taking a name, sit
			// behind this one key.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "LoadFsm", _m_LoadFsm_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetHeroShowName", _m_GetHeroShowName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetBeastShowName", _m_GetBeastShowName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ClickUIPerfab", _m_ClickUIPerfab_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetServantProPertyByHeroId", _m_GetServantProPertyByHeroId_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetPropertyClassByPropertyIndex", _m_GetPropertyClassByPropertyIndex_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetAttriNameByPropertyIndex", _m_GetAttriNameByPropertyIndex_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetPropertyIndexByAttriName", _m_GetPropertyIndexByAttriName_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetAttriSuffixByPropertyIndex", _m_GetAttriSuffixByPropertyIndex_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetAttriMultipleByPropertyIndex", _m_GetAttriMultipleByPropertyIndex_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetJobName", _m_GetJobName_xlua_st_);
			// SetTimeStr hands a string back to Lua even though its name starts with Set. Its
			// entry point pushes the formatted result.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetTimeStr", _m_SetTimeStr_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetEstimateInfoRequest", _m_GetEstimateInfoRequest_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetVictoryEstimateInfoRequest", _m_GetVictoryEstimateInfoRequest_xlua_st_);
			// This entry returns five values, so a Lua caller must list five targets, as in a, b,
			// c, d, e = UICommon.GetSkillOpenState(...), to receive all the flags.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSkillOpenState", _m_GetSkillOpenState_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetEffcetStaticByRank", _m_SetEffcetStaticByRank_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowExplain", _m_ShowExplain_xlua_st_);
			// ShowMessage accepts either a number or a string. Its entry point dispatches on the
			// Lua type of the single argument.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMessage", _m_ShowMessage_xlua_st_);
			// All eleven argument-count forms of ShowMessageBox, from 2 arguments to 12, reach
			// their branches through this one key.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowMessageBox", _m_ShowMessageBox_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsOpenSystem", _m_IsOpenSystem_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsOpenSystemByID", _m_IsOpenSystemByID_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CloseCustomWin", _m_CloseCustomWin_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetRankNameByRank", _m_GetRankNameByRank_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetStarCount", _m_GetStarCount_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetRedOrGreenColor", _m_GetRedOrGreenColor_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "LoadTopTitle", _m_LoadTopTitle_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "LoadTopTitleBySpecifyTrans", _m_LoadTopTitleBySpecifyTrans_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetTopTitle", _m_SetTopTitle_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowDominateFightEffect", _m_ShowDominateFightEffect_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SwitchWnd", _m_SwitchWnd_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "LoadFightEffect", _m_LoadFightEffect_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTextLength", _m_GetTextLength_xlua_st_);
			// InitWordsForCheck takes no arguments and returns nothing. Its entry point only
			// forwards the call.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "InitWordsForCheck", _m_InitWordsForCheck_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetMixStringLength", _m_GetMixStringLength_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetShowTime", _m_GetShowTime_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetResValueLab", _m_SetResValueLab_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetResValueIcon", _m_GetResValueIcon_xlua_st_);
			// GetResValue is the one function here whose result is pushed with lua_pushint64, so
			// large amounts keep their full size in Lua.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetResValue", _m_GetResValue_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetResValueNotEnoughStr", _m_GetResValueNotEnoughStr_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetPrefabEffectRenderQueue", _m_SetPrefabEffectRenderQueue_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetLabEffectByType", _m_SetLabEffectByType_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetLabelEffectNewVer", _m_SetLabelEffectNewVer_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTextBySpecifyColor", _m_GetTextBySpecifyColor_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "DestroyChildren", _m_DestroyChildren_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertVIPText", _m_ConvertVIPText_xlua_st_);
			// OpenWaitingWnd has five forms, from no arguments up to four, and all of them are
			// behind this key.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "OpenWaitingWnd", _m_OpenWaitingWnd_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "IsOpenForWaitingWnd", _m_IsOpenForWaitingWnd_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CloseWaitingWnd", _m_CloseWaitingWnd_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "QueryUIShowModeResType", _m_QueryUIShowModeResType_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetTextByLaBa", _m_SetTextByLaBa_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetFormatCenterPictureText", _m_SetFormatCenterPictureText_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "SetItemEvoToken", _m_SetItemEvoToken_xlua_st_);
			// ConvertInt32, ConvertInt8 and ConvertInscriptionAttr each read one value and hand
			// back whatever UICommon returns through the translator.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertInt32", _m_ConvertInt32_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertInt8", _m_ConvertInt8_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertInscriptionAttr", _m_ConvertInscriptionAttr_xlua_st_);
			// GetItemValueInfo and GetSkillOpenState are the two functions here that return
			// several values to Lua: this one returns three, the other five.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetItemValueInfo", _m_GetItemValueInfo_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "CopyUITexture", _m_CopyUITexture_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "ShowModelEffect", _m_ShowModelEffect_xlua_st_);
			Utils.RegisterFunc(L, Utils.CLS_IDX, "HideModelEffect", _m_HideModelEffect_xlua_st_);
			// GetFightPower takes no arguments and returns an integer.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetFightPower", _m_GetFightPower_xlua_st_);
			
			
			// These three values are literals fixed in this table. Nothing on the C# side feeds
			// them, so they change only when they are edited here.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITEM_JINBI", 1);
			// Lua reads these entries straight from the class table. No getter function runs when
			// UICommon.ITEM_YUANBAO or its neighbours are read.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITEM_YUANBAO", 2);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ITEM_TILI", 4);
			// The value is read once, when the class is registered. Lua code sees that value and
			// not any later assignment to it.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "USEUIShowModeResTypeSwitchKey", UICommon.USEUIShowModeResTypeSwitchKey);
			// This exposes the System.Type itself, so Lua code can pass it where a Type is
			// expected.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UICommon));
			
			
			// UIShowModeResType is registered only among the getters, so it is read-only from Lua.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "UIShowModeResType", _g_get_UIShowModeResType);
			// AnimationIsEnd is in both the getter and the setter tables, so Lua can read it and
			// assign it. Every name from here down is paired the same way.
			Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "AnimationIsEnd", _g_get_AnimationIsEnd);
            // The colour getters from White to Brown push UnityEngine.Color values through the
            // translator. The Str getters from WhiteStr onward push plain strings.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "White", _g_get_White);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Grey", _g_get_Grey);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Red", _g_get_Red);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Gold", _g_get_Gold);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Green", _g_get_Green);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "Brown", _g_get_Brown);
            // The string group holds eleven names, WhiteStr through OrangeStr. Together with the
            // six colours, AnimationIsEnd and UIShowModeResType they make the 19 getters counted
            // at BeginClassRegister.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "WhiteStr", _g_get_WhiteStr);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "RedStr", _g_get_RedStr);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "GreenStr", _g_get_GreenStr);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "BlueStr", _g_get_BlueStr);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "GoldStr", _g_get_GoldStr);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "BrownStr", _g_get_BrownStr);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "LightBrownStr", _g_get_LightBrownStr);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "DeepBrownStr", _g_get_DeepBrownStr);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "SuperDeepBrownStr", _g_get_SuperDeepBrownStr);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "GreyStr", _g_get_GreyStr);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "OrangeStr", _g_get_OrangeStr);
			
			// Each setter writes a shared static. One assignment from Lua therefore changes the
			// value for every later reader, in C# and in Lua alike.
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "AnimationIsEnd", _s_set_AnimationIsEnd);
            // The setter list mirrors the getter list without UIShowModeResType. A name added to
            // only one of the two lists becomes read-only or write-only from Lua, and the counts
            // passed to BeginClassRegister would have to follow.
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "White", _s_set_White);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "Grey", _s_set_Grey);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "Red", _s_set_Red);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "Gold", _s_set_Gold);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "Green", _s_set_Green);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "Brown", _s_set_Brown);
            // Each string setter stores the Lua value as converted by lua_tostring, so assigning
            // the number 5 stores the text "5".
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "WhiteStr", _s_set_WhiteStr);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "RedStr", _s_set_RedStr);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "GreenStr", _s_set_GreenStr);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "BlueStr", _s_set_BlueStr);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "GoldStr", _s_set_GoldStr);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "BrownStr", _s_set_BrownStr);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "LightBrownStr", _s_set_LightBrownStr);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "DeepBrownStr", _s_set_DeepBrownStr);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "SuperDeepBrownStr", _s_set_SuperDeepBrownStr);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "GreyStr", _s_set_GreyStr);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "OrangeStr", _s_set_OrangeStr);
            
			// EndClassRegister closes the pair opened by BeginClassRegister, so every class entry
			// has to be added before this call.
			Utils.EndClassRegister(typeof(UICommon), L, translator);
        }
		
		
		/// <summary>
		/// MonoPInvokeCallback marks this static method as a native callback. AOT builds such as
		/// IL2CPP need the mark to hand the method to the Lua library, and every entry point in
		/// this class carries it.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
		static int __CreateInstance(RealStatePtr L)
		{
		    // The translator is found from the Lua state on each call. This entry point keeps no
		    // state of its own between calls.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			try {
				// Calling the class table from Lua passes the table itself as argument 1. A stack
				// of exactly one value therefore means the constructor was called with no
				// arguments. Any constructor argument changes the count, and the call ends in the
				// error below.
				if(LuaDLL.Lua.lua_gettop(L) == 1)
				{
					// A new UICommon is made on every call, so two constructor calls from Lua give
					// two separate objects.
					UICommon gen_ret = new UICommon();
					// Push hands the object to Lua as userdata, which Lua can keep and later pass
					// back into C# functions that take a UICommon.
					translator.Push(L, gen_ret);
			        return 1;
				}
			} catch(System.Exception gen_e) {
				// luaL_error raises the Lua error, and the int it returns only satisfies the
				// lua_CSFunction signature. Concatenating the exception uses its ToString, so the
				// message includes type, text and stack trace.
				return LuaDLL.Lua.luaL_error(L, "c# exception:" + gen_e);
			}
            // This sits outside the try block and is reached only when the argument count is not
            // exactly one.
            return LuaDLL.Lua.luaL_error(L, "invalid arguments to UICommon constructor!");
            
		}
		
		
		/// <summary>
		/// This entry takes its index as text. GetAttriNameByPropertyIndex further down takes a
		/// PropertyIndex value for a similar lookup.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAttriNameByPropertyIndexStr_xlua_st_(RealStatePtr L)
        {
            
            
            // Every C# exception is caught here and turned into a Lua error. A failure therefore
            // surfaces in Lua as an error that pcall can catch, instead of a managed exception
            // unwinding through native Lua code.
            try {
                
                {
                    // A missing or nil argument reads as null, and a Lua number is read as its
                    // text form.
                    System.String _indexStr = LuaAPI.lua_tostring(L, 1);
                    
                        // The text goes to UICommon unchanged, and any parsing of it happens
                        // there. Arguments after the first are ignored because nothing reads them.
                        var gen_ret = UICommon.GetAttriNameByPropertyIndexStr( _indexStr );
                        // lua_pushstring sends a null result back as nil, so Lua can test the
                        // result with a plain nil check.
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    // One value was pushed, so Lua receives exactly one result. The count returned
                    // must always equal the number of pushes made.
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// GetFormatString is variadic from Lua. The first argument is the id string, and any
		/// number of further values become the format parameters.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetFormatString_xlua_st_(RealStatePtr L)
        {
		    // The translator is needed here only for GetParams. The id string itself is read with
		    // the raw stack call.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
                {
                    System.String _msgIdStr = LuaAPI.lua_tostring(L, 1);
                    // GetParams gathers every value from position 2 up to the top of the stack
                    // into the array. A call with only the id yields an empty array, and a call
                    // with the id plus two values yields a two-element array in call order.
                    System.Object[] _param = translator.GetParams<System.Object>(L, 2);
                    
                        // The array is passed as the params array itself, so UICommon sees each
                        // Lua value as one element rather than the whole array as one element. For
                        // example, GetFormatString(id, 7, "x") gives _param the two elements 7 and
                        // "x".
                        var gen_ret = UICommon.GetFormatString( _msgIdStr, _param );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetStringByPropertyIndex_xlua_st_(RealStatePtr L)
        {
		    // PropertyIndex is not a raw Lua type, so its value has to come through the
		    // translator.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
                {
                    // There is no count check. A missing argument is still handed to Get as nil,
                    // and whatever Get makes of it reaches GetStringByPropertyIndex.
                    PropertyIndex _eValueType;translator.Get(L, 1, out _eValueType);
                    
                        var gen_ret = UICommon.GetStringByPropertyIndex( _eValueType );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// GetConsumeItems has three forms, chosen by count and type: a single Item; kind, id and
		/// count; or those three plus an auxiliary id string.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetConsumeItems_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count is read once before the branches, and every form compares against it. The
            // forms are therefore told apart first by how many arguments Lua passed, and only then
            // by type.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// A single argument must be an Item. One lone number matches no form and raises
				// the error at the end.
				if (gen_param_count == 1&& translator.Assignable<Item>(L, 1))
				{
				    // The Assignable test above is what lets this conversion go ahead. The cast
				    // then gives the Item object that is passed on.
				    Item itemData = (Item)translator.GetObject(L, 1, typeof(Item));
					
					    var gen_ret = UICommon.GetConsumeItems( itemData );
                        // The result goes back through the translator rather than a raw stack
                        // call, so Lua receives it in whatever form the translator uses for its
                        // type.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				// Kind, id and count must be real Lua numbers here. A numeric string in any of
				// them fails the type test and matches no form.
				if (gen_param_count == 4&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)))
				{
				    // The three reads use the positions tested above, so Lua must pass kind, id
				    // and count in that order. A swapped kind and id still pass the number tests
				    // and reach UICommon swapped.
				    int _itemKind = LuaAPI.xlua_tointeger(L, 1);
				    int _itemID = LuaAPI.xlua_tointeger(L, 2);
				    int _itemNum = LuaAPI.xlua_tointeger(L, 3);
				    // Position 4 was tested as string or nil, so _auxiliaryID holds either the
				    // text Lua passed or null.
				    string _auxiliaryID = LuaAPI.lua_tostring(L, 4);
					
					    var gen_ret = UICommon.GetConsumeItems( _itemKind, _itemID, _itemNum, _auxiliaryID );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				// The 4-argument test comes first, but the counts differ, so the order of these
				// two numeric forms never changes which one matches.
				if (gen_param_count == 3&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3))
				{
				    int _itemKind = LuaAPI.xlua_tointeger(L, 1);
				    int _itemID = LuaAPI.xlua_tointeger(L, 2);
				    int _itemNum = LuaAPI.xlua_tointeger(L, 3);
					
					    // Leaving the fourth argument out passes string.Empty. Passing nil
					    // explicitly takes the 4-argument branch and passes null instead, so the
					    // two calls are not equivalent for GetConsumeItems.
					    var gen_ret = UICommon.GetConsumeItems( _itemKind, _itemID, _itemNum, string.Empty );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // This is reached when neither the count nor the argument types match any form above.
            // A failure inside GetConsumeItems itself goes to the catch block instead.
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.GetConsumeItems!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRewardDataItem_xlua_st_(RealStatePtr L)
        {
		    // The translator is needed only to push the result object back.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// No count or type check is made. A missing reward id reads as 0 and still reaches
				// GetRewardDataItem.
				int _rewardId = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetRewardDataItem( _rewardId );
                    // Push goes through the translator, so the result reaches Lua in the form the
                    // translator gives its type.
                    translator.Push(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHeroRankText_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A missing or non-numeric argument reads as 0, and a numeric string such as "3"
				// is converted to 3. This method checks neither count nor type, so mistakes reach
				// GetHeroRankText as rank 0 instead of raising an argument error.
				int _rank = LuaAPI.xlua_tointeger(L, 1);
                
                    // The wrapper applies no range check to the rank. Out-of-range values go to
                    // UICommon as they are.
                    var gen_ret = UICommon.GetHeroRankText( _rank );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHeroRankTextureName_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// This follows the same single-integer pattern as GetHeroRankText: there is no
				// count or type check, and a missing rank reads as 0.
				int _rank = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetHeroRankTextureName( _rank );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHeroRankTextureBgName_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// This is the same single-integer pattern again. The name comes back as a string,
				// or as nil when UICommon returns null.
				int _rank = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetHeroRankTextureBgName( _rank );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetColorByNum_xlua_st_(RealStatePtr L)
        {
		    // The translator is needed only to push the Color result.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The channels are taken in r, g, b order from positions 1 to 3, and a missing
				// channel reads as 0. GetColorByNum(255) therefore passes 255, 0 and 0.
				int _r = LuaAPI.xlua_tointeger(L, 1);
				int _g = LuaAPI.xlua_tointeger(L, 2);
				int _b = LuaAPI.xlua_tointeger(L, 3);
                
                    var gen_ret = UICommon.GetColorByNum( _r, _g, _b );
                    // The three channels are read as integers, so a fractional channel such as
                    // 127.5 does not reach GetColorByNum as given.
                    translator.PushUnityEngineColor(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetCostIcon_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
                {
                    // ResValueType comes through the translator, while the icon result goes back
                    // as a plain string.
                    ResValueType _type;translator.Get(L, 1, out _type);
                    
                        var gen_ret = UICommon.GetCostIcon( _type );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRankByType_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// Type comes before rank. Swapping them in Lua swaps their meaning without any
				// error, because both are plain integers.
				int _type = LuaAPI.xlua_tointeger(L, 1);
				int _rank = LuaAPI.xlua_tointeger(L, 2);
                
                    var gen_ret = UICommon.GetRankByType( _type, _rank );
                    // The int result goes back to Lua as an integer.
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// GetHeroSprNameByRank takes a rank, optionally followed by a SystemType. The rank must be
		/// a real Lua number in both forms.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHeroSprNameByRank_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count decides first: one argument can only take the rank-only form, and two
            // arguments can only take the rank-and-type form.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// With two arguments, position 2 must pass the SystemType test. If it fails, the
				// call goes to the error at the end and not to the one-argument form, because the
				// count is still 2.
				if (gen_param_count == 2&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)&& translator.Assignable<SystemType>(L, 2))
				{
				    int _rank = LuaAPI.xlua_tointeger(L, 1);
				    // Both positions were checked before either is read, so a failed type test
				    // never leaves a half-read call.
				    SystemType _type;translator.Get(L, 2, out _type);
					
					    var gen_ret = UICommon.GetHeroSprNameByRank( _rank, _type );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				if (gen_param_count == 1&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1))
				{
				    int _rank = LuaAPI.xlua_tointeger(L, 1);
					
					    // A lone rank defaults to SystemType.beast. GetNameColorByRank below
					    // defaults to SystemType.item instead, so the two one-argument shortcuts
					    // are not interchangeable.
					    var gen_ret = UICommon.GetHeroSprNameByRank( _rank, SystemType.beast );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.GetHeroSprNameByRank!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetStringFormat_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// The argument is read as an integer named rank, and a missing one reads as 0.
				int _rank = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetStringFormat( _rank );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetItemSprNameByRank_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A missing rank reads as 0. The sprite name comes back as a string.
				int _rank = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetItemSprNameByRank( _rank );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetEquipSprNameByRank_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// This is the same single-integer pattern as GetItemSprNameByRank, calling
				// GetEquipSprNameByRank instead.
				int _rank = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetEquipSprNameByRank( _rank );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetItemSuiPianName_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
                
                {
                    
                    
                        // No arguments are read, so anything Lua passes is ignored.
                        var gen_ret = UICommon.GetItemSuiPianName(  );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetStarName_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// The level is read as an integer, and a missing level reads as 0.
				int _level = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetStarName( _level );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetItemNameByItemStruct_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// There is no Assignable test before GetObject. Whatever the translator returns
				// for position 1 is cast to ItemStruct, and any exception from that cast is turned
				// into a Lua error by the catch.
				ItemStruct _itemStruct = (ItemStruct)translator.GetObject(L, 1, typeof(ItemStruct));
                
                    var gen_ret = UICommon.GetItemNameByItemStruct( _itemStruct );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// GetNameColorByRank takes a rank, optionally followed by a SystemType. The rank must be a
		/// real Lua number in both forms.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetNameColorByRank_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count is read once, and both forms compare against it.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// This has the same layout as GetHeroSprNameByRank. Only the fallback SystemType
				// of the one-argument form differs.
				if (gen_param_count == 2&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)&& translator.Assignable<SystemType>(L, 2))
				{
				    int _rank = LuaAPI.xlua_tointeger(L, 1);
				    SystemType _type;translator.Get(L, 2, out _type);
					
					    var gen_ret = UICommon.GetNameColorByRank( _rank, _type );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				if (gen_param_count == 1&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1))
				{
				    int _rank = LuaAPI.xlua_tointeger(L, 1);
					
					    // A lone rank defaults to SystemType.item, unlike GetHeroSprNameByRank,
					    // whose shortcut uses SystemType.beast.
					    var gen_ret = UICommon.GetNameColorByRank( _rank, SystemType.item );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.GetNameColorByRank!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetColorByStoneType_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// The stone type is read as an integer, and a missing one reads as 0.
				int _stoneType = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetColorByStoneType( _stoneType );
                    // The colour comes back as a string through lua_pushstring, whereas
                    // GetColorByNum pushes a UnityEngine.Color.
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHeroClassSprNameByType_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
                {
                    // The nested enum HeroStruct.DefinitionTypeEnum is read through the
                    // translator, because enum values are not raw Lua values.
                    HeroStruct.DefinitionTypeEnum _type;translator.Get(L, 1, out _type);
                    
                        var gen_ret = UICommon.GetHeroClassSprNameByType( _type );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHeroElementSpr_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// The single integer is passed to GetHeroElementSpr as it stands, and a missing
				// one reads as 0.
				int _rank = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetHeroElementSpr( _rank );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetElementStr_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// The element type is read as an integer, and the result comes back as a string.
				int _type = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetElementStr( _type );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// SetButtonSpr has three forms, all taking two arguments, so the types of both arguments
		/// decide which overload runs.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetButtonSpr_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // All three forms need exactly two arguments, so the count only rules out calls with
            // some other number of arguments. The types then pick the form.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// The UIButton form is tested first, so a UIButton argument always takes it, even
				// where the GameObject test would also accept the value.
				if (gen_param_count == 2&& translator.Assignable<UIButton>(L, 1)&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)))
				{
				    UIButton _button = (UIButton)translator.GetObject(L, 1, typeof(UIButton));
				    // A nil second argument passed the type test above and arrives here as null.
				    string _index = LuaAPI.lua_tostring(L, 2);
					
					    // SetButtonSpr gives no result, so nothing is pushed and the branch
					    // returns 0.
					    UICommon.SetButtonSpr( _button, _index );
                    
                    
                    
                    return 0;
				}
				// This test is reached only when position 1 failed the UIButton test or position 2
				// was neither a string nor nil.
				if (gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)))
				{
				    UnityEngine.GameObject _go = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				    string _index = LuaAPI.lua_tostring(L, 2);
					
					    UICommon.SetButtonSpr( _go, _index );
                    
                    
                    
                    return 0;
				}
				// The ButtonType form is tried last. A nil second argument has already matched the
				// string form above, so nil never reaches it.
				if (gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& translator.Assignable<ButtonType>(L, 2))
				{
				    UnityEngine.GameObject panelTog = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				    // ButtonType is an enum, so it is read through the translator rather than with
				    // a raw stack call.
				    ButtonType btnType;translator.Get(L, 2, out btnType);
					
					    UICommon.SetButtonSpr( panelTog, btnType );
                    
                    
                    
                    return 0;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // This is reached for any count other than 2, or for a pair that matches none of the
            // three tests.
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.SetButtonSpr!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetButtonColor_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// This method checks neither count nor type. Whatever sits at positions 1 and 2 is
				// converted as it stands, and a wrong call reaches UICommon instead of an "invalid
				// arguments" error.
				UIButton _button = (UIButton)translator.GetObject(L, 1, typeof(UIButton));
				// The colour is converted through the translator into a UnityEngine.Color before
				// the call.
				UnityEngine.Color _col;translator.Get(L, 2, out _col);
                
                // Nothing is pushed afterwards, so Lua receives no results from this call.
                UICommon.SetButtonColor( _button, _col );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetToggleState_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// This method does no count or type check, so a missing second argument is
				// converted from nil as it stands, without raising an argument error.
				UnityEngine.GameObject _button = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				// _index receives a ButtonType value through the translator, not a number.
				ButtonType _index;translator.Get(L, 2, out _index);
                
                UICommon.SetToggleState( _button, _index );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPanel_xlua_st_(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The GameObject at position 1 is converted with no Assignable test.
				UnityEngine.GameObject _button = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                
                // Any value GetPanel might return is not pushed, so Lua receives no results from
                // this call.
                UICommon.GetPanel( _button );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetPanelDepth_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A missing index reads as 0, so UICommon.SetPanelDepth() called from Lua passes
				// 0.
				int _index = LuaAPI.xlua_tointeger(L, 1);
                
                UICommon.SetPanelDepth( _index );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetLabFormate_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// This is the GameObject overload. The int overload is reached through the
				// separate SetlabFormate key.
				UnityEngine.GameObject _go = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                
                UICommon.SetLabFormate( _go );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetlabFormate_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// Reading an integer here, not a GameObject, is what sets this entry apart from
				// SetLabFormate.
				int _index = LuaAPI.xlua_tointeger(L, 1);
                
                UICommon.SetlabFormate( _index );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetFormateNumStr_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// lua_toint64 keeps the full 64-bit range, so a value such as 3000000000, above
				// int.MaxValue, reaches GetFormateNumStr unchanged.
				long _value = LuaAPI.lua_toint64(L, 1);
                
                    // The formatted number comes back as a string.
                    var gen_ret = UICommon.GetFormateNumStr( _value );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// GetFightValueStr takes a value, optionally followed by a ValType.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetFightValueStr_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count picks the form: two arguments take an explicit ValType, and one argument
            // takes the Image default.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// The first argument may be a plain Lua number or an xLua int64 value. Both are
				// read with lua_toint64, so large values are not cut down to int.
				if (gen_param_count == 2&& ( LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1) || LuaAPI.lua_isint64(L, 1))&& translator.Assignable<UICommon.ValType>(L, 2))
				{
				    long _value = LuaAPI.lua_toint64(L, 1);
				    // ValType is nested in UICommon and is read through the translator.
				    UICommon.ValType _ty;translator.Get(L, 2, out _ty);
					
					    var gen_ret = UICommon.GetFightValueStr( _value, _ty );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				if (gen_param_count == 1&& ( LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1) || LuaAPI.lua_isint64(L, 1)))
				{
				    long _value = LuaAPI.lua_toint64(L, 1);
					
					    // Without a second argument, the value is formatted as
					    // UICommon.ValType.Image.
					    var gen_ret = UICommon.GetFightValueStr( _value, UICommon.ValType.Image );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.GetFightValueStr!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ConvertValueText_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A Lua integer passed here arrives as its text form, so 1500 reaches
				// ConvertValueText as "1500", and nil arrives as null.
				string _num = LuaAPI.lua_tostring(L, 1);
                
                    // The converted text comes back as a string, or as nil for a null result.
                    var gen_ret = UICommon.ConvertValueText( _num );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetTextName_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A missing or non-numeric id reads as 0.
				int _id = LuaAPI.xlua_tointeger(L, 1);
                
                    // The text name comes back as a string.
                    var gen_ret = UICommon.GetTextName( _id );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetLocalText_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// This follows the same pattern as GetTextName: one integer id in, one string out,
				// and a missing id reads as 0.
				int _id = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetLocalText( _id );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// GetTextureByName takes a UITexture and a name, plus up to two booleans. The omitted ones
		/// are filled in below.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetTextureByName_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count is read once and compared in each form, longest first.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// Arguments 3 and 4 must be Lua booleans. A nil in either one makes the 4-argument
				// call match no form, and it raises the error at the end.
				if (gen_param_count == 4&& translator.Assignable<UITexture>(L, 1)&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4))
				{
				    UITexture textrue = (UITexture)translator.GetObject(L, 1, typeof(UITexture));
				    // resIid is null when Lua passes nil here, because the type test above accepts
				    // nil.
				    string resIid = LuaAPI.lua_tostring(L, 2);
				    // Both flags are read after their type tests proved them to be booleans, so
				    // each one carries exactly the true or false that Lua passed.
				    bool newMakePixe = LuaAPI.lua_toboolean(L, 3);
				    bool isports = LuaAPI.lua_toboolean(L, 4);
					
					    UICommon.GetTextureByName( textrue, resIid, newMakePixe, isports );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 3&& translator.Assignable<UITexture>(L, 1)&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3))
				{
				    UITexture textrue = (UITexture)translator.GetObject(L, 1, typeof(UITexture));
				    string resIid = LuaAPI.lua_tostring(L, 2);
				    bool newMakePixe = LuaAPI.lua_toboolean(L, 3);
					
					    // With three arguments, isports is false.
					    UICommon.GetTextureByName( textrue, resIid, newMakePixe, false );
                    
                    
                    
                    return 0;
				}
				// The two-argument form needs only the texture and a name that is a string or nil.
				if (gen_param_count == 2&& translator.Assignable<UITexture>(L, 1)&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)))
				{
				    UITexture textrue = (UITexture)translator.GetObject(L, 1, typeof(UITexture));
				    string resIid = LuaAPI.lua_tostring(L, 2);
					
					    // With two arguments, newMakePixe is true and isports is false.
					    UICommon.GetTextureByName( textrue, resIid, true, false );
                    
                    
                    
                    return 0;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.GetTextureByName!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetTextureToGray_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The UITexture is converted with no Assignable test.
				UITexture tex = (UITexture)translator.GetObject(L, 1, typeof(UITexture));
				// lua_toboolean follows Lua truthiness, so a missing argument passes false and the
				// number 0 passes true.
				bool isGray = LuaAPI.lua_toboolean(L, 2);
                
                // No result is pushed, so the call returns 0 values.
                UICommon.SetTextureToGray( tex, isGray );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// LoadFsm takes either a resource id or a name, plus the GameObject to bind to. Both forms
		/// take two arguments and differ only in the type of the first.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadFsm_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // Both forms need two arguments, so only the type of position 1 separates them.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// The number form is tested first. A numeric string such as "101" is still a Lua
				// string, so it goes to the name form, not the resource-id form.
				if (gen_param_count == 2&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)&& translator.Assignable<UnityEngine.GameObject>(L, 2))
				{
				    // The id is read as unsigned, as the uint parameter of the number form
				    // requires.
				    uint resourceId = LuaAPI.xlua_touint(L, 1);
				    UnityEngine.GameObject bindGameObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
					
					    var gen_ret = UICommon.LoadFsm( resourceId, bindGameObject );
                        // The loaded result goes back through the translator.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				if (gen_param_count == 2&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UnityEngine.GameObject>(L, 2))
				{
				    // A nil first argument also matches this form and reaches LoadFsm as a null
				    // name.
				    string oriRootResObjInstanceName = LuaAPI.lua_tostring(L, 1);
				    UnityEngine.GameObject bindGameObject = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
					
					    var gen_ret = UICommon.LoadFsm( oriRootResObjInstanceName, bindGameObject );
                        // This is the same push as in the number form, so Lua gets the same kind
                        // of result whichever form it used.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.LoadFsm!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetHeroShowName_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// Both id and quality are read as integers. A missing one reads as 0.
				int id = LuaAPI.xlua_tointeger(L, 1);
				int quality = LuaAPI.xlua_tointeger(L, 2);
                
                    // The show name comes back as a string.
                    var gen_ret = UICommon.GetHeroShowName( id, quality );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetBeastShowName_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// This has the same layout as GetHeroShowName: id and quality are read as
				// integers, and a string comes back.
				int id = LuaAPI.xlua_tointeger(L, 1);
				int quality = LuaAPI.xlua_tointeger(L, 2);
                
                    var gen_ret = UICommon.GetBeastShowName( id, quality );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ClickUIPerfab_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The GameObject is converted with no type check, and nothing is pushed back.
				UnityEngine.GameObject UIPerfab = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                
                UICommon.ClickUIPerfab( UIPerfab );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetServantProPertyByHeroId_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The hero id is read as an integer, and a missing one reads as 0.
				int _heroId = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetServantProPertyByHeroId( _heroId );
                    // The result goes back through the translator rather than as a raw number or
                    // string.
                    translator.Push(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPropertyClassByPropertyIndex_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
                {
                    // The PropertyIndex is read through the translator.
                    PropertyIndex _index;translator.Get(L, 1, out _index);
                    
                        var gen_ret = UICommon.GetPropertyClassByPropertyIndex( _index );
                        // The result comes back through the translator.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAttriNameByPropertyIndex_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
                {
                    // This takes the PropertyIndex value itself, unlike
                    // GetAttriNameByPropertyIndexStr, which takes text.
                    PropertyIndex _index;translator.Get(L, 1, out _index);
                    
                        var gen_ret = UICommon.GetAttriNameByPropertyIndex( _index );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetPropertyIndexByAttriName_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// A nil name arrives as null.
				string _name = LuaAPI.lua_tostring(L, 1);
                
                    var gen_ret = UICommon.GetPropertyIndexByAttriName( _name );
                    // The result is pushed through the translator, not with a raw stack call.
                    translator.Push(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAttriSuffixByPropertyIndex_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
                {
                    // The suffix comes back as a string.
                    PropertyIndex _index;translator.Get(L, 1, out _index);
                    
                        var gen_ret = UICommon.GetAttriSuffixByPropertyIndex( _index );
                        LuaAPI.lua_pushstring(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetAttriMultipleByPropertyIndex_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
                {
                    PropertyIndex _index;translator.Get(L, 1, out _index);
                    
                        var gen_ret = UICommon.GetAttriMultipleByPropertyIndex( _index );
                        // The multiple is pushed as a Lua integer.
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetJobName_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// The vocation type is read as an integer, and a missing one reads as 0.
				int _vocationType = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetJobName( _vocationType );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetTimeStr_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// The time is read as an int, so values beyond int range do not arrive as given.
				// Use GetShowTime for 64-bit values.
				int _time = LuaAPI.xlua_tointeger(L, 1);
                
                    // The formatted time comes back as a string, even though the name starts with
                    // Set.
                    var gen_ret = UICommon.SetTimeStr( _time );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetEstimateInfoRequest_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// All three values are read as integers, so damage and maxHp above int range do
				// not arrive as given.
				int _keepOnSecond = LuaAPI.xlua_tointeger(L, 1);
				int _damage = LuaAPI.xlua_tointeger(L, 2);
				int _maxHp = LuaAPI.xlua_tointeger(L, 3);
                
                    // The order is keepOnSecond, damage, maxHp. The estimate text comes back as a
                    // string.
                    var gen_ret = UICommon.GetEstimateInfoRequest( _keepOnSecond, _damage, _maxHp );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetVictoryEstimateInfoRequest_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// All three values are read as integers. A missing one reads as 0.
				int _times = LuaAPI.xlua_tointeger(L, 1);
				int _timeLost = LuaAPI.xlua_tointeger(L, 2);
				int _keepOnSecond = LuaAPI.xlua_tointeger(L, 3);
                
                    // The order is times, timeLost, keepOnSecond. That differs from
                    // GetEstimateInfoRequest, where keepOnSecond comes first, so the two calls are
                    // not interchangeable.
                    var gen_ret = UICommon.GetVictoryEstimateInfoRequest( _times, _timeLost, _keepOnSecond );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// GetSkillOpenState takes a HeroProperty and five flags, and returns the five flags as
		/// results, not through the arguments.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetSkillOpenState_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// HeroProperty is converted through the translator, while the five flags after it
				// are plain Lua values.
				HeroProperty _heroProperty;translator.Get(L, 1, out _heroProperty);
				// Each flag is read with lua_toboolean: nil and false give false, and any other
				// value, 0 included, gives true.
				bool _active1state = LuaAPI.lua_toboolean(L, 2);
				bool _active2state = LuaAPI.lua_toboolean(L, 3);
				bool _passive1state = LuaAPI.lua_toboolean(L, 4);
				bool _passive2state = LuaAPI.lua_toboolean(L, 5);
				bool _passive3state = LuaAPI.lua_toboolean(L, 6);
                
                // The five flags travel both ways. Lua passes starting values in arguments 2 to 6,
                // and missing ones read as false. After the call, the possibly changed values come
                // back in the same order.
                UICommon.GetSkillOpenState( _heroProperty, ref _active1state, ref _active2state, ref _passive1state, ref _passive2state, ref _passive3state );
                // The pushes follow the argument order: active1, active2, passive1, passive2,
                // passive3. Lua receives them as five results in that order.
                LuaAPI.lua_pushboolean(L, _active1state);
                LuaAPI.lua_pushboolean(L, _active2state);
                LuaAPI.lua_pushboolean(L, _passive1state);
                LuaAPI.lua_pushboolean(L, _passive2state);
                LuaAPI.lua_pushboolean(L, _passive3state);
                
                
                
                // The return value is 5 because there are five pushes above. Adding or removing a
                // pushed flag means changing this count too.
                return 5;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetEffcetStaticByRank_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The effect GameObject is converted with no Assignable test.
				UnityEngine.GameObject _effect = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				// The rank is read as an integer. A missing rank reads as 0.
				int _rank = LuaAPI.xlua_tointeger(L, 2);
                
                UICommon.SetEffcetStaticByRank( _effect, _rank );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowExplain_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// Both indexes are read as integers. A missing one reads as 0.
				int _btnIndex = LuaAPI.xlua_tointeger(L, 1);
				int _changeWndIndex = LuaAPI.xlua_tointeger(L, 2);
                
                // Nothing is pushed, so Lua receives no results.
                UICommon.ShowExplain( _btnIndex, _changeWndIndex );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// ShowMessage takes exactly one argument, and its Lua type picks the overload: a number
		/// goes to the int form, a string or nil to the string form.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowMessage_xlua_st_(RealStatePtr L)
        {
		    
            // No translator is needed here, because both forms read only raw Lua values.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				if(gen_param_count == 1&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1))
				{
				    // After the number test, the id is read as an integer and passed to the int
				    // overload.
				    int strId = LuaAPI.xlua_tointeger(L, 1);
					
					UICommon.ShowMessage( strId );
                    
                    
                    
                    return 0;
				}
				// lua_type reports a numeric string such as "5" as a string, so it lands here and
				// calls the string overload. Only a real Lua number takes the int overload above.
				if(gen_param_count == 1&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1)))
				{
				    // A nil argument also matches this form and reaches the string overload as
				    // null.
				    string strId = LuaAPI.lua_tostring(L, 1);
					
					UICommon.ShowMessage( strId );
                    
                    
                    
                    return 0;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // This is reached for no argument, more than one, or a single value that is neither
            // number, string nor nil.
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.ShowMessage!");
        }
        
		/// <summary>
		/// ShowMessageBox accepts 2 to 12 arguments. Each shorter form fills the trailing
		/// parameters with fixed values before calling the single 12-parameter method, so every
		/// form reaches the same code with different defaults.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowMessageBox_xlua_st_(RealStatePtr L)
        {
            // The translator is needed for the callbacks and for CloseWndType. The text, flags and
            // type are read with raw stack calls.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// The forms are tested from the longest down, and each one checks the exact count
				// and the Lua type at every position. Arguments 4, 6 and 10 must be real booleans,
				// because nil does not count. Argument 5 must be a real number, so a numeric
				// string fails. Anything else matches no form and raises the error at the end.
				if (gen_param_count == 12&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<UIDelegate.Dele>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 6)&& translator.Assignable<UIDelegate.Dele>(L, 7)&& translator.Assignable<UIDelegate.Dele>(L, 8)&& (LuaAPI.lua_isnil(L, 9) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 9))&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 10)&& translator.Assignable<CloseWndType>(L, 11)&& translator.Assignable<UIDelegate.Dele>(L, 12))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    // GetDelegate turns the Lua value at position 2 into the ok callback that
				    // UICommon can invoke later. Positions 3, 7, 8 and 12 are read the same way.
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    UIDelegate.Dele cancel = translator.GetDelegate<UIDelegate.Dele>(L, 3);
				    bool closeAllOther = LuaAPI.lua_toboolean(L, 4);
				    // The message box type is read as an integer, so a fractional number does not
				    // arrive as given.
				    int type = LuaAPI.xlua_tointeger(L, 5);
				    bool check = LuaAPI.lua_toboolean(L, 6);
				    UIDelegate.Dele clickOk = translator.GetDelegate<UIDelegate.Dele>(L, 7);
				    UIDelegate.Dele checkBoxEvent = translator.GetDelegate<UIDelegate.Dele>(L, 8);
				    string byTag = LuaAPI.lua_tostring(L, 9);
				    bool isOutClickShut = LuaAPI.lua_toboolean(L, 10);
				    // openMask is converted through the translator, because CloseWndType is not a
				    // raw Lua type.
				    CloseWndType openMask;translator.Get(L, 11, out openMask);
				    UIDelegate.Dele clickButton = translator.GetDelegate<UIDelegate.Dele>(L, 12);
					
					// Every argument is passed in stack order, so the 12 Lua positions map one to
					// one onto the 12 parameters.
					UICommon.ShowMessageBox( messageInfo, ok, cancel, closeAllOther, type, check, clickOk, checkBoxEvent, byTag, isOutClickShut, openMask, clickButton );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 11&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<UIDelegate.Dele>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 6)&& translator.Assignable<UIDelegate.Dele>(L, 7)&& translator.Assignable<UIDelegate.Dele>(L, 8)&& (LuaAPI.lua_isnil(L, 9) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 9))&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 10)&& translator.Assignable<CloseWndType>(L, 11))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    UIDelegate.Dele cancel = translator.GetDelegate<UIDelegate.Dele>(L, 3);
				    bool closeAllOther = LuaAPI.lua_toboolean(L, 4);
				    int type = LuaAPI.xlua_tointeger(L, 5);
				    bool check = LuaAPI.lua_toboolean(L, 6);
				    UIDelegate.Dele clickOk = translator.GetDelegate<UIDelegate.Dele>(L, 7);
				    UIDelegate.Dele checkBoxEvent = translator.GetDelegate<UIDelegate.Dele>(L, 8);
				    string byTag = LuaAPI.lua_tostring(L, 9);
				    bool isOutClickShut = LuaAPI.lua_toboolean(L, 10);
				    // Position 11 is the last one read in this form, because clickButton has no
				    // Lua position here.
				    CloseWndType openMask;translator.Get(L, 11, out openMask);
					
					// The 11-argument form passes everything except the last callback,
					// clickButton, which becomes null.
					UICommon.ShowMessageBox( messageInfo, ok, cancel, closeAllOther, type, check, clickOk, checkBoxEvent, byTag, isOutClickShut, openMask, null );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 10&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<UIDelegate.Dele>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 6)&& translator.Assignable<UIDelegate.Dele>(L, 7)&& translator.Assignable<UIDelegate.Dele>(L, 8)&& (LuaAPI.lua_isnil(L, 9) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 9))&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 10))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    UIDelegate.Dele cancel = translator.GetDelegate<UIDelegate.Dele>(L, 3);
				    bool closeAllOther = LuaAPI.lua_toboolean(L, 4);
				    int type = LuaAPI.xlua_tointeger(L, 5);
				    bool check = LuaAPI.lua_toboolean(L, 6);
				    UIDelegate.Dele clickOk = translator.GetDelegate<UIDelegate.Dele>(L, 7);
				    UIDelegate.Dele checkBoxEvent = translator.GetDelegate<UIDelegate.Dele>(L, 8);
				    string byTag = LuaAPI.lua_tostring(L, 9);
				    // isOutClickShut is the last value taken from Lua in the 10-argument form.
				    bool isOutClickShut = LuaAPI.lua_toboolean(L, 10);
					
					// With 10 arguments, openMask falls back to CloseWndType.None, the same value
					// every shorter form uses.
					UICommon.ShowMessageBox( messageInfo, ok, cancel, closeAllOther, type, check, clickOk, checkBoxEvent, byTag, isOutClickShut, CloseWndType.None, null );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 9&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<UIDelegate.Dele>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 6)&& translator.Assignable<UIDelegate.Dele>(L, 7)&& translator.Assignable<UIDelegate.Dele>(L, 8)&& (LuaAPI.lua_isnil(L, 9) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 9)))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    UIDelegate.Dele cancel = translator.GetDelegate<UIDelegate.Dele>(L, 3);
				    bool closeAllOther = LuaAPI.lua_toboolean(L, 4);
				    int type = LuaAPI.xlua_tointeger(L, 5);
				    bool check = LuaAPI.lua_toboolean(L, 6);
				    UIDelegate.Dele clickOk = translator.GetDelegate<UIDelegate.Dele>(L, 7);
				    UIDelegate.Dele checkBoxEvent = translator.GetDelegate<UIDelegate.Dele>(L, 8);
				    // byTag may be null here when Lua passes nil at position 9.
				    string byTag = LuaAPI.lua_tostring(L, 9);
					
					// From 9 arguments down, isOutClickShut is always true. Only the 10-, 11- and
					// 12-argument forms let Lua pass false for it.
					UICommon.ShowMessageBox( messageInfo, ok, cancel, closeAllOther, type, check, clickOk, checkBoxEvent, byTag, true, CloseWndType.None, null );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 8&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<UIDelegate.Dele>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 6)&& translator.Assignable<UIDelegate.Dele>(L, 7)&& translator.Assignable<UIDelegate.Dele>(L, 8))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    UIDelegate.Dele cancel = translator.GetDelegate<UIDelegate.Dele>(L, 3);
				    bool closeAllOther = LuaAPI.lua_toboolean(L, 4);
				    int type = LuaAPI.xlua_tointeger(L, 5);
				    bool check = LuaAPI.lua_toboolean(L, 6);
				    UIDelegate.Dele clickOk = translator.GetDelegate<UIDelegate.Dele>(L, 7);
				    // The check-box callback at position 8 is the last value read in the
				    // 8-argument form.
				    UIDelegate.Dele checkBoxEvent = translator.GetDelegate<UIDelegate.Dele>(L, 8);
					
					// From 8 arguments down, byTag is null rather than an empty string.
					UICommon.ShowMessageBox( messageInfo, ok, cancel, closeAllOther, type, check, clickOk, checkBoxEvent, null, true, CloseWndType.None, null );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 7&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<UIDelegate.Dele>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 6)&& translator.Assignable<UIDelegate.Dele>(L, 7))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    UIDelegate.Dele cancel = translator.GetDelegate<UIDelegate.Dele>(L, 3);
				    bool closeAllOther = LuaAPI.lua_toboolean(L, 4);
				    int type = LuaAPI.xlua_tointeger(L, 5);
				    bool check = LuaAPI.lua_toboolean(L, 6);
				    // clickOk at position 7 is the last value read in the 7-argument form.
				    UIDelegate.Dele clickOk = translator.GetDelegate<UIDelegate.Dele>(L, 7);
					
					// With 7 arguments, the check-box callback is null as well.
					UICommon.ShowMessageBox( messageInfo, ok, cancel, closeAllOther, type, check, clickOk, null, null, true, CloseWndType.None, null );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 6&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<UIDelegate.Dele>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 6))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    UIDelegate.Dele cancel = translator.GetDelegate<UIDelegate.Dele>(L, 3);
				    bool closeAllOther = LuaAPI.lua_toboolean(L, 4);
				    int type = LuaAPI.xlua_tointeger(L, 5);
				    // check at position 6 is the last value read, and a real boolean was required
				    // for it.
				    bool check = LuaAPI.lua_toboolean(L, 6);
					
					// With 6 arguments, every callback after cancel is null.
					UICommon.ShowMessageBox( messageInfo, ok, cancel, closeAllOther, type, check, null, null, null, true, CloseWndType.None, null );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 5&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<UIDelegate.Dele>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 5))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    UIDelegate.Dele cancel = translator.GetDelegate<UIDelegate.Dele>(L, 3);
				    bool closeAllOther = LuaAPI.lua_toboolean(L, 4);
				    // The type at position 5 is the last value read in the 5-argument form, and it
				    // had to be a real number.
				    int type = LuaAPI.xlua_tointeger(L, 5);
					
					// With 5 arguments, the check flag is false.
					UICommon.ShowMessageBox( messageInfo, ok, cancel, closeAllOther, type, false, null, null, null, true, CloseWndType.None, null );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 4&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<UIDelegate.Dele>(L, 3)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 4))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    UIDelegate.Dele cancel = translator.GetDelegate<UIDelegate.Dele>(L, 3);
				    // closeAllOther at position 4 is the last value read, and it had to be a real
				    // boolean.
				    bool closeAllOther = LuaAPI.lua_toboolean(L, 4);
					
					// With 4 arguments, the type falls back to 2, which is the same value the 3-
					// and 2-argument forms pass.
					UICommon.ShowMessageBox( messageInfo, ok, cancel, closeAllOther, 2, false, null, null, null, true, CloseWndType.None, null );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 3&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<UIDelegate.Dele>(L, 3))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    // Only the text, ok and cancel come from Lua in the 3-argument form.
				    UIDelegate.Dele cancel = translator.GetDelegate<UIDelegate.Dele>(L, 3);
					
					// With 3 arguments, closeAllOther is false, so no other window is closed by
					// this call.
					UICommon.ShowMessageBox( messageInfo, ok, cancel, false, 2, false, null, null, null, true, CloseWndType.None, null );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 2&& (LuaAPI.lua_isnil(L, 1) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 1))&& translator.Assignable<UIDelegate.Dele>(L, 2))
				{
				    string messageInfo = LuaAPI.lua_tostring(L, 1);
				    // Only the text and the ok callback come from Lua. ShowMessageBox("hi", f)
				    // therefore becomes ShowMessageBox("hi", f, null, false, 2, false, null, null,
				    // null, true, CloseWndType.None, null).
				    UIDelegate.Dele ok = translator.GetDelegate<UIDelegate.Dele>(L, 2);
					
					// With 2 arguments there is no cancel callback. A message with no callback at
					// all matches no form.
					UICommon.ShowMessageBox( messageInfo, ok, null, false, 2, false, null, null, null, true, CloseWndType.None, null );
                    
                    
                    
                    return 0;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            // This is reached for 0, 1 or more than 12 arguments, or when any position holds the
            // wrong Lua type for its form.
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.ShowMessageBox!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsOpenSystem_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// The system id is read as an integer, and a missing one reads as 0.
				int _id = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.IsOpenSystem( _id );
                    // The answer goes back as a Lua boolean.
                    LuaAPI.lua_pushboolean(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsOpenSystemByID_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// This matches IsOpenSystem: one integer in, one boolean out.
				int id = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.IsOpenSystemByID( id );
                    LuaAPI.lua_pushboolean(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CloseCustomWin_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
                
                {
                    
                    // No arguments are read and nothing is pushed.
                    UICommon.CloseCustomWin(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRankNameByRank_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A missing rank reads as 0.
				int _rank = LuaAPI.xlua_tointeger(L, 1);
                
                    // The rank name comes back as a string.
                    var gen_ret = UICommon.GetRankNameByRank( _rank );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetStarCount_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A missing level reads as 0.
				int _level = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetStarCount( _level );
                    // The star count goes back as a Lua integer.
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetRedOrGreenColor_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A missing argument passes false, and any value other than nil or false passes
				// true.
				bool _switch = LuaAPI.lua_toboolean(L, 1);
                
                    // The colour string chosen by UICommon from the flag comes back as a string.
                    var gen_ret = UICommon.GetRedOrGreenColor( _switch );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// LoadTopTitle takes 4 or 5 arguments. The title may be nil, and the second callback is
		/// optional.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadTopTitle_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count separates the two forms: five arguments include doSureEnd, and four leave
            // it out.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// A nil title reaches LoadTopTitle as null, not as an empty string.
				if (gen_param_count == 5&& translator.Assignable<BaseSubPanelComp>(L, 1)&& translator.Assignable<ETopType>(L, 2)&& (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3))&& translator.Assignable<UIEventListener.VoidDelegate>(L, 4)&& translator.Assignable<UIEventListener.VoidDelegate>(L, 5))
				{
				    BaseSubPanelComp _subPanelComp = (BaseSubPanelComp)translator.GetObject(L, 1, typeof(BaseSubPanelComp));
				    // ETopType is read through the translator.
				    ETopType _topTitleType;translator.Get(L, 2, out _topTitleType);
				    string _topTitle = LuaAPI.lua_tostring(L, 3);
				    // The back callback comes from GetDelegate, which wraps the Lua function so
				    // that UICommon can call it later.
				    UIEventListener.VoidDelegate _doOnBack = translator.GetDelegate<UIEventListener.VoidDelegate>(L, 4);
				    UIEventListener.VoidDelegate _doSureEnd = translator.GetDelegate<UIEventListener.VoidDelegate>(L, 5);
					
					    var gen_ret = UICommon.LoadTopTitle( _subPanelComp, _topTitleType, _topTitle, _doOnBack, _doSureEnd );
                        // The result goes back through the translator.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				if (gen_param_count == 4&& translator.Assignable<BaseSubPanelComp>(L, 1)&& translator.Assignable<ETopType>(L, 2)&& (LuaAPI.lua_isnil(L, 3) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 3))&& translator.Assignable<UIEventListener.VoidDelegate>(L, 4))
				{
				    BaseSubPanelComp _subPanelComp = (BaseSubPanelComp)translator.GetObject(L, 1, typeof(BaseSubPanelComp));
				    ETopType _topTitleType;translator.Get(L, 2, out _topTitleType);
				    string _topTitle = LuaAPI.lua_tostring(L, 3);
				    UIEventListener.VoidDelegate _doOnBack = translator.GetDelegate<UIEventListener.VoidDelegate>(L, 4);
					
					    // The cast fixes which LoadTopTitle overload receives the null doSureEnd
					    // callback.
					    var gen_ret = UICommon.LoadTopTitle( _subPanelComp, _topTitleType, _topTitle, _doOnBack, (UIEventListener.VoidDelegate)null );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.LoadTopTitle!");
        }
        
		/// <summary>
		/// LoadTopTitleBySpecifyTrans takes 5 or 6 arguments. The title may be nil, and the second
		/// callback is optional.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadTopTitleBySpecifyTrans_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count separates the forms: six arguments include doSureEnd, and five leave it
            // out.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				if (gen_param_count == 6&& translator.Assignable<UnityEngine.Transform>(L, 1)&& translator.Assignable<ViewController>(L, 2)&& translator.Assignable<ETopType>(L, 3)&& (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4))&& translator.Assignable<UIEventListener.VoidDelegate>(L, 5)&& translator.Assignable<UIEventListener.VoidDelegate>(L, 6))
				{
				    // The Transform and the ViewController are converted in the order they were
				    // tested above.
				    UnityEngine.Transform _transform = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
				    ViewController _viewController = (ViewController)translator.GetObject(L, 2, typeof(ViewController));
				    ETopType _topTitleType;translator.Get(L, 3, out _topTitleType);
				    string _topTitle = LuaAPI.lua_tostring(L, 4);
				    UIEventListener.VoidDelegate _doOnBack = translator.GetDelegate<UIEventListener.VoidDelegate>(L, 5);
				    UIEventListener.VoidDelegate _doSureEnd = translator.GetDelegate<UIEventListener.VoidDelegate>(L, 6);
					
					    var gen_ret = UICommon.LoadTopTitleBySpecifyTrans( _transform, _viewController, _topTitleType, _topTitle, _doOnBack, _doSureEnd );
                        // The result goes back through the translator, as in LoadTopTitle.
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				if (gen_param_count == 5&& translator.Assignable<UnityEngine.Transform>(L, 1)&& translator.Assignable<ViewController>(L, 2)&& translator.Assignable<ETopType>(L, 3)&& (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4))&& translator.Assignable<UIEventListener.VoidDelegate>(L, 5))
				{
				    UnityEngine.Transform _transform = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
				    ViewController _viewController = (ViewController)translator.GetObject(L, 2, typeof(ViewController));
				    ETopType _topTitleType;translator.Get(L, 3, out _topTitleType);
				    string _topTitle = LuaAPI.lua_tostring(L, 4);
				    UIEventListener.VoidDelegate _doOnBack = translator.GetDelegate<UIEventListener.VoidDelegate>(L, 5);
					
					    // Without a sixth argument, the doSureEnd callback is null.
					    var gen_ret = UICommon.LoadTopTitleBySpecifyTrans( _transform, _viewController, _topTitleType, _topTitle, _doOnBack, null );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.LoadTopTitleBySpecifyTrans!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetTopTitle_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The title GameObject is converted with no type check, and the title text may be
				// nil.
				UnityEngine.GameObject _txtTopTitle = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				string _topTitle = LuaAPI.lua_tostring(L, 2);
                
                // Nothing is pushed, so the call returns no results.
                UICommon.SetTopTitle( _txtTopTitle, _topTitle );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowDominateFightEffect_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
                
                {
                    
                    // No arguments are read and nothing is pushed.
                    UICommon.ShowDominateFightEffect(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SwitchWnd_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The view controller is an ordinary first argument, because SwitchWnd is static
				// and there is no receiver object on the Lua side.
				ViewController _this = (ViewController)translator.GetObject(L, 1, typeof(ViewController));
				// The id is read as a string, and a nil id reaches SwitchWnd as null.
				string _id = LuaAPI.lua_tostring(L, 2);
                
                UICommon.SwitchWnd( _this, _id );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_LoadFightEffect_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// Both ids are read as integers. A missing one reads as 0.
				int _id = LuaAPI.xlua_tointeger(L, 1);
				int _weaponId = LuaAPI.xlua_tointeger(L, 2);
                
                // Nothing is pushed, so the call returns no results.
                UICommon.LoadFightEffect( _id, _weaponId );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetTextLength_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A nil argument reaches GetTextLength as null, and a number arrives as its text
				// form.
				string str = LuaAPI.lua_tostring(L, 1);
                
                    var gen_ret = UICommon.GetTextLength( str );
                    // The length goes back as a Lua integer.
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_InitWordsForCheck_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
                
                {
                    
                    // No arguments are read and nothing is pushed.
                    UICommon.InitWordsForCheck(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetMixStringLength_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A nil argument reaches GetMixStringLength as null, and a number arrives as its
				// text form.
				string str = LuaAPI.lua_tostring(L, 1);
                
                    var gen_ret = UICommon.GetMixStringLength( str );
                    // The length goes back as a Lua integer, as in GetTextLength.
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetShowTime_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// leftTime is read as 64-bit, so large durations are not cut to int before
				// GetShowTime sees them.
				long leftTime = LuaAPI.lua_toint64(L, 1);
                
                    var gen_ret = UICommon.GetShowTime( leftTime );
                    // The time text comes back as a string.
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetResValueLab_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				UILabel _label = (UILabel)translator.GetObject(L, 1, typeof(UILabel));
				// The type is read as an integer. A missing type reads as 0.
				int _type = LuaAPI.xlua_tointeger(L, 2);
                
                // Nothing is pushed back to Lua.
                UICommon.SetResValueLab( _label, _type );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetResValueIcon_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// The resource type is read as an integer, and the icon name comes back as a
				// string.
				int _type = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetResValueIcon( _type );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetResValue_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// The resource type is read as an integer, and a missing one reads as 0.
				int _type = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetResValue( _type );
                    // The long result is pushed as a 64-bit value, so amounts beyond int range
                    // keep their size on the way back to Lua.
                    LuaAPI.lua_pushint64(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetResValueNotEnoughStr_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// This follows the same pattern as GetResValueIcon: one integer in, one string
				// out.
				int _type = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.GetResValueNotEnoughStr( _type );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// SetPrefabEffectRenderQueue takes a GameObject and a UIPanel, optionally followed by a
		/// render queue number.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetPrefabEffectRenderQueue_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count picks the form: two arguments call the two-parameter overload, and three
            // add a render queue.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				if (gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& translator.Assignable<UIPanel>(L, 2))
				{
				    UnityEngine.GameObject _object = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				    UIPanel _uiPanel = (UIPanel)translator.GetObject(L, 2, typeof(UIPanel));
					
					// The 2-argument form calls the two-parameter SetPrefabEffectRenderQueue
					// overload. Any default render queue is chosen inside UICommon, not here.
					UICommon.SetPrefabEffectRenderQueue( _object, _uiPanel );
                    
                    
                    
                    return 0;
				}
				// The third argument must be a real Lua number. A numeric string matches no form.
				if (gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& translator.Assignable<UIPanel>(L, 2)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3))
				{
				    UnityEngine.GameObject _object = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				    UIPanel _uiPanel = (UIPanel)translator.GetObject(L, 2, typeof(UIPanel));
				    // The render queue is read as an integer after the number test.
				    int _renderQueue = LuaAPI.xlua_tointeger(L, 3);
					
					UICommon.SetPrefabEffectRenderQueue( _object, _uiPanel, _renderQueue );
                    
                    
                    
                    return 0;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.SetPrefabEffectRenderQueue!");
        }
        
		/// <summary>
		/// SetLabEffectByType takes a UILabel, optionally followed by a LabType.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetLabEffectByType_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count picks the form: two arguments pass a LabType, and one uses LabType.None.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				if (gen_param_count == 2&& translator.Assignable<UILabel>(L, 1)&& translator.Assignable<LabType>(L, 2))
				{
				    UILabel lab = (UILabel)translator.GetObject(L, 1, typeof(UILabel));
				    // LabType is read through the translator.
				    LabType type;translator.Get(L, 2, out type);
					
					UICommon.SetLabEffectByType( lab, type );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 1&& translator.Assignable<UILabel>(L, 1))
				{
				    UILabel lab = (UILabel)translator.GetObject(L, 1, typeof(UILabel));
					
					// Without a type, LabType.None is passed. SetLabelEffectNewVer below uses the
					// same fallback.
					UICommon.SetLabEffectByType( lab, LabType.None );
                    
                    
                    
                    return 0;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.SetLabEffectByType!");
        }
        
		/// <summary>
		/// SetLabelEffectNewVer takes the same arguments as SetLabEffectByType and applies the same
		/// LabType.None fallback.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetLabelEffectNewVer_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// These are the same two forms as in SetLabEffectByType, tested in the same order.
				if (gen_param_count == 2&& translator.Assignable<UILabel>(L, 1)&& translator.Assignable<LabType>(L, 2))
				{
				    UILabel lab = (UILabel)translator.GetObject(L, 1, typeof(UILabel));
				    LabType type;translator.Get(L, 2, out type);
					
					UICommon.SetLabelEffectNewVer( lab, type );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 1&& translator.Assignable<UILabel>(L, 1))
				{
				    UILabel lab = (UILabel)translator.GetObject(L, 1, typeof(UILabel));
					
					UICommon.SetLabelEffectNewVer( lab, LabType.None );
                    
                    
                    
                    return 0;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.SetLabelEffectNewVer!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetTextBySpecifyColor_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				string _text = LuaAPI.lua_tostring(L, 1);
				// Both text and colour are read as strings. A nil in either position arrives as
				// null.
				string _colorStr = LuaAPI.lua_tostring(L, 2);
                
                    // The coloured text comes back as a string.
                    var gen_ret = UICommon.GetTextBySpecifyColor( _text, _colorStr );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// DestroyChildren takes a GameObject, optionally followed by an immediate flag.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_DestroyChildren_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count picks the form, and the one-argument form uses the false default.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				if (gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 2))
				{
				    UnityEngine.GameObject parent = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				    // The flag must be a real boolean. A call with a nil second argument matches
				    // neither form and raises the error at the end.
				    bool immediate = LuaAPI.lua_toboolean(L, 2);
					
					UICommon.DestroyChildren( parent, immediate );
                    
                    
                    
                    return 0;
				}
				// Only the parent GameObject is checked in the one-argument form.
				if (gen_param_count == 1&& translator.Assignable<UnityEngine.GameObject>(L, 1))
				{
				    UnityEngine.GameObject parent = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
					
					// Without the flag, immediate is false.
					UICommon.DestroyChildren( parent, false );
                    
                    
                    
                    return 0;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.DestroyChildren!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ConvertVIPText_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
				
				// A nil VIP text arrives as null. The converted text comes back as a string.
				string _vipText = LuaAPI.lua_tostring(L, 1);
                
                    var gen_ret = UICommon.ConvertVIPText( _vipText );
                    LuaAPI.lua_pushstring(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_OpenWaitingWnd_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count is read once and compared in each form, from four arguments down to none.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// OpenWaitingWnd takes 0 to 4 arguments, longest form first. Whenever a wait time
				// is given, it must be a real Lua number.
				if (gen_param_count == 4&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<eWaitingWndStyleType>(L, 3)&& (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)))
				{
				    // The double from Lua is narrowed to float, keeping about 7 significant
				    // digits, so 0.1 is stored as about 0.1000000015.
				    float _waitTime = (float)LuaAPI.lua_tonumber(L, 1);
				    // The callback comes from GetDelegate, so a Lua function passed here can be
				    // called by UICommon later.
				    UIDelegate.Dele _dele = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    // The style enum is read through the translator.
				    eWaitingWndStyleType _styleType;translator.Get(L, 3, out _styleType);
				    string _txtTips = LuaAPI.lua_tostring(L, 4);
					
					UICommon.OpenWaitingWnd( _waitTime, _dele, _styleType, _txtTips );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 3&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)&& translator.Assignable<UIDelegate.Dele>(L, 2)&& translator.Assignable<eWaitingWndStyleType>(L, 3))
				{
				    float _waitTime = (float)LuaAPI.lua_tonumber(L, 1);
				    UIDelegate.Dele _dele = translator.GetDelegate<UIDelegate.Dele>(L, 2);
				    eWaitingWndStyleType _styleType;translator.Get(L, 3, out _styleType);
					
					// Without tips text, the window gets an empty string, whereas an explicit nil
					// in the 4-argument form passes null.
					UICommon.OpenWaitingWnd( _waitTime, _dele, _styleType, string.Empty );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 2&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1)&& translator.Assignable<UIDelegate.Dele>(L, 2))
				{
				    float _waitTime = (float)LuaAPI.lua_tonumber(L, 1);
				    UIDelegate.Dele _dele = translator.GetDelegate<UIDelegate.Dele>(L, 2);
					
					// Without a style, the window uses ShowIconWithWaitTime and an empty tips
					// string.
					UICommon.OpenWaitingWnd( _waitTime, _dele, eWaitingWndStyleType.ShowIconWithWaitTime, string.Empty );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 1&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 1))
				{
				    float _waitTime = (float)LuaAPI.lua_tonumber(L, 1);
					
					// With only a wait time there is no callback.
					UICommon.OpenWaitingWnd( _waitTime, null, eWaitingWndStyleType.ShowIconWithWaitTime, string.Empty );
                    
                    
                    
                    return 0;
				}
				// Zero arguments is the only case in which no wait time is read from Lua.
				if (gen_param_count == 0)
				{
					
					// With no arguments at all, the wait time is 0 and there is no callback.
					UICommon.OpenWaitingWnd( 0F, null, eWaitingWndStyleType.ShowIconWithWaitTime, string.Empty );
                    
                    
                    
                    return 0;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.OpenWaitingWnd!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_IsOpenForWaitingWnd_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
                
                {
                    
                        // The answer goes back as a Lua boolean.
                        var gen_ret = UICommon.IsOpenForWaitingWnd(  );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CloseWaitingWnd_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
                
                {
                    
                    // No arguments are read and nothing is pushed.
                    UICommon.CloseWaitingWnd(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_QueryUIShowModeResType_xlua_st_(RealStatePtr L)
        {
		    // The translator is needed only to push the result with PushResType.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// A nil uri reaches QueryUIShowModeResType as null.
				string _uri = LuaAPI.lua_tostring(L, 1);
                
                    var gen_ret = UICommon.QueryUIShowModeResType( _uri );
                    // The result goes through PushResType, the same pusher the UIShowModeResType
                    // getter uses.
                    translator.PushResType(L, gen_ret);
                    
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetTextByLaBa_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The index is read as an integer. A missing argument reads as 0.
				UnityEngine.GameObject _txt = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				int _index = LuaAPI.xlua_tointeger(L, 2);
                
                // Nothing is pushed back to Lua.
                UICommon.SetTextByLaBa( _txt, _index );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// SetFormatCenterPictureText takes a GameObject and a template, optionally followed by a
		/// value and a unit.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetFormatCenterPictureText_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            // The count picks the form: four arguments pass a unit, three leave it out, and two
            // leave out both the value and the unit.
            int gen_param_count = LuaAPI.lua_gettop(L);
            
            try {
                
				// The template and the unit may be nil, and they reach the method as null.
				if (gen_param_count == 4&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3)&& (LuaAPI.lua_isnil(L, 4) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 4)))
				{
				    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				    string templateText = LuaAPI.lua_tostring(L, 2);
				    // The value is narrowed from double to float. A value of 0.5 arrives exactly,
				    // while 1e40, which is beyond float range, becomes positive infinity.
				    float value = (float)LuaAPI.lua_tonumber(L, 3);
				    string unit = LuaAPI.lua_tostring(L, 4);
					
					UICommon.SetFormatCenterPictureText( go, templateText, value, unit );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 3&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2))&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 3))
				{
				    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				    string templateText = LuaAPI.lua_tostring(L, 2);
				    float value = (float)LuaAPI.lua_tonumber(L, 3);
					
					// Without a unit, the method gets an empty string, while an explicit nil in
					// the 4-argument form gives null.
					UICommon.SetFormatCenterPictureText( go, templateText, value, string.Empty );
                    
                    
                    
                    return 0;
				}
				if (gen_param_count == 2&& translator.Assignable<UnityEngine.GameObject>(L, 1)&& (LuaAPI.lua_isnil(L, 2) || LuaTypes.LUA_TSTRING == LuaAPI.lua_type(L, 2)))
				{
				    UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				    string templateText = LuaAPI.lua_tostring(L, 2);
					
					// Without a value or a unit, the method gets 0 and an empty string.
					UICommon.SetFormatCenterPictureText( go, templateText, 0F, string.Empty );
                    
                    
                    
                    return 0;
				}
				
			    
			} catch(System.Exception gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
			}
            return LuaAPI.luaL_error(L, "invalid arguments to UICommon.SetFormatCenterPictureText!");
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_SetItemEvoToken_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				// Both numbers are read as integers. A missing one reads as 0 rather than raising
				// an error.
				int color = LuaAPI.xlua_tointeger(L, 2);
				int token = LuaAPI.xlua_tointeger(L, 3);
                
                // The order is GameObject, color, token. Nothing is pushed back.
                UICommon.SetItemEvoToken( go, color, token );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ConvertInt32_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The input is read as an int, and whatever object ConvertInt32 returns is handed
				// back through the translator.
				int _data = LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.ConvertInt32( _data );
                    translator.Push(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ConvertInt8_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The narrowing cast is unchecked, so only the low 8 bits survive: 127 stays 127,
				// 128 becomes -128, 200 becomes -56 and 256 becomes 0. Lua callers must keep the
				// value within -128..127 for ConvertInt8 to receive the number they passed.
				sbyte _type = (sbyte)LuaAPI.xlua_tointeger(L, 1);
                
                    var gen_ret = UICommon.ConvertInt8( _type );
                    translator.Push(L, gen_ret);
                
                
                
                return 1;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ConvertInscriptionAttr_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
                {
                    // InscriptionAttr is converted through the translator before the call. Lua
                    // receives whatever ConvertInscriptionAttr returns, not the converted
                    // argument.
                    InscriptionAttr _inscriptionAttr;translator.Get(L, 1, out _inscriptionAttr);
                    
                        var gen_ret = UICommon.ConvertInscriptionAttr( _inscriptionAttr );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		/// <summary>
		/// GetItemValueInfo returns several results instead of writing into its Lua arguments,
		/// because out parameters cannot reach Lua any other way.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetItemValueInfo_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// templeteData comes from position 1 with no Assignable test.
				UIItemTempleteData templeteData = (UIItemTempleteData)translator.GetObject(L, 1, typeof(UIItemTempleteData));
				// The portrait Transform comes from position 2, also without a type test.
				UnityEngine.Transform portrait = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
				// These three locals receive the out values. They need no starting value, because
				// the out parameters must set them.
				string name;
				int level;
				string rank;
                
                // The out values come back to Lua as three results: name, level and rank, in that
                // order. Lua passes only templeteData and portrait.
                UICommon.GetItemValueInfo( templeteData, portrait, out name, out level, out rank );
                LuaAPI.lua_pushstring(L, name);
                LuaAPI.xlua_pushinteger(L, level);
                LuaAPI.lua_pushstring(L, rank);
                
                
                
                // The return value is 3 because there are three pushes above. Lua receives exactly
                // these values, in push order.
                return 3;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_CopyUITexture_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				// The copy target is argument 1 and the source is argument 2. Swapping them in Lua
				// copies in the opposite direction.
				UnityEngine.GameObject copyObj = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
				UnityEngine.GameObject sourceObj = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
                
                // Nothing is pushed, so Lua gets no result.
                UICommon.CopyUITexture( copyObj, sourceObj );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_ShowModelEffect_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				UnityEngine.GameObject _go = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                
                // The GameObject is converted with no type check, and nothing is pushed.
                UICommon.ShowModelEffect( _go );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_HideModelEffect_xlua_st_(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
            try {
                
				
				UnityEngine.GameObject _go = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                
                // This has the same layout as ShowModelEffect, calling HideModelEffect instead.
                UICommon.HideModelEffect( _go );
                
                
                
                return 0;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
		[MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _m_GetFightPower_xlua_st_(RealStatePtr L)
        {
            
            
            try {
                
                
                {
                    
                        // No arguments are read, and the int result goes back as a Lua integer.
                        var gen_ret = UICommon.GetFightPower(  );
                        LuaAPI.xlua_pushinteger(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// Getters run on every access from Lua. Unlike the objects registered once above, Lua
        /// always sees the current value of the static.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_UIShowModeResType(RealStatePtr L)
        {
		    // The translator is needed only for PushResType.
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // The ResType value goes through the translator's dedicated PushResType call, the
                // same one QueryUIShowModeResType uses for its result.
                translator.PushResType(L, UICommon.UIShowModeResType);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // The return sits after the try, so it runs only when the push succeeded. A failed
            // push returns through luaL_error instead.
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_AnimationIsEnd(RealStatePtr L)
        {
            try {
                // The bool static is pushed as a Lua boolean.
                LuaAPI.lua_pushboolean(L, UICommon.AnimationIsEnd);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_White(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // Color values go through PushUnityEngineColor rather than the general Push.
                translator.PushUnityEngineColor(L, UICommon.White);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Grey(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                translator.PushUnityEngineColor(L, UICommon.Grey);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Red(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                translator.PushUnityEngineColor(L, UICommon.Red);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Gold(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                translator.PushUnityEngineColor(L, UICommon.Gold);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Green(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                translator.PushUnityEngineColor(L, UICommon.Green);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_Brown(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                translator.PushUnityEngineColor(L, UICommon.Brown);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_WhiteStr(RealStatePtr L)
        {
            try {
                // The string static is pushed as it stands, and a null value reaches Lua as nil.
                LuaAPI.lua_pushstring(L, UICommon.WhiteStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_RedStr(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushstring(L, UICommon.RedStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GreenStr(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushstring(L, UICommon.GreenStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BlueStr(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushstring(L, UICommon.BlueStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GoldStr(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushstring(L, UICommon.GoldStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_BrownStr(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushstring(L, UICommon.BrownStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_LightBrownStr(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushstring(L, UICommon.LightBrownStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_DeepBrownStr(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushstring(L, UICommon.DeepBrownStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_SuperDeepBrownStr(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushstring(L, UICommon.SuperDeepBrownStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_GreyStr(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushstring(L, UICommon.GreyStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_OrangeStr(RealStatePtr L)
        {
            try {
                LuaAPI.lua_pushstring(L, UICommon.OrangeStr);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters return 0 because an assignment gives Lua no result. The value to store is always
        /// at position 1.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_AnimationIsEnd(RealStatePtr L)
        {
            try {
                // Lua truthiness applies here. Only nil and false store false, while 0 and the
                // empty string store true.
                UICommon.AnimationIsEnd = LuaAPI.lua_toboolean(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_White(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                // The Lua value is converted to a UnityEngine.Color before the static is replaced,
                // so the old colour stays in place if the conversion throws.
                UnityEngine.Color gen_value;translator.Get(L, 1, out gen_value);
				// The assignment happens only after Get has returned, so a conversion that throws
				// never reaches this line.
				UICommon.White = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Grey(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UnityEngine.Color gen_value;translator.Get(L, 1, out gen_value);
				UICommon.Grey = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Red(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UnityEngine.Color gen_value;translator.Get(L, 1, out gen_value);
				UICommon.Red = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Gold(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UnityEngine.Color gen_value;translator.Get(L, 1, out gen_value);
				UICommon.Gold = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Green(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UnityEngine.Color gen_value;translator.Get(L, 1, out gen_value);
				UICommon.Green = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_Brown(RealStatePtr L)
        {
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                UnityEngine.Color gen_value;translator.Get(L, 1, out gen_value);
				UICommon.Brown = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_WhiteStr(RealStatePtr L)
        {
            try {
                // Assigning nil stores null in WhiteStr. The other string setters below behave the
                // same way.
                UICommon.WhiteStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_RedStr(RealStatePtr L)
        {
            try {
                // This follows the same pattern as WhiteStr: nil stores null, and a number stores
                // its text.
                UICommon.RedStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GreenStr(RealStatePtr L)
        {
            try {
                UICommon.GreenStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BlueStr(RealStatePtr L)
        {
            try {
                UICommon.BlueStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GoldStr(RealStatePtr L)
        {
            try {
                UICommon.GoldStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_BrownStr(RealStatePtr L)
        {
            try {
                UICommon.BrownStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_LightBrownStr(RealStatePtr L)
        {
            try {
                UICommon.LightBrownStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_DeepBrownStr(RealStatePtr L)
        {
            try {
                UICommon.DeepBrownStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_SuperDeepBrownStr(RealStatePtr L)
        {
            try {
                UICommon.SuperDeepBrownStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_GreyStr(RealStatePtr L)
        {
            try {
                UICommon.GreyStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_OrangeStr(RealStatePtr L)
        {
            try {
                UICommon.OrangeStr = LuaAPI.lua_tostring(L, 1);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
		
		
		
		
    }
}
