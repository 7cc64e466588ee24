/*
 * Exposes SkyMonsterModel to xLua scripts. __Register fills the Lua-side tables for the type with
 * 47 instance methods, 25 property getters, 16 property setters, two class fields and a
 * constructor, and binds each one to a static callback in this class. Every callback follows the
 * same path: find the ObjectTranslator for the Lua state, take the target model from stack slot 1,
 * convert the remaining slots to C# values, call the model member, push any result, and return how
 * many values it left on the stack. When argument conversion or the model call throws, the
 * exception is caught and reported to Lua as an error whose message starts with "c# exception:".
 * The callbacks keep no state of their own, so all shared state lives in the model instance, and
 * __Register must run for a Lua state before scripts there use these members.
 */
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only the registration routine and static callbacks. The empty instance constructor
    /// does nothing, and no callback reads instance state of this class.
    /// </summary>
    public class SkyMonsterModelWrap 
    {
        public SkyMonsterModelWrap()
        {
        }
    
        /// <summary>
        /// Runs once per Lua state. Instance members are registered between BeginObjectRegister and
        /// EndObjectRegister, and class-level members between BeginClassRegister and
        /// EndClassRegister, so a new instance member belongs in the first section and a new class
        /// field in the second.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
        	// The translator maps Lua references to C# objects for this particular state L. Every
        	// static callback repeats this lookup because it receives nothing but L.
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 47, 25 and 16 equal the method, getter and setter registrations that
            // follow, and the leading 0 is the metamethod count, which is zero because none are
            // registered. Adding or removing a registration means changing the matching count in
            // this call.
            Utils.BeginObjectRegister(typeof(SkyMonsterModel), L, translator, 0, 47, 25, 16, -1);
            
            // Each METHOD_IDX entry maps a Lua-visible name to its callback, so a script call such
            // as model:Clear() reaches _m_Clear. The string is what scripts look up, so renaming a
            // model method means updating both the string and the callback.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Clear", _m_Clear);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ClearTeamData", _m_ClearTeamData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsOfflineByPlayerID", _m_IsOfflineByPlayerID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTelvarelLiNum", _m_GetTelvarelLiNum);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "HasRankScoreReward", _m_HasRankScoreReward);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRemainNum", _m_GetRemainNum);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetScoreRewardDataList", _m_GetScoreRewardDataList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBossInfo", _m_GetBossInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetTrueBossInfo", _m_GetTrueBossInfo);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsLimitMatching", _m_IsLimitMatching);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckConditionState", _m_CheckConditionState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReqStartGVEMatch", _m_ReqStartGVEMatch);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReqBuyGVECount", _m_ReqBuyGVECount);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMaxMapCount", _m_GetMaxMapCount);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetMaxUIBossCount", _m_GetMaxUIBossCount);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetHelpTextID", _m_GetHelpTextID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBossID", _m_GetBossID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRewardIDList", _m_GetRewardIDList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetGateInfoDataByType", _m_GetGateInfoDataByType);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckShangZhenHeroForSelf", _m_CheckShangZhenHeroForSelf);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CheckShangZhenHeroForOther", _m_CheckShangZhenHeroForOther);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoomMemberClientForSelf", _m_GetRoomMemberClientForSelf);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoomMemberClientForOthers", _m_GetRoomMemberClientForOthers);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRollRewardData", _m_GetRollRewardData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetRoomMemberClientByPlayerID", _m_GetRoomMemberClientByPlayerID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCommandData", _m_GetCommandData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ReqGroupBattleFlag", _m_ReqGroupBattleFlag);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetCaptain", _m_GetCaptain);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsCaptain", _m_IsCaptain);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "IsLocalPlayer", _m_IsLocalPlayer);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetBoxDisplayString", _m_GetBoxDisplayString);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateFriendStateList", _m_UpdateFriendStateList);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetFriendStateByPlayerID", _m_GetFriendStateByPlayerID);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnQuitGroup", _m_OnQuitGroup);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGetFriendState", _m_OnGetFriendState);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGroupDetail", _m_OnGroupDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateListMemberData", _m_UpdateListMemberData);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnWaitMatchRoom", _m_OnWaitMatchRoom);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomDetail", _m_OnRoomDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomMemberChange", _m_OnRoomMemberChange);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRoomError", _m_OnRoomError);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnRollDetail", _m_OnRollDetail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGroupBattleFlag", _m_OnGroupBattleFlag);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnAoyiPoint", _m_OnAoyiPoint);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "QucikMatching", _m_QucikMatching);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "WorldInviteCallback", _m_WorldInviteCallback);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CanMatchingSkyMonster", _m_CanMatchingSkyMonster);
            
			
			// GETTER_IDX entries serve reads such as model.BuyCount. The ten names from
			// bNetWorkState to FriendList have no matching setter, so scripts can read them but
			// cannot assign them.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "bNetWorkState", _g_get_bNetWorkState);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "VipMaxNum", _g_get_VipMaxNum);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "VipBuyResultItem", _g_get_VipBuyResultItem);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "UseNumMax", _g_get_UseNumMax);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BuyCount", _g_get_BuyCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RecoverPerValue", _g_get_RecoverPerValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RecoverAllValue", _g_get_RecoverAllValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "BuyCost", _g_get_BuyCost);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MaxLimitValue", _g_get_MaxLimitValue);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "FriendList", _g_get_FriendList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bQuickMatch", _g_get_bQuickMatch);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "WaitMatchRoomSecond", _g_get_WaitMatchRoomSecond);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RoomDetailInfo", _g_get_RoomDetailInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "GroupDetailInfo", _g_get_GroupDetailInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MemberStateList", _g_get_MemberStateList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "AutoReadyTime", _g_get_AutoReadyTime);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "RollDetailInfo", _g_get_RollDetailInfo);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bOpenResult", _g_get_bOpenResult);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bIsOut", _g_get_bIsOut);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bIsSingle", _g_get_bIsSingle);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "iCaptainFlag", _g_get_iCaptainFlag);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "bBuyTelvarelLi", _g_get_bBuyTelvarelLi);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "lCaptainPlayerID", _g_get_lCaptainPlayerID);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "MemberPlayerIDList", _g_get_MemberPlayerIDList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "data", _g_get_data);
            
			// Offline has a setter but no getter, so scripts can assign model.Offline but cannot
			// read it back through this binding. The other fifteen setters pair with the last
			// fifteen getters, from bQuickMatch to data.
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "Offline", _s_set_Offline);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bQuickMatch", _s_set_bQuickMatch);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "WaitMatchRoomSecond", _s_set_WaitMatchRoomSecond);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RoomDetailInfo", _s_set_RoomDetailInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "GroupDetailInfo", _s_set_GroupDetailInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MemberStateList", _s_set_MemberStateList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "AutoReadyTime", _s_set_AutoReadyTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "RollDetailInfo", _s_set_RollDetailInfo);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bOpenResult", _s_set_bOpenResult);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bIsOut", _s_set_bIsOut);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bIsSingle", _s_set_bIsSingle);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "iCaptainFlag", _s_set_iCaptainFlag);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "bBuyTelvarelLi", _s_set_bBuyTelvarelLi);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "lCaptainPlayerID", _s_set_lCaptainPlayerID);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "MemberPlayerIDList", _s_set_MemberPlayerIDList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "data", _s_set_data);
            
			// Closes the instance section. The null arguments mean that no custom indexers, no
			// base type and no array accessors are supplied.
			Utils.EndObjectRegister(typeof(SkyMonsterModel), L, translator, null, null,
			    null, null, null);

		    // The 2 is the number of class fields registered before EndClassRegister, namely
		    // LinkFlag and UnderlyingSystemType, and the two zeros mean there are no static
		    // getters or setters. __CreateInstance becomes the function that runs when a script
		    // calls SkyMonsterModel(...).
		    Utils.BeginClassRegister(typeof(SkyMonsterModel), L, __CreateInstance, 2, 0, 0);
			// LinkFlag is a fixed string stored on the class table, so scripts read it as
			// SkyMonsterModel.LinkFlag without needing an instance.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LinkFlag", "[SkyMonster]");
			// UnderlyingSystemType gives scripts the System.Type object for the model, pushed
			// through the translator like any other C# object.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(SkyMonsterModel));
			
			
			Utils.EndClassRegister(typeof(SkyMonsterModel), L, translator);
        }

        /// <summary>
        /// The attribute marks the static method as a native callback. Ahead-of-time builds such as
        /// IL2CPP need this before a managed method can be handed to the Lua C library as a
        /// function pointer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
			try {
			    // A stack of exactly one value means the call carried no constructor arguments
			    // beyond the value in slot 1. SkyMonsterModel() in Lua therefore creates a model,
			    // while SkyMonsterModel(5) leaves a top of 2 and falls through to the
			    // invalid-arguments error.
			    if(LuaAPI.lua_gettop(L) == 1)
			    {
			        SkyMonsterModel __cl_gen_ret = new SkyMonsterModel();
			        // The new object is pushed through the translator, and returning 1 tells Lua
			        // that exactly one result is waiting on the stack.
			        translator.Push(L, __cl_gen_ret);
			        return 1;
			    }
			} 
            catch (System.Exception __gen_e) {
                // An exception thrown by the model constructor lands here and is reported to Lua
                // with the exception's full text after the "c# exception:" prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            } 
            // Reached for any stack size other than one, so any extra constructor arguments are
            // rejected rather than ignored.
            return LuaAPI.luaL_error(L, "invalid arguments to SkyMonsterModel constructor!");
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Lua form: model:Clear(). Only slot 1 is read, so any extra arguments are ignored rather
        /// than rejected.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Clear(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // FastGetCSObj returns the C# object behind the Lua value in slot 1. The colon syntax
            // in the Lua call is what places the model in that slot, so a dot call such as
            // model.Clear() passes no target there.
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    __cl_gen_to_be_invoked.Clear(  );
                    
                    
                    
                    // Returning 0 tells Lua the call produced no results, so model:Clear()
                    // evaluates to nothing in the script.
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                // The catch wraps the model call, so an exception inside Clear becomes a Lua error
                // carrying the exception text instead of escaping into the Lua runtime.
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same shape as Clear: model:ClearTeamData() takes no arguments, ignores any extras and
        /// returns nothing to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ClearTeamData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    __cl_gen_to_be_invoked.ClearTeamData(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:IsOfflineByPlayerID(playerId). It returns one boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsOfflineByPlayerID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // The player ID is read with lua_toint64 as a 64-bit integer, so IDs beyond
                    // the 32-bit range keep all their bits on the way from Lua.
                    System.Int64 _playerId = LuaAPI.lua_toint64(L, 2);
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.IsOfflineByPlayerID( _playerId );
                        // The C# bool becomes a Lua boolean, so scripts receive true or false
                        // rather than 1 or 0.
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// GetTelvarelLiNum returns a bool on the C# side. That bool, not a number, is what reaches
        /// Lua, so scripts must treat the result as true or false.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetTelvarelLiNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.GetTelvarelLiNum(  );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes only the model and pushes the bool result of HasRankScoreReward as a Lua boolean.
        /// Any extra arguments are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_HasRankScoreReward(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.HasRankScoreReward(  );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:GetRemainNum(). It takes no arguments and returns one integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRemainNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                        int __cl_gen_ret = __cl_gen_to_be_invoked.GetRemainNum(  );
                        // xlua_pushinteger pushes the C# int as a Lua integer. On Lua 5.3 and
                        // later, a value such as 3 therefore arrives as 3 rather than 3.0.
                        LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// The only method here with two accepted argument shapes. It checks the stack before
        /// converting anything, and every other shape ends in the invalid-arguments error.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetScoreRewardDataList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            // The stack top counts the model in slot 1, so a call with one script argument gives a
            // count of 2.
            int __gen_param_count = LuaAPI.lua_gettop(L);
            try {
                // Two values with a number in slot 2 select the explicit score.
                // model:GetScoreRewardDataList(150) gives a top of 2 and LUA_TNUMBER in slot 2, so
                // 150 is passed on. A numeric string such as "150" has string type and fails this
                // test.
                if(__gen_param_count == 2&& (LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER))
                {
                    // The type check above guarantees that slot 2 holds a number before
                    // xlua_tointeger converts it to a C# int.
                    int _score = LuaAPI.xlua_tointeger(L, 2);
                    
                        System.Collections.Generic.List<ScoreRewardData> __cl_gen_ret = __cl_gen_to_be_invoked.GetScoreRewardDataList( _score );
                        // The List<ScoreRewardData> goes back through the translator as a C#
                        // object, and one result is reported to Lua.
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                // With only the model on the stack, the call passes a score of 0.
                // model:GetScoreRewardDataList() and model:GetScoreRewardDataList(0) therefore
                // reach the model with the same value.
                if(__gen_param_count == 1) 
                {
                    
                        System.Collections.Generic.List<ScoreRewardData> __cl_gen_ret = __cl_gen_to_be_invoked.GetScoreRewardDataList( 0 );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            // Any other shape ends here. A top of 3, or a top of 2 where slot 2 is not a number,
            // raises the invalid-arguments error naming this method.
            return LuaAPI.luaL_error(L, "invalid arguments to SkyMonsterModel.GetScoreRewardDataList!");
        }
        
        /// <summary>
        /// Lua form: model:GetBossInfo(wid). It returns one BOSSInfoData.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetBossInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // Slot 2 is converted without a type or count check. Whatever xlua_tointeger
                    // yields for a missing or non-number slot is what the model receives as wid.
                    int _wid = LuaAPI.xlua_tointeger(L, 2);
                    
                        BOSSInfoData __cl_gen_ret = __cl_gen_to_be_invoked.GetBossInfo( _wid );
                        // The BOSSInfoData result is handed to the translator, which chooses its
                        // Lua representation. One value is reported.
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Shares GetBossInfo's stack layout: the model in slot 1, an integer wid in slot 2 and one
        /// BOSSInfoData result. Only the model method that is called differs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetTrueBossInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _wid = LuaAPI.xlua_tointeger(L, 2);
                    
                        BOSSInfoData __cl_gen_ret = __cl_gen_to_be_invoked.GetTrueBossInfo( _wid );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Although named like a predicate, IsLimitMatching returns an int, which is pushed as a
        /// Lua integer. In Lua every number, including 0, is truthy, so scripts must compare the
        /// result rather than test it with a bare if.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsLimitMatching(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                        int __cl_gen_ret = __cl_gen_to_be_invoked.IsLimitMatching(  );
                        LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:CheckConditionState(type). It returns a boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckConditionState(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // translator.Get converts slot 2 to the eSkyMonsterGroupType enum and writes
                    // it into the out variable before the model call uses it.
                    eSkyMonsterGroupType _type;translator.Get(L, 2, out _type);
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.CheckConditionState( _type );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:ReqStartGVEMatch(type, times). It returns nothing to the script.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ReqStartGVEMatch(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // Slot 2 goes through the translator to become the eSkyMonsterGroupType enum,
                    // as in CheckConditionState.
                    eSkyMonsterGroupType _type;translator.Get(L, 2, out _type);
                    // times is narrowed from int to SByte. In C#'s default unchecked context only
                    // the low 8 bits survive, so 200 becomes -56 and 300 becomes 44, while values
                    // from -128 to 127 pass unchanged.
                    System.SByte _times = (System.SByte)LuaAPI.xlua_tointeger(L, 3);
                    
                    __cl_gen_to_be_invoked.ReqStartGVEMatch( _type, _times );
                    
                    
                    
                    // No results are pushed, so a script cannot read the outcome of the match
                    // request from this call.
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes only the model and returns nothing, so model:ReqBuyGVECount() gives scripts no
        /// direct result to inspect.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ReqBuyGVECount(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    __cl_gen_to_be_invoked.ReqBuyGVECount(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:GetMaxMapCount(mType). Slot 2 becomes an int, and the int result returns
        /// as a Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetMaxMapCount(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // mType is read without a type check, so a call without an argument passes
                    // whatever xlua_tointeger yields for an empty slot.
                    int _mType = LuaAPI.xlua_tointeger(L, 2);
                    
                        int __cl_gen_ret = __cl_gen_to_be_invoked.GetMaxMapCount( _mType );
                        LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same layout as GetMaxMapCount: an integer mType in slot 2 and one integer result, this
        /// time from GetMaxUIBossCount.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetMaxUIBossCount(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _mType = LuaAPI.xlua_tointeger(L, 2);
                    
                        int __cl_gen_ret = __cl_gen_to_be_invoked.GetMaxUIBossCount( _mType );
                        LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// GetHelpTextID takes an integer mType from slot 2 and returns an int that reaches Lua as
        /// a plain integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetHelpTextID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _mType = LuaAPI.xlua_tointeger(L, 2);
                    
                        int __cl_gen_ret = __cl_gen_to_be_invoked.GetHelpTextID( _mType );
                        LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:GetBossID(mType, wid). It returns one integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetBossID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // The two integers are read by position: mType from slot 2, then wid from slot
                    // 3. Swapping them in a Lua call passes the wrong values without any error,
                    // because neither slot is type-checked.
                    int _mType = LuaAPI.xlua_tointeger(L, 2);
                    int _wid = LuaAPI.xlua_tointeger(L, 3);
                    
                        int __cl_gen_ret = __cl_gen_to_be_invoked.GetBossID( _mType, _wid );
                        LuaAPI.xlua_pushinteger(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:GetRewardIDList(rewardID). The int goes in, and a List&lt;Item&gt; comes
        /// out through the translator as a C# object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRewardIDList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _rewardID = LuaAPI.xlua_tointeger(L, 2);
                    
                        System.Collections.Generic.List<Item> __cl_gen_ret = __cl_gen_to_be_invoked.GetRewardIDList( _rewardID );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:GetGateInfoDataByType(type). Here type is a plain int from slot 2, not
        /// an enum, and the GateInfoData result goes through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetGateInfoDataByType(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _type = LuaAPI.xlua_tointeger(L, 2);
                    
                        GateInfoData __cl_gen_ret = __cl_gen_to_be_invoked.GetGateInfoDataByType( _type );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:CheckShangZhenHeroForSelf(id). The int id comes from slot 2, and the
        /// bool result becomes a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckShangZhenHeroForSelf(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.CheckShangZhenHeroForSelf( _id );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Same layout as CheckShangZhenHeroForSelf: an int id in, a Lua boolean out. Only the
        /// called model method differs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CheckShangZhenHeroForOther(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.CheckShangZhenHeroForOther( _id );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes no arguments and returns the RoomMemberClient from GetRoomMemberClientForSelf
        /// through the translator as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRoomMemberClientForSelf(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                        RoomMemberClient __cl_gen_ret = __cl_gen_to_be_invoked.GetRoomMemberClientForSelf(  );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Returns a List&lt;RoomMemberClient&gt; as a single C# object, so scripts index that
        /// object instead of receiving several separate values.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRoomMemberClientForOthers(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                        System.Collections.Generic.List<RoomMemberClient> __cl_gen_ret = __cl_gen_to_be_invoked.GetRoomMemberClientForOthers(  );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:GetRollRewardData(value). The int value comes from slot 2, and the
        /// RollRewardData result goes through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRollRewardData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _value = LuaAPI.xlua_tointeger(L, 2);
                    
                        RollRewardData __cl_gen_ret = __cl_gen_to_be_invoked.GetRollRewardData( _value );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:GetRoomMemberClientByPlayerID(playerId). The ID is read as Int64 and one
        /// RoomMemberClient is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetRoomMemberClientByPlayerID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // lua_toint64 keeps the full 64-bit player ID, matching the other lookups in
                    // this class that take a player ID as Int64.
                    System.Int64 _playerId = LuaAPI.lua_toint64(L, 2);
                    
                        RoomMemberClient __cl_gen_ret = __cl_gen_to_be_invoked.GetRoomMemberClientByPlayerID( _playerId );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:GetCommandData(id). The int id comes from slot 2, and the InstructData
        /// result goes through the translator.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetCommandData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _id = LuaAPI.xlua_tointeger(L, 2);
                    
                        InstructData __cl_gen_ret = __cl_gen_to_be_invoked.GetCommandData( _id );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:ReqGroupBattleFlag(flag). Here the flag passes as a full int, unlike
        /// OnGroupBattleFlag, which narrows its flag to SByte.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ReqGroupBattleFlag(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    int _flag = LuaAPI.xlua_tointeger(L, 2);
                    
                    __cl_gen_to_be_invoked.ReqGroupBattleFlag( _flag );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes no arguments and returns the PlayerBasePorperty from GetCaptain through the
        /// translator as one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetCaptain(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                        PlayerBasePorperty __cl_gen_ret = __cl_gen_to_be_invoked.GetCaptain(  );
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:IsCaptain(player). The player value is read as Int64, and the bool
        /// result returns as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsCaptain(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    System.Int64 _player = LuaAPI.lua_toint64(L, 2);
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.IsCaptain( _player );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:IsLocalPlayer(playerId). It takes an Int64 ID and returns one boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_IsLocalPlayer(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    System.Int64 _playerId = LuaAPI.lua_toint64(L, 2);
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.IsLocalPlayer( _playerId );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes no arguments and pushes the result of GetBoxDisplayString with lua_pushstring, so
        /// scripts receive a Lua string rather than a C# object.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetBoxDisplayString(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                        string __cl_gen_ret = __cl_gen_to_be_invoked.GetBoxDisplayString(  );
                        LuaAPI.lua_pushstring(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes only the model and returns nothing, so model:UpdateFriendStateList() gives scripts
        /// no value to inspect.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_UpdateFriendStateList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    __cl_gen_to_be_invoked.UpdateFriendStateList(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:GetFriendStateByPlayerID(playerId). It takes an Int64 ID and returns one
        /// eSkyMonsterFriendState.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetFriendStateByPlayerID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    System.Int64 _playerId = LuaAPI.lua_toint64(L, 2);
                    
                        eSkyMonsterFriendState __cl_gen_ret = __cl_gen_to_be_invoked.GetFriendStateByPlayerID( _playerId );
                        // The enum is pushed through the translator rather than with
                        // xlua_pushinteger, so its Lua form is whatever the translator uses for
                        // eSkyMonsterFriendState.
                        translator.Push(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:OnQuitGroup(nGroupType). It returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnQuitGroup(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // nGroupType is narrowed from int to SByte, so only the low 8 bits reach the
                    // model. For example, 129 arrives as -127.
                    System.SByte _nGroupType = (System.SByte)LuaAPI.xlua_tointeger(L, 2);
                    
                    __cl_gen_to_be_invoked.OnQuitGroup( _nGroupType );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:OnGetFriendState(list). It returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnGetFriendState(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // GetObject converts slot 2 toward List<MemberStateInfo>. If it yields an
                    // object of another type, the cast throws InvalidCastException inside the try,
                    // and the script sees a Lua error.
                    System.Collections.Generic.List<MemberStateInfo> _lMemberStateInfo = (System.Collections.Generic.List<MemberStateInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<MemberStateInfo>));
                    
                    __cl_gen_to_be_invoked.OnGetFriendState( _lMemberStateInfo );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:OnGroupDetail(detailInfo). Slot 2 is converted to GroupDetailInfo by
        /// translator.Get, and nothing is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnGroupDetail(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    GroupDetailInfo _detailInfo;translator.Get(L, 2, out _detailInfo);
                    
                    __cl_gen_to_be_invoked.OnGroupDetail( _detailInfo );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes the same GroupDetailInfo argument as OnGroupDetail but calls UpdateListMemberData.
        /// It returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_UpdateListMemberData(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    GroupDetailInfo _detailInfo;translator.Get(L, 2, out _detailInfo);
                    
                    __cl_gen_to_be_invoked.UpdateListMemberData( _detailInfo );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:OnWaitMatchRoom(llWaitTime, flag). It returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnWaitMatchRoom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // The wait time is read as a 32-bit int from slot 2, while the flag in slot 3
                    // is narrowed to SByte. Only the flag loses bits outside -128 to 127.
                    int _llWaitTime = LuaAPI.xlua_tointeger(L, 2);
                    System.SByte _flag = (System.SByte)LuaAPI.xlua_tointeger(L, 3);
                    
                    __cl_gen_to_be_invoked.OnWaitMatchRoom( _llWaitTime, _flag );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:OnRoomDetail(detailInfo). Slot 2 becomes a RoomDetailInfo through
        /// translator.Get, and nothing is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnRoomDetail(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    RoomDetailInfo _detailInfo;translator.Get(L, 2, out _detailInfo);
                    
                    __cl_gen_to_be_invoked.OnRoomDetail( _detailInfo );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:OnRoomMemberChange(roomState, member). It returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnRoomMemberChange(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // roomState is narrowed to SByte from slot 2, and member is converted to
                    // RoomMemberClient from slot 3. The order of the Lua arguments must match
                    // these slots.
                    System.SByte _roomState = (System.SByte)LuaAPI.xlua_tointeger(L, 2);
                    RoomMemberClient _member;translator.Get(L, 3, out _member);
                    
                    __cl_gen_to_be_invoked.OnRoomMemberChange( _roomState, _member );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:OnRoomError(roomState, playerId). roomState is narrowed to SByte, and
        /// slot 3 is read as a 32-bit int.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnRoomError(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    System.SByte _roomState = (System.SByte)LuaAPI.xlua_tointeger(L, 2);
                    int _llPlayerId = LuaAPI.xlua_tointeger(L, 3);
                    
                    __cl_gen_to_be_invoked.OnRoomError( _roomState, _llPlayerId );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:OnRollDetail(detailInfo). Slot 2 is converted to RollDetail, the same
        /// type that backs the RollDetailInfo property.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnRollDetail(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    RollDetail _detailInfo;translator.Get(L, 2, out _detailInfo);
                    
                    __cl_gen_to_be_invoked.OnRollDetail( _detailInfo );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:OnGroupBattleFlag(playerId, flag). It returns nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnGroupBattleFlag(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    // The player ID keeps 64 bits, while the flag in slot 3 is narrowed to SByte.
                    // For example, a flag of 256 arrives as 0.
                    System.Int64 _ulPlayerID = LuaAPI.lua_toint64(L, 2);
                    System.SByte _flag = (System.SByte)LuaAPI.xlua_tointeger(L, 3);
                    
                    __cl_gen_to_be_invoked.OnGroupBattleFlag( _ulPlayerID, _flag );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:OnAoyiPoint(playerGlobalId, effectType). The ID is read as Int64, and
        /// the effect type is narrowed to SByte before the call.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_OnAoyiPoint(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    System.Int64 _ulPlayerGlobalID = LuaAPI.lua_toint64(L, 2);
                    System.SByte _cEffectType = (System.SByte)LuaAPI.xlua_tointeger(L, 3);
                    
                    __cl_gen_to_be_invoked.OnAoyiPoint( _ulPlayerGlobalID, _cEffectType );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes only the model and returns nothing. The Lua name QucikMatching must be spelled
        /// exactly as registered for scripts to reach it.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_QucikMatching(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    __cl_gen_to_be_invoked.QucikMatching(  );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Lua form: model:WorldInviteCallback(info). Slot 2 is converted to
        /// GlobalPlayerBriefProperty through translator.Get, and nothing is returned.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_WorldInviteCallback(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    GlobalPlayerBriefProperty p_KeyKyesGlobalPlayerBriefInfo;translator.Get(L, 2, out p_KeyKyesGlobalPlayerBriefInfo);
                    
                    __cl_gen_to_be_invoked.WorldInviteCallback( p_KeyKyesGlobalPlayerBriefInfo );
                    
                    
                    
                    return 0;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        /// <summary>
        /// Takes no arguments and returns the bool from CanMatchingSkyMonster as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CanMatchingSkyMonster(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkyMonsterModel __cl_gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
            try {
                
                {
                    
                        bool __cl_gen_ret = __cl_gen_to_be_invoked.CanMatchingSkyMonster(  );
                        LuaAPI.lua_pushboolean(L, __cl_gen_ret);
                    
                    
                    
                    return 1;
                }
                
            } catch(System.Exception __gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
            }
            
        }
        
        
        
        /// <summary>
        /// Getter callbacks differ from the method callbacks in one way: the target lookup sits
        /// inside the try. A bad slot-1 value or a null target therefore ends as a Lua error, and a
        /// successful read always returns exactly one value.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_bNetWorkState(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    // bNetWorkState is pushed as a Lua boolean. It has no setter, so scripts can
                    // only read it.
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bNetWorkState);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// VipMaxNum is read-only from Lua and arrives as a Lua integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_VipMaxNum(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.VipMaxNum);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// VipBuyResultItem is pushed with xlua_pushinteger, so scripts get a number, not an item
        /// object. It has no setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_VipBuyResultItem(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.VipBuyResultItem);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// UseNumMax is read-only from Lua and is pushed as an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_UseNumMax(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.UseNumMax);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// BuyCount is read-only from Lua. A script that assigns model.BuyCount finds no registered
        /// setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_BuyCount(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.BuyCount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// RecoverPerValue is a string on the C# side and is pushed with lua_pushstring, so scripts
        /// receive text even if it holds digits.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_RecoverPerValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked.RecoverPerValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// RecoverAllValue is also a string and reaches Lua as a Lua string. It has no setter.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_RecoverAllValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.lua_pushstring(L, gen_to_be_invoked.RecoverAllValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// BuyCost is read-only from Lua and arrives as an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_BuyCost(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.BuyCost);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// MaxLimitValue is read-only from Lua and is pushed as an integer.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MaxLimitValue(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.MaxLimitValue);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// FriendList goes through the translator as an object, and it is the last of the read-only
        /// properties.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_FriendList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                translator.Push(L, gen_to_be_invoked.FriendList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// bQuickMatch has a matching setter, so scripts can both read and assign it. Reads return
        /// a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_bQuickMatch(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bQuickMatch);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// WaitMatchRoomSecond is pushed as a Lua integer. Its setter reads an integer back from
        /// slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_WaitMatchRoomSecond(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.WaitMatchRoomSecond);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// RoomDetailInfo goes through the translator. Its setter converts slot 2 with
        /// translator.Get, the same conversion used by the OnRoomDetail callback.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_RoomDetailInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                translator.Push(L, gen_to_be_invoked.RoomDetailInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// GroupDetailInfo goes through the translator and pairs with a setter that uses
        /// translator.Get.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_GroupDetailInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                translator.Push(L, gen_to_be_invoked.GroupDetailInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// MemberStateList is pushed as a List&lt;MemberStateInfo&gt; object. Its setter uses
        /// GetObject with the same list type that OnGetFriendState accepts.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MemberStateList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                translator.Push(L, gen_to_be_invoked.MemberStateList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// AutoReadyTime is pushed as a Lua integer and can also be assigned from Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_AutoReadyTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.AutoReadyTime);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// RollDetailInfo is of type RollDetail and is pushed through the translator. The
        /// OnRollDetail callback takes the same type.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_RollDetailInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                translator.Push(L, gen_to_be_invoked.RollDetailInfo);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// bOpenResult is pushed as a Lua boolean, and its setter follows Lua truthiness.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_bOpenResult(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bOpenResult);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// bIsOut is a readable and writable bool exposed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_bIsOut(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bIsOut);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// bIsSingle is a readable and writable bool exposed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_bIsSingle(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bIsSingle);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// iCaptainFlag is pushed as a Lua integer, not a boolean, so a script testing it with a
        /// bare if sees true even for 0.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_iCaptainFlag(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.iCaptainFlag);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// bBuyTelvarelLi is a readable and writable bool exposed as a Lua boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_bBuyTelvarelLi(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.bBuyTelvarelLi);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// lCaptainPlayerID is pushed with lua_pushint64 so that all 64 bits of the ID reach Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_lCaptainPlayerID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                    LuaAPI.lua_pushint64(L, gen_to_be_invoked.lCaptainPlayerID);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// MemberPlayerIDList is a List&lt;string&gt; and is pushed through the translator, so its
        /// entries are strings rather than numeric IDs.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_MemberPlayerIDList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                translator.Push(L, gen_to_be_invoked.MemberPlayerIDList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// data is a TipMessageData object pushed through the translator. Its setter converts slot
        /// 2 with GetObject and a cast.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_data(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                
                translator.Push(L, gen_to_be_invoked.data);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter callbacks read the new value from slot 2 and return 0, because an assignment
        /// yields no Lua value. Offline receives a 64-bit integer from lua_toint64.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_Offline(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.Offline = LuaAPI.lua_toint64(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_bQuickMatch(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truthiness: nil and false give false, and every other
                // value, including 0 and the empty table, gives true. model.bQuickMatch = 0
                // therefore stores true.
                gen_to_be_invoked.bQuickMatch = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_WaitMatchRoomSecond(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // The new WaitMatchRoomSecond comes from xlua_tointeger without a type check, so a
                // non-number assignment stores whatever that conversion yields.
                gen_to_be_invoked.WaitMatchRoomSecond = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_RoomDetailInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // translator.Get converts slot 2 to RoomDetailInfo into a local first, and only
                // then is the result assigned to the property.
                RoomDetailInfo gen_value;translator.Get(L, 2, out gen_value);gen_to_be_invoked.RoomDetailInfo = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_GroupDetailInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // GroupDetailInfo is converted the same way as in OnGroupDetail before it is
                // assigned to the property.
                GroupDetailInfo gen_value;translator.Get(L, 2, out gen_value);gen_to_be_invoked.GroupDetailInfo = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MemberStateList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // The GetObject result is cast to List<MemberStateInfo>. An object of another type
                // makes the cast throw inside the try, which surfaces as a Lua error, and the
                // property stays unassigned.
                gen_to_be_invoked.MemberStateList = (System.Collections.Generic.List<MemberStateInfo>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<MemberStateInfo>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_AutoReadyTime(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // AutoReadyTime takes a 32-bit int from slot 2.
                gen_to_be_invoked.AutoReadyTime = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_RollDetailInfo(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // RollDetail is converted through translator.Get into a local and then assigned to
                // RollDetailInfo.
                RollDetail gen_value;translator.Get(L, 2, out gen_value);gen_to_be_invoked.RollDetailInfo = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_bOpenResult(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // bOpenResult follows Lua truthiness, so assigning any value except nil or false
                // stores true.
                gen_to_be_invoked.bOpenResult = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_bIsOut(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // bIsOut follows Lua truthiness, so model.bIsOut = nil stores false and
                // model.bIsOut = 1 stores true.
                gen_to_be_invoked.bIsOut = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_bIsSingle(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // bIsSingle follows Lua truthiness when it is assigned from a script.
                gen_to_be_invoked.bIsSingle = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_iCaptainFlag(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // iCaptainFlag takes an int from slot 2. Assigning a Lua boolean passes through
                // xlua_tointeger and does not produce 1 or 0 from the boolean itself.
                gen_to_be_invoked.iCaptainFlag = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_bBuyTelvarelLi(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // bBuyTelvarelLi follows Lua truthiness when it is assigned from a script.
                gen_to_be_invoked.bBuyTelvarelLi = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_lCaptainPlayerID(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // lCaptainPlayerID is read with lua_toint64, which matches the 64-bit push in its
                // getter, so a value read and written back keeps all its bits.
                gen_to_be_invoked.lCaptainPlayerID = LuaAPI.lua_toint64(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_MemberPlayerIDList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // The value must convert to List<string>. Another object type makes the cast throw
                // inside the try, and the script sees a Lua error.
                gen_to_be_invoked.MemberPlayerIDList = (System.Collections.Generic.List<string>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<string>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_data(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try {
                SkyMonsterModel gen_to_be_invoked = (SkyMonsterModel)translator.FastGetCSObj(L, 1);
                // The value is converted toward TipMessageData and cast. A mismatched object
                // throws inside the try, so the assignment fails with a Lua error instead of
                // storing a wrong type.
                gen_to_be_invoked.data = (TipMessageData)translator.GetObject(L, 2, typeof(TipMessageData));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
    }
}
