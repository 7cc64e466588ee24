// The PlayMaker controllers the repo lacks, shipped as FSM text beside their prefab layouts
// (Launcher/Resources/<prefab path>.fsm.txt), run as the game's code loads and drives them.
using System;
using System.Reflection;
using System.Threading;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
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
            LoginTests.LeaveBattle();
            mStarted.Dispose();
        }

        // The person's login through the login window's account panel and the create window, into the main city
        // (LoginTests).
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
            LoginTests.Until(() => create.IsOpen());
            create.WndRootGameobject.transform.Find("CenterPanel/AnchorBottom/InputNameContainer").GetComponent<UIInput>().value = "Fighter";
            UICamera.Click(create.WndRootGameobject.transform.Find("CenterPanel/AnchorBottom/BtnOk").gameObject);
            LoginTests.Until(() => Player.LocalPlayer != null && cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINCITYSTATE);
        }

        // A monster of either camp: its battle entity as LocalPlayerControler.CreateNPC (internal) makes it, and its
        // character without AI (AiTests covers the AI's decision nodes).
        static void BearNpc(ulong id, Vector3 pos, bool enemy)
        {
            Type controler = typeof(GameWorld).Assembly.GetType("LocalPlayerControler");
            object instance = controler.GetProperty("Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            controler.GetMethod("CreateNPC", new[] { typeof(ulong), typeof(MonsterBasic), typeof(bool), typeof(bool), typeof(int) })
                .Invoke(instance, new object[] { id, ViSealedDB<MonsterBasic>.GetData(20001), enemy, true, 0 });
            cCharacterManager.Instance.CreateLocalCharacter(id, 20001u, pos, 1f, 0f, 0,
                enemy ? LocalEntityCamp.Camp_LocalEnemy : LocalEntityCamp.Camp_LocalHero, true, false);
        }

        // A stage's battle as far as the skills need it: the player logged in, the battle managers up, a bandit of
        // the enemy camp (1) and one fighting on the hero camp's side (2), born as a level's trigger bears them
        // (the characters' main controllers are the shipped AI ones), and the dispatcher in the challenge state,
        // in which damage is dealt and recorded in the level's settle data (whose reset nothing in the repo calls yet).
        void EnterBattle()
        {
            LogIn();
            LoginTests.StartBattleManagers();
            BearNpc(1ul, Vector3.zero, true);
            BearNpc(2ul, new Vector3(0f, 0f, 2f), false);
            mAttacker = cCharacterManager.GetCharacterInAllGroup(1ul);
            mTarget = GameEntityManager.Get(2ul);
            LevelSettleDataMoudle.ResetLevelSettleData();
            foreach (string name in new[] { "mCurrentUsedState", "mNextMainState" })
                typeof(cGameChiefDispatcher).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, cGameChiefDispatcher.MainState.CHALLENGEMODESTATE);
        }

        iCharacterControllerBaseInterface mAttacker;
        GameBattleEntity mTarget;

        // The skill row that ships (SpellStruct3 10001) pools its controller prefab through the skill context;
        // fired, its main FSM attacks every enemy without physics, and the hit it is told of is confirmed on the
        // target: damage, and the skill stops.
        [Fact]
        public void TheFiredSkillControllerHitsTheEnemy()
        {
            EnterBattle();
            int hp = mTarget.HP;
            SkillControllerContext skill = SkillControllerContextManager.Instance.CreateSkillControllerContext(10001, SkillControllerContextManager.DistributeSkillUniqueID());
            skill.LoadSkillControllerContextToCharacter(mAttacker);
            skill.SetSkillTarget(mTarget.ID);
            skill.Start(true, false);
            skill.Fired();
            Assert.Equal("Attack", skill.GetFsm(SkillFsmIndicator.MainController).ActiveStateName);
            EngineHost.RunFrames(3);
            Assert.True(mTarget.HP < hp);
            Assert.False(skill.Running);
        }

        // Two round attacks of the running skill in one frame, on a stage 20 long (as its navigation root publishes
        // it), the first around the target and the second around a second fighter of its camp, both before the first
        // one's queued hits are sent: each hits its own target.
        [Fact]
        public void TwoRoundAttacksInOneFrameEachHitTheirOwnTarget()
        {
            EnterBattle();
            BearNpc(3ul, new Vector3(0f, 0f, -4f), false);
            GameBattleEntity second = GameEntityManager.Get(3ul);
            int hp = mTarget.HP, secondHp = second.HP;
            SkillControllerContext skill = SkillControllerContextManager.Instance.CreateSkillControllerContext(10001, SkillControllerContextManager.DistributeSkillUniqueID());
            skill.LoadSkillControllerContextToCharacter(mAttacker);
            skill.Start(true, false);
            NavigationCommon.LenghtX = NavigationCommon.LenghtZ = 20f;
            try
            {
                skill.AttackAllTargetInRound(new Vector2(0f, 2f), 1f, false);
                skill.AttackAllTargetInRound(new Vector2(0f, -4f), 1f, false);
                EngineHost.RunFrames(3);
                Assert.True(mTarget.HP < hp);
                Assert.True(second.HP < secondHp);
            }
            finally
            {
                NavigationCommon.LenghtX = NavigationCommon.LenghtZ = 0f;
            }
        }

        // A skill command to a character goes to its main controller FSM, whose skill state readies and fires the
        // skill with the variables the command set.
        [Fact]
        public void TheMainControllerFiresTheCommandedSkill()
        {
            EnterBattle();
            int hp = mTarget.HP;
            mAttacker.CommandInterfaceAgent.Attack_AICommand(10001, SkillControllerContextManager.DistributeSkillUniqueID(), mTarget.ID,
                Vector3.zero, null, 0, false);
            Assert.Equal("AI_MainController", mAttacker.AcitvedFsmController.FsmName);
            EngineHost.RunFrames(3);
            Assert.True(mTarget.HP < hp);
            Assert.Equal("Idle", mAttacker.AcitvedFsmController.ActiveStateName);

            // Cast again: the skill's pooled controller, enabled anew, starts its FSM over.
            hp = mTarget.HP;
            mAttacker.CommandInterfaceAgent.Attack_AICommand(10001, SkillControllerContextManager.DistributeSkillUniqueID(), mTarget.ID,
                Vector3.zero, null, 0, false);
            EngineHost.RunFrames(3);
            Assert.True(mTarget.HP < hp);
        }

        // A skill command with no target (ID 0) after one at the target: the skill state takes the attacker's own
        // place as the target position, not the target's the earlier command left.
        [Fact]
        public void ACommandWithNoTargetFiresAtTheAttackersPlace()
        {
            EnterBattle();
            mAttacker.CommandInterfaceAgent.Attack_AICommand(10001, SkillControllerContextManager.DistributeSkillUniqueID(), mTarget.ID,
                Vector3.zero, null, 0, false);
            EngineHost.RunFrames(3);
            int unique = SkillControllerContextManager.DistributeSkillUniqueID();
            mAttacker.CommandInterfaceAgent.Attack_AICommand(10001, unique, 0ul, Vector3.zero, null, 0, false);
            SkillControllerContext skill = SkillControllerContextManager.GetSkillControllerContext(unique);
            Assert.Equal(mAttacker.RootPosition, (Vector3)typeof(SkillControllerContext)
                .GetField("mSkillTargetPosition", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(skill));
        }

        // The buff-group check of a character named by its string ID (VerifyBattleEntityHasBuffGroupByStrID) answers
        // Yes for a buff of the asked group on it, a group its template's number is not.
        [Fact]
        public void TheBuffGroupCheckByStringIdAnswersByTheBuffsGroup()
        {
            EnterBattle();
            BuffCreator.Create(1, 1).Start(new BuffStruct3 { ID = 30001, BuffGroup = 7, LifeTime = 300 }, 1, mTarget, 0);
            PlayMakerFSM check = new GameObject("check").AddComponent<PlayMakerFSM>();
            check.Fsm = new Fsm
            {
                States = new[]
                {
                    new FsmState { Name = "Check", Actions = new FsmStateAction[] { new VerifyBattleEntityHasBuffGroupByStrID {
                            BattleEntityID = cCharacterManager.GetCharacterStringIDFromUlongID(mTarget.ID), BuffGroup = 7,
                            VerifyIsYes = new FsmEvent("YES"), VerifyIsNo = new FsmEvent("NO") } },
                        Transitions = new[] { new FsmTransition { FsmEvent = new FsmEvent("YES"), ToState = "Yes" },
                            new FsmTransition { FsmEvent = new FsmEvent("NO"), ToState = "No" } } },
                    new FsmState { Name = "Yes" },
                    new FsmState { Name = "No" },
                },
            };
            EngineHost.RunFrame();
            Assert.Equal("Yes", check.ActiveStateName);
        }
    }
}
