/*
 * PlayMaker actions under the skill category that let an FSM state drive a skill controller. Most
 * OnEnter methods fetch a SkillControllerContext through GetSkillControllerContext and, when it is
 * not null, forward their field values to one method on it. SkillActiveAttackObject and
 * SkillDeactiveAttackObject instead act on the GameObject directly. Every path through every
 * OnEnter ends in Finish, so each action completes on the frame it is entered, and inputs that are
 * None, null or empty end the action early without touching the context. The actions keep no state
 * of their own beyond their configured fields and pass results to one another through FSM
 * variables: for example, CreateAttackObject writes a created GameObject into a variable that a
 * later shoot or destroy action reads as its AttackObject.
 */
using System;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Sends a Vector3 to a named parameter on the FSM that FsmIndicator selects; how that FSM is
    /// found is left entirely to the context.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SetSkillFsmVector3ParameterToSpecialFsm : SkillActionInterface
    {
        /// <summary>
        /// Selects which FSM receives the value; this action does not interpret it and only passes
        /// it through to SetSkillFsmParameterToSpecialFsm.
        /// </summary>
        [RequiredField]
        [Tooltip("Fsm Indicator")]
        public SkillFsmIndicator FsmIndicator;
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmVector3 Parameter;

        public override void OnEnter()
        {
            // A null or empty name skips the forward completely, but Finish below still runs, so a
            // misconfigured name does not leave the state stuck.
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                SkillControllerContext skillCC = GetSkillControllerContext();
                if (skillCC != null)
                {
                    // The Vector3 type of Parameter.Value picks this overload of
                    // SetSkillFsmParameterToSpecialFsm; the GameObject action below reaches a
                    // different overload through the same call shape.
                    skillCC.SetSkillFsmParameterToSpecialFsm(FsmIndicator, ParameterName.Value, Parameter.Value);
                }
            }
            // Finish is reached on every path, including when the name was empty or no context
            // exists. Without it, the action would stay active and the state would not move on.
            this.Finish();
        }
    }
    /// <summary>
    /// Same flow as the Vector3 action, but it forwards a GameObject. Only the name is checked, so
    /// a null Parameter.Value is still passed to the context.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SetSkillFsmGameObjectParameterToSpecialFsm : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Fsm Indicator")]
        public SkillFsmIndicator FsmIndicator;
        [RequiredField]
        [Tooltip("Parameter Name")]
        public FsmString ParameterName;
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmGameObject Parameter;

        public override void OnEnter()
        {
            if (!string.IsNullOrEmpty(ParameterName.Value))
            {
                SkillControllerContext skillCC = GetSkillControllerContext();
                if (skillCC != null)
                {
                    skillCC.SetSkillFsmParameterToSpecialFsm(FsmIndicator, ParameterName.Value, Parameter.Value);
                }
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Turns master free mode off through the context; it is the counterpart of
    /// SkillEnableMasterFreeMode and does nothing when no context is found.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillDisableMasterFreeMode : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SkillDisableMasterFreeMode();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Turns master free mode on; pair it with SkillDisableMasterFreeMode in a later state to undo
    /// it.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillEnableMasterFreeMode : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SkillEnableMasterFreeMode();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Asks the context to switch the camera culling mask to its default without ground;
    /// SkillResetToDefaultCameraCullingMask is the call that restores the plain default.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillSetToDefaultWithoutGroundCameraCullingMask : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SetToDefaultWithoutGroundCameraCullingMask();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Restores the default camera culling mask through the context, for example after
    /// SkillSetToDefaultWithoutGroundCameraCullingMask.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillResetToDefaultCameraCullingMask : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.ResetToDefaultCameraCullingMask();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Disables the master's availability to the enemy camp; SkillEnableMasterAvailableToEnemyCamp
    /// is the matching enable.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillDisableMasterAvailableToEnemyCamp : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.DisableMasterAvailableToEnemyCamp();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Enables the master's availability to the enemy camp, undoing
    /// SkillDisableMasterAvailableToEnemyCamp.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillEnableMasterAvailableToEnemyCamp : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.EnableMasterAvailableToEnemyCamp();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Disables the master's availability to the owner camp; the enemy-camp actions above are
    /// separate switches and are not affected.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillDisableMasterAvailableToOwnerCamp : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.DisableMasterAvailableToOwnerCamp();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Enables the master's availability to the owner camp, undoing
    /// SkillDisableMasterAvailableToOwnerCamp.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillEnableMasterAvailableToOwnerCamp : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.EnableMasterAvailableToOwnerCamp();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Reads how many summoned entities the skill owner has and stores the number in an FSM int.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillQueryOwnedSummonEntityCount : SkillActionInterface
    {
        /// <summary>
        /// Receives the result of QueryOwnedSummonCount; bind it to an FSM variable so later
        /// actions can read the count.
        /// </summary>
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("")]
        public FsmInt Count;
        /// <summary>
        /// The query result is written to Count when a controller context exists. Otherwise Count
        /// is left with whatever value it already had.
        /// </summary>
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                Count.Value = skillCC.QueryOwnedSummonCount();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Looks up the ID string of one owned summon, chosen by Indicator, and writes it to IDStr.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillQueryOwnedSummonEntityID : SkillActionInterface
    {
        /// <summary>
        /// Passed unchanged as the first argument to QueryOwnedSummonID; no range check is done
        /// here.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmInt Indicator;
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("")]
        public FsmString IDStr;

        public override void OnEnter()
        {
            // Seeded with the error ID so that, if QueryOwnedSummonID leaves its ref argument
            // untouched, IDStr receives ErrorUniqueCharacterIDStr rather than a null.
            string tempIDStr = cCharacterManager.ErrorUniqueCharacterIDStr;
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.QueryOwnedSummonID(Indicator.Value, ref tempIDStr);
                // The write happens only inside the context branch: when there is no context,
                // IDStr keeps whatever value it had before this action ran.
                IDStr.Value = tempIDStr;
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Reports who last hurt the skill owner, with a time value and a validity flag, through three
    /// FSM variables.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillQueryLastHurterID : SkillActionInterface
    {
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("")]
        public FsmString IDStr;
        /// <summary>
        /// Holds the float that QueryLastHurter returns through its ref argument. It is
        /// float.MaxValue whenever no valid hurter is found.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmFloat HurtTimeLenght;
        /// <summary>
        /// True only when QueryLastHurter returned a non-zero ID; consumers should test this before
        /// trusting IDStr or HurtTimeLenght.
        /// </summary>
        [RequiredField]
        [Tooltip("")]
        public FsmBool IsValid;
        public override void OnEnter()
        {
            // All three outputs are reset first, so a missing context or a zero ID leaves a
            // defined "no hurter" result instead of values from an earlier run.
            IDStr.Value = cCharacterManager.ErrorUniqueCharacterIDStr;
            IsValid.Value = false;
            HurtTimeLenght.Value = float.MaxValue;

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                float tempFloat = float.MaxValue;
                // The ulong return is the hurter's ID, and tempFloat is filled through ref; it
                // starts at float.MaxValue in case the callee does not write it.
                ulong ulongID = skillCC.QueryLastHurter(ref tempFloat);

                // Zero means no hurter. For example, a return of 0 keeps
                // ErrorUniqueCharacterIDStr, false and float.MaxValue. A return of 42 with
                // tempFloat 1.5 gives the string from GetCharacterStringIDFromUlongID(42), true
                // and 1.5.
                if (ulongID != 0)
                {
                    IDStr.Value = cCharacterManager.GetCharacterStringIDFromUlongID(ulongID);
                    IsValid.Value = true;
                    HurtTimeLenght.Value = tempFloat;
                }
            }

            this.Finish();
        }
    }

    /// <summary>
    /// Starts a timed progress display through the context, passing Second and UIID as given.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SetTimeProgress : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt Second;
        /// <summary>
        /// Not marked RequiredField, yet its Value is read and forwarded on every run, unlike
        /// Second's validation, which is also absent here.
        /// </summary>
        public FsmInt UIID;
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SkillSetTimeProgress(Second.Value, UIID.Value);
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Stops the timed progress through SkillStopTimeProgress, which takes no arguments.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class StopTimeProgress : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt Second;
        public FsmInt UIID;
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SkillStopTimeProgress();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Adds the DisTranAvatarMask through the context; SkillDisableDisTranAvatarMask removes it
    /// again with ManualDelDisTranAvatarMask.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillEnableDisTranAvatarMask : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.AddDisTranAvatarMask();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Removes the DisTranAvatarMask through ManualDelDisTranAvatarMask, the counterpart of the Add
    /// call in SkillEnableDisTranAvatarMask.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillDisableDisTranAvatarMask : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.ManualDelDisTranAvatarMask();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Stops the boss camera position sync through the context; SkillerEnableSyncBossCameraPosition
    /// turns it back on.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillerDisableSyncBossCameraPosition : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SkillerDisableSyncBossCameraPositionAction();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Turns the boss camera position sync back on, undoing SkillerDisableSyncBossCameraPosition.
    /// </summary>
    [Tooltip("")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class SkillerEnableSyncBossCameraPosition : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SkillerEnableSyncBossCameraPositionAction();
            }
            this.Finish();
        }
    }

    /// <summary>
    /// Creates an attack object from a prefab name through CreateDynamicAttackObject and stores the
    /// resulting GameObject in an FSM variable for later actions.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("创建Attack Object，并返回GameObject")]
    public class CreateAttackObject : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object的prefab名称")]
        public FsmString ObjectName;
        /// <summary>
        /// A plain bool rather than an FsmBool, so it is set in the action's inspector and cannot
        /// be bound to an FSM variable. It is forwarded as the second argument of
        /// CreateDynamicAttackObject.
        /// </summary>
        public bool Actived;
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            GameObject returnGO = null;
            // Three separate guards, for None, null and empty, each end the action without
            // creating anything. Any one of them returning early leaves GameObjectRefence
            // unchanged.
            if (ObjectName.IsNone)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == string.Empty)
            {
                Finish();
                return;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                // returnGO stays null when there is no context, and may also come back null from
                // CreateDynamicAttackObject.
                returnGO = skillCC.CreateDynamicAttackObject(ObjectName.Value, Actived);
            }

            // The output is written only when the variable is bound and an object exists. After a
            // failed creation, GameObjectRefence keeps its previous value.
            if (!GameObjectRefence.IsNone && returnGO != null)
            {
                GameObjectRefence.Value = returnGO;
            }

            returnGO = null;

            Finish();
        }
    }
    /// <summary>
    /// Hands an existing attack object to the context's SwitchOffAttackObject;
    /// SkillSwitchOnAttackObject is the reverse.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillSwitchOffAttackObject : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;

        public override void OnEnter()
        {
            // A None variable or a null object ends the action without reaching the context.
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SwitchOffAttackObject(AttackObject.Value);
            }

            Finish();
        }
    }
    /// <summary>
    /// Hands an existing attack object to SwitchOnAttackObject, reversing
    /// SkillSwitchOffAttackObject.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillSwitchOnAttackObject : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;

        public override void OnEnter()
        {
            // Same guards as the switch-off action: nothing is forwarded for a None variable or a
            // null object.
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SwitchOnAttackObject(AttackObject.Value);
            }

            Finish();
        }
    }

    /// <summary>
    /// Activates the attack object with GameObject.SetActive directly, without going through the
    /// skill context.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillActiveAttackObject : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;

        public override void OnEnter()
        {
            // After these guards, AttackObject.Value is known to be non-null, so the check below
            // only matters for activeSelf.
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            // This tests activeSelf, not activeInHierarchy, so an object whose own flag is on but
            // whose parent is inactive counts as active and is left as it is.
            if (AttackObject.Value != null && AttackObject.Value.activeSelf == false)
            {
                AttackObject.Value.SetActive(true);
            }

            Finish();
        }
    }
    /// <summary>
    /// Deactivates the attack object with SetActive(false) directly; it is the mirror of
    /// SkillActiveAttackObject.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SkillDeactiveAttackObject : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;

        public override void OnEnter()
        {
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            // SetActive(false) is called only when activeSelf is true, so entering the action on
            // an already inactive object changes nothing.
            if (AttackObject.Value != null && AttackObject.Value.activeSelf == true)
            {
                AttackObject.Value.SetActive(false);
            }

            Finish();
        }
    }

    /// <summary>
    /// Creates an attack object like CreateAttackObject, but stores it by name in a GameObject
    /// variable of the FSM that owns this action, instead of in a bound output.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("创建Attack Object，并自动关联到调用者内部给定名称的GameObject变量上。如果没有对应名称的GameObject，则不进行关联")]
    public class CreateAttackObjectAssignToNamedValue : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object的prefab名称")]
        public FsmString ObjectName;
        public bool Actived;

        /// <summary>
        /// Optional. When it is None, null or empty, the object is still created but is not
        /// assigned anywhere by this action.
        /// </summary>
        [Tooltip("内部GameObject名称")]
        public FsmString GameObjectName;

        public override void OnEnter()
        {
            GameObject returnGO = null;
            if (ObjectName.IsNone)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (ObjectName.Value == string.Empty)
            {
                Finish();
                return;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                returnGO = skillCC.CreateDynamicAttackObject(ObjectName.Value, Actived);
            }

            // Assignment needs all four conditions: a set, non-null, non-empty name and a created
            // object. Any failure leaves the FSM variables untouched.
            if (!GameObjectName.IsNone && GameObjectName.Value != null && GameObjectName.Value != string.Empty && returnGO != null)
            {
                // The owner is cast with as, so an owner that is not a PlayMakerFSM is passed to
                // SetFsmParamter as null.
                PMHelper.SetFsmParamter(base.Fsm.Owner as PlayMakerFSM, GameObjectName.Value, returnGO);
            }

            Finish();
        }
    }

    /// <summary>
    /// Asks the context to delete an attack object, optionally after a delay given in seconds.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("销毁指定的Attack Object")]
    public class DestoryAttackObject : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;
        /// <summary>
        /// Optional. When None, the delay stays at the 0 set in OnEnter.
        /// </summary>
        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;

        public override void OnEnter()
        {
            // Defaults to 0 and is replaced only when DelayTime is set. For example, None gives 0
            // and 2.5 gives 2.5, and negative values are not clamped here.
            float durationTime = 0.0f;
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            if (!DelayTime.IsNone)
            {
                durationTime = DelayTime.Value;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                // Deletion timing and how the object is tracked belong to
                // DeleteDynamicAttackObject; this action only supplies the object and the delay.
                skillCC.DeleteDynamicAttackObject(AttackObject.Value, durationTime);
            }

            Finish();
        }
    }

    /// <summary>
    /// Gives an attack object a maximum lifetime through SetDynamicAttackObjectMaxAliveTime,
    /// together with a flag about surviving the skill.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("设置Attack Object延迟自动销毁")]
    public class AutoDestoryAttackObject : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;
        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;
        /// <summary>
        /// Its Value is read even when the variable is None and is forwarded as the third argument.
        /// </summary>
        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;

        public override void OnEnter()
        {
            // As in DestoryAttackObject, a None DelayTime leaves the lifetime at 0, and set values
            // are forwarded unchanged.
            float durationTime = 0.0f;
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            if (!DelayTime.IsNone)
            {
                durationTime = DelayTime.Value;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SetDynamicAttackObjectMaxAliveTime(AttackObject.Value, durationTime, KeepAlive.Value);
            }

            Finish();
        }
    }

    /// <summary>
    /// Sets an attack object to destroy itself after it hits, with an optional delay, through
    /// SetDynamicAttackObjectAutoDestoryWithHited.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("设置Attack Object延迟自动销毁")]
    public class AutoDestoryAttackObjectAfterHited : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;
        [Tooltip("延迟多少时间销毁，单位<秒>")]
        public FsmFloat DelayTime;

        public override void OnEnter()
        {
            // Same delay rule as the other destroy actions: 0 unless DelayTime is set, and no
            // clamping.
            float durationTime = 0.0f;
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            if (!DelayTime.IsNone)
            {
                durationTime = DelayTime.Value;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.SetDynamicAttackObjectAutoDestoryWithHited(AttackObject.Value, durationTime);
            }

            Finish();
        }
    }

    /// <summary>
    /// Launches an attack object at a chosen speed through
    /// DirectFlyEffectObjectFromShootDummyObject.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class DirectShootAttackObject : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;
        [Tooltip("速度")]
        public FsmFloat Speed;

        public override void OnEnter()
        {
            // A speed of 1 is used unless Speed is set and positive. For example, None gives 1, 0
            // gives 1, -3 gives 1 and 4 gives 4.
            float speedValue = 1.0f;
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            if (!Speed.IsNone && Speed.Value > 0)
            {
                speedValue = Speed.Value;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                // Only the object and the resolved speed are passed; no target is involved in this
                // variant.
                skillCC.DirectFlyEffectObjectFromShootDummyObject(AttackObject.Value, speedValue);
            }

            Finish();
            return;
        }
    }

    /// <summary>
    /// Launches an attack object that traces a target by ID, starting from the shoot dummy, and
    /// needs both a target ID and a dummy object name.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class ShootDynamicAttackObjectFromShootDummyTraceToTarget : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("目标")]
        public FsmString TargetID;
        [Tooltip("目标")]
        public FsmString DummyObjectName;
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;

        public override void OnEnter()
        {
            float speedValue = 1.0f;
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            // Each string guard ends the action without shooting. IsNullOrEmpty alone would
            // already cover the separate null test.
            if (TargetID.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }
            if (DummyObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(DummyObjectName.Value))
            {
                Finish();
                return;
            }

            // Same speed rule as DirectShootAttackObject: a value that is None, zero or negative
            // becomes 1.
            if (!Speed.IsNone && Speed.Value > 0)
            {
                speedValue = Speed.Value;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                // TraceMaxRotateSpeed is passed unchecked, so zero or negative values reach the
                // context as they are.
                skillCC.DirectFlyEffectObjectFromShootDummyObjectTraceToTarget(AttackObject.Value, speedValue, TargetID.Value, DummyObjectName.Value, TraceMaxRotateSpeed.Value);
            }

            Finish();
            return;
        }
    }

    /// <summary>
    /// Same inputs and guards as the shoot-dummy tracing action, but it calls
    /// DirectFlyEffectObjectTraceToTarget instead.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class ShootDynamicAttackObjectTraceToTarget : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("目标")]
        public FsmString TargetID;
        [Tooltip("目标")]
        public FsmString DummyObjectName;
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;

        public override void OnEnter()
        {
            float speedValue = 1.0f;
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            if (TargetID.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }
            if (DummyObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(DummyObjectName.Value))
            {
                Finish();
                return;
            }

            // Speed falls back to 1 unless it is set and positive; TraceMaxRotateSpeed is not
            // validated.
            if (!Speed.IsNone && Speed.Value > 0)
            {
                speedValue = Speed.Value;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.DirectFlyEffectObjectTraceToTarget(AttackObject.Value, speedValue, TargetID.Value, DummyObjectName.Value, TraceMaxRotateSpeed.Value);
            }

            Finish();
            return;
        }
    }

    /// <summary>
    /// Launches a target-tracing attack object and returns the name of the nearest hit dummy that
    /// the context picked. Unlike the other tracing actions, it takes no dummy object name.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class ShootDynamicAttackObjectTraceToTargetNearestHitDummy : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("目标")]
        public FsmString TargetID;
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;
        /// <summary>
        /// Written only once validation passes. If a guard above ends the action, it keeps its
        /// previous value.
        /// </summary>
        [ActionSection("返回值")]
        [RequiredField]
        [Tooltip("Nearest Hit Dummy Name")]
        public FsmString NearestHitDummyName;

        public override void OnEnter()
        {
            float speedValue = 1.0f;
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            if (TargetID.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }

            if (!Speed.IsNone && Speed.Value > 0)
            {
                speedValue = Speed.Value;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                // The name comes straight from DirectFlyEffectObjectTraceToTargetNearestHitDummy.
                NearestHitDummyName.Value = skillCC.DirectFlyEffectObjectTraceToTargetNearestHitDummy(AttackObject.Value, speedValue, TargetID.Value, TraceMaxRotateSpeed.Value);
            }
            else
            {
                // With no context, the output is set to an empty string so readers do not see a
                // name left from an earlier shot.
                NearestHitDummyName.Value = string.Empty;
            }

            Finish();
            return;
        }
    }

    /// <summary>
    /// Launches an attack object from a named start dummy, with a position offset, a local angle
    /// change and a flag, through DirectFlyEffectObjectFromSpecialDummyObject.
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("发射AttackObject")]
    public class ShootDynamicAttackObjectFromSpecialDummyObject : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;
        [Tooltip("速度")]
        public FsmFloat Speed;

        /// <summary>
        /// Forwarded as the last argument of DirectFlyEffectObjectFromSpecialDummyObject; this
        /// action does not read it otherwise.
        /// </summary>
        [Tooltip("")]
        public FsmBool UseSkillEffectPar1;
        [Tooltip("")]
        public FsmString StartDummyName;
        [Tooltip("")]
        public FsmVector3 Offset;
        [Tooltip("")]
        public FsmVector3 LocalAngleDelta;

        public override void OnEnter()
        {
            float speedValue = 1.0f;
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            // Only StartDummyName is validated; Offset, LocalAngleDelta and UseSkillEffectPar1 are
            // forwarded as they are.
            if (StartDummyName.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(StartDummyName.Value))
            {
                Finish();
                return;
            }

            // Speed falls back to 1 unless it is set and positive, as in the other shoot actions.
            if (!Speed.IsNone && Speed.Value > 0)
            {
                speedValue = Speed.Value;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                skillCC.DirectFlyEffectObjectFromSpecialDummyObject(AttackObject.Value, speedValue, StartDummyName.Value, Offset.Value, LocalAngleDelta.Value, UseSkillEffectPar1.Value);
            }

            Finish();
            return;
        }
    }

    /// <summary>
    /// Combines a named start dummy with target tracing. It needs a target ID, a dummy object name
    /// and a start dummy name, and it fails early on the first one that is missing.
    /// </summary>
    [Tooltip("发射AttackObject")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class ShootDynamicAttackObjectFromSpecialDummyObjectTraceToTarget : SkillActionInterface
    {
        [RequiredField]
        [Tooltip("Attack Object")]
        public FsmGameObject AttackObject;
        [Tooltip("速度")]
        public FsmFloat Speed;
        [Tooltip("")]
        public FsmString StartDummyName;
        [Tooltip("目标")]
        public FsmString TargetID;
        [Tooltip("")]
        public FsmString DummyObjectName;
        [Tooltip("")]
        public FsmVector3 Offset;
        [Tooltip("目标")]
        public FsmFloat TraceMaxRotateSpeed;

        public override void OnEnter()
        {
            float speedValue = 1.0f;
            if (AttackObject.IsNone)
            {
                Finish();
                return;
            }
            if (AttackObject.Value == null)
            {
                Finish();
                return;
            }

            // Checks run in the order target ID, dummy object name, start dummy name. Any null or
            // empty value finishes the action without shooting.
            if (TargetID.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(TargetID.Value))
            {
                Finish();
                return;
            }
            if (DummyObjectName.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(DummyObjectName.Value))
            {
                Finish();
                return;
            }
            if (StartDummyName.Value == null)
            {
                Finish();
                return;
            }
            if (string.IsNullOrEmpty(StartDummyName.Value))
            {
                Finish();
                return;
            }

            if (!Speed.IsNone && Speed.Value > 0)
            {
                speedValue = Speed.Value;
            }

            SkillControllerContext skillCC = GetSkillControllerContext();
            if (skillCC != null)
            {
                // The argument order differs from the field order: StartDummyName comes before
                // TargetID and DummyObjectName. Offset and TraceMaxRotateSpeed are passed without
                // validation.
                skillCC.DirectFlyEffectObjectFromSpecialDummyObjectTraceToTarget(AttackObject.Value, speedValue, StartDummyName.Value, TargetID.Value, DummyObjectName.Value, Offset.Value, TraceMaxRotateSpeed.Value);
            }

            Finish();
            return;
        }
    }
}
