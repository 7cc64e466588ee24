// The PlayMaker controllers the repo lacks, shipped as FSM text beside their prefab layouts
// (Launcher/Resources/<prefab path>.fsm.txt), run as the game's code loads and drives them.
using System;
using System.Reflection;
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
            mStarted.Dispose();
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
            GameObjectPoolManager.Instance.Init();
            PoolManager.Instance.Init();
            SimpleObjectPoolManager.Instance.Init();
            EventDispatcher.Instance.Init();
            BuffControllerContextManager.Instance.Init();
            SkillControllerContextManager.Instance.Init();
            cCharacterManager.Instance.Init();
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

            SkillControllerContext skill = SkillControllerContextManager.Instance.CreateSkillControllerContext(10001, SkillControllerContextManager.DistributeSkillUniqueID());
            skill.LoadSkillControllerContextToCharacter(attacker);
            skill.SetSkillTarget(target.ID);
            skill.Start(true, false);
            skill.Fired();
            PlayMakerFSM main = skill.GetFsm(SkillFsmIndicator.MainController);
            Console.WriteLine("DBG fsm " + main.gameObject.name + " states=" + main.Fsm.States.Length + " active=" + main.ActiveStateName + " enabled=" + main.enabled);
            for (int i = 0; i < 5; i++) { EngineHost.RunFrame(); Console.WriteLine("DBG " + main.ActiveStateName + " hp=" + targetEntity.HP); }
            Assert.True(targetEntity.HP < hp);
        }
    }
}
