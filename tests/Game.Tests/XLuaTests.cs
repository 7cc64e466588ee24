using System;
using System.Text;
using XLua;
using Xunit;

namespace Game.Tests
{
    // The XLua bridge on KeraLua: Lua runs, the generated wrappers register the game's types, and
    // Lua functions come back to C# as delegates. ViLua itself is not in the build yet, so the
    // tests start the LuaEnv as ViLua.Init does (new LuaEnv, AddLoader, require).
    public class XLuaTests : IDisposable
    {
        readonly LuaEnv luaEnv = new LuaEnv();

        public void Dispose()
        {
            luaEnv.Dispose();
        }

        [Fact]
        public void LuaReadsAndSetsWrappedMembersAndHandsBackAFunctionAsADelegate()
        {
            // ECornerMarkWrap registers the enum's members and __CastFrom on the class table.
            object[] results = luaEnv.DoString(@"
                local mark = CS.ECornerMark
                local byName = mark.__CastFrom('eMail')
                local byNumber = mark.__CastFrom(1)
                Marks = { current = mark.eNone }
                Marks.current = byName
                function CountIfMail(m, n)
                    if m == CS.ECornerMark.eMail then return n + 1 end
                    return n
                end
                return mark.eMainHero, byNumber, byName == mark.eMail, mark.UnderlyingSystemType
            ", "test");
            Assert.Equal(ECornerMark.eMainHero, results[0]);
            Assert.Equal((ECornerMark)1, results[1]);
            Assert.Equal(true, results[2]);
            Assert.Equal(typeof(ECornerMark), results[3]);
            Assert.Equal(ECornerMark.eMail, luaEnv.Global.GetInPath<ECornerMark>("Marks.current"));

            Func<ECornerMark, int, int> count = luaEnv.Global.Get<Func<ECornerMark, int, int>>("CountIfMail");
            Assert.Equal(8, count(ECornerMark.eMail, 7));
            Assert.Equal(7, count(ECornerMark.eTask, 7));
            Assert.Same(count, luaEnv.Global.Get<Func<ECornerMark, int, int>>("CountIfMail"));
        }

        [Fact]
        public void RequireAsksTheCustomLoadersAndNamesTheChunkByTheResolvedPath()
        {
            string asked = null;
            luaEnv.AddLoader((ref string path) =>
            {
                asked = path;
                if (path != "Base.LuaInit")
                    return null;
                path = "Lua/Base/LuaInit.lua";
                return Encoding.UTF8.GetBytes("Loaded = (Loaded or 0) + 1\nreturn debug.getinfo(1, 'S').source");
            });
            LuaTable env = luaEnv.NewTable();
            LuaTable meta = luaEnv.NewTable();
            meta.Set<string, LuaTable>("__index", luaEnv.Global);
            env.SetMetaTable(meta);

            object[] source = luaEnv.DoString("return require 'Base.LuaInit'", "ViLua", env);
            luaEnv.DoString("require 'Base.LuaInit'");
            Assert.Equal("@Lua/Base/LuaInit.lua", source[0]);
            Assert.Equal(1L, luaEnv.Global.Get<object>("Loaded"));

            LuaException missing = Assert.Throws<LuaException>(() => luaEnv.DoString("require 'Net.Missing'"));
            Assert.Equal("Net.Missing", asked);
            Assert.Contains("module 'Net.Missing' not found", missing.Message);
        }

        [Fact]
        public void AWrapperErrorIsALuaErrorThatLuaCanCatch()
        {
            object[] results = luaEnv.DoString(@"
                local ok, err = pcall(CS.ECornerMark.__CastFrom, 'noSuchMark')
                return ok, err
            ");
            Assert.Equal(false, results[0]);
            Assert.Equal("invalid string for ECornerMark!", results[1]);

            LuaException e = Assert.Throws<LuaException>(() => luaEnv.DoString("CS.ECornerMark.__CastFrom({})", "chunk"));
            Assert.Contains("ECornerMark", e.Message);
            Assert.Equal(3L, luaEnv.DoString("return 1 + 2")[0]);
        }

        [Fact]
        public void AnErrorInsideALuaCallbackReachesTheCSharpCaller()
        {
            luaEnv.DoString("function Fail(x) error('bad ' .. tostring(x)) end");
            Action<int> fail = luaEnv.Global.Get<Action<int>>("Fail");
            LuaException e = Assert.Throws<LuaException>(() => fail(5));
            Assert.Contains("bad 5", e.Message);
            LuaFunction f = luaEnv.Global.Get<LuaFunction>("Fail");
            Assert.Throws<LuaException>(() => f.Call(1));
        }

        [Fact]
        public void AWrapperCalledInsideACoroutineFindsItsTranslator()
        {
            object[] results = luaEnv.DoString(@"
                local co = coroutine.wrap(function()
                    local first = CS.ECornerMark.__CastFrom('eTask')
                    coroutine.yield(first)
                    return CS.ECornerMark.__CastFrom(2)
                end)
                return co(), co()
            ");
            Assert.Equal(ECornerMark.eTask, results[0]);
            Assert.Equal((ECornerMark)2, results[1]);
        }

        [Fact]
        public void ManyArgumentsAndResultsFitOnTheLuaStack()
        {
            // More values than a Lua stack starts with, both ways: the bridge asks for the room.
            luaEnv.DoString(@"
                function Pack(...)
                    local t = {}
                    for i = 1, select('#', ...) do t[i] = { (select(i, ...)) } end
                    return table.unpack(t)
                end");
            object[] args = new object[300];
            for (int i = 0; i < args.Length; i++)
                args[i] = i;
            object[] results = luaEnv.Global.Get<LuaFunction>("Pack").Call(args);
            Assert.Equal(300, results.Length);
            object last;
            ((LuaTable)results[299]).Get(1, out last);
            Assert.Equal(299L, last);
        }

        [Fact]
        public void TheSameCSharpObjectIsTheSameLuaValue()
        {
            object o = new object();
            luaEnv.Global.Set("a", o);
            luaEnv.Global.Set("b", o);
            Assert.Equal(true, luaEnv.DoString("return rawequal(a, b)")[0]);
            Assert.Same(o, luaEnv.Global.Get<object>("a"));
        }
    }
}
