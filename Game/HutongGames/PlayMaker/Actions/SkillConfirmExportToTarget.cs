/*
 * Validates a target and the three export-type switches, then hands the hit to the skill context's
 * ConfirmSkillExportToTarget in a single call from OnEnter. Each failed check finishes the action
 * silently, so nothing is applied to the target. The collider, attack object ID and dynamic attack
 * object are forwarded exactly as they sit in the FSM variables.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "确认技能输出" )]
    public class SkillConfirmExportToTarget : SkillActionInterface
    {
        [RequiredField]
        [Tooltip( "Skill目标ID." )]
        public FsmString TargetID;

        [RequiredField]
        [Tooltip( "目标类别." )]
        public FsmBool IsFriend;

        [Tooltip( "" )]
        public FsmBool ManualLookAt;

        [Tooltip( "" )]
        public FsmVector3 LookAtPosition;

        [Tooltip( "Skill输出效果类别开关[1]." )]
        public FsmBool SkillExportType1;

        [Tooltip( "Skill输出效果类别开关[2]." )]
        public FsmBool SkillExportType2;

        [Tooltip( "Skill输出效果类别开关[3]." )]
        public FsmBool SkillExportType3;

        [Tooltip( "Skill输出加成系数." )]
        public FsmFloat DamageAddFactor;

        [Tooltip( "目标Collider引用(外部已传入)." )]
        public FsmObject TargetCollider;

        [Tooltip( "攻击体唯一ID(外部已传入)." )]
        public FsmInt AttackObjectUniqueID;

        [Tooltip( "动态攻击体(外部已传入)." )]
        public FsmGameObject DynamicAttackObject;

        public override void OnEnter()
        {
            if( string.IsNullOrEmpty( TargetID.Value ) )
            {
                this.Finish();
                return;
            }

            // Being non-empty is not enough: the ID must also pass the character manager's
            // ValidUniqueIDStr check.
            if( !cCharacterManager.ValidUniqueIDStr( TargetID.Value ) )
            {
                this.Finish();
                return;
            }


            // The action stops when all three switches are unset, and again below when all three
            // are false. At least one switch must be true to reach the context.
            if( SkillExportType1.IsNone && SkillExportType2.IsNone && SkillExportType3.IsNone )
            {
                this.Finish();
                return;
            }

            if( SkillExportType1.Value == false && SkillExportType2.Value == false && SkillExportType3.Value == false )
            {
                this.Finish();
                return;
            }

            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                Collider targetCollider = null;
                // An FsmObject holding something other than a Collider yields null through the as
                // cast rather than throwing.
                if (TargetCollider.Value != null)
                    targetCollider = TargetCollider.Value as Collider;

                // The first argument is the negation of IsFriend, so IsFriend true passes false.
                // ManualLookAt and LookAtPosition travel as a pair.
                contextData.ConfirmSkillExportToTarget( !IsFriend.Value,
                                                        TargetID.Value,
                                                        SkillExportType1.Value,
                                                        SkillExportType2.Value,
                                                        SkillExportType3.Value,
                                                        DamageAddFactor.Value,
                                                        LookAtPosition.Value,
                                                        this.ManualLookAt.Value ,
                                                        targetCollider,
                                                        AttackObjectUniqueID.Value,
                                                        DynamicAttackObject.Value );
            }
            this.Finish();
        }
    }
}
