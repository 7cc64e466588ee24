/*
 * Assigns each battle group's guardian entity to one master hero and keeps that hero's
 * OwnGuardianEntityID pointing at it. Groups are created first, heroes are added to their group by
 * ID, and hero controllers are recorded as they bind. Every bind, unbind, manual-hero switch or
 * local-master switch reruns _Dispatch for the affected group. _Dispatch picks the manual hero if
 * it belongs to the group and has a controller, otherwise the first hero in list order that has
 * one, and clears the previous master's pointer. All state is static and shared across groups, and
 * ResetBattleGuardianEntityDispatchModule wipes it between battles.
 */
global using GameEntity.Utils;

using System.Collections.Generic;

namespace GameEntity.Utils
{
    /// <summary>
    /// 战斗里的守护灵(法宝)分派: 每个战斗组(从1起)有一个守护灵实体(TrumpIndex)和它守护的英雄;
    /// 守护灵跟随组里的主人英雄 —— 手动操作的英雄, 没有时为组里第一个在场的英雄.
    /// 主人英雄的OwnGuardianEntityID指向守护灵, 它每帧把守护位置同步给守护灵.
    /// 英雄解绑(死亡/回收)或换手动英雄时重新分派.
    /// </summary>
    public static class BattleGuardianEntityDispatchModule
    {
        /// <summary>
        /// State for one group; MasterHeroID stays 0 while no hero in HeroList has a recorded
        /// controller.
        /// </summary>
        class GuardianGroup
        {
            public ulong GuardianEntityID;
            public int TemplateID;
            /// <summary>
            /// Order matters: when the manual hero is not eligible, the earliest-added hero with a
            /// controller becomes master.
            /// </summary>
            public readonly List<ulong> HeroList = new List<ulong>();
            public ulong MasterHeroID;
        }

        /// <summary>
        /// Keyed by group index; creating a group with an index already present replaces it, and
        /// its hero list starts empty.
        /// </summary>
        static readonly Dictionary<int, GuardianGroup> _groups = new Dictionary<int, GuardianGroup>();
        /// <summary>
        /// A hero can be chosen as master only while it has an entry here, and _Dispatch reads the
        /// chosen master's controller from this map.
        /// </summary>
        static readonly Dictionary<ulong, iCharacterControllerBaseInterface> _heroControllers = new Dictionary<ulong, iCharacterControllerBaseInterface>();
        /// <summary>
        /// 0 means no manual hero; _Dispatch checks group membership before using it, so a manual
        /// hero from another group is ignored.
        /// </summary>
        static ulong _manualEntityID;

        //进入战场时清空上一场的分组
        public static void ResetBattleGuardianEntityDispatchModule()
        {
            _groups.Clear();
            _heroControllers.Clear();
            _manualEntityID = 0;
        }

        public static void CreateBattleGuardianEntityGroup(int groupIndex, ulong guardianEntityID, int templateID)
        {
            GuardianGroup group = new GuardianGroup();
            group.GuardianEntityID = guardianEntityID;
            group.TemplateID = templateID;
            _groups[groupIndex] = group;
        }

        //该组有守护灵
        public static bool VerifyGroup(int groupIndex)
        {
            GuardianGroup group;
            // A guardian ID of 0 or a template of 0 or less counts as no guardian.
            return _groups.TryGetValue(groupIndex, out group) && group.GuardianEntityID != 0 && group.TemplateID > 0;
        }

        public static void AddHeroBattleEntityToBattleGuardianEntityGroup(int groupIndex, ulong heroEntityID)
        {
            GuardianGroup group;
            // Heroes added before their group exists are dropped, and a duplicate add is ignored,
            // so the list keeps first-add order.
            if (_groups.TryGetValue(groupIndex, out group) && !group.HeroList.Contains(heroEntityID))
                group.HeroList.Add(heroEntityID);
        }

        //守护灵角色创建好后, 分派给组里的主人英雄
        public static void BindBattleGuardianEntityController(ulong guardianEntityID, GuardianBattleEntityController controller)
        {
            // The controller argument is not stored; only the guardian ID finds the group, and the
            // dispatch sets the master hero's pointer.
            GuardianGroup group = _FindByGuardian(guardianEntityID);
            if (group != null)
                _Dispatch(group);
        }

