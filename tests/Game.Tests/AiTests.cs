using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // The battle AI: the decision tree AIDecisionAlgorithmDesc describes, built by AIDecisionManager
    // and AIDecisionNodeCreater, run by the AI context the character controllers bind.
    [Collection("Engine")]
    public class AiTests : IDisposable
    {
        readonly List<iCharacterControllerBaseInterface> mSpawned = new List<iCharacterControllerBaseInterface>();

        public AiTests()
        {
            EngineHost.Reset();
            EngineHost.Init(Path.Combine(Path.GetTempPath(), "ai-tests-" + Guid.NewGuid().ToString("N")));
        }

        public void Dispose()
        {
            // Leaving the stage: the characters go back to their pools and the entities with them;
            // the pools let their objects go while they live, so the next case's spawn makes new ones.
            foreach (iCharacterControllerBaseInterface character in mSpawned)
            {
                character.UnbindCharacter();
                cCharacterManager.Instance.DiscardCharacterInstance(character);
            }
            if (mSpawned.Count > 0)
                LoginTests.LeaveBattle();
            SetDispatcherState(cGameChiefDispatcher.MainState.NOTREADY);
            GameApplication.Instance = null;
            NguiTests.ForgetGameUi();
            EngineHost.Reset();
        }

        // Every link the description sets reaches a node, and a described kind is one node in the
        // tree however many blocks lead to it (the blocks fall through to each other from many
        // branches).
        [Fact]
        public void ThinkTreeBuildsEveryDescribedNodeOnce()
        {
            AIDecisionNodeBaseInterface root = AIDecisionManager.Instance.CreateAIDecisionThinkTree();
            var nodes = new HashSet<AIDecisionNodeBaseInterface>();
            var kinds = new HashSet<AIDecisionNodeDefine.AIDecision>();
            var open = new Stack<AIDecisionNodeBaseInterface>();
            open.Push(root);
            while (open.Count > 0)
            {
                AIDecisionNodeBaseInterface node = open.Pop();
                if (!nodes.Add(node)) continue;
                Assert.True(kinds.Add(node.IDENTIFIER), node.IDENTIFIER + " twice");
                List<AIDecisionNodeBaseInterface> links = node.Links();
                if (links == null) continue;
                foreach (AIDecisionNodeBaseInterface link in links)
                {
                    Assert.True(link != null, node.IDENTIFIER + " has an empty link");
                    open.Push(link);
                }
            }
            // Start, MainStateSwitch, the control-type switch, ManualFieldProcess, the special event
            // switch and process, taunt, manual target, protection, return back, the disposition
            // switch and process, dodge, show, remote replay, the main-city four, the seven leaf
            // commands, and the 10 blocks' switch, confirmation, filter, exec module and Pre check,
            // with the 5 enemy blocks' Enforcement check.
            Assert.Equal(24 + 10 * 5 + 5, nodes.Count);
            AIDecisionManager.Instance.DiscardThinkTree(root);
        }

        // Monsters and hero-camp characters, made from table rows by the game's own NPC spawn
        // (GameBattleEntity, controller, model, AI context), in a row on the ground, each left to
        // its AI: the AI helper's frame thinks the tree and passes the order on (the character
        // records the skill's export target as it hands the skill to its main controller). The
        // monster casts its normal attack at its nearest hero, and a hero at its nearest monster; a
        // hero taunted by a farther monster (the taunt a mock buff leaves on its battle entity)
        // casts at the taunter: the taunt check makes it the enemy blocks' forced target.
        [Fact]
        public void EachCampAimsItsSkillAtTheOtherAndATauntRedirectsIt()
        {
            StartBattleSystems();
            iCharacterControllerBaseInterface taunter = SpawnNpc(503, 2001, -2.5f, true);
            iCharacterControllerBaseInterface monster = SpawnNpc(501, 2001, 0f, true);
            iCharacterControllerBaseInterface taunted = SpawnNpc(504, 2002, 1f, false);
            iCharacterControllerBaseInterface hero = SpawnNpc(502, 2002, 2f, false);
            Assert.Equal(LocalEntityCamp.Camp_LocalEnemy, monster.Camp);
            Assert.Equal(LocalEntityCamp.Camp_LocalHero, hero.Camp);
            GameEntityManager.Get(taunted.ID).MockID = taunter.ID;
            // Nothing starts the monsters' AI here: their main controller hands them to it.

            RunFramesUntil(() => monster.LastSkillExportTarget != 0 && hero.LastSkillExportTarget != 0 && taunted.LastSkillExportTarget != 0);
            Assert.Equal(1001, monster.AI.AISkill);
            Assert.Equal(taunted.ID, monster.LastSkillExportTarget);
            Assert.Equal(1001, hero.AI.AISkill);
            Assert.Equal(monster.ID, hero.LastSkillExportTarget);
            Assert.Equal(monster.ID, taunted.NearestEnemy);
            Assert.Equal(taunter.ID, taunted.LastSkillExportTarget);
        }

        // The friend-heal filters that leave the caster out: the percent filter picks the friend
        // missing the largest share of its HP, the value filter the one missing the most HP.
        [Fact]
        public void ExcludeSelfLostHPFiltersPickByPercentAndByValue()
        {
            StartBattleSystems();
            iCharacterControllerBaseInterface caster = SpawnNpc(501, 2001, 0f, true);
            iCharacterControllerBaseInterface halfLost = SpawnNpc(502, 2001, 1f, true);
            iCharacterControllerBaseInterface bigLost = SpawnNpc(503, 2001, 2f, true);
            GameEntityManager.Get(halfLost.ID).SetHP(50);
            GameEntityManager.Get(bigLost.ID).OnSetHpMax(900);
            GameEntityManager.Get(bigLost.ID).SetHP(900);
            ulong target = 0;
            bool self = false, multi = false;

            SkillControllerContextConfigData.TargetFilter(caster, SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXPERCENTEXSELF, 0, 0f, ref target, ref self, ref multi);
            Assert.Equal(halfLost.ID, target);
            SkillControllerContextConfigData.TargetFilter(caster, SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_FRIENDLOSEHPMAXVALUEEXSELF, 0, 0f, ref target, ref self, ref multi);
            Assert.Equal(bigLost.ID, target);
        }

        // The enemy filter that leaves out a buff group picks the nearest enemy without the group
        // (a nearer one carries it), and the target check the AI makes of a kept target takes it.
        [Fact]
        public void ExcludeBuffGroupFilterPicksATargetItsCheckTakes()
        {
            StartBattleSystems();
            iCharacterControllerBaseInterface caster = SpawnNpc(501, 2001, 0f, true);
            iCharacterControllerBaseInterface marked = SpawnNpc(502, 2002, 1f, false);
            iCharacterControllerBaseInterface plain = SpawnNpc(503, 2002, 2f, false);
            BuffCreator.Create(1, 1).Start(new BuffStruct3 { ID = 30001, BuffGroup = 7, LifeTime = 300 }, 1, GameEntityManager.Get(marked.ID), 0);
            ulong target = 0;
            bool self = false, multi = false;

            SkillControllerContextConfigData.TargetFilter(caster, SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEEXCLUDEBUFFGROUP, 7, 0f, ref target, ref self, ref multi);
            Assert.Equal(plain.ID, target);
            Assert.True(SkillControllerContextConfigData.MatchSkillTargetCondition(caster.ID, target, SkillControllerContextConfigData.TargetFilterType.FILTERTYPE_ENEMYMINDISTANCEEXCLUDEBUFFGROUP, 7, true));
        }

        static void RunFramesUntil(Func<bool> done)
        {
            for (int i = 0; i < 60 && !done(); i++)
            {
                EngineHost.RunFrame();
            }
        }

        // The tables (a normal attack and two monsters), the data the start loads, and the battle
        // systems the start's system init brings up, the dispatcher in the challenge state.
        static void StartBattleSystems()
        {
            string data = Path.Combine(Application.streamingAssetsPath, "Data");
            Copy(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", "Data"), data);
            Copy(Path.Combine(AppContext.BaseDirectory, "Resources"), Path.Combine(Application.dataPath, "Resources"));
            File.WriteAllText(Path.Combine(data, "SpellStruct3.xml"), "<SpellStruct3>"
                + "<Row ID=\"1001\" PrefabName=\"Skill_Hit\" SkillType=\"1\" TgtSelect=\"1\" CastRang=\"300\" SummonMonsterTemplateID=\"0\" PassiveSkillID1=\"0\" PassiveSkillID2=\"0\" PassiveSkillID3=\"0\"/>"
                + "</SpellStruct3>");
            File.WriteAllText(Path.Combine(data, "MonsterBasic.xml"), "<MonsterBasic>"
                + "<Row ID=\"2001\" PrefabName=\"M_AiWolf\" MonsterType=\"1\" MaxHP=\"100\" MoveSpeed=\"300\" Radius=\"50\" Level=\"1\" SkillID=\"1001 0 0 0 0\" MonsterInfo=\"0\" ActionID=\"0\"/>"
                + "<Row ID=\"2002\" PrefabName=\"M_AiGuard\" MonsterType=\"1\" MaxHP=\"100\" MoveSpeed=\"300\" Radius=\"50\" Level=\"1\" SkillID=\"1001 0 0 0 0\" MonsterInfo=\"0\" ActionID=\"0\"/>"
                + "</MonsterBasic>");
            // What a battle entity's creation reads besides, where the shipped data lacks it.
            foreach (var (name, content) in new[] { ("MissionDatalist", "<Root/>"), ("SpaceLevelUp", "<SpaceLevelUpRoot/>"), ("HeroSkillData", "<Root/>") })
                if (!File.Exists(Path.Combine(data, name + ".xml")))
                    File.WriteAllText(Path.Combine(data, name + ".xml"), content);
            string constTable = Path.Combine(data, "ConstValue.xml");
            if (!File.ReadAllText(constTable).Contains("\"PercentDenominator\""))
                File.WriteAllText(constTable, File.ReadAllText(constTable).Replace("</ConstValue>", "<Const name=\"PercentDenominator\" value=\"10000\"/></ConstValue>"));
            GameApplication.Instance = new GameApplication();
            GameApplication.Instance.LoadData();
            ResourceMoudle.Instance.Init();
            AllWndInstance.Init();
            cGameChiefDispatcher.Instance.ToString();
            SimpleObjectPoolManager.Instance.Init();
            GameObjectPoolManager.Instance.Init();
            PoolManager.Instance.Init();
            // The skill and character tables are loaded again as a data reload does; the skill
            // chains the character table adds are taken in once a process (the start's load), so
            // their table is made again first, as a new process has it.
            typeof(SkillControllerContextManager).GetField("mValidShillChainDict", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, new Dictionary<int, int[]>());
            SkillControllerContextManager.Instance.ReInitSkillDict();
            cCharacterManager.Instance.ReInit();
            SkillSelectHandlerManager.Instance.Init();
            DynamicObjectManager.Instance.Init();
            HitedColorEffectManager.Instance.Init();
            DummyObjectModuleManager.Instance.Init();
            CommonHelperObjectManager.Instance.Init();
            AIDecisionManager.Instance.Init();
            SpaceSectionUnitManager.Instance.Init();
            // The two models (a blank model holding its config desc) and the four main controllers,
            // as packed with the game.
            Layout(InPackage(ResType.T_NPC, "M_AiWolf"), ".: CharacterConfigDataDesc");
            Layout(InPackage(ResType.T_NPC, "M_AiGuard"), ".: CharacterConfigDataDesc");
            foreach (string name in new[] { iCharacterControllerBaseInterface.Manual_MainControllerFsmName, iCharacterControllerBaseInterface.Hero_MainControllerFsmName,
                                            iCharacterControllerBaseInterface.AI_MainControllerFsmName, iCharacterControllerBaseInterface.RemoteSlave_MainControllerFsmName })
                InPackage(ResType.T_RoleMainController, name);
            SetDispatcherState(cGameChiefDispatcher.MainState.CHALLENGEMODESTATE);
            // The battle's start effect turns the AI on once it ends.
            AIDecisionManager.SetGloabExecAI(true);
        }

        // The stage's NPC spawn (LocalPlayerControler.CreateNPC), x in world units.
        iCharacterControllerBaseInterface SpawnNpc(ulong id, uint template, float x, bool enemyCamp)
        {
            Type type = typeof(GameWorld).Assembly.GetType("LocalPlayerControler");
            object instance = type.GetProperty("Instance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            var property = new SpaceNpcProperty { ID = id, TemplateID = template, Pos = new ViVector3 { x = x, y = 0, z = 0 } };
            type.GetMethod("CreateNPC", new[] { typeof(SpaceNpcProperty), typeof(bool), typeof(bool), typeof(float), typeof(bool), typeof(bool) })
                .Invoke(instance, new object[] { property, true, enemyCamp, 0f, false, true });
            iCharacterControllerBaseInterface character = GameWorld.Instance.GetCharacter(id);
            Assert.NotNull(character);
            mSpawned.Add(character);
            return character;
        }

        // The package's content list (built with the game; the repo holds none of its models).
        static string InPackage(ResType type, string name)
        {
            var paths = (Dictionary<string, string>)typeof(ResourceModuleAux).GetProperty("ValidAssetStandardPathInInnerPackageDict", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            string path = ResourceModuleAux.GetAssetStandardPathInInnerPackage(type, name, false);
            paths[path] = null;
            return path;
        }

        static void Layout(string path, params string[] lines)
        {
            string file = Path.Combine(Application.dataPath, "Resources", path + ".prefab.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, lines);
        }

        static void SetDispatcherState(cGameChiefDispatcher.MainState state)
        {
            foreach (string name in new[] { "mCurrentUsedState", "mNextMainState" })
                typeof(cGameChiefDispatcher).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, state);
        }

        static void Copy(string from, string to)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
        }
    }
}
