/*
 * Exposes HutongGames.PlayMaker.Actions.LuaAction to Lua through xLua. __Register fills an
 * instance table with ten method callbacks and four getter/setter pairs, then builds a class table
 * holding the constructor and UnderlyingSystemType. Every callback takes the same path: it finds
 * the ObjectTranslator bound to the Lua state, takes the LuaAction from stack slot 1, converts any
 * further Lua arguments, calls the C# member, pushes results and returns how many it pushed. C#
 * exceptions become Lua errors whose text starts with "c# exception:". The object registration is
 * opened and closed before the class registration begins.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and no fields, so nothing is kept here between calls; each call
    /// works from the Lua state L and the translator found from it.
    /// </summary>
    public class HutongGamesPlayMakerActionsLuaActionWrap 
    {
        /// <summary>
        /// Builds the Lua-side view of LuaAction for state L, with the instance members first and
        /// the class table second.
        /// </summary>
        public static void __Register(RealStatePtr L)
        {
			// The translator converts between Lua values and C# objects for this particular state,
			// and every callback below looks it up again from L rather than keeping it.
			ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			System.Type type = typeof(HutongGames.PlayMaker.Actions.LuaAction);
			// The trailing counts are 0 metamethods, 10 methods, 4 getters and 4 setters, which
			// equal the registrations that follow, so keep them in step when a member is added or
			// removed.
			Utils.BeginObjectRegister(type, L, translator, 0, 10, 4, 4);
			
			
			// METHOD_IDX entries are reached through an instance, so Lua calls them with colon
			// syntax such as action:OnEnter(), which puts the object in stack slot 1 where each
			// wrapper reads it.
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "ConvertActionName", _m_ConvertActionName);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Awake", _m_Awake);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnEnter", _m_OnEnter);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnExit", _m_OnExit);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnFixedUpdate", _m_OnFixedUpdate);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnGUI", _m_OnGUI);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnLateUpdate", _m_OnLateUpdate);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnPreprocess", _m_OnPreprocess);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnUpdate", _m_OnUpdate);
			Utils.RegisterFunc(L, Utils.METHOD_IDX, "Reset", _m_Reset);
			
			
			// Getters and setters use the names of the four properties, so reading
			// action.LuaActionName routes to a getter and assigning to it routes to the setter of
			// the same name.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "LuaActionName", _g_get_LuaActionName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "InputVarList", _g_get_InputVarList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "SendEventList", _g_get_SendEventList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "OutputVarList", _g_get_OutputVarList);
            
			Utils.RegisterFunc(L, Utils.SETTER_IDX, "LuaActionName", _s_set_LuaActionName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "InputVarList", _s_set_InputVarList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "SendEventList", _s_set_SendEventList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "OutputVarList", _s_set_OutputVarList);
            
			Utils.EndObjectRegister(type, L, translator, null, null,
			    null, null, null);

            // The class table gets __CreateInstance as its constructor and one field, the
            // UnderlyingSystemType entry below, with no static getters or setters.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            
            // Lets Lua code reach the System.Type of LuaAction from the class table.
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(HutongGames.PlayMaker.Actions.LuaAction));
            
			Utils.EndClassRegister(type, L, translator);
        }
        
		/// <summary>
		/// Constructor callback. Calling the class table passes the table itself as the first
		/// argument (standard Lua __call behaviour), so a stack top of exactly 1 means the caller
		/// supplied no arguments of their own.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                // Any extra argument, for example LuaAction(x) with a top of 2, skips this branch
                // and falls through to the invalid-arguments error below.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    HutongGames.PlayMaker.Actions.LuaAction obj = new HutongGames.PlayMaker.Actions.LuaAction();
                    // The new object is handed to the translator, which pushes a Lua reference to
                    // it, and returning 1 tells Lua that one result is on the stack.
                    translator.Push(L, obj);
                    
                    return 1;
                }
                
            }
            catch(System.Exception e)
            {
                // An exception thrown by the LuaAction constructor surfaces in Lua as an error
                // carrying the full exception text.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to HutongGames.PlayMaker.Actions.LuaAction constructor!");
            
        }
        
        
        /// <summary>
        /// Wraps ConvertActionName. Slot 1 holds the LuaAction, slot 2 holds the name to convert,
        /// and the single result goes back to Lua as a string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_ConvertActionName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The target is fetched and cast before the try block, so only the argument read and
            // the call itself fall under the catch below.
            HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
            
            try {
            
					{
						// No argument count or type check is made, unlike the overloaded static
						// wrappers elsewhere, and whatever sits in slot 2 is read as a string.
						string _actionName = LuaAPI.lua_tostring(L, 2);
						
						
						var gen_ret = gen_to_be_invoked.ConvertActionName( _actionName );
                        LuaAPI.lua_pushstring(L, gen_ret);
					} 
					
                    // Returns 1 because exactly one value, the converted name, was pushed.
                    return 1;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Awake and the On* wrappers below share one shape: fetch the LuaAction from slot 1, call
        /// the parameterless method, push nothing and return 0. Any extra Lua arguments are
        /// ignored.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Awake(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
            
            try {
            
					{
						
						gen_to_be_invoked.Awake(  );
						
					} 
					
                    // Zero results, so the Lua call evaluates to nothing.
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Same shape as Awake. The Lua caller decides when OnEnter runs, and this wrapper imposes
        /// no call order of its own.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnEnter(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
            
            try {
            
					{
						
						gen_to_be_invoked.OnEnter(  );
						
					} 
					
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnExit(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
            
            try {
            
					{
						
						// Forwards straight to OnExit, and any ordering relative to OnEnter is
						// left to the Lua caller.
						gen_to_be_invoked.OnExit(  );
						
					} 
					
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnFixedUpdate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
            
            try {
            
					{
						
						// The per-frame wrappers OnFixedUpdate, OnGUI, OnLateUpdate and OnUpdate
						// look the translator and target up again on every call, since they keep
						// nothing between frames.
						gen_to_be_invoked.OnFixedUpdate(  );
						
					} 
					
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnGUI(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
            
            try {
            
					{
						
						gen_to_be_invoked.OnGUI(  );
						
					} 
					
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnLateUpdate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
            
            try {
            
					{
						
						gen_to_be_invoked.OnLateUpdate(  );
						
					} 
					
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnPreprocess(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
            
            try {
            
					{
						
						// OnPreprocess is forwarded the same way, with no arguments and no
						// results.
						gen_to_be_invoked.OnPreprocess(  );
						
					} 
					
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_OnUpdate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
            
            try {
            
					{
						
						gen_to_be_invoked.OnUpdate(  );
						
					} 
					
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Reset is forwarded unchanged, and any effect on the four properties exposed below comes
        /// from LuaAction.Reset itself.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _m_Reset(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
            
            try {
            
					{
						
						gen_to_be_invoked.Reset(  );
						
					} 
					
                    return 0;
                
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Getter for LuaActionName. Unlike the method wrappers, the object lookup sits inside the
        /// try, so a failure there also becomes a Lua error. The value is pushed as a Lua string.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_LuaActionName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, gen_to_be_invoked.LuaActionName);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when nothing was caught, and exactly one value, the property, has been
            // pushed.
            return 1;
        }
        
        /// <summary>
        /// The three array getters push through the translator instead of lua_pushstring, because
        /// their ActionParamPair and ActionEventPair arrays are C# objects rather than Lua
        /// primitives.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_InputVarList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.InputVarList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_SendEventList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.SendEventList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _g_get_OutputVarList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
                translator.Push(L, gen_to_be_invoked.OutputVarList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
        }
        
        /// <summary>
        /// Setter wrappers take the LuaAction from slot 1 and the new value from slot 2, and
        /// nothing is checked before the assignment.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_LuaActionName(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
                gen_to_be_invoked.LuaActionName = LuaAPI.lua_tostring(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_InputVarList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
                // GetObject converts whatever Lua value is in slot 2 to ActionParamPair[], the
                // cast fixes its static type, and the result replaces the current InputVarList
                // reference.
                gen_to_be_invoked.InputVarList = (HutongGames.PlayMaker.Actions.ActionParamPair[])translator.GetObject(L, 2, typeof(HutongGames.PlayMaker.Actions.ActionParamPair[]));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_SendEventList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
                // Same conversion with ActionEventPair[] as the target type, for SendEventList.
                gen_to_be_invoked.SendEventList = (HutongGames.PlayMaker.Actions.ActionEventPair[])translator.GetObject(L, 2, typeof(HutongGames.PlayMaker.Actions.ActionEventPair[]));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
        static int _s_set_OutputVarList(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            try {
                HutongGames.PlayMaker.Actions.LuaAction gen_to_be_invoked = (HutongGames.PlayMaker.Actions.LuaAction)translator.FastGetCSObj(L, 1);
                // OutputVarList uses the same ActionParamPair[] element type as InputVarList, so
                // one converted value fits either property.
                gen_to_be_invoked.OutputVarList = (HutongGames.PlayMaker.Actions.ActionParamPair[])translator.GetObject(L, 2, typeof(HutongGames.PlayMaker.Actions.ActionParamPair[]));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
        }
        
    }
}
