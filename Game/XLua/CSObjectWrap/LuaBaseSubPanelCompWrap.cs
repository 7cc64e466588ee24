/*
 * Binds LuaBaseSubPanelComp to Lua through xLua. __Register fills the instance metatable with ten
 * methods, three getters and two setters, and fills the class table with the static AttachLua and
 * UnderlyingSystemType. Each callback finds the ObjectTranslator for the Lua state, reads self
 * from stack slot 1 and arguments from slot 2 onward, calls the C# member and returns how many
 * values it pushed. GetLuaFunction, CallLuaFunction, DelayedCall and CancelDelayedCall are
 * forwarded to static LuaInterfaceExtension methods, with the component as their first argument.
 * Any C# exception becomes a Lua error whose message carries the exception text.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class LuaBaseSubPanelCompWrap
    {
        /// <summary>
        /// Instance members are registered between BeginObjectRegister and EndObjectRegister, and
        /// class-level members between BeginClassRegister and EndClassRegister, all against the
        /// translator found for L.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(LuaBaseSubPanelComp);

            // The 10, 3 and 2 equal the method, getter and setter registrations that follow, so
            // they should change together with that list.
            Utils.BeginObjectRegister(type, L, translator, 0, 10, 3, 2, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ManualAwake", _m_ManualAwake);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Hide", _m_Hide);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddReference", _m_AddReference);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddEventListener", _m_AddEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveEventListener", _m_RemoveEventListener);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetLuaFunction", _m_GetLuaFunction);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallLuaFunction", _m_CallLuaFunction);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelayedCall", _m_DelayedCall);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CancelDelayedCall", _m_CancelDelayedCall);

            // scriptEnv has no matching SETTER_IDX entry because its setter is protected, so Lua
            // can only read it.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "scriptEnv", _g_get_scriptEnv);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaScriptName", _g_get_luaScriptName);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "listParamPair", _g_get_listParamPair);

            Utils.RegisterFunc(L, Utils.SETTER_IDX, "luaScriptName", _s_set_luaScriptName);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "listParamPair", _s_set_listParamPair);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The 2 counts the class-level entries registered next: AttachLua and
            // UnderlyingSystemType.
            Utils.BeginClassRegister(type, L, __CreateInstance, 2, 0, 0);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AttachLua", _m_AttachLua_xlua_st_);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// Runs when Lua calls the class table as a constructor.
        /// </summary>
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Only a call with one value on the stack, meaning no constructor arguments,
                // creates an instance; any argument falls through to the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    LuaBaseSubPanelComp instance = new LuaBaseSubPanelComp();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // luaL_error raises a Lua error rather than returning normally, and the message
                // carries the exception's full ToString text.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to LuaBaseSubPanelComp constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AttachLua_xlua_st_(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // A static call has no self, so the GameObject is slot 1 and the script name is
                // slot 2; a nil name arrives as null.
                UnityEngine.GameObject go = (UnityEngine.GameObject)translator.GetObject(L, 1, typeof(UnityEngine.GameObject));
                string luaFile = LuaAPI.lua_tostring(L, 2);
                LuaBaseSubPanelComp comp = LuaBaseSubPanelComp.AttachLua(go, luaFile);
                // Pushes the component that AttachLua returned, which is the one GetOrAddComponent
                // produced on go.
                translator.Push(L, comp);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_ManualAwake(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Self comes from slot 1, and paramCount includes it, so a call with one explicit
            // argument gives 2.
            LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
            int paramCount = LuaAPI.lua_gettop(L);
            try
            {
                // In the two-value form, slot 2 must be nil or a string. For example,
                // comp:ManualAwake('panel') passes 'panel', while comp:ManualAwake(nil) passes
                // null and keeps the current script name.
                if (paramCount == 2 && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    string luaFile = LuaAPI.lua_tostring(L, 2);
                    bool result = self.ManualAwake(luaFile);
                    LuaAPI.lua_pushboolean(L, result);
                    return 1;
                }
                // comp:ManualAwake() leaves only self on the stack and takes the default null
                // argument.
                if (paramCount == 1)
                {
                    bool result = self.ManualAwake();
                    LuaAPI.lua_pushboolean(L, result);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Any other shape ends here. For example, comp:ManualAwake(5) has two values, but slot
            // 2 is a number, so neither branch matches.
            return LuaAPI.luaL_error(L, "invalid arguments to LuaBaseSubPanelComp.ManualAwake!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Show(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
            try
            {
                self.Show();
                // Returns 0 because no value is pushed back to Lua.
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Hide(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
            try
            {
                self.Hide();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddReference(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
            try
            {
                // Increments the reference count and notifies NSHotfixEntry through the
                // component's own AddReference.
                self.AddReference();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddEventListener(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
            try
            {
                self.AddEventListener();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_RemoveEventListener(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
            try
            {
                // Removal uses the LuaOwnerName key that the component's AddEventListener stored.
                self.RemoveEventListener();
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_GetLuaFunction(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
            try
            {
                string funcName = LuaAPI.lua_tostring(L, 2);
                // Forwards self and the name from slot 2 to LuaInterfaceExtension.GetLuaFunction,
                // then pushes its result as one value.
                LuaFunction func = LuaInterfaceExtension.GetLuaFunction(self, funcName);
                translator.Push(L, func);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CallLuaFunction(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
            try
            {
                string funcName = LuaAPI.lua_tostring(L, 2);
                // All values from slot 3 to the top are gathered into one array; for example,
                // comp:CallLuaFunction('f', 1, 'a') yields two arguments.
                object[] args = translator.GetParams<object>(L, 3);
                object[] results = LuaInterfaceExtension.CallLuaFunction(self, funcName, args);
                // The result array is pushed as a single value, not unpacked, so Lua receives one
                // object.
                translator.Push(L, results);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_DelayedCall(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
            try
            {
                // lua_tonumber gives a double, which is narrowed to float here; a delay that is
                // not a number or numeric string reads as 0.
                float time = (float)LuaAPI.lua_tonumber(L, 2);
                LuaFunction func = (LuaFunction)translator.GetObject(L, 3, typeof(LuaFunction));
                // Extra arguments for the delayed function start at slot 4, after self, the delay
                // and the function.
                object[] paramArr = translator.GetParams<object>(L, 4);
                LuaInterfaceExtension.DelayedCall(self, time, func, paramArr);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_CancelDelayedCall(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
            try
            {
                // The LuaFunction passed on to CancelDelayedCall is read from slot 2.
                LuaFunction func = (LuaFunction)translator.GetObject(L, 2, typeof(LuaFunction));
                LuaInterfaceExtension.CancelDelayedCall(self, func);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_scriptEnv(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
                // Getters push one value and return 1; the setters below return 0.
                translator.Push(L, self.scriptEnv);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_luaScriptName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
                LuaAPI.lua_pushstring(L, self.luaScriptName);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _g_get_listParamPair(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
                // The array itself is pushed as one value.
                translator.Push(L, self.listParamPair);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_luaScriptName(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
                // A nil value from Lua stores null in luaScriptName.
                self.luaScriptName = LuaAPI.lua_tostring(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_listParamPair(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaBaseSubPanelComp self = (LuaBaseSubPanelComp)translator.FastGetCSObj(L, 1);
                // GetObject converts slot 2 to a ParamPair array through the translator before it
                // is stored.
                self.listParamPair = (ParamPair[])translator.GetObject(L, 2, typeof(ParamPair[]));
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
