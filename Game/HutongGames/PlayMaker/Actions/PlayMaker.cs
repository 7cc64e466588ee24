/*
 * Provides PlayMaker state actions that let a level's state machine read and drive the heroes in
 * slots POS1 to POS4, plus one action that reads the level's death counters. Nearly every action
 * finds its hero in two steps. HeroPosDAL turns a slot into an ID, where 0 means the slot is
 * empty, and cCharacterManager.GetCharacterInAllGroup turns that ID into a controller, which may
 * be null. Any break in that chain makes the action skip the slot quietly instead of failing. The
 * actions share no state with each other. Most do their work in OnEnter and call Finish at once;
 * GetHeroPosition and CheckHeroCanExecSkill can instead repeat in OnUpdate until the state exits.
 * Most actions that show, move, enable or command something skip dead heroes, while the hide and
 * disable actions act on dead heroes too.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 查询本关卡英雄或敌方的阵亡数量
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class QueryBattleEntityTotalDeadCount : FsmStateAction
    {
        /// <summary>
        /// Selects which counter is read: true takes LevelConditionManager.LocalHeroDeadCount and
        /// false takes EnemyDeadCount.
        /// </summary>
        [RequiredField]
        public FsmBool QueryHeroCamp;

        /// <summary>
        /// Written on every run by one of the two branches, so it never keeps a value from an
        /// earlier run.
        /// </summary>
        [ActionSection("返回值")]        
        public FsmInt TotalDeadCount;

        /// <summary>
        /// Reads one counter once and finishes, so the output is a snapshot; deaths after this
        /// point show only when the action runs again. Each counter is cast to int before it is
        /// stored, because FsmInt holds an int.
        /// </summary>
        public override void OnEnter()
        {
            if (QueryHeroCamp.Value)
            {
                TotalDeadCount.Value = (int)LevelConditionManager.LocalHeroDeadCount;
            }
            else
            {
                TotalDeadCount.Value = (int)LevelConditionManager.EnemyDeadCount;
            }

            Finish();
        }
    }

    /// <summary>
    /// Hides the heroes in all four slots in one step; it has no fields, so it always covers the
    /// whole team.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideHerosTeam : FsmStateAction
    {
        /// <summary>
        /// Runs the same lookup for POS1, POS2, POS3 and POS4 in turn. An ID of 0 or a null
        /// controller skips only that slot, so the other slots are still hidden. Dead heroes are
        /// hidden too, unlike in ShowHerosTeam.
        /// </summary>
        public override void OnEnter()
        {
            // 隐藏Hero1
            ulong ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS1);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                // Needed because a non-zero ID can still have no controller in any character
                // group; calling Hidden on null would throw and stop the remaining slots.
                if (heroController != null)
                {
                    heroController.Hidden();
                }
            }

            // 隐藏Hero2
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS2);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                {
                    heroController.Hidden();
                }
            }

            // 隐藏Hero3
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS3);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                {
                    heroController.Hidden();
                }
            }

            // 隐藏Hero4
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS4);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                {
                    heroController.Hidden();
                }
            }

            // Finishes in the same frame once all four slots have been visited, whether or not any
            // hero was found.
            Finish();
        }
    }

    /// <summary>
    /// Counterpart of HideHerosTeam that makes the team visible again.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowHerosTeam : FsmStateAction
    {
        /// <summary>
        /// Walks the four slots like HideHerosTeam, but shows only heroes whose IsDead is false. A
        /// dead hero that was hidden earlier therefore stays hidden after this action.
        /// </summary>
        public override void OnEnter()
        {
            // 显示Hero1
            ulong ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS1);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                // The IsDead test has no braces around it and belongs to this null check, so
                // IsDead is only read on a controller that exists.
                if (heroController != null)
                    if (!heroController.IsDead)
                    {
                        heroController.Show();
                    }
            }

            // 显示Hero2
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS2);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    if (!heroController.IsDead)
                    {
                        heroController.Show();
                    }
            }

            // 显示Hero3
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS3);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    if (!heroController.IsDead)
                    {
                        heroController.Show();
                    }
            }

            // 显示Hero4
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS4);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    if (!heroController.IsDead)
                    {
                        heroController.Show();
                    }
            }

            Finish();
        }
    }

    /// <summary>
    /// 获取英雄位置
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class GetHeroPosition : FsmStateAction
    {
        /// <summary>
        /// Only POS1 to POS4 are handled by GetHero; any other value leaves both outputs as OnEnter
        /// left them.
        /// </summary>
        [Tooltip("Hero Indecator!")]
        public HeroPosEnum Hero;

        /// <summary>
        /// When true, the lookup repeats in OnUpdate every frame and this action never calls Finish
        /// itself, so the state has to be left through another action or an event.
        /// </summary>
        public bool EveryFram=false;

        [ActionSection("返回值")]
        public FsmBool TriggerObjectIsValid;

        public FsmVector3 Position;

        /// <summary>
        /// Clears the valid flag before the first lookup so a failed first lookup reports false.
        /// Position is not cleared, so it keeps whatever it held before when no hero is found.
        /// </summary>
        public override void OnEnter()
        {
            TriggerObjectIsValid.Value =false;
            GetHero();
           
            if (!EveryFram)
            {
                // In one-shot mode the action ends after the single lookup; in EveryFram mode it
                // stays active and OnUpdate takes over.
                Finish();
            }
        }

        /// <summary>
        /// PlayMaker calls OnUpdate only while the action is unfinished, which here means the
        /// EveryFram case. The valid flag is not reset per frame, so once a hero has been found it
        /// stays true and Position keeps the last found value, even if a later frame finds no hero.
        /// </summary>
        public override void OnUpdate()
        {
            GetHero();
        }

        /// <summary>
        /// Copies the controller's RootPosition into Position and marks it valid. Dead heroes are
        /// not filtered out, so a dead hero's position is still reported as valid.
        /// </summary>
        private void GetHero()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        // An ID of 0 means nobody is in the slot; the outputs are then left
                        // untouched for this call.
                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                Position.Value = heroController.RootPosition;
                                TriggerObjectIsValid.Value = true;
                            }
                        }
                    }
                    break;
            }
        }
    }


    /// <summary>
    /// Gives the Root game object of the hero in one slot, once, on entering the state.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class GetHeroRoot : FsmStateAction
    {
        [Tooltip("Hero Indecator!")]
        public HeroPosEnum Hero;

        [ActionSection("返回值")]
        public FsmBool TriggerObjectIsValid;

        public FsmGameObject Root;

        /// <summary>
        /// Both outputs are reset first, so an empty slot, a missing controller or a dead hero
        /// yields Root null and the flag false rather than values left from an earlier run.
        /// </summary>
        public override void OnEnter()
        {
            TriggerObjectIsValid.Value = false;
            Root.Value = null;

            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                // Unlike GetHeroPosition, a dead hero counts as not found here, so
                                // the Root of a dead hero is never handed out.
                                if (!heroController.IsDead)
                                {
                                    Root.Value = heroController.Root;
                                    TriggerObjectIsValid.Value = true;
                                }
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    /// <summary>
    /// Teleports a living hero in the chosen slot to a fixed position.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class HeroSetPosition : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        public FsmVector3 Position;

        /// <summary>
        /// Position.Value is passed to SetPosition as it is, with no ground height or navigation
        /// check. Empty slots, missing controllers and dead heroes are skipped, and the action
        /// finishes in every case.
        /// </summary>
        public override void OnEnter()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                if (!heroController.IsDead)
                                {
                                    heroController.SetPosition(Position.Value);
                                }
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    /// <summary>
    /// Moves a hero onto the position stored with a level trigger.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class HeroSetToTriggerPosition : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        /// <summary>
        /// ID passed to LevelMainLogicModule.GetTrigger; if no trigger is returned for it, the
        /// action finishes without touching any hero.
        /// </summary>
        public FsmInt TriggerID;

        /// <summary>
        /// When true, a living hero is moved unconditionally. When false, it is moved only if its
        /// current spot is reported blocked on the navigation grid.
        /// </summary>
        public bool ExecIgnoreNav;

        public override void OnEnter()
        {
            TriggerObjectStruct trigger = LevelMainLogicModule.Instance.GetTrigger(TriggerID.Value);

            if (trigger == null)
            {
                // A missing trigger ends the action before any hero lookup; the return stops the
                // switch below from reading trigger.Pos.
                Finish();
                return;
            }

            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                if (ExecIgnoreNav)
                                {
                                    if (!heroController.IsDead)
                                    {
                                        // Each trigger coordinate is divided by 100f to give the
                                        // world position; for example, a stored (1250, 0, -340)
                                        // becomes (12.5, 0, -3.4).
                                        heroController.SetPosition(new Vector3(trigger.Pos.X / 100f, trigger.Pos.Y / 100f, trigger.Pos.Z / 100f));
                                    }
                                }
                                else
                                {
                                    // IsBlock is asked only about the hero's current x and z, so
                                    // height plays no part. A hero whose spot is not reported
                                    // blocked stays where it is.
                                    if (NavigationCommon.IsBlock(heroController.RootPosition.x, heroController.RootPosition.z))
                                    {
                                        if (!heroController.IsDead)
                                        {
                                            // Same conversion and dead check as the
                                            // ignore-navigation branch; here it runs only after
                                            // the block test has passed.
                                            heroController.SetPosition(new Vector3(trigger.Pos.X / 100f, trigger.Pos.Y / 100f, trigger.Pos.Z / 100f));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    /// <summary>
    /// Sets the facing of a living hero in one slot by passing Euler.Value to SetDirect unchanged.
    /// Empty slots, missing controllers and dead heroes are skipped.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class HeroSetAngleEuler : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        public FsmFloat Euler;

        public override void OnEnter()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                if (!heroController.IsDead)
                                {
                                    heroController.SetDirect(Euler.Value);
                                }
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    /// <summary>
    /// Plays a named action on one hero, but only if the hero is alive and its IsActived flag is
    /// true.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class HeroPlayAction : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        [RequiredField]
        public FsmString ActionName;

        public override void OnEnter()
        {
            // A null or empty name ends the action before any lookup, so nothing is passed to
            // PlayAction without a name.
            if (string.IsNullOrEmpty(ActionName.Value))
            {
                Finish();
                return;
            }

            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                if (!heroController.IsDead)
                                {
                                    // A living hero that is not active is skipped without error,
                                    // and the action still finishes.
                                    if (heroController.IsActived)
                                    {
                                        heroController.PlayAction(ActionName.Value);
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    /// <summary>
    /// 获取英雄所在位置的导航阻挡信息
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class HeroNavDataMessage : FsmStateAction
    {
        /// <summary>
        /// Slot whose ground position is checked; values outside POS1 to POS4 leave HasNavBlock
        /// false.
        /// </summary>
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        /// <summary>
        /// True only when the block name returned for the hero's cell is non-empty.
        /// </summary>
        [ActionSection("返回值")]
        public FsmBool HasNavBlock;
        /// <summary>
        /// Not reset on enter. When the slot is empty or the controller is missing, it keeps the
        /// name from an earlier run while HasNavBlock reads false.
        /// </summary>
        public FsmString NavBlockName;

        /// <summary>
        /// Clears HasNavBlock, then asks NavigationCommon.NavBlockMessageWithGrid about the cell
        /// under the hero's root x and z. Dead heroes are still queried.
        /// </summary>
        public override void OnEnter()
        {
            HasNavBlock.Value = false;

            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                NavBlockName.Value = NavigationCommon.NavBlockMessageWithGrid(heroController.RootPosition.x, heroController.RootPosition.z);

                                if (!string.IsNullOrEmpty(NavBlockName.Value))
                                {
                                    HasNavBlock.Value = true;
                                }
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    [ActionCategory("@ARPG_LevelLogic")]
    public class HeroManualMoveCommand : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        /// <summary>
        /// Required in the editor; the IsNone test below still guards against a field left unset.
        /// </summary>
        [RequiredField]
        public FsmVector3 TargetPosition;

        public override void OnEnter()
        {
            // IsNone means no target was given, so there is nowhere to move and the action ends
            // before any lookup.
            if (TargetPosition.IsNone)
            {
                Finish();
                return;
            }

            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                if (!heroController.IsDead)
                                {
                                    var target = TargetPosition.Value;
                                    // Only the horizontal part of TargetPosition is used: y is
                                    // replaced by the ground height at x and z. For example, (5,
                                    // 99, 8) becomes (5, h, 8), where h is the value returned by
                                    // GetGroundHeight.
                                    target.y = NavigationCommon.GetGroundHeight(target.x, target.z);

                                    // The action finishes right after issuing the command; it does
                                    // not track whether the hero arrives.
                                    heroController.MoveTo_Unity_ManualCommand(target);
                                }
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    /// <summary>
    /// Makes a living hero cast a given skill template through the controller's AI attack command,
    /// once, on entering the state.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class HeroManualDirectFireSkillCommand : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        [RequiredField]
        public FsmInt SkillTemplate;
        
        public override void OnEnter()
        {
            // An unset SkillTemplate ends the action without casting anything.
            if (SkillTemplate.IsNone)
            {
                Finish();
                return;
            }

            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                if (!heroController.IsDead)
                                {
                                    // Every cast gets a fresh unique skill ID from
                                    // DistributeSkillUniqueID, called with ErrorUniqueSkillID as
                                    // its argument. The other arguments are always Vector3.zero,
                                    // null, 0 and false for casts from this action.
                                    heroController.Attack_AICommand(SkillTemplate.Value,
                                        SkillControllerContextManager.DistributeSkillUniqueID(SkillControllerContextManager.ErrorUniqueSkillID),
                                        Vector3.zero,
                                        null,
                                        0,
                                        false);
                                }
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }



    [ActionCategory("@ARPG_LevelLogic")]
    public class CheckHeroCanExecSkill : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        /// <summary>
        /// When true, Check runs again on every update and can send a result event every frame
        /// until the state exits.
        /// </summary>
        public bool everyFrame;

        [ActionSection("Results")]
        public FsmEvent ExecSkillIsValid;
        public FsmEvent ExecSkillIsInvalid;

        /// <summary>
        /// Hero ID from the most recent Check. It is overwritten on every check and cleared on
        /// exit, so no ID carries over into the next time the state is entered.
        /// </summary>
        private ulong _ID;

        public override void OnExit()
        {
            _ID = 0;
        }

        public override void OnEnter()
        {
            // Runs once immediately so a result event can be sent in the same frame the state is
            // entered.
            Check();

            if (!everyFrame)
            {
                Finish();
            }
        }

        public override void OnUpdate()
        {
            Check();
        }

        /// <summary>
        /// Sends ExecSkillIsInvalid in three cases: no hero ID (which includes a Hero value outside
        /// POS1 to POS4), no controller for the ID, or SkillCanExec being false. ExecSkillIsValid
        /// is sent only when SkillCanExec is true. IsDead is not checked separately; only
        /// SkillCanExec decides.
        /// </summary>
        private void Check()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        _ID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);
                    }
                    break;
                // Any Hero value other than the four slots is treated as an empty slot, which
                // leads to the invalid event below.
                default:
                    _ID = 0;
                    break;
            }

            if (_ID == 0)
            {
                if (!FsmEvent.IsNullOrEmpty(ExecSkillIsInvalid))
                {
                    Fsm.Event(ExecSkillIsInvalid);
                }
                // Returns early so the controller lookup is not attempted with an ID of 0.
                return;
            }
            else
            {
                var target = cCharacterManager.GetCharacterInAllGroup(_ID);

                // A non-zero ID that no character group holds is reported the same way as an empty
                // slot.
                if (target == null)
                {
                    if (!FsmEvent.IsNullOrEmpty(ExecSkillIsInvalid))
                    {
                        Fsm.Event(ExecSkillIsInvalid);
                    }
                }
                else
                {
                    if (target.SkillCanExec)
                    {
                        if (!FsmEvent.IsNullOrEmpty(ExecSkillIsValid))
                        {
                            Fsm.Event(ExecSkillIsValid);
                        }
                    }
                    else
                    {
                        if (!FsmEvent.IsNullOrEmpty(ExecSkillIsInvalid))
                        {
                            Fsm.Event(ExecSkillIsInvalid);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Turns FreeMode on for every occupied slot in one step. There is no IsDead check, so dead
    /// heroes get the flag too.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class EnableHerosTeamFreeMode : FsmStateAction
    {
        public override void OnEnter()
        {
            // Hero1
            ulong ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS1);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                // The assignment has no braces and is guarded by this null check; an empty slot or
                // missing controller just skips that hero.
                if (heroController != null)
                    heroController.FreeMode = true;
            }

            // Hero2
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS2);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.FreeMode = true;
            }

            // Hero3
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS3);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.FreeMode = true;
            }

            // Hero4
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS4);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.FreeMode = true;
            }

            Finish();
        }
    }

    /// <summary>
    /// Turns FreeMode off for every occupied slot, skipping slots the same way
    /// EnableHerosTeamFreeMode does.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class DisableHerosTeamFreeMode : FsmStateAction
    {
        public override void OnEnter()
        {
            // Hero1
            ulong ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS1);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.FreeMode = false;
            }

            // Hero2
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS2);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.FreeMode = false;
            }

            // Hero3
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS3);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.FreeMode = false;
            }

            // Hero4
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS4);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.FreeMode = false;
            }

            Finish();
        }
    }

    /// <summary>
    /// Single-slot version of EnableHerosTeamFreeMode; it has no IsDead check either.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class EnableHeroFreeMode : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        public override void OnEnter()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                heroController.FreeMode = true;
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    /// <summary>
    /// Single-slot counterpart that turns FreeMode off. A Hero value outside POS1 to POS4 makes the
    /// action finish with no effect.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class DisbaleHeroFreeMode : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        public override void OnEnter()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                heroController.FreeMode = false;
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }


    /// <summary>
    /// 获取英雄血量情况
    /// </summary>
    [ActionCategory("@ARPG_Action_Aux")]
    public class GetHeroHPInfo : FsmStateAction
    {
        /// <summary>
        /// Slot whose HP is read; other values leave the zeroed outputs from OnEnter.
        /// </summary>
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        [ActionSection("返回值")]
        public FsmBool IsValid;
        public FsmInt HP;
        public FsmInt MaxHP;

        /// <summary>
        /// Reads HP from the GameBattleEntity that GameEntityManager.Get returns for the slot's ID,
        /// not from a character controller. The outputs are zeroed and IsValid is cleared first, so
        /// a failed lookup reports 0, 0 and false. A dead hero still counts as valid and reports
        /// its current HP.
        /// </summary>
        public override void OnEnter()
        {
            HP.Value = 0;
            MaxHP.Value = 0;
            IsValid.Value = false;

            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            GameBattleEntity entity = GameEntityManager.Get(targetID);

                            if (entity != null)
                            {
                                IsValid.Value = true;
                                HP.Value = entity.HP;
                                // MaxHP comes from GetHPMax(), while HP is read from a property of
                                // the same entity.
                                MaxHP.Value = entity.GetHPMax();
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }
    /// <summary>
    /// Sets MainControllerState to false for one slot, whether or not the hero is dead.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class TurnOffHeroMainController : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        public override void OnEnter()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);

                            if (heroController != null)
                            {
                                heroController.MainControllerState = false;
                            }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    /// <summary>
    /// Sets MainControllerState back to true for one slot, but only for a living hero; a dead
    /// hero's state is left unchanged.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class TurnOnHeroMainController : FsmStateAction
    {
        [Tooltip("Hero Indicator!")]
        public HeroPosEnum Hero;

        public override void OnEnter()
        {
            switch (Hero)
            {
                case HeroPosEnum.POS1:
                case HeroPosEnum.POS2:
                case HeroPosEnum.POS3:
                case HeroPosEnum.POS4:
                    {
                        var targetID = HeroPosDAL.Instance.GetHeroIDByPos(Hero);

                        if (targetID != 0)
                        {
                            iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(targetID);
                            // The IsDead test below has no braces and is guarded by this null
                            // check, so it only runs on a controller that exists.
                            if (heroController != null)
                                if (!heroController.IsDead)
                                {
                                    heroController.MainControllerState = true;
                                }
                        }
                    }
                    break;
            }

            Finish();
        }
    }

    /// <summary>
    /// Sets MainControllerState to false for all four slots, dead heroes included, skipping only
    /// empty slots and missing controllers.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class TurnOffHerosTeamMainController : FsmStateAction
    {
        public override void OnEnter()
        {
            // Hero1
            ulong ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS1);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.MainControllerState = false;
            }

            // Hero2
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS2);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.MainControllerState = false;
            }

            // Hero3
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS3);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.MainControllerState = false;
            }

            // Hero4
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS4);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.MainControllerState = false;
            }

            Finish();
        }
    }

    /// <summary>
    /// Team version of TurnOnHeroMainController: each occupied slot gets MainControllerState true
    /// only if its hero is alive.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class TurnOnHerosTeamMainController : FsmStateAction
    {
        public override void OnEnter()
        {
            // Hero1
            ulong ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS1);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    if (!heroController.IsDead)
                    {
                        heroController.MainControllerState = true;
                    }
            }

            // Hero2
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS2);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    if (!heroController.IsDead)
                    {
                        heroController.MainControllerState = true;
                    }
            }

            // Hero3
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS3);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    if (!heroController.IsDead)
                    {
                        heroController.MainControllerState = true;
                    }
            }

            // Hero4
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS4);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    if (!heroController.IsDead)
                    {
                        heroController.MainControllerState = true;
                    }
            }

            Finish();
        }
    }

    /// <summary>
    /// 隐藏英雄血条
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class HideHerosTeamFloatHPBar : FsmStateAction
    {
        /// <summary>
        /// Sets ShowBloodBar to false for every occupied slot, dead heroes included.
        /// </summary>
        public override void OnEnter()
        {
            // Hero1
            ulong ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS1);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                // Only a non-null controller gets the change; the deeper indent of the next line
                // does not change how it is grouped.
                if (heroController != null)                    
                        heroController.ShowBloodBar = false;
            }

            // Hero2
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS2);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.ShowBloodBar = false;
            }

            // Hero3
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS3);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.ShowBloodBar = false;
            }

            // Hero4
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS4);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    heroController.ShowBloodBar = false;
            }

            Finish();
        }
    }

    /// <summary>
    /// 显示英雄血条
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    public class ShowHerosTeamFloatHPBar : FsmStateAction
    {
        /// <summary>
        /// Sets ShowBloodBar to true only for living heroes, so a dead hero's bar setting is left
        /// as it was.
        /// </summary>
        public override void OnEnter()
        {
            // Hero1
            ulong ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS1);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                // With no braces, ShowBloodBar is assigned only when both the null test and the
                // IsDead test pass.
                if (heroController != null)
                    if (!heroController.IsDead)
                        heroController.ShowBloodBar = true;
            }

            // Hero2
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS2);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    if (!heroController.IsDead)
                        heroController.ShowBloodBar = true;
            }

            // Hero3
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS3);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    if (!heroController.IsDead)
                        heroController.ShowBloodBar = true;
            }

            // Hero4
            ID = HeroPosDAL.Instance.GetHeroIDByPos(HeroPosEnum.POS4);
            if (ID != 0)
            {
                iCharacterControllerBaseInterface heroController = cCharacterManager.GetCharacterInAllGroup(ID);
                if (heroController != null)
                    if (!heroController.IsDead)
                        heroController.ShowBloodBar = true;
            }

            // Finishes after all four slots have been visited, even if none of them held a living
            // hero.
            Finish();
        }
    }
}