        public static void BindHeroBattleEntityController(ulong heroEntityID, iCharacterControllerBaseInterface controller)
        {
            // Recorded before dispatching so this hero can already be chosen; binding the same ID
            // again replaces the earlier controller.
            _heroControllers[heroEntityID] = controller;
            GuardianGroup group = _FindByHero(heroEntityID);
            if (group != null)
                _Dispatch(group);
        }

        public static void UnbindHeroBattleEntityController(ulong heroEntityID, iCharacterControllerBaseInterface controller)
        {
            iCharacterControllerBaseInterface bound;
            // An unbind from a controller other than the recorded one is ignored, so a late unbind
            // from a replaced controller cannot remove the newer binding.
            if (!_heroControllers.TryGetValue(heroEntityID, out bound) || bound != controller)
                return;
            _heroControllers.Remove(heroEntityID);
            // Cleared here because once the hero leaves _heroControllers, _Dispatch can no longer
            // reach its controller.
            controller.OwnGuardianEntityID = 0;
            GuardianGroup group = _FindByHero(heroEntityID);
            if (group != null)
            {
                if (group.MasterHeroID == heroEntityID)
                    group.MasterHeroID = 0;
                _Dispatch(group);
            }
        }

        //玩家切换手动操作的英雄: 它所在组的守护灵改为跟随它
        public static void BindManualEntity(ulong heroEntityID, iCharacterControllerBaseInterface controller)
        {
            _manualEntityID = heroEntityID;
            // The manual ID is set even when no group holds it; the controller is recorded only if
            // the hero is not yet known and its entity is a hero, so it can win dispatch at once.
            if (!_heroControllers.ContainsKey(heroEntityID) && controller.Entity != null && controller.Entity.IsHero)
                _heroControllers[heroEntityID] = controller;
            GuardianGroup group = _FindByHero(heroEntityID);
            if (group != null)
                _Dispatch(group);
        }

        //英雄转由本地控制后, 它所在组重新分派
        public static void HeroBattleEntitySwitchToLocalMaster(ulong entityID)
        {
            GuardianGroup group = _FindByHero(entityID);
            // The ID may be the guardian itself rather than a hero, so the guardian lookup is the
            // fallback.
            if (group == null)
                group = _FindByGuardian(entityID);
            if (group != null)
                _Dispatch(group);
        }

        static GuardianGroup _FindByHero(ulong heroEntityID)
        {
            // Linear scan over all groups; if a hero ID were in two groups, the first one met in
            // enumeration order is returned.
            foreach (GuardianGroup group in _groups.Values)
            {
                if (group.HeroList.Contains(heroEntityID))
                    return group;
            }
            return null;
        }

        static GuardianGroup _FindByGuardian(ulong guardianEntityID)
        {
            foreach (GuardianGroup group in _groups.Values)
            {
                if (group.GuardianEntityID == guardianEntityID)
                    return group;
            }
            return null;
        }

        static void _Dispatch(GuardianGroup group)
        {
            // Example: HeroList [A,B,C], manual hero D from another group, controllers recorded
            // for B and C; the first test fails and the loop stops at B.
            ulong master = 0;
            if (group.HeroList.Contains(_manualEntityID) && _heroControllers.ContainsKey(_manualEntityID))
                master = _manualEntityID;
            else
            {
                for (int i = 0; i < group.HeroList.Count && master == 0; i++)
                {
                    if (_heroControllers.ContainsKey(group.HeroList[i]))
                        master = group.HeroList[i];
                }
            }

            iCharacterControllerBaseInterface controller;
            // Only a previous master that still has a controller is cleared; an unbound one was
            // already cleared in UnbindHeroBattleEntityController.
            if (group.MasterHeroID != 0 && group.MasterHeroID != master && _heroControllers.TryGetValue(group.MasterHeroID, out controller))
                controller.OwnGuardianEntityID = 0;
            group.MasterHeroID = master;
            if (master != 0)
                _heroControllers[master].OwnGuardianEntityID = group.GuardianEntityID;
        }
    }
}
