/*
 * Makes the ProjectAChannel enum usable from Lua: __Register adds its four members, its
 * System.Type and a __CastFrom function to the class table. __CastFrom converts a Lua integer or
 * member-name string to a ProjectAChannel value, which it pushes back; any other argument type
 * raises a Lua error.
 */
using System;
using XLua;
using XLua.LuaDLL;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;


namespace XLua.CSObjectWrap
{
    using Utils = XLua.Utils;
    public class ProjectAChannelWrap 
    {
        
        
        public static void __Register(RealStatePtr L)
        {
        	ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			Utils.BeginObjectRegister(typeof(ProjectAChannel), L, translator, 0, 0, 0, 0);
			Utils.EndObjectRegister(typeof(ProjectAChannel), L, translator, null, null, null, null, null);

			// The size hint 6 is four members plus UnderlyingSystemType plus __CastFrom; the null
			// creator leaves the class with no constructor callable from Lua.
			Utils.BeginClassRegister(typeof(ProjectAChannel), L, null, 6, 0, 0);
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "DB", ProjectAChannel.DB);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "OWN_CLIENT", ProjectAChannel.OWN_CLIENT);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "ALL_CLIENT", ProjectAChannel.ALL_CLIENT);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "TOTAL", ProjectAChannel.TOTAL);
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(ProjectAChannel));
			Utils.RegisterFunc(L, Utils.CLS_IDX, "__CastFrom", __CastFrom);
            
			
			
			
			Utils.EndClassRegister(typeof(ProjectAChannel), L, translator);
        }
        
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CastFrom(RealStatePtr L)
		{
		    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaTypes lua_type = LuaAPI.lua_type(L, 1);
            if (lua_type == LuaTypes.LUA_TNUMBER)
            {
                // Numbers are cast without a range check, so a value outside the declared members
                // is still pushed as a ProjectAChannel.
                translator.PushProjectAChannel(L, (ProjectAChannel)LuaAPI.xlua_tointeger(L, 1));
            }
			else if(lua_type == LuaTypes.LUA_TSTRING)
			{
				// The names are tried in declaration order, and the first exact match is pushed;
				// TOTAL is accepted like any other member.
				if (LuaAPI.xlua_is_eq_str(L, 1, "DB"))
                    translator.PushProjectAChannel(L, ProjectAChannel.DB);
                else if (LuaAPI.xlua_is_eq_str(L, 1, "OWN_CLIENT"))
                    translator.PushProjectAChannel(L, ProjectAChannel.OWN_CLIENT);
                else if (LuaAPI.xlua_is_eq_str(L, 1, "ALL_CLIENT"))
                    translator.PushProjectAChannel(L, ProjectAChannel.ALL_CLIENT);
                else if (LuaAPI.xlua_is_eq_str(L, 1, "TOTAL"))
                    translator.PushProjectAChannel(L, ProjectAChannel.TOTAL);
                else
                    return LuaAPI.luaL_error(L, "invalid string for ProjectAChannel!");
            }
            else
            {
                return LuaAPI.luaL_error(L, "invalid lua type for ProjectAChannel! Expect number or string, got + " + lua_type);
            }
            
            // A single converted value is returned to Lua.
            return 1;
        }
        
		
		
		
		
    }
}
