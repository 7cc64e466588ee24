/*
 * Exposes ActionParamPair to Lua through xLua as a constructible object with readable and writable
 * displayTip, varName and fsmVar fields. __Register puts three getters and three setters on the
 * instance side and only UnderlyingSystemType in the class table, while __CreateInstance picks
 * between a parameterless and a four-argument constructor by the stack count. Getters and setters
 * read the C# object from stack slot 1, and setters read the new value from slot 2. Exceptions
 * become Lua errors carrying the exception text.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;

    public class HutongGamesPlayMakerActionsActionParamPairWrap
    {
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The counts 3 and 3 match the three getters and three setters registered below;
			// update them together when adding a field.
			Utils.BeginObjectRegister(typeof(HutongGames.PlayMaker.Actions.ActionParamPair), L, translator, 0, 0, 3, 3);
            
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "displayTip", _g_get_displayTip);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "varName", _g_get_varName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "fsmVar", _g_get_fsmVar);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "displayTip", _s_set_displayTip);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "varName", _s_set_varName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "fsmVar", _s_set_fsmVar);
			
			Utils.EndObjectRegister(typeof(HutongGames.PlayMaker.Actions.ActionParamPair), L, translator, null, null,
			    null, null, null);

		    // Class-field count 1 covers only UnderlyingSystemType.
		    Utils.BeginClassRegister(typeof(HutongGames.PlayMaker.Actions.ActionParamPair), L, __CreateInstance, 1, 0, 0);
			
			
			
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(HutongGames.PlayMaker.Actions.ActionParamPair));
			
			
			Utils.EndClassRegister(typeof(HutongGames.PlayMaker.Actions.ActionParamPair), L, translator);
        }

		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
				// Slot 1 is the class table itself, so with nothing else on the stack the
				// parameterless constructor runs.
				if (__gen_param_count == 1){
					
					HutongGames.PlayMaker.Actions.ActionParamPair __gen_ret = new HutongGames.PlayMaker.Actions.ActionParamPair();
					translator.Push(L, __gen_ret);
                    
					return 1;
				}
				// Five stack values mean four arguments: displayTip and varName as string or nil,
				// a VariableType, and a real Lua boolean; a truthy non-boolean such as 1 fails
				// this test and ends in the error below.
				if(__gen_param_count == 5 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING) && (LuaAPI.lua_isnil(L, 3) || LuaAPI.lua_type(L, 3) == LuaTypes.LUA_TSTRING) && translator.Assignable<HutongGames.PlayMaker.VariableType>(L, 4) && LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)) 
				{
					string _displayTip = LuaAPI.lua_tostring(L, 2);
					string _varName = LuaAPI.lua_tostring(L, 3);
					// VariableType is fetched with translator.Get into a local rather than by
					// casting GetObject.
					HutongGames.PlayMaker.VariableType _varType;translator.Get(L, 4, out _varType);
					// The type test above ensures this is the true or false actually passed from
					// Lua.
					bool _toArray = LuaAPI.lua_toboolean(L, 5);
					
					// Arguments reach the constructor in the order they arrive from Lua:
					// displayTip, varName, variable type, then the array flag.
					HutongGames.PlayMaker.Actions.ActionParamPair __gen_ret = new HutongGames.PlayMaker.Actions.ActionParamPair(_displayTip, _varName, _varType, _toArray);
					translator.Push(L, __gen_ret);
                    
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            // Reached for any other count, for example two or three arguments, or when one of the
            // type tests fails.
            return LuaAPI.luaL_error(L, "invalid arguments to HutongGames.PlayMaker.Actions.ActionParamPair constructor!");
            
        }
        
		
        
		
        
		
        
		
        
		
        
		
        
        
        
		
		
		
		
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_displayTip(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Slot 1 is the indexed object; FastGetCSObj returns its C# instance, which is
                // cast to ActionParamPair.
                HutongGames.PlayMaker.Actions.ActionParamPair gen_to_be_invoked = (HutongGames.PlayMaker.Actions.ActionParamPair)translator.FastGetCSObj(L, 1);
            
			
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.displayTip);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_varName(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                HutongGames.PlayMaker.Actions.ActionParamPair gen_to_be_invoked = (HutongGames.PlayMaker.Actions.ActionParamPair)translator.FastGetCSObj(L, 1);
            
			
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.varName);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_fsmVar(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                HutongGames.PlayMaker.Actions.ActionParamPair gen_to_be_invoked = (HutongGames.PlayMaker.Actions.ActionParamPair)translator.FastGetCSObj(L, 1);
            
			
                // fsmVar is pushed through the translator as a C# object rather than converted to
                // a Lua value.
                translator.Push(L, gen_to_be_invoked.fsmVar);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_displayTip(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                HutongGames.PlayMaker.Actions.ActionParamPair gen_to_be_invoked = (HutongGames.PlayMaker.Actions.ActionParamPair)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the assigned value, converted with lua_tostring; setters return no
                // results.
                gen_to_be_invoked.displayTip = LuaAPI.lua_tostring(L, 2);
            
        } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_varName(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                HutongGames.PlayMaker.Actions.ActionParamPair gen_to_be_invoked = (HutongGames.PlayMaker.Actions.ActionParamPair)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.varName = LuaAPI.lua_tostring(L, 2);
            
        } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_fsmVar(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                HutongGames.PlayMaker.Actions.ActionParamPair gen_to_be_invoked = (HutongGames.PlayMaker.Actions.ActionParamPair)translator.FastGetCSObj(L, 1);
                // The translator converts slot 2 to FsmVar, and the result is cast before it is
                // stored.
                gen_to_be_invoked.fsmVar = (HutongGames.PlayMaker.FsmVar)translator.GetObject(L, 2, typeof(HutongGames.PlayMaker.FsmVar));
            
        } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
