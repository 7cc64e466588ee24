/*
 * Forwards a camera shake request with mode, count, character id options and boss/manual flags to
 * the skill controller context, then finishes at once.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("抖动camera，参数为模式：1、2、3")]
    public class SkillShakeCamera : SkillActionInterface
    {

        [RequiredField]
        [Tooltip("")]
        public FsmInt ShakeMode;

        [Tooltip("")]
        public FsmInt ShakeCount;

        [Tooltip("")]
        public FsmBool UseSpecifyID;

        [Tooltip("")]
        public FsmString SpecialCharacterID;

        [Tooltip("")]
        public FsmBool IsManual;

        [Tooltip("")]
        public FsmBool IsBoss;

        public override void OnEnter()
        {
            // A None mode ends the action with no shake.
            if (ShakeMode.IsNone)
            {
                Finish();
                return;
            }
            // Only modes 1 through 9 inclusive are forwarded. For example, 0 or 10 finishes
            // without shaking, while 9 passes.
            if (ShakeMode.Value < 1 || ShakeMode.Value > 9)
            {
                Finish();
                return;
            }
            var context = GetSkillControllerContext();
            if (context != null)
            {
                // The optional fields are passed without None checks. IsBoss comes before IsManual
                // here, the reverse of the field order.
                context.SkillShakeCamera(ShakeMode.Value, ShakeCount.Value, UseSpecifyID.Value, SpecialCharacterID.Value, IsBoss.Value, IsManual.Value);
            }
            Finish();
        }
    }
}
