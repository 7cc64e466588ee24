/*
 * Makes the ViDataArrayOperator enum reachable from Lua: __Register stores its six members, its
 * System.Type and __CastFrom in the class table. __CastFrom accepts either a number, cast directly
 * to the enum, or one of the six member names, pushes the resulting value and returns it; any
 * other input raises a Lua error.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class ViDataArrayOperatorWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(ViDataArrayOperator), L, translator, 0, 0, 0, 0);
			Utils.EndObjectRegister(typeof(ViDataArrayOperator), L, translator, null, null, null, null, null);

			// The size hint 8 matches six operator members, UnderlyingSystemType and __CastFrom;
			// passing null as the creator gives Lua no way to construct this enum.
			Utils.BeginClassRegister(typeof(ViDataArrayOperator), L, null, 8, 0, 0);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADD_BACK", ViDataArrayOperator.ADD_BACK);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ADD_FRONT", ViDataArrayOperator.ADD_FRONT);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "INSERT", ViDataArrayOperator.INSERT);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MOD", ViDataArrayOperator.MOD);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DEL", ViDataArrayOperator.DEL);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "CLEAR", ViDataArrayOperator.CLEAR);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ViDataArrayOperator));
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            
			
			
			
			Utils.EndClassRegister(typeof(ViDataArrayOperator), L, translator);
        }
        
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // xlua_tointeger supplies the integer that is cast to ViDataArrayOperator with no
                // membership check, so any integer passes through as an enum value.
                translator.PushViDataArrayOperator(L, (ViDataArrayOperator)LuaAPI.xlua_tointeger(L, 1));
            }
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// The six names are tested one after another in declaration order; a string
				// matching none of them reaches the error branch below.
				if (LuaAPI.xlua_is_eq_str(L, 1, "ADD_BACK"))
                    translator.PushViDataArrayOperator(L, ViDataArrayOperator.ADD_BACK);
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ADD_FRONT"))
                    translator.PushViDataArrayOperator(L, ViDataArrayOperator.ADD_FRONT);
                else if (LuaAPI.xlua_is_eq_str(L, 1, "INSERT"))
                    translator.PushViDataArrayOperator(L, ViDataArrayOperator.INSERT);
                else if (LuaAPI.xlua_is_eq_str(L, 1, "MOD"))
                    translator.PushViDataArrayOperator(L, ViDataArrayOperator.MOD);
                else if (LuaAPI.xlua_is_eq_str(L, 1, "DEL"))
                    translator.PushViDataArrayOperator(L, ViDataArrayOperator.DEL);
                else if (LuaAPI.xlua_is_eq_str(L, 1, "CLEAR"))
                    translator.PushViDataArrayOperator(L, ViDataArrayOperator.CLEAR);
                else
                    return LuaAPI.luaL_error(L, "invalid string for ViDataArrayOperator!");
            }
            else
            {
                // Reached for any argument that is neither a number nor a string, such as a table
                // or nil; the message includes the Lua type that was received.
                return LuaAPI.luaL_error(L, "invalid lua type for ViDataArrayOperator! Expect number or string, got + " + lua_type);
            }
            
            // One value, the converted operator, is left for Lua.
            return 1;
        }
        
		
		
		
		
    }
}
