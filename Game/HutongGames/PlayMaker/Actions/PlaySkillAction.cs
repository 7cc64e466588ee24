/*
 * Starts a skill action by slot name through the skill controller context, passing a speed and a
 * single-play flag, and finishes in the same frame.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("播放指定的技能动作，名称为对应绑定的的动作槽的名称")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class PlaySkillAction : SkillActionInterface
    {
        [Tooltip("技能动作绑定动作槽名称")]
        [RequiredField]
        public FsmString SkillActionSlotName;

        [Tooltip("是否单次播放模式")]
        [RequiredField]
        public FsmBool OnceMode;

        [ActionSection("Animation Speed")]
        public bool SpecialSpeed;

        [Tooltip("")]
        public FsmFloat AnimationSpeed;

        public override void OnEnter()
        {
            // A null or empty slot name finishes the action without calling the context.
            if (string.IsNullOrEmpty(SkillActionSlotName.Value))
            {
                Finish();
                return;
            }
            // Single-play mode defaults to on when OnceMode is None.
            bool onceMode = true;
            if (!OnceMode.IsNone)
            {
                onceMode = OnceMode.Value;
            }
            // When SpecialSpeed is off, AnimationSpeed is overwritten with 1.0 before it is
            // passed, so any value bound there is replaced.
            if (!SpecialSpeed)
            {
                AnimationSpeed.Value = 1.0f;
            }
            var context = GetSkillControllerContext();
            if (context != null)
            {
                context.PlaySkillAction(SkillActionSlotName.Value, AnimationSpeed.Value, onceMode);
            }
            Finish();
        }
    }
}
