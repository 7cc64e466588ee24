/*
 * PlayMaker action that, on entering its state, passes one skill action slot name and its playback
 * options to the skill controller context's AddSkillAction, then finishes in the same frame.
 * Options whose FSM variables are None fall back to fixed defaults before the call.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [Tooltip("播放指定的技能动作，名称为对应绑定的的动作槽的名称")]
    [ActionCategory("@ARPG_Action_Skill")]
    public class AddSkillActionToSequence : SkillActionInterface
    {
        [Tooltip("技能动作绑定动作槽名称")]
        [RequiredField]
        public FsmString SkillActionSlotName;

        [Tooltip("是否单次播放模式")]
        [RequiredField]
        public FsmBool OnceMode;

        [RequiredField]
        [Tooltip("播放时长")]
        public FsmFloat TimeLenght;

        [Tooltip("结束模式：True自动回待机动作|False不回待机动作")]
        [RequiredField]
        public FsmBool StopMode;

        [Tooltip("")]
        public FsmBool CrossMode;

        [Tooltip("")]
        public FsmFloat TransitionDuration;

        [Tooltip("")]
        public FsmFloat DestNormalizedTime;

        [ActionSection("Animation Speed")]
        public bool SpecialSpeed;

        [Tooltip("")]
        public FsmFloat AnimationSpeed;

        public override void OnEnter()
        {
            // A null or empty slot name ends the action without calling the context.
            if (string.IsNullOrEmpty(SkillActionSlotName.Value))
            {
                Finish();
                return;
            }
            // These are the defaults used when the matching variable is None: single-play on, zero
            // length and stop mode on.
            bool onceMode = true;
            float timeLenght = 0.0f;
            bool stopMode = true;
            if (!OnceMode.IsNone)
            {
                onceMode = OnceMode.Value;
            }
            if (!TimeLenght.IsNone)
            {
                timeLenght = TimeLenght.Value;
            }
            if (!StopMode.IsNone)
            {
                stopMode = StopMode.Value;
            }
            // With SpecialSpeed off, 1.0 is written into the AnimationSpeed variable itself, so
            // any FSM float bound to it is overwritten as well.
            if (!SpecialSpeed)
            {
                AnimationSpeed.Value = 1.0f;
            }
            var context = GetSkillControllerContext();
            if (context != null)
            {
                // CrossMode, TransitionDuration and DestNormalizedTime are passed as they stand,
                // with no None check and no defaults.
                context.AddSkillAction(SkillActionSlotName.Value, AnimationSpeed.Value, onceMode, timeLenght, stopMode, CrossMode.Value, TransitionDuration.Value, DestNormalizedTime.Value);
            }
            Finish();
        }
    }
}
