/*
 * Exposes ActionEventPair to Lua through xLua as a constructible object whose varName and fsmEvent
 * fields can be read and written. __Register adds two getters and two setters to the instance side
 * and only UnderlyingSystemType to the class table, with __CreateInstance as the constructor that
 * runs when Lua calls the class. Getters and setters take the C# object from stack slot 1, and
 * setters take the new value from slot 2. Exceptions become Lua errors carrying the exception
 * text.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;
    using LuaAPI = XLua.LuaDLL.Lua;
    using RealStatePtr = System.IntPtr;

    public class HutongGamesPlayMakerActionsActionEventPairWrap
    {
        
        public static void __Register(RealStatePtr L)
        {
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// The last two counts, 2 and 2, match the two getters and two setters registered
			// below; update them together when adding a field.
			Utils.BeginObjectRegister(typeof(HutongGames.PlayMaker.Actions.ActionEventPair), L, translator, 0, 0, 2, 2);
            
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "varName", _g_get_varName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "fsmEvent", _g_get_fsmEvent);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "varName", _s_set_varName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "fsmEvent", _s_set_fsmEvent);
			
			Utils.EndObjectRegister(typeof(HutongGames.PlayMaker.Actions.ActionEventPair), L, translator, null, null,
			    null, null, null);

		    // Class-field count 1 covers only UnderlyingSystemType.
		    Utils.BeginClassRegister(typeof(HutongGames.PlayMaker.Actions.ActionEventPair), L, __CreateInstance, 1, 0, 0);
			
			
			
			
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(HutongGames.PlayMaker.Actions.ActionEventPair));
			
			
			Utils.EndClassRegister(typeof(HutongGames.PlayMaker.Actions.ActionEventPair), L, translator);
        }

		
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            try {
			    ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
				int __gen_param_count = LuaAPI.lua_gettop(L);
            
				// Slot 1 holds the class table being called, so a count of 1 means no constructor
				// arguments and the parameterless constructor runs.
				if (__gen_param_count == 1){
					
					HutongGames.PlayMaker.Actions.ActionEventPair __gen_ret = new HutongGames.PlayMaker.Actions.ActionEventPair();
					translator.Push(L, __gen_ret);
                    
					return 1;
				}
				// A count of 2 means one argument; a string or nil passes, and anything else falls
				// through to the error below.
				if(__gen_param_count == 2 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING)) 
				{
					string _varName = LuaAPI.lua_tostring(L, 2);
					
					HutongGames.PlayMaker.Actions.ActionEventPair __gen_ret = new HutongGames.PlayMaker.Actions.ActionEventPair(_varName);
					translator.Push(L, __gen_ret);
                    
					return 1;
				}
				
			}
			catch(System.Exception __gen_e) {
				return LuaAPI.luaL_error(L, "c# exception:" + __gen_e);
			}
            // Reached for more than one argument or a non-string argument, for example
            // ActionEventPair(5).
            return LuaAPI.luaL_error(L, "invalid arguments to HutongGames.PlayMaker.Actions.ActionEventPair constructor!");
            
        }
        
		
        
		
        
		
        
		
        
		
        
		
        
        
        
		
		
		
		
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_varName(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                // Slot 1 is the indexed object; FastGetCSObj returns its C# instance, which is
                // cast to ActionEventPair.
                HutongGames.PlayMaker.Actions.ActionEventPair gen_to_be_invoked = (HutongGames.PlayMaker.Actions.ActionEventPair)translator.FastGetCSObj(L, 1);
            
			
                // varName goes back as a Lua string, giving one result.
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.varName);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _g_get_fsmEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                HutongGames.PlayMaker.Actions.ActionEventPair gen_to_be_invoked = (HutongGames.PlayMaker.Actions.ActionEventPair)translator.FastGetCSObj(L, 1);
            
			
                // fsmEvent is pushed through the translator as a C# object rather than converted
                // to a Lua value.
                translator.Push(L, gen_to_be_invoked.fsmEvent);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_varName(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                HutongGames.PlayMaker.Actions.ActionEventPair gen_to_be_invoked = (HutongGames.PlayMaker.Actions.ActionEventPair)translator.FastGetCSObj(L, 1);
                // Slot 2 holds the assigned value, converted with lua_tostring; setters return no
                // results.
                gen_to_be_invoked.varName = LuaAPI.lua_tostring(L, 2);
            
        } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        static int _s_set_fsmEvent(RealStatePtr L)
        {
		    try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			
                HutongGames.PlayMaker.Actions.ActionEventPair gen_to_be_invoked = (HutongGames.PlayMaker.Actions.ActionEventPair)translator.FastGetCSObj(L, 1);
                // The translator converts slot 2 to FsmEvent, and the result is cast before it is
                // stored.
                gen_to_be_invoked.fsmEvent = (HutongGames.PlayMaker.FsmEvent)translator.GetObject(L, 2, typeof(HutongGames.PlayMaker.FsmEvent));
            
        } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
		
		
		
		
    }
}
