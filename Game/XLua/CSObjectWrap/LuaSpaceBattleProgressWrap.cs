/*
 * Exposes LuaSpaceBattleProgress to Lua scripts through xLua. __Register builds an instance table
 * holding nine callable methods, plus a class table holding a constructor and an
 * UnderlyingSystemType field. Each method stub finds the translator for the calling Lua state,
 * takes the target object from stack slot 1, converts the remaining slots into C# arguments, and
 * calls the matching instance method. It then returns how many values it pushed back to Lua. Any
 * C# exception thrown inside a stub becomes a Lua error through RaiseError.
 */
using System;
using XLua;
using LuaAPI = XLua.LuaDLL.Lua;
using LuaCSFunction = XLua.LuaDLL.lua_CSFunction;

namespace XLua.CSObjectWrap
{
    public class LuaSpaceBattleProgressWrap
    {
        /// <summary>
        /// Registration must run on a Lua state before scripts there can construct the type or call
        /// its methods, because the stubs below are reachable only through the tables built here.
        /// </summary>
        public static void __Register(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            Type type = typeof(LuaSpaceBattleProgress);

            // The count of 9 matches the nine RegisterFunc calls that follow, and the zero counts
            // match the absence of metamethods, getters and setters. If a method is added or
            // removed, this count should change with it.
            Utils.BeginObjectRegister(type, L, translator, 0, 9, 0, 0, -1);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddEnemy", new LuaCSFunction(_m_AddEnemy));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddSyncBattleMonster", new LuaCSFunction(_m_AddSyncBattleMonster));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddLocalOtherHero", new LuaCSFunction(_m_AddLocalOtherHero));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "EnterSpace", new LuaCSFunction(_m_EnterSpace));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "LevelIsReadyEventToServer", new LuaCSFunction(_m_LevelIsReadyEventToServer));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ServerAllClientReadyCommand", new LuaCSFunction(_m_ServerAllClientReadyCommand));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ServerStartBattleCommand", new LuaCSFunction(_m_ServerStartBattleCommand));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "ExitSpace", new LuaCSFunction(_m_ExitSpace));
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetEnemyProperty", new LuaCSFunction(_m_GetEnemyProperty));
            Utils.EndObjectRegister(type, L, translator, null, null, null, null, null);

