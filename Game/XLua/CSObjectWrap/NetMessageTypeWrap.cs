/*
 * Makes the NetMessageType enum usable from Lua: __Register places its three members, its
 * System.Type and a __CastFrom converter on the class table. __CastFrom turns a Lua number or a
 * member-name string into a NetMessageType, pushes it, and raises a Lua error for anything else.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class NetMessageTypeWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(NetMessageType), L, translator, 0, 0, 0, 0);
			Utils.EndObjectRegister(typeof(NetMessageType), L, translator, null, null, null, null, null);

			// The size hint 5 counts the entries added below: three members, UnderlyingSystemType
			// and __CastFrom. A null creator means Lua cannot construct the enum.
			Utils.BeginClassRegister(typeof(NetMessageType), L, null, 5, 0, 0);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "NoACK", NetMessageType.NoACK);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "OnlyACK", NetMessageType.OnlyACK);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "NeedRetry", NetMessageType.NeedRetry);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(NetMessageType));
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            
			
			
			
			Utils.EndClassRegister(typeof(NetMessageType), L, translator);
        }
        
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // A number is cast straight to the enum without checking that it names a member,
                // e.g. 7 yields (NetMessageType)7.
                translator.PushNetMessageType(L, (NetMessageType)LuaAPI.xlua_tointeger(L, 1));
            }
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// A string is compared with each member name in turn; if none matches, a Lua error
				// is raised.
				if (LuaAPI.xlua_is_eq_str(L, 1, "NoACK"))
                    translator.PushNetMessageType(L, NetMessageType.NoACK);
                else if (LuaAPI.xlua_is_eq_str(L, 1, "OnlyACK"))
                    translator.PushNetMessageType(L, NetMessageType.OnlyACK);
                else if (LuaAPI.xlua_is_eq_str(L, 1, "NeedRetry"))
                    translator.PushNetMessageType(L, NetMessageType.NeedRetry);
                else
                    return LuaAPI.luaL_error(L, "invalid string for NetMessageType!");
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for NetMessageType! Expect number or string, got + " + lua_type);
            }
            
            // Exactly one converted value was pushed.
            return 1;
        }
        
		
		
		
		
    }
}
