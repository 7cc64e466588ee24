/*
 * Exposes a group of SkillControllerContext instance methods to Lua as static callbacks that
 * receive the raw Lua state pointer. Each callback finds the ObjectTranslator for that state,
 * takes the receiving object from stack slot 1, reads its arguments from the following slots,
 * converts them to C# types and calls the matching instance method. Any return value and any ref
 * parameter the method may change are pushed back onto the stack, and the int the callback returns
 * tells Lua how many of those pushed values are results. The numbered common events and the check
 * point pass one integer, the timer handlers pass a float and a TimerEventObject, and the circle
 * targeting calls carry selection state in and out through ref values. An exception thrown inside
 * a try block becomes a Lua error carrying the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;


namespace XLua.CSObjectWrap
{
    public partial class SkillControllerContextWrap 
    {
        /// <summary>
        /// Lua calls this as ctx:ActionCommonEvent23(n); the colon form puts ctx in slot 1 and n in
        /// slot 2. FastGetCSObj fetches the object at slot 1, and the cast requires it to be a
        /// SkillControllerContext. The integer at slot 2 is forwarded unchanged.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent23(IntPtr L)
        {
            // The callback is static and holds no Lua environment of its own, so the translator is
            // looked up on every call from the state pointer passed in.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                // Only slot 2 is read, so any extra arguments passed from Lua are ignored.
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent23( _result );
                // Returning 0 tells Lua that no results were pushed, so the Lua call evaluates to
                // nothing.
                return 0;
            } catch (Exception gen_e) {
                // luaL_error raises a Lua error and does not return normally; the return statement
                // only satisfies the int result type. Concatenating the exception calls its
                // ToString, so the message carries the exception type, message and stack trace
                // after the prefix.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Same shape as the event 23 callback but calls ActionCommonEvent24. Each event number has
        /// its own callback, so Lua picks the event by method name rather than by passing the
        /// number.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent24(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent24( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// MonoPInvokeCallback marks the static method as callable from native code through a
        /// function pointer, which ahead-of-time compiled Unity targets need before the native Lua
        /// runtime can invoke it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent25(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent25( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// The receiver lookup and cast sit before the try, so the catch covers only the argument
        /// read and the forwarded call to ActionCommonEvent26.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent26(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent26( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// _result is only the local that carries the slot 2 integer into ActionCommonEvent27;
        /// nothing flows back to Lua.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent27(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent27( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Example: ctx:ActionCommonEvent28(7) leaves ctx in slot 1 and 7 in slot 2, so
        /// ActionCommonEvent28(7) runs and the Lua expression yields no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent28(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent28( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// An exception from ActionCommonEvent29 reaches Lua as an error whose text starts with "c#
        /// exception:", which a Lua pcall around the call can catch.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent29(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent29( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Every numbered event callback here reads the same single integer and differs only in the
        /// method it calls, so changing the argument type means changing each of them.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent30(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent30( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// The receiver must arrive in slot 1: calling with a dot instead of a colon shifts the
        /// integer into slot 1 and leaves slot 2 empty.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent31(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent31( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// The value read from slot 2 is held in an int, so a Lua integer outside the int range
        /// cannot reach ActionCommonEvent32 intact.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent32(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent32( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent33(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent33( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent34(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent34( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent35(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent35( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent36(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent36( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent37(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent37( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent38(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent38( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCommonEvent39(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _result = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCommonEvent39( _result );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Takes no arguments beyond the receiver. The int that GetSkillActionSection returns is
        /// pushed, and returning 1 makes it the single value of the Lua call, as in local s =
        /// ctx:GetSkillActionSection().
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_GetSkillActionSection(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                    int gen_ret = gen_to_be_invoked.GetSkillActionSection(  );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                
                
                
                return 1;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        /// <summary>
        /// Forwards the integer at slot 2 to ActionCheckPoint and yields nothing to Lua. The
        /// marshalling is the same as in the numbered event callbacks.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_ActionCheckPoint(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                int _checkPoint = LuaAPI.xlua_tointeger(L, 2);
                gen_to_be_invoked.ActionCheckPoint( _checkPoint );
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        /// <summary>
        /// Reads a float from slot 2 and a TimerEventObject from slot 3, forwards both, and returns
        /// no values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_UserTimerEventHandler_IntPar_Handler(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                // lua_tonumber yields a double, so the cast to float drops precision; for example,
                // 0.1 becomes the nearest float, about 0.100000001.
                float _a = (float)LuaAPI.lua_tonumber(L, 2);
                // GetObject converts slot 3 toward the requested type through the translator. If
                // the result is not a TimerEventObject, the cast throws and the catch turns the
                // exception into a Lua error.
                TimerEventObject _eo = (TimerEventObject)translator.GetObject(L, 3, typeof(TimerEventObject));
                
                gen_to_be_invoked.UserTimerEventHandler_IntPar_Handler( _a, _eo );
                
                
                
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        /// <summary>
        /// Reads its arguments exactly as the IntPar callback does, a float at slot 2 and a
        /// TimerEventObject at slot 3. The two differ only in which handler method receives them.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_UserTimerEventHandler_StringPar_Handler(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                float _a = (float)LuaAPI.lua_tonumber(L, 2);
                TimerEventObject _eo = (TimerEventObject)translator.GetObject(L, 3, typeof(TimerEventObject));
                
                gen_to_be_invoked.UserTimerEventHandler_StringPar_Handler( _a, _eo );
                
                
                
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Takes eight arguments after the receiver: origin at slot 2, radius at slot 3, three
        /// filter flags at slots 4 to 6, the init flag at slot 7, a key name at slot 8 and a
        /// Vector3 at slot 9. The last three are ref parameters, so their values after the call
        /// come back to Lua as three results in that order.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RandomSelectTargetPriorityUnSelectedByCircle(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                UnityEngine.Vector2 _origin;translator.Get(L, 2, out _origin);
                float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                // lua_toboolean follows Lua truth, where only nil and false give false. A 0 or an
                // empty string passed as a filter flag therefore counts as true.
                bool _filter = LuaAPI.lua_toboolean(L, 4);
                bool _hangupFilter = LuaAPI.lua_toboolean(L, 5);
                bool _selectedFilter = LuaAPI.lua_toboolean(L, 6);
                // init is read the same way as the filters but is passed by ref, so the method can
                // change it and the new value is returned to Lua.
                bool _init = LuaAPI.lua_toboolean(L, 7);
                // lua_tostring converts a number in slot 8 to its string form and gives null for
                // nil, so the method may receive a null key name.
                string _keyName = LuaAPI.lua_tostring(L, 8);
                UnityEngine.Vector3 _randomInCircle;translator.Get(L, 9, out _randomInCircle);
                
                // The order of the ref arguments here fixes the order of the Lua results pushed
                // below.
                gen_to_be_invoked.RandomSelectTargetPriorityUnSelectedByCircle( _origin, _radius, _filter, _hangupFilter, _selectedFilter, ref _init, ref _keyName, ref _randomInCircle );
                // Example: local init, key, pos =
                // ctx:RandomSelectTargetPriorityUnSelectedByCircle(o, 3, true, false, true, false,
                // "a", v) receives the updated init, key name and vector in that order.
                LuaAPI.lua_pushboolean(L, _init);
                    
                LuaAPI.lua_pushstring(L, _keyName);
                    
                translator.PushUnityEngineVector3(L, _randomInCircle);
                    // Besides pushing the vector as a new value, this writes it back into the
                    // argument held at slot 9, so the object Lua passed there can also reflect the
                    // result.
                    translator.UpdateUnityEngineVector3(L, 9, _randomInCircle);
                
                
                
                // 3 matches the three values pushed after the call. Lua takes only the top three
                // stack entries as results, so the arguments underneath are not returned.
                return 3;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Uses the same argument layout and results as the priority random selection, with slot 9
        /// and the third result carrying the selected target, and calls
        /// SelectTargetMinDistanceByCircle.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SelectTargetMinDistanceByCircle(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                UnityEngine.Vector2 _origin;translator.Get(L, 2, out _origin);
                float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                bool _filter = LuaAPI.lua_toboolean(L, 4);
                bool _hangupFilter = LuaAPI.lua_toboolean(L, 5);
                bool _selectedFilter = LuaAPI.lua_toboolean(L, 6);
                bool _init = LuaAPI.lua_toboolean(L, 7);
                string _keyName = LuaAPI.lua_tostring(L, 8);
                UnityEngine.Vector3 _selectedTarget;translator.Get(L, 9, out _selectedTarget);
                
                gen_to_be_invoked.SelectTargetMinDistanceByCircle( _origin, _radius, _filter, _hangupFilter, _selectedFilter, ref _init, ref _keyName, ref _selectedTarget );
                LuaAPI.lua_pushboolean(L, _init);
                    
                LuaAPI.lua_pushstring(L, _keyName);
                    
                translator.PushUnityEngineVector3(L, _selectedTarget);
                    translator.UpdateUnityEngineVector3(L, 9, _selectedTarget);
                
                
                
                return 3;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Takes the same first six arguments as the selection callbacks but no key name or vector.
        /// It returns two values: the int count first, then the init flag as the method left it.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_CalcSkillTargetsCountByCircle(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                UnityEngine.Vector2 _origin;translator.Get(L, 2, out _origin);
                float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                bool _filter = LuaAPI.lua_toboolean(L, 4);
                bool _hangupFilter = LuaAPI.lua_toboolean(L, 5);
                bool _selectedFilter = LuaAPI.lua_toboolean(L, 6);
                bool _init = LuaAPI.lua_toboolean(L, 7);
                
                    // Example: local n, init = ctx:CalcSkillTargetsCountByCircle(o, 4, true,
                    // false, false, true) pushes the count and then init, and returning 2 tells
                    // Lua to take both.
                    int gen_ret = gen_to_be_invoked.CalcSkillTargetsCountByCircle( _origin, _radius, _filter, _hangupFilter, _selectedFilter, ref _init );
                    LuaAPI.xlua_pushinteger(L, gen_ret);
                LuaAPI.lua_pushboolean(L, _init);
                    
                
                
                return 2;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Shares the priority callback's layout: slot 9 is read as the starting vector and
        /// returned, changed or not, as the third result.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RandomSelectTargetOnlyUnSelectedByCircle(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                UnityEngine.Vector2 _origin;translator.Get(L, 2, out _origin);
                float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                bool _filter = LuaAPI.lua_toboolean(L, 4);
                bool _hangupFilter = LuaAPI.lua_toboolean(L, 5);
                bool _selectedFilter = LuaAPI.lua_toboolean(L, 6);
                bool _init = LuaAPI.lua_toboolean(L, 7);
                string _keyName = LuaAPI.lua_tostring(L, 8);
                UnityEngine.Vector3 _randomInCircle;translator.Get(L, 9, out _randomInCircle);
                
                gen_to_be_invoked.RandomSelectTargetOnlyUnSelectedByCircle( _origin, _radius, _filter, _hangupFilter, _selectedFilter, ref _init, ref _keyName, ref _randomInCircle );
                LuaAPI.lua_pushboolean(L, _init);
                    
                LuaAPI.lua_pushstring(L, _keyName);
                    
                translator.PushUnityEngineVector3(L, _randomInCircle);
                    translator.UpdateUnityEngineVector3(L, 9, _randomInCircle);
                
                
                
                return 3;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Marshals its arguments the same way as the other four eight-argument circle selectors,
        /// and only the target method differs. A change to the argument order has to be made in all
        /// five wrappers and in their Lua callers together.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RandomSelectTargetExclusivePreSelectedByCircle(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                UnityEngine.Vector2 _origin;translator.Get(L, 2, out _origin);
                float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                bool _filter = LuaAPI.lua_toboolean(L, 4);
                bool _hangupFilter = LuaAPI.lua_toboolean(L, 5);
                bool _selectedFilter = LuaAPI.lua_toboolean(L, 6);
                bool _init = LuaAPI.lua_toboolean(L, 7);
                string _keyName = LuaAPI.lua_tostring(L, 8);
                UnityEngine.Vector3 _selectedTarget;translator.Get(L, 9, out _selectedTarget);
                
                gen_to_be_invoked.RandomSelectTargetExclusivePreSelectedByCircle( _origin, _radius, _filter, _hangupFilter, _selectedFilter, ref _init, ref _keyName, ref _selectedTarget );
                LuaAPI.lua_pushboolean(L, _init);
                    
                LuaAPI.lua_pushstring(L, _keyName);
                    
                translator.PushUnityEngineVector3(L, _selectedTarget);
                    translator.UpdateUnityEngineVector3(L, 9, _selectedTarget);
                
                
                
                return 3;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Lua booleans and strings are passed by value, so the Lua locals given as init and key
        /// name are not changed by the call. A caller that keeps selection state across calls has
        /// to reassign them from the returned values.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_RandomSelectTargetByCircle(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                UnityEngine.Vector2 _origin;translator.Get(L, 2, out _origin);
                float _radius = (float)LuaAPI.lua_tonumber(L, 3);
                bool _filter = LuaAPI.lua_toboolean(L, 4);
                bool _hangupFilter = LuaAPI.lua_toboolean(L, 5);
                bool _selectedFilter = LuaAPI.lua_toboolean(L, 6);
                bool _init = LuaAPI.lua_toboolean(L, 7);
                string _keyName = LuaAPI.lua_tostring(L, 8);
                UnityEngine.Vector3 _selectedTarget;translator.Get(L, 9, out _selectedTarget);
                
                gen_to_be_invoked.RandomSelectTargetByCircle( _origin, _radius, _filter, _hangupFilter, _selectedFilter, ref _init, ref _keyName, ref _selectedTarget );
                LuaAPI.lua_pushboolean(L, _init);
                    
                LuaAPI.lua_pushstring(L, _keyName);
                    
                translator.PushUnityEngineVector3(L, _selectedTarget);
                    translator.UpdateUnityEngineVector3(L, 9, _selectedTarget);
                
                
                
                return 3;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
        
        
        
        
        
        
        /// <summary>
        /// Reads a name string from slot 2 and a Vector3 from slot 3, forwards both to
        /// SetSkillFsmParameter, and returns nothing.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
        private static int _m_SetSkillFsmParameter(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            SkillControllerContext gen_to_be_invoked = (SkillControllerContext)translator.FastGetCSObj(L, 1);
            try {
                
                string _name = LuaAPI.lua_tostring(L, 2);
                // Vector3 is a struct, so the method receives a copy. Unlike the ref vectors of
                // the circle selectors, any change it makes does not reach the Lua argument.
                UnityEngine.Vector3 _direction;translator.Get(L, 3, out _direction);
                
                gen_to_be_invoked.SetSkillFsmParameter( _name, _direction );
                
                
                
                // Returning 0 means the Lua call yields no values, even though the name and
                // direction were consumed.
                return 0;
            } catch (Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e) ;
            }
            
        }
        
        
		
		
    }
}