            // The class field count of 1 matches the single UnderlyingSystemType entry registered
            // next. __CreateInstance becomes the function Lua runs when the class is called like a
            // constructor.
            Utils.BeginClassRegister(type, L, new LuaCSFunction(__CreateInstance), 1, 0, 0);
            Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", type);
            Utils.EndClassRegister(type, L, translator);
        }

        /// <summary>
        /// luaL_error raises a Lua error carrying the exception text, so the Lua caller gets a
        /// script error instead of a normal return value.
        /// </summary>
        private static int RaiseError(IntPtr L, Exception e)
        {
            return LuaAPI.luaL_error(L, "c# exception:" + e);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int __CreateInstance(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            try
            {
                // Slot 1 holds the class table that was called, so a single user argument gives a
                // stack top of 2.
                bool oneArgument = LuaAPI.lua_gettop(L) == 2;
                // Only a string or nil is accepted for that argument. Any other type or any other
                // argument count falls through to the invalid-arguments error below.
                if (oneArgument && (LuaAPI.lua_isnil(L, 2) || LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TSTRING))
                {
                    string name = LuaAPI.lua_tostring(L, 2);
                    var created = new LuaSpaceBattleProgress(name);
                    // The new object is pushed as the single return value seen by Lua.
                    translator.Push(L, created);
                    return 1;
                }
            }
            catch (Exception e)
            {
                return RaiseError(L, e);
            }
            // Reached when the argument shape did not match, for example when the constructor is
            // called with two arguments.
            return LuaAPI.luaL_error(L, "invalid arguments to LuaSpaceBattleProgress constructor!");
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_AddEnemy(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // Slot 1 is the receiver supplied by a Lua colon call such as obj:AddEnemy(p). The
            // method's own arguments therefore start at slot 2.
            var self = (LuaSpaceBattleProgress)translator.FastGetCSObj(L, 1);
            try
            {
                HeroProperty heroProperty;
                translator.Get(L, 2, out heroProperty);
                self.AddEnemy(heroProperty);
                // A return of 0 tells Lua that no results were pushed, since AddEnemy returns
                // nothing.
                return 0;
            }
            catch (Exception e)
            {
                return RaiseError(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_AddSyncBattleMonster(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var self = (LuaSpaceBattleProgress)translator.FastGetCSObj(L, 1);
            try
            {
                BattleMonster battleMonster;
                translator.Get(L, 2, out battleMonster);
                // The spawner id is read as a plain integer from slot 3, between the monster in
                // slot 2 and the two mode values in slots 4 and 5.
                int spawnerId = LuaAPI.xlua_tointeger(L, 3);
                LocalEntityControlMode controlMode;
                // The control mode and sync mode are read through the translator, which converts
                // the Lua values into these C# types. The argument order must match the call on
                // the next lines.
                translator.Get(L, 4, out controlMode);
                LocalEntityCommandSyncMode commandSyncMode;
                translator.Get(L, 5, out commandSyncMode);
                self.AddSyncBattleMonster(battleMonster, spawnerId, controlMode, commandSyncMode);
                return 0;
            }
            catch (Exception e)
            {
                return RaiseError(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_AddLocalOtherHero(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var self = (LuaSpaceBattleProgress)translator.FastGetCSObj(L, 1);
            try
            {
                HeroProperty heroProperty;
                translator.Get(L, 2, out heroProperty);
                self.AddLocalOtherHero(heroProperty);
                return 0;
            }
            catch (Exception e)
            {
                return RaiseError(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_EnterSpace(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var self = (LuaSpaceBattleProgress)translator.FastGetCSObj(L, 1);
            try
            {
                // This stub and the next four take no arguments beyond the receiver and push
                // nothing back to Lua.
                self.EnterSpace();
                return 0;
            }
            catch (Exception e)
            {
                return RaiseError(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_LevelIsReadyEventToServer(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var self = (LuaSpaceBattleProgress)translator.FastGetCSObj(L, 1);
            try
            {
                self.LevelIsReadyEventToServer();
                return 0;
            }
            catch (Exception e)
            {
                return RaiseError(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ServerAllClientReadyCommand(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var self = (LuaSpaceBattleProgress)translator.FastGetCSObj(L, 1);
            try
            {
                self.ServerAllClientReadyCommand();
                return 0;
            }
            catch (Exception e)
            {
                return RaiseError(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ServerStartBattleCommand(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var self = (LuaSpaceBattleProgress)translator.FastGetCSObj(L, 1);
            try
            {
                self.ServerStartBattleCommand();
                return 0;
            }
            catch (Exception e)
            {
                return RaiseError(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_ExitSpace(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var self = (LuaSpaceBattleProgress)translator.FastGetCSObj(L, 1);
            try
            {
                self.ExitSpace();
                return 0;
            }
            catch (Exception e)
            {
                return RaiseError(L, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        private static int _m_GetEnemyProperty(IntPtr L)
        {
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            var self = (LuaSpaceBattleProgress)translator.FastGetCSObj(L, 1);
            try
            {
                // The owner id is read as an unsigned 64-bit value, so ids above the range of a
                // signed integer still arrive intact.
                ulong ownerId = LuaAPI.lua_touint64(L, 2);
                HeroProperty result = self.GetEnemyProperty(ownerId);
                // The returned HeroProperty is pushed back to Lua, and the return of 1 reports
                // that single result.
                translator.Push(L, result);
                return 1;
            }
            catch (Exception e)
            {
                return RaiseError(L, e);
            }
        }
    }
}
