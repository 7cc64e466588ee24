/*
 * Binds LuaBaseWinPanel to Lua through xLua, with five instance methods and no properties.
 * AddReference calls the panel's own method, while GetLuaFunction, CallLuaFunction, DelayedCall
 * and CancelDelayedCall forward the panel to static LuaInterfaceExtension methods. Each callback
 * reads self from stack slot 1 and arguments from slot 2 onward, returns the number of values it
 * pushed, and turns any C# exception into a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class LuaBaseWinPanelWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(LuaBaseWinPanel);

            // The 5, 0 and 0 equal the five method registrations below and the absence of getters
            // and setters.
            Utils.BeginObjectRegister(type, L, translator, 0, 5, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddReference", _m_AddReference);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetLuaFunction", _m_GetLuaFunction);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallLuaFunction", _m_CallLuaFunction);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelayedCall", _m_DelayedCall);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CancelDelayedCall", _m_CancelDelayedCall);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The 1 counts the single class-level entry, UnderlyingSystemType; no static method is
            // registered here.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Only a call with one stack value, meaning no constructor arguments, creates a
                // panel; anything else reaches the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    LuaBaseWinPanel instance = new LuaBaseWinPanel();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // luaL_error raises a Lua error instead of returning normally, and its message is
                // the exception's ToString text.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to LuaBaseWinPanel constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_AddReference(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseWinPanel self = (LuaBaseWinPanel)translator.FastGetCSObj(L, 1);
            try
            {
                self.AddReference();
                // Returns 0 because nothing is pushed back.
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
            LuaBaseWinPanel self = (LuaBaseWinPanel)translator.FastGetCSObj(L, 1);
            try
            {
                string funcName = LuaAPI.lua_tostring(L, 2);
                // The panel and the name in slot 2 go to LuaInterfaceExtension.GetLuaFunction, and
                // its result is pushed as one value.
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
            LuaBaseWinPanel self = (LuaBaseWinPanel)translator.FastGetCSObj(L, 1);
            try
            {
                string funcName = LuaAPI.lua_tostring(L, 2);
                // Values from slot 3 to the top become the argument array; for example,
                // panel:CallLuaFunction('f', 7) passes one argument.
                object[] args = translator.GetParams<object>(L, 3);
                object[] results = LuaInterfaceExtension.CallLuaFunction(self, funcName, args);
                // The result array is pushed as one value rather than spread over several returns.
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
            LuaBaseWinPanel self = (LuaBaseWinPanel)translator.FastGetCSObj(L, 1);
            try
            {
                // The delay is narrowed from double to float, and a slot 2 that is not a number or
                // numeric string reads as 0.
                float time = (float)LuaAPI.lua_tonumber(L, 2);
                LuaFunction func = (LuaFunction)translator.GetObject(L, 3, typeof(LuaFunction));
                // Arguments for the delayed function begin at slot 4.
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
            LuaBaseWinPanel self = (LuaBaseWinPanel)translator.FastGetCSObj(L, 1);
            try
            {
                // Slot 2 holds the LuaFunction handed to CancelDelayedCall.
                LuaFunction func = (LuaFunction)translator.GetObject(L, 2, typeof(LuaFunction));
                LuaInterfaceExtension.CancelDelayedCall(self, func);
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }
    }
}
