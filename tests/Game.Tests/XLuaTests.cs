using System;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    // The XLua bridge on KeraLua: Lua runs, the generated wrappers register the game's types, and
    // Lua functions come back to C# as delegates. These tests start a LuaEnv of their own, as
    // ViLua.Init does (new LuaEnv, AddLoader, require); ViLuaTests below start ViLua's own.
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

    // ViLua's own LuaEnv, started as the start path starts it (ViLua.Init, with the Lua scripts
    // of StreamingAssets/Lua), reaching LuaActionAgent through its generated LuaActionAgentWrap.
    [Collection("Engine")]
    public class ViLuaTests : IDisposable
    {
        public ViLuaTests()
        {
            EngineHost.Reset();
            EngineHost.Init(Path.Combine(Path.GetTempPath(), "vilua-tests-" + Guid.NewGuid().ToString("N")));
            string shipped = Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "Lua");
            foreach (string file in Directory.GetFiles(shipped, "*.lua", SearchOption.AllDirectories))
            {
                string target = Path.Combine(Application.streamingAssetsPath, "Lua", Path.GetRelativePath(shipped, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // The windows come first, as on the start path: Base.LuaInit builds the Lua views.
            NguiTests.ForgetGameUi();
            AllWndInstance.Init();
        }

        public void Dispose()
        {
            ViLua.luaEnv.Dispose();
            ViLua.luaEnv = null;
            NguiTests.ForgetGameUi();
            EngineHost.Reset();
        }

        [Fact]
        public void LuaDrivesALuaActionAgentThroughItsWrapperAndCSharpCallsItsHooks()
        {
            string actionScript = Path.Combine(Application.streamingAssetsPath, "Lua", "Test", "CountAction.lua");
            Directory.CreateDirectory(Path.GetDirectoryName(actionScript));
            File.WriteAllText(actionScript, "step = 2\nfunction OnEnter(node) node.updates = 0 end");

            ViLua.Init();
            Assert.True(ViLua.IsInited);
            Assert.Equal(1UL, ViLua.VersionID);

            // A method (Init loads the action script), a field read (the hook Init took from the
            // script) and a field set (a Lua function as the update hook), all through the wrapper.
            object[] results = ViLua.luaEnv.DoString(@"
                local agent = CS.LuaActionAgent()
                local loaded = agent:Init('Test.CountAction')
                local hadEnter, hadUpdate = agent.luaOnEnter ~= nil, agent.luaOnUpdate ~= nil
                agent.luaOnUpdate = function(node) node.updates = node.updates + node.step end
                return agent, loaded, hadEnter, hadUpdate
            ", "ViLua");
            LuaActionAgent agent = Assert.IsType<LuaActionAgent>(results[0]);
            Assert.Equal(new object[] { true, true, false }, results[1..]);

            // As a PlayMaker LuaAction runs it: a node from LuaActionUtil.NewNode that falls back to
            // the script's environment, then the hooks, called from C# as DelegateBridge delegates.
            LuaTable node = agent.CreateActionInstance(null);
            agent.luaOnEnter(node);
            agent.luaOnUpdate(node);
            agent.luaOnUpdate(node);
            Assert.IsType<DelegateBridge>(agent.luaOnUpdate.Target);
            Assert.Equal(4L, node.Get<long>("updates"));

            // ViLua's host object ticks the LuaEnv each second; the agent's hooks still answer.
            EngineHost.RunFor(2.5f);
            agent.luaOnUpdate(node);
            Assert.Equal(6L, node.Get<long>("updates"));
        }

        [Fact]
        public void LuaReachesATypeWithoutAWrapperByReflectionAndReadsTheStartData()
        {
            // The player's name as the server writes it, then one more string for an out parameter.
            ViOStream OS = new ViOStream();
            StringSerializer.Append(OS, "Hero");
            StringSerializer.Append(OS, "from the east");
            PlayerReceiveProperty prop = new PlayerReceiveProperty();

            ViLua.Init();
            ViLua.luaEnv.Global.Set("prop", prop);
            ViLua.luaEnv.Global.Set("IS", new ViIStream(OS.Cache, 0, OS.Length));
            // PlayerName (a ViReceiveDataString) has no generated wrapper: its methods (overloads
            // by argument count and type), fields and properties come by reflection, its base
            // types' through the base chain; StringSerializer.Read's out value is a result.
            object[] results = ViLua.luaEnv.DoString(@"
                local name = prop.PlayerName
                name:RegisterTo(1, nil)
                name:Start(0, IS, nil)
                local desc = CS.StringSerializer.Read(IS)
                name.DataBinding = desc
                local ok, err = pcall(name.Start, name, 'channel', IS, nil)
                return name.Value, name.ChannelMask, IS.RemainLength, ok, err
            ", "ViLua");
            Assert.Equal(new object[] { "Hero", 1L, 0L, false }, results[..4]);
            Assert.Contains("invalid arguments to", (string)results[4]);
            Assert.Equal("Hero", prop.PlayerName.Value);
            Assert.Equal("from the east", prop.PlayerName.DataBinding);
        }

        [Fact]
        public void TheOnlineRewardViewIsAControllerLuaBuildsByReflectionUnderItsWindowName()
        {
            // Base.LuaInit builds it with CS.LuaViewController(...), which has no generated wrapper.
            ViLua.Init();
            LuaViewController view = ViLua.GetLuaView("OnlineRewardWnd");
            Assert.Equal(AllWndInstance.Instance.GetWndModuleEnum("WND_OnLineReward_Lua"), view.mWndModule);
            Assert.False(view.GetField<bool>("OnLineRedPoint"));
            view.SetField("OnLineRedPoint", true);
            Assert.True(view.GetField<bool>("OnLineRedPoint"));
        }

        [Fact]
        public void AnActionScriptThatIsMissingOrFailsGivesNoAgent()
        {
            string broken = Path.Combine(Application.streamingAssetsPath, "Lua", "Test", "Broken.lua");
            Directory.CreateDirectory(Path.GetDirectoryName(broken));
            File.WriteAllText(broken, "function OnEnter(node) end\nerror('broken action')");

            ViLua.Init();
            Assert.Null(ViLua.GetLuaActionAgent("Test.Missing"));
            Assert.Null(ViLua.GetLuaActionAgent("Test.Broken"));
            object[] results = ViLua.luaEnv.DoString(@"
                local agent = CS.LuaActionAgent()
                return agent:Init('Test.Broken'), agent.luaOnEnter");
            Assert.Equal(new object[] { false, null }, results);
        }
    }
}
