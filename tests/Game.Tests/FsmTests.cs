// The PlayMaker controllers the repo lacks, shipped as FSM text beside their prefab layouts
// (Launcher/Resources/<prefab path>.fsm.txt), run as the game's code loads and drives them.
using System;
using System.Reflection;
using System.Threading;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class FsmTests : IDisposable
    {
        // The game as the start leaves it at the login window (data, windows, timers).
        readonly LoginTests.Started mStarted = new LoginTests.Started();

        public void Dispose()
        {
            // The battle's characters and their pools let go while their objects live, as leaving a stage does.
            cCharacterManager.Instance.ReleaseAllCharacter();
            PoolManager.Instance.KillAllUnusedPool();
            mStarted.Dispose();
        }

        // The skill tables are the process's, built by the start's system init when another test ran it: emptied,
        // so that Init builds them afresh (the chain table, which the character tables' load ends, made again).
        static void ForgetSkillTables()
        {
            foreach (FieldInfo field in typeof(SkillControllerContextManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                if (field.GetValue(null) is System.Collections.IDictionary table)
                    table.Clear();
            typeof(SkillControllerContextManager).GetField("mValidShillChainDict", BindingFlags.Static | BindingFlags.NonPublic)
                .SetValue(null, new System.Collections.Generic.Dictionary<int, int[]>(new IntCompare()));
        }

        static void Until(Func<bool> done)
        {
            for (int i = 0; i < 400 && !done(); ++i)
            {
                EngineHost.RunFrame();
                Thread.Sleep(5);
            }
            Assert.True(done());
        }

        // The person's login through the login window's account panel and the create window (LoginTests).
        static void LogIn()
        {
            LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
            EngineHost.RunFrame();
            login.OpenSubPanel(login.accountLoginComp.PanelIndex);
            EngineHost.RunFrame();
            Transform panel = login.accountLoginComp.transform;
            panel.Find("WndTitle/UserName/Input").GetComponent<UIInput>().value = "fighter";
            panel.Find("WndTitle/Password/Input").GetComponent<UIInput>().value = "secret";
            UICamera.Click(panel.Find("WndTitle/ButtonLogin").gameObject);
            CreateCharacterWnd create = AllWndInstance.Instance.CreateCharacterWndInstance;
            Until(() => create.IsOpen());
            create.WndRootGameobject.transform.Find("CenterPanel/AnchorBottom/InputNameContainer").GetComponent<UIInput>().value = "Fighter";
            UICamera.Click(create.WndRootGameobject.transform.Find("CenterPanel/AnchorBottom/BtnOk").gameObject);
            Until(() => Player.LocalPlayer != null);
        }

        // A monster of either camp: its battle entity as LocalPlayerControler.CreateNPC (internal) makes it, and its
        // character without AI (the AI's decision nodes are another job).
        static void BearNpc(ulong id, Vector3 pos, bool enemy)
        {
            Type controler = typeof(GameWorld).Assembly.GetType("LocalPlayerControler");
            object instance = controler.GetProperty("Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            controler.GetMethod("CreateNPC", new[] { typeof(ulong), typeof(MonsterBasic), typeof(bool), typeof(bool), typeof(int) })
                .Invoke(instance, new object[] { id, ViSealedDB<MonsterBasic>.GetData(20001), enemy, true, 0 });
            cCharacterManager.Instance.CreateLocalCharacter(id, 20001u, pos, 1f, 0f, 0,
                enemy ? LocalEntityCamp.Camp_LocalEnemy : LocalEntityCamp.Camp_LocalHero, true, false);
        }

        // The skill row that ships (SpellStruct3 10001) pools its controller prefab through the skill context;
        // fired at an enemy, its main FSM attacks every enemy, and the hit it is told of is confirmed on the target.
        [Fact]
        public void TheFiredSkillControllerHitsTheEnemy()
        {
            LogIn();
            ForgetSkillTables();
            GameObjectPoolManager.Instance.Init();
            PoolManager.Instance.Init();
            SimpleObjectPoolManager.Instance.Init();
            EventDispatcher.Instance.Init();
            BuffControllerContextManager.Instance.Init();
            SkillControllerContextManager.Instance.Init();
            cCharacterManager.Instance.ReInit();
            DynamicObjectManager.Instance.Init();
            DynamicEffectManager.Instance.Init();
            HitedColorEffectManager.Instance.Init();
            DummyObjectModuleManager.Instance.Init();
            CommonHelperObjectManager.Instance.Init();
            SpaceSectionUnitManager.Instance.Init();
            // A bandit of the enemy camp and one fighting on the hero camp's side, born as a level's trigger bears them.
            BearNpc(1ul, Vector3.zero, true);
            BearNpc(2ul, new Vector3(0f, 0f, 2f), false);
            iCharacterControllerBaseInterface attacker = cCharacterManager.GetCharacterInAllGroup(1ul);
            iCharacterControllerBaseInterface target = cCharacterManager.GetCharacterInAllGroup(2ul);
            Assert.NotNull(attacker);
            Assert.NotNull(target);
            GameBattleEntity targetEntity = GameEntityManager.Get(2ul);
            int hp = targetEntity.HP;

            // Damage is dealt in the challenge (battle) state the dispatcher reaches on entering a stage, and
            // recorded in the level's settle data (whose reset nothing in the repo calls yet).
            LevelSettleDataMoudle.ResetLevelSettleData();
            foreach (string name in new[] { "mCurrentUsedState", "mNextMainState" })
                typeof(cGameChiefDispatcher).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, cGameChiefDispatcher.MainState.CHALLENGEMODESTATE);
            SkillControllerContext skill = SkillControllerContextManager.Instance.CreateSkillControllerContext(10001, SkillControllerContextManager.DistributeSkillUniqueID());
            skill.LoadSkillControllerContextToCharacter(attacker);
            skill.SetSkillTarget(target.ID);
            skill.Start(true, false);
            skill.Fired();
            // The fired event took the main FSM (the prefab's, read from its text) to its attack state at once;
            // the hit the context reports a frame later is confirmed on the target, and the skill stops.
            Assert.Equal("Attack", skill.GetFsm(SkillFsmIndicator.MainController).ActiveStateName);
            EngineHost.RunFrames(3);
            Assert.True(targetEntity.HP < hp);
            Assert.False(skill.Running);
        }
    }
}
