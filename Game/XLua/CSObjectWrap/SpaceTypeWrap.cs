/*
 * Makes the SpaceType enum usable from Lua. __Register publishes each named constant, the
 * System.Type and a __CastFrom function in the class table. __CastFrom converts the first Lua
 * argument into a SpaceType: a number is cast directly, and a string must equal one of the
 * registered names. Both methods resolve the translator from the same Lua state, so registration
 * has to run on the state that later calls __CastFrom.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class SpaceTypeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(SpaceType);
			// No instance members are declared, since all four counts are zero. EndObjectRegister
			// therefore receives null for every handler.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // 18 is the 16 SpaceType names registered below, plus UnderlyingSystemType, plus
		    // __CastFrom.
		    Utils.BeginClassRegister(type, L, null, 18, 0, 0);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MAIN_SPACE", SpaceType.MAIN_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "BATTLE_SPACE", SpaceType.BATTLE_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ARENA_SPACE", SpaceType.ARENA_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "EXPEDITION_SPACE", SpaceType.EXPEDITION_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ROB_SPACE", SpaceType.ROB_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ELEMENTBATTLE_SPACE", SpaceType.ELEMENTBATTLE_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ACTIVITY_SPACE", SpaceType.ACTIVITY_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CRAFT_SPACE", SpaceType.CRAFT_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "HANG_SPACE", SpaceType.HANG_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "INIT_SPACE", SpaceType.INIT_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "LINGZHEN_SPACE", SpaceType.LINGZHEN_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "RUSH_TOWER", SpaceType.RUSH_TOWER);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "REALTIMEPVP_SPACE", SpaceType.REALTIMEPVP_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "GVSBOSSBATTLE_SPACE", SpaceType.GVSBOSSBATTLE_SPACE);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "SPACE_UNKOWN", SpaceType.SPACE_UNKOWN);
			// SPACE_TYPE_MAX is registered like any other constant, so Lua can read it and
			// __CastFrom accepts its name.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "SPACE_TYPE_MAX", SpaceType.SPACE_TYPE_MAX);
			
			// Exposes the C# System.Type for SpaceType through the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(SpaceType));
			
			
			// Makes the conversion callable from Lua through the class table.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Allows native Lua code to call this method back under ahead-of-time compilation. The
		/// return value is the count of results pushed.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
                // No membership check is made, so any integer, including values beyond the named
                // constants, becomes a SpaceType. Control then goes on to the final return 1.
                translator.PushSpaceType(L, (SpaceType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
                // Names are tested one after another with full equality. "MAIN_SPACE" must match
                // exactly, so "main_space" or "MAIN" reaches the error below.
                if(LuaAPI.xlua_is_eq_str(L, 1, "MAIN_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.MAIN_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "BATTLE_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.BATTLE_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "ARENA_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.ARENA_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "EXPEDITION_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.EXPEDITION_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "ROB_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.ROB_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "ELEMENTBATTLE_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.ELEMENTBATTLE_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "ACTIVITY_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.ACTIVITY_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "CRAFT_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.CRAFT_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "HANG_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.HANG_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "INIT_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.INIT_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "LINGZHEN_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.LINGZHEN_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "RUSH_TOWER"))
				{
					translator.PushSpaceType(L, SpaceType.RUSH_TOWER);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "REALTIMEPVP_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.REALTIMEPVP_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "GVSBOSSBATTLE_SPACE"))
				{
					translator.PushSpaceType(L, SpaceType.GVSBOSSBATTLE_SPACE);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "SPACE_UNKOWN"))
				{
					translator.PushSpaceType(L, SpaceType.SPACE_UNKOWN);
					return 1;
				}
                // The last accepted name; it pairs with the SPACE_TYPE_MAX entry in __Register.
                if(LuaAPI.xlua_is_eq_str(L, 1, "SPACE_TYPE_MAX"))
				{
					translator.PushSpaceType(L, SpaceType.SPACE_TYPE_MAX);
					return 1;
				}
				
				// Raised for a string that equals none of the 16 names, including a numeric string
				// such as "1".
				return LuaAPI.luaL_error(L, "invalid string for SpaceType!");
			}
			else
			{
				// Raised for every non-number, non-string argument, such as nil from a call with
				// no arguments, with the LuaTypes name added to the message.
				return LuaAPI.luaL_error(L, "invalid lua type for SpaceType! Expect number or string, got + " + lua_type);
			}
			
            // Only the numeric branch reaches this return.
            return 1;
        }
    }
}
