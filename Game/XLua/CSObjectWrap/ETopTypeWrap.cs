/*
 * Exposes the ETopType enum to Lua. __Register fills a class table with each named constant, an
 * UnderlyingSystemType entry and a __CastFrom function. __CastFrom turns a Lua number or string
 * back into an ETopType. Both methods look up the ObjectTranslator bound to the given Lua state,
 * so they only work on a state that the pool already holds a translator for.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;
namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class ETopTypeWrap 
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(ETopType);
			// All four instance counts are zero, so enum values get no instance methods, getters
			// or setters here. The matching EndObjectRegister call passes null for every handler.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

		    // The field count 12 is the 10 enum constants plus UnderlyingSystemType plus
		    // __CastFrom. A new constant needs this count raised and a matching string branch in
		    // __CastFrom.
		    Utils.BeginClassRegister(type, L, null, 12, 0, 0);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E_None", ETopType.E_None);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E_Diamond", ETopType.E_Diamond);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E_Diamond_Gold", ETopType.E_Diamond_Gold);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E_Diamond_Gold_Tili", ETopType.E_Diamond_Gold_Tili);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E_Diamond_Gold_Daqian", ETopType.E_Diamond_Gold_Daqian);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E_Diamond_Gold_LingLu", ETopType.E_Diamond_Gold_LingLu);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E_Diamond_Gold_Tower", ETopType.E_Diamond_Gold_Tower);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E_Diamond_Gold_SoulStone", ETopType.E_Diamond_Gold_SoulStone);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E_Diamond_Gold_TelvarelLi", ETopType.E_Diamond_Gold_TelvarelLi);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "E_Diamond_Gold_Element", ETopType.E_Diamond_Gold_Element);
			
			// Lets Lua reach the System.Type object for ETopType under this key, next to the
			// constants.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ETopType));
			
			
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
			
            Utils.EndClassRegister(type, L, translator);
        }
		
		
		/// <summary>
		/// Marks the method so native Lua code can call it back under ahead-of-time compilation.
		/// The int it returns is the number of results left on the Lua stack.
		/// </summary>
		[MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CastFrom(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
			if (lua_type == LuaTypes.LUA_TNUMBER)
			{
                // Any integer is cast without a range check. For example, 999 yields an ETopType
                // holding 999 even though no registered name carries that value. This branch then
                // falls through to the final return 1.
                translator.PushETopType(L, (ETopType)LuaAPI.xlua_tointeger(L, 1));
			}
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
                // Each test is an exact equality, so "E_Diamond_Gold" fails the "E_None" and
                // "E_Diamond" tests and matches only its own. A numeric string such as "3" is a
                // Lua string, not a number, so it ends at the invalid-string error below.
                if(LuaAPI.xlua_is_eq_str(L, 1, "E_None"))
				{
					translator.PushETopType(L, ETopType.E_None);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "E_Diamond"))
				{
					translator.PushETopType(L, ETopType.E_Diamond);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "E_Diamond_Gold"))
				{
					translator.PushETopType(L, ETopType.E_Diamond_Gold);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "E_Diamond_Gold_Tili"))
				{
					translator.PushETopType(L, ETopType.E_Diamond_Gold_Tili);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "E_Diamond_Gold_Daqian"))
				{
					translator.PushETopType(L, ETopType.E_Diamond_Gold_Daqian);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "E_Diamond_Gold_LingLu"))
				{
					translator.PushETopType(L, ETopType.E_Diamond_Gold_LingLu);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "E_Diamond_Gold_Tower"))
				{
					translator.PushETopType(L, ETopType.E_Diamond_Gold_Tower);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "E_Diamond_Gold_SoulStone"))
				{
					translator.PushETopType(L, ETopType.E_Diamond_Gold_SoulStone);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "E_Diamond_Gold_TelvarelLi"))
				{
					translator.PushETopType(L, ETopType.E_Diamond_Gold_TelvarelLi);
					return 1;
				}
                if(LuaAPI.xlua_is_eq_str(L, 1, "E_Diamond_Gold_Element"))
				{
					translator.PushETopType(L, ETopType.E_Diamond_Gold_Element);
					return 1;
				}
				
				// Reached when the string matches none of the 10 names, including a difference
				// only in letter case.
				return LuaAPI.luaL_error(L, "invalid string for ETopType!");
			}
			else
			{
				// Any other Lua type, such as a table, boolean or nil, raises an error whose text
				// ends with the LuaTypes name, for example LUA_TTABLE.
				return LuaAPI.luaL_error(L, "invalid lua type for ETopType! Expect number or string, got + " + lua_type);
			}
			
            // Only the number branch gets here; every string outcome has already returned or
            // raised.
            return 1;
        }
    }
}
