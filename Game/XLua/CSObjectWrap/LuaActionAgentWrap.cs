/*
 * Registers LuaActionAgent with an xLua state so Lua code can construct agents, call Init,
 * CreateActionInstance and Dispose, and read or replace the eight Action<LuaTable> callback
 * fields. Every callback follows one shape: find the ObjectTranslator for the state, take the
 * agent from stack slot 1, convert or push values, and turn any C# exception into a Lua error
 * carrying its text. __Register is what installs all of these functions, so it must run against a
 * state before Lua can reach them. Methods and getters report one result, while setters and
 * Dispose report none.
 */
using System;
using XLua;
using HutongGames.PlayMaker.Actions;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class LuaActionAgentWrap
    {
        public static void __Register(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(LuaActionAgent);

            // The 3, 8 and 8 passed here equal the three methods, eight getters and eight setters
            // registered below, so adding or removing a member means changing both places.
            Utils.BeginObjectRegister(type, L, translator, 0, 3, 8, 8, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "CreateActionInstance", _m_CreateActionInstance);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Dispose", _m_Dispose);

            // Getters and setters use the same names as the public fields, so reading
            // agent.luaOnUpdate in Lua runs _g_get_luaOnUpdate and assigning it runs
            // _s_set_luaOnUpdate.
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaAwake", _g_get_luaAwake);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaOnEnter", _g_get_luaOnEnter);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaOnExit", _g_get_luaOnExit);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaOnFixedUpdate", _g_get_luaOnFixedUpdate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaOnGUI", _g_get_luaOnGUI);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaOnLateUpdate", _g_get_luaOnLateUpdate);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaOnPreprocess", _g_get_luaOnPreprocess);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "luaOnUpdate", _g_get_luaOnUpdate);

            Utils.RegisterFunc(L, Utils.SETTER_IDX, "luaAwake", _s_set_luaAwake);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "luaOnEnter", _s_set_luaOnEnter);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "luaOnExit", _s_set_luaOnExit);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "luaOnFixedUpdate", _s_set_luaOnFixedUpdate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "luaOnGUI", _s_set_luaOnGUI);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "luaOnLateUpdate", _s_set_luaOnLateUpdate);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "luaOnPreprocess", _s_set_luaOnPreprocess);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "luaOnUpdate", _s_set_luaOnUpdate);

            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The class table gets __CreateInstance as its constructor, and the 1 matches the
            // single UnderlyingSystemType entry registered next, which exposes the System.Type of
            // LuaActionAgent to Lua.
            Utils.BeginClassRegister(type, L, __CreateInstance, 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
            Utils.EndClassRegister(type, L, translator);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);

            try
            {
                // A stack holding exactly one value is the only shape accepted; any other count
                // skips this block and ends in the invalid-arguments error below.
                if (LuaAPI.lua_gettop(L) == 1)
                {
                    // Each call pushes a fresh, unbound agent whose callback fields stay null
                    // until Init runs.
                    LuaActionAgent agent = new LuaActionAgent();
                    translator.Push(L, agent);
                    return 1;
                }
            }
            catch (Exception e)
            {
                // luaL_error raises the failure in Lua with the exception text appended, so the
                // Lua caller sees an error rather than a C# exception.
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }

            return LuaAPI.luaL_error(L, "invalid arguments to LuaActionAgent constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Init(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);

            try
            {
                // The chunk text comes from slot 2; if the agent is already bound, Init returns
                // true at once without running the text again.
                string luaDemo = LuaAPI.lua_tostring(L, 2);
                // Init as shown returns true on both of its paths, so a failure while running the
                // chunk reaches Lua only as the exception caught below.
                bool result = agent.Init(luaDemo);
                LuaAPI.lua_pushboolean(L, result);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_CreateActionInstance(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);

            try
            {
                // Init must already have run on this agent, because CreateActionInstance builds
                // its tables from the environment Init stores; otherwise the resulting exception
                // becomes a Lua error below.
                LuaAction action = (LuaAction)translator.GetObject(L, 2, typeof(LuaAction));
                LuaTable instance = agent.CreateActionInstance(action);
                // The pushed table holds the action under self and, when the agent is bound, the
                // agent's chunk table under fatherObject; keys it lacks are looked up in Lua
                // globals.
                translator.Push(L, instance);
                return 1;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_Dispose(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);

            try
            {
                // Dispose nulls all eight callbacks, releases the chunk table and marks the agent
                // unbound, so a later Init loads a chunk again.
                agent.Dispose();
                // Nothing is pushed, so zero results are reported to Lua.
                return 0;
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_luaAwake(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // The delegate pushed is whatever Init read from the chunk's Awake or a setter
                // last stored; after Dispose it is null.
                translator.Push(L, agent.luaAwake);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_luaOnEnter(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Same steps as the luaAwake getter, pushing the value Init read from the chunk's
                // OnEnter or a later assignment.
                translator.Push(L, agent.luaOnEnter);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_luaOnExit(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Pushes luaOnExit, which Init fills from the chunk's OnExit entry.
                translator.Push(L, agent.luaOnExit);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_luaOnFixedUpdate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Pushes luaOnFixedUpdate, filled by Init from OnFixedUpdate.
                translator.Push(L, agent.luaOnFixedUpdate);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_luaOnGUI(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Pushes luaOnGUI, filled by Init from OnGUI.
                translator.Push(L, agent.luaOnGUI);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_luaOnLateUpdate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Pushes luaOnLateUpdate, filled by Init from OnLateUpdate.
                translator.Push(L, agent.luaOnLateUpdate);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_luaOnPreprocess(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Pushes luaOnPreprocess, filled by Init from OnPreprocess.
                translator.Push(L, agent.luaOnPreprocess);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _g_get_luaOnUpdate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Pushes luaOnUpdate, filled by Init from OnUpdate; like the other getters it
                // leaves exactly one value on the stack.
                translator.Push(L, agent.luaOnUpdate);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_luaAwake(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // GetDelegate turns the value at slot 2 into an Action<LuaTable>. A value set
                // before Init is overwritten, because Init reassigns all eight fields from the
                // chunk table; after Init it stays until another set or Dispose.
                agent.luaAwake = translator.GetDelegate<Action<LuaTable>>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            // Setters leave nothing on the stack, so zero results are reported.
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_luaOnEnter(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Replaces the OnEnter function that Init took from the chunk; the same ordering
                // rule as the luaAwake setter applies.
                agent.luaOnEnter = translator.GetDelegate<Action<LuaTable>>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_luaOnExit(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Replaces luaOnExit with the Lua value at slot 2, converted the same way as in
                // the other setters.
                agent.luaOnExit = translator.GetDelegate<Action<LuaTable>>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_luaOnFixedUpdate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Replaces luaOnFixedUpdate; Dispose clears it again along with the other seven
                // fields.
                agent.luaOnFixedUpdate = translator.GetDelegate<Action<LuaTable>>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_luaOnGUI(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Replaces luaOnGUI with the delegate built from slot 2.
                agent.luaOnGUI = translator.GetDelegate<Action<LuaTable>>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_luaOnLateUpdate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Replaces luaOnLateUpdate with the delegate built from slot 2.
                agent.luaOnLateUpdate = translator.GetDelegate<Action<LuaTable>>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_luaOnPreprocess(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Replaces luaOnPreprocess with the delegate built from slot 2.
                agent.luaOnPreprocess = translator.GetDelegate<Action<LuaTable>>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _s_set_luaOnUpdate(RealStatePtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                LuaActionAgent agent = (LuaActionAgent)translator.FastGetCSObj(L, 1);
                // Replaces luaOnUpdate; a conversion failure at slot 2 is reported to Lua by the
                // catch below, like every other setter.
                agent.luaOnUpdate = translator.GetDelegate<Action<LuaTable>>(L, 2);
            }
            catch (Exception e)
            {
                return LuaAPI.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
    }
}
