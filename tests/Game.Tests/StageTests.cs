// The PvE stage's battle as the client runs it by itself: the hero the stand-in sends casts at the level's
// monster as the battle window's skill button does, the game's damage formula takes the monster's HP, and the
// level's condition check settles the level and reports it to the server; the sweep of a cleared mission.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using TLProtocol.Data;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    [Collection("Engine")]
    public class StageTests : IDisposable
    {
        // The game as the start leaves it at the login window (data, windows, timers, the stand-in server).
        readonly LoginTests.Started mStarted = new LoginTests.Started();

        const ulong Knight = 4ul, Bandit = 10010101ul;

        public StageTests()
        {
            // Main lives on past the main city's scene load, as on the dispatcher's own object in the program
            // (cGameChiefDispatcher.SysInitEnter), so the server's answers are read after it.
            UnityEngine.Object.DontDestroyOnLoad(GameObject.Find("Main"));
        }

        public void Dispose()
        {
            LoginTests.LeaveBattle();
            mStarted.Dispose();
        }

        // The game's classes the tests reach that the assembly keeps internal.
        static Type Game(string name) => typeof(GameWorld).Assembly.GetType(name);

        // The person's login as the README's script does it, on to the main city.
        void Login()
        {
            LoginWnd login = AllWndInstance.Instance.LoginWndInstance;
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_LOGIN);
            EngineHost.RunFrame();
            login.OpenSubPanel(login.accountLoginComp.PanelIndex);
            EngineHost.RunFrame();
            Transform panel = login.accountLoginComp.transform;
            panel.Find("WndTitle/UserName/Input").GetComponent<UIInput>().value = "stager";
            panel.Find("WndTitle/Password/Input").GetComponent<UIInput>().value = "secret";
            UICamera.Click(panel.Find("WndTitle/ButtonLogin").gameObject);
            CreateCharacterWnd create = AllWndInstance.Instance.CreateCharacterWndInstance;
            LoginTests.Until(() => create.IsOpen());
            create.WndRootGameobject.transform.Find("CenterPanel/AnchorBottom/InputNameContainer").GetComponent<UIInput>().value = "Stager";
            UICamera.Click(create.WndRootGameobject.transform.Find("CenterPanel/AnchorBottom/BtnOk").gameObject);
            LoginTests.Until(() => Player.LocalPlayer != null && cGameChiefDispatcher.State == cGameChiefDispatcher.MainState.MAINCITYSTATE);
        }

        // Stage 1001 entered as the stand-in answers StartBattleSpace: the player logged in (its Knight has learned
        // its first skill slot), the battle's managers up, the Knight as the server's battle group gives it and in
        // the person's hands, the stage's bandit born in the enemy camp as the level's trigger bears it, and the
        // dispatcher in the challenge state with the damage constants read as the stage's enter does.
        void EnterStage()
        {
            Login();

            LoginTests.StartBattleManagers();

            cGameChiefDispatcher.mSpaceDataID = 1001;
            GameWorld.SetToLocalGameMode();
            InputSystemManager.DisableManualInput = false;
            Game("BattleDamageHelper").GetMethod("InitSkillParameter").Invoke(null, null);
            LevelConditionManager.ResetLevelCondition();
            LevelSettleDataMoudle.ResetLevelSettleData();
            foreach (string name in new[] { "mCurrentUsedState", "mNextMainState" })
                typeof(cGameChiefDispatcher).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, cGameChiefDispatcher.MainState.CHALLENGEMODESTATE);

            BattleGroupStruct group = new BattleGroupStruct();
            group.PlayerID = (long)Player.LocalPlayerID;
            HeroProperty knight = new HeroProperty { ID = (long)Knight, TemplateId = 1001, Level = 0, Star = 1, Rank = 1 };
            knight.SpellList.Element0 = 1;
            group.HeroInfo.HeroList = new List<HeroProperty> { knight };
            group.HeroInfo.HeroAttr = new List<BattleAttrList>();
            group.HeroInfo.DominateAttr.List = new List<BattleAttr>();
            group.MonsterList = new List<BattleMonster>();
            object controler = Game("LocalPlayerControler").GetProperty("Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            BattleSpaceProperty space = new BattleSpaceProperty { SpaceID = 1001, BattleType = 220, Param = 1001, HeroGroupList = new List<BattleGroupStruct> { group } };
            controler.GetType().GetField("BattleSpaceInfo").SetValue(controler, space);
            controler.GetType().GetMethod("SetBattleHeroEntitys").Invoke(controler, new object[] { group, true, Faction.LocalHero, 0,
                LocalEntityControlMode.LECM_LOCALMASTER, LocalEntityCommandSyncMode.LCCSM_ONLYLOCAL });
            cCharacterManager.Instance.CreateLocalCharacter(Knight, 1001u, Vector3.zero, 1f, 0f, 0, LocalEntityCamp.Camp_LocalHero, true, true);
            cCharacterManager.Instance.SwitchManualToLocalEntity(Knight);

            controler.GetType().GetMethod("CreateNPC", new[] { typeof(ulong), typeof(MonsterBasic), typeof(bool), typeof(bool), typeof(int) })
                .Invoke(controler, new object[] { Bandit, ViSealedDB<MonsterBasic>.GetData(20001), true, true, 0 });
            cCharacterManager.Instance.CreateLocalCharacter(Bandit, 20001u, new Vector3(0f, 0f, 2f), 1f, 0f, 0, LocalEntityCamp.Camp_LocalEnemy, true, false);

            // The battle window, with a button for each of the Knight's skills.
            cWndManager.Instance.OutCallActiveResidentWnd(WndModuleDefine.WNDMODULE.WND_Battle);
            EngineHost.RunFrame();
        }

        // The person presses the battle window's button of skill 10001 (UISkillCDTemplate, named by the skill),
        // which fires the skill through the hero in their hands.
        static void Cast()
        {
            GameObject button = AllWndInstance.Instance.BattleWndInstance.WndRootGameobject.transform
                .Find("Anchors/AnchorBottomRight/BottomsUP/" + (int.MaxValue - 10001)).gameObject;
            UICamera.Click(button);
            EngineHost.RunFrames(3);
        }

        // The Knight's cast of skill 10001 (its damage effect: 100) picks the bandit as its target and takes 100
        // of its 500 HP: the bandit has no defence, so with the stage's defence constant nothing is taken off. The
        // button fires on its press and again on its click, so a click takes 200.
        [Fact]
        public void TheHerosCastTakesTheSkillsDamageFromTheMonster()
        {
            EnterStage();
            GameBattleEntity bandit = GameEntityManager.Get(Bandit);
            Assert.Equal(500, bandit.HP);
            Cast();
            Assert.Equal(300, bandit.HP);
            Cast();
            Assert.Equal(100, bandit.HP);
        }

        // The bandit looked up among the living, then killed by the Knight's casts (the damage removes a dead NPC
        // from the living at once), is no longer found among the living.
        [Fact]
        public void AMonsterKilledAfterItsAliveLookupIsNoLongerFoundAlive()
        {
            EnterStage();
            GameBattleEntity bandit = GameEntityManager.Get(Bandit);
            Assert.Same(bandit, GameEntityManager.QueryAliveEntity(Bandit));
            for (int i = 0; i < 3; ++i)
                Cast();
            LoginTests.Until(() => bandit.IsDead);
            Assert.DoesNotContain(bandit, GameEntityManager.AliveEntitieList);
            Assert.Null(GameEntityManager.QueryAliveEntity(Bandit));
        }

        // The bandit's battle entity added again under its ID (a respawn) takes the first one's place: the first
        // leaves the lists the battle ticks and the lookup.
        [Fact]
        public void AnEntityAddedAgainUnderItsIdReplacesTheFirst()
        {
            EnterStage();
            GameBattleEntity first = GameEntityManager.Get(Bandit);
            GameBattleEntity again = new GameBattleEntity(Bandit);
            again.SetInfo(new GameEntityInfo { _ID = Bandit, _TemplateID = 20001 });
            GameEntityManager.Add(again);
            Assert.Same(again, GameEntityManager.Get(Bandit));
            Assert.DoesNotContain(first, GameEntityManager.AliveEntitieList);
            Assert.DoesNotContain(first, GameEntityManager.AllLevelEntitieList);
        }

        // The person's push on the on-screen joystick (the scene's ETCJoystick, which the input registers as it
        // starts) walks the Knight in their hands up the screen toward the bandit, by its main controller's free
        // move; the release stops it there.
        [Fact]
        public void APushOnTheJoystickWalksTheManualHeroTowardTheMonster()
        {
            // The joystick as the start scene holds it, kept over the scene loads.
            ETCJoystick joystick = new GameObject("Joystick").AddComponent<ETCJoystick>();
            UnityEngine.Object.DontDestroyOnLoad(joystick.gameObject);
            InputSystemManager.Init();
            // The layers' masks as the start sets them: the ground the Knight walks on.
            UnityLayerAndTags.InitLayerMask();
            EnterStage();
            // Shown and taking input as the stage's start leaves it (the challenge's enter shows it, the level's
            // start takes the person's input again).
            InputSystemManager.Show();
            InputSystemManager.Enable();
            iCharacterControllerBaseInterface knight = cCharacterManager.Manual, bandit = cCharacterManager.GetCharacterInAllGroup(Bandit);
            float before = Vector3.Distance(knight.RootPosition, bandit.RootPosition);
            joystick.OnPointerDown(null);
            joystick.OnDrag(new Vector2(0f, 100f));
            EngineHost.RunFrames(10);
            joystick.OnPointerUp(null);
            EngineHost.RunFrames(2);
            Vector3 stopped = knight.RootPosition;
            Assert.True(Vector3.Distance(stopped, bandit.RootPosition) < before - 0.5f);
            EngineHost.RunFrames(5);
            Assert.Equal(stopped, knight.RootPosition);
        }

        // A row of ten walkable 0.3 cells along X with the sixth (x 1.5 to 1.8) blocked: the farthest reachable
        // point from the start toward the far end is the last clear 0.5 sample before the block, x 1.1.
        [Fact]
        public void ThePathsValidGroundStopsAtTheLastClearSampleBeforeABlock()
        {
            UnityLayerAndTags.InitLayerMask();
            int[] grid = new int[10];
            for (int i = 0; i < grid.Length; ++i)
                grid[i] = i == 5 ? 0 : NavigationDataDefine.NavLayer;
            NavigationCommon.AStarData = grid;
            NavigationCommon.AStarDataLenghtX = 10;
            NavigationCommon.AStarDataLenghtZ = 1;
            NavigationCommon.UpperLeft = new Vector3(0f, 0f, 0.3f);
            NavigationCommon.UpperRight = new Vector3(3f, 0f, 0.3f);
            try
            {
                Vector3 found = NavigationCommon.TryGetValidGroundPositionByPath(new Vector3(0.1f, 0f, 0.1f), new Vector3(2.6f, 0f, 0.1f));
                Assert.Equal(1.1f, found.x, 3);
                Assert.Equal(0.1f, found.z, 3);
            }
            finally
            {
                NavigationCommon.AStarData = null;
                NavigationCommon.AStarDataLenghtX = NavigationCommon.AStarDataLenghtZ = 0;
                NavigationCommon.UpperLeft = NavigationCommon.UpperRight = Vector3.zero;
            }
        }

        // A ball on the navigation layer beside the open ground: the sphere cast down at the origin meets the ground
        // under it and the ball's near side, about 0.67 off; the nav ground nearest the origin is the ground's point.
        [Fact]
        public void TheNearestNavGroundIsTheCastsHitNearestTheOrigin()
        {
            UnityLayerAndTags.InitLayerMask();
            GameObject ball = new GameObject("NavBall");
            ball.layer = UnityLayerAndTags.mUnityLayer_Nav_LayerIndex;
            ball.transform.position = new Vector3(1f, 0f, 0f);
            ball.AddComponent<SphereCollider>().radius = 0.5f;
            try
            {
                Vector3 found = NavigationCommon.GetNearestNavGroundPosition(Vector3.zero, 1f, Vector3.zero, 5f);
                Assert.Equal(0f, found.x, 3);
                Assert.Equal(0f, found.z, 3);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(ball);
            }
        }

        // With the level's FSM events (its condition check started, every enemy born, the auto-victory settle), the
        // check settles nothing while the bandit lives, settles the level as won once it is dead, and the settle
        // sends the win to the server (FinishBattle, until it answers).
        [Fact]
        public void TheLevelIsWonOnceEveryBornEnemyIsDeadAndTheWinIsSent()
        {
            EnterStage();
            LevelMainLogicModule.StartLevelCondition();
            LevelMainLogicModule.AllEnemyIsBornedEvent();
            LevelMainLogicModule.LevelAutoVictorySettleEvent();
            LevelConditionManager.Ticker();
            Assert.False(LevelConditionManager.LevelIsVictory);

            for (int i = 0; i < 3; ++i)
                Cast();
            LoginTests.Until(() => LevelConditionManager.EnemyAllDeath);
            LevelConditionManager.Ticker();
            Assert.True(LevelConditionManager.LevelIsVictory);
            LoginTests.Until(() => mStarted.Server.Log.Exists(line => line.StartsWith("Player.FinishBattle({IsWin=1")));
        }

        // The sweep of a mission cleared with three stars (player.txt): the main window's menu button opens the
        // mission window, the chapter its missions, and the mission's sweep button opens the sweep window on the
        // mission and asks the server for one round; the server's answer shows in the window, a row a round.
        [Fact]
        public void TheMissionsSweepButtonAsksForARoundAndTheSweepWindowShowsTheAnswer()
        {
            Login();
            UICamera.Click(AllWndInstance.Instance.MainWndInstance.WndRootGameobject.transform
                .Find("Anchors/AnchorBottomRight/AnchorFix/Root/MenuBtn").gameObject);
            UITaskWnd task = AllWndInstance.Instance.TaskWndInstance;
            LoginTests.Until(() => task.IsOpen());
            // The lists' cards (a chapter, a mission) take clicks once the list has filled them, a frame after.
            List<GameObject> chapters = task.WndRootGameobject.transform.Find("Anchors/chapter/chapterPanel").GetComponent<UIDragPanelOptimise>().Gc.controlList;
            LoginTests.Until(() => chapters.Count > 0 && chapters[0].GetComponent<UIEventListener>()?.onClick != null);
            UICamera.Click(chapters[0]);
            List<GameObject> missions = task.WndRootGameobject.transform.Find("Anchors/mission/missionPanel").GetComponent<UIDragPanelOptimise>().Gc.controlList;
            LoginTests.Until(() => missions.Count > 0 && missions[0].GetComponent<TaskRoot>().saoDangBtn.GetComponent<UIEventListener>()?.onClick != null);
            GameObject sweep = missions[0].GetComponent<TaskRoot>().saoDangBtn;
            Assert.True(sweep.activeInHierarchy);
            UICamera.Click(sweep);
            LoginTests.Until(() => mStarted.Server.Log.Contains("Player.SweepBattleSpace(200, 10101, 1)"));
            Transform window = AllWndInstance.Instance.SaoDangWndInstance.Comp.transform;
            Assert.Equal("1-1 The bandit", window.Find("AnchorCenter/Title/LabelTitle").GetComponent<UILabel>().text);
            LoginTests.Until(() => Array.Exists(window.Find("AnchorCenter/ResultPanel").GetComponentsInChildren<UILabel>(true), label => label.text == "Sweep 1"));
        }
    }
}
