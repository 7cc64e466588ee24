/*
 * Binds LuaBaseWindow to Lua through xLua: six instance methods plus a DelayTime getter and
 * setter, and a class table holding only UnderlyingSystemType. Show and AddReference call the
 * window's own methods, while GetLuaFunction, CallLuaFunction, DelayedCall and CancelDelayedCall
 * pass the window to static LuaInterfaceExtension methods. Every callback reads self from stack
 * slot 1, takes arguments from slot 2 onward, returns how many values it pushed, and reports any
 * C# exception as a Lua error.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class LuaBaseWindowWrap
    {
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(LuaBaseWindow);

            // The 6, 1 and 1 equal the method, getter and setter registrations below, so they
            // should change together with them.
            Utils.BeginObjectRegister(type, L, translator, 0, 6, 1, 1, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Show", _m_Show);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddReference", _m_AddReference);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetLuaFunction", _m_GetLuaFunction);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CallLuaFunction", _m_CallLuaFunction);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "DelayedCall", _m_DelayedCall);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CancelDelayedCall", _m_CancelDelayedCall);

            // DelayTime is registered as both a getter and a setter, so Lua can read and assign it
            // like a field.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "DelayTime", _g_get_DelayTime);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "DelayTime", _s_set_DelayTime);
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The 1 counts UnderlyingSystemType, the only class-level entry.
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
                // window; other counts reach the invalid-arguments error.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    LuaBaseWindow instance = new LuaBaseWindow();
                    translator.Push(L, instance);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // luaL_error raises a Lua error rather than returning normally, and the message
                // holds the exception's ToString text.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return LuaAPI.luaL_error(L, "invalid arguments to LuaBaseWindow constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _m_Show(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaBaseWindow self = (LuaBaseWindow)translator.FastGetCSObj(L, 1);
            try
            {
                self.Show();
                // Returns 0 because Show pushes nothing back.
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
            LuaBaseWindow self = (LuaBaseWindow)translator.FastGetCSObj(L, 1);
            try
            {
                self.AddReference();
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
            LuaBaseWindow self = (LuaBaseWindow)translator.FastGetCSObj(L, 1);
            try
            {
                string funcName = LuaAPI.lua_tostring(L, 2);
                // Forwards the window and the name from slot 2 to
                // LuaInterfaceExtension.GetLuaFunction, then pushes the result as one value.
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
            LuaBaseWindow self = (LuaBaseWindow)translator.FastGetCSObj(L, 1);
            try
            {
                string funcName = LuaAPI.lua_tostring(L, 2);
                // Values from slot 3 to the top form the argument array; for example,
                // win:CallLuaFunction('f', 1, 2) passes two arguments.
                object[] args = translator.GetParams<object>(L, 3);
                object[] results = LuaInterfaceExtension.CallLuaFunction(self, funcName, args);
                // The result array is pushed as a single value, so Lua gets one object back.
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
            LuaBaseWindow self = (LuaBaseWindow)translator.FastGetCSObj(L, 1);
            try
            {
                // lua_tonumber returns a double, which is narrowed to float; a delay that is not a
                // number or numeric string reads as 0.
                float time = (float)LuaAPI.lua_tonumber(L, 2);
                LuaFunction func = (LuaFunction)translator.GetObject(L, 3, typeof(LuaFunction));
                // Arguments for the delayed function start at slot 4, after self, the delay and
                // the function.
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
            LuaBaseWindow self = (LuaBaseWindow)translator.FastGetCSObj(L, 1);
            try
            {
                // Slot 2 holds the LuaFunction passed on to CancelDelayedCall.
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
        static int _g_get_DelayTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaBaseWindow self = (LuaBaseWindow)translator.FastGetCSObj(L, 1);
                // DelayTime is pushed as a Lua number, and the float widens to double without
                // loss.
                LuaAPI.lua_pushnumber(L, self.DelayTime);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int _s_set_DelayTime(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaBaseWindow self = (LuaBaseWindow)translator.FastGetCSObj(L, 1);
                // The assigned number is narrowed to float, so 0.1 from Lua is stored as the
                // nearest float, and a value that is not a number or numeric string stores 0.
                self.DelayTime = (float)LuaAPI.lua_tonumber(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Setters push nothing, so they return 0.
            return 0;
        }
    }
}
