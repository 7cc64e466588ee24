/*
 * Spawns a one-shot effect linked to a character dummy, handled by the buff controller context
 * when the buff finishes. On state entry it does five things: it checks the effect name, resolves
 * duration and scale, forwards the dummy-related fields, and makes one context call. The call's
 * result is not kept, and the action finishes in every path.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("一次性播放特效")]
    public class BuffAutoPlayEffectOnceStickDummyObjectOnBuffFinishEvent : BuffActionInterface
    {
        [Tooltip("特效释放坐标")]
        public FsmBool UseSpecifyID;

        [Tooltip("")]
        public FsmString TargetID;

        [Tooltip("")]
        public FsmString DummyName;

        [Tooltip("")]
        public FsmVector3 Offset;

        [Tooltip("")]
        public FsmBool StickDummy;

        [Tooltip("")]
        public FsmBool IsGround;

        [RequiredField]
        [Tooltip("特效名称")]
        public FsmString EffectName;

        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;


        [Tooltip("")]
        public FsmBool UseSkillLifeTime;
         
        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;

        [Tooltip("")]
        public FsmVector3 ErrorPosition;

        public override void OnEnter()
        {
            // Duration stays 0 when TimeLenght is None; how 0 is treated is up to the context
            // method.
            float lenght = 0;
             
            // These three guards reject a None, null or empty effect name, and each finishes
            // before the context is touched, so nothing is spawned.
            if (EffectName.IsNone)
            {
                Finish();
                return;
            }

            if (EffectName.Value == null)
            {
                Finish();
                return;
            }

            if (EffectName.Value == string.Empty)
            {
                Finish();
                return;
            }

            if (!TimeLenght.IsNone)
            {
                lenght = TimeLenght.Value;
            }

            float scaleFactor = 1f;
            // Scale falls back to 1 unless a positive value is set: 2.5 is passed as is, while 0
            // or -1 become 1.
            if (!ScaleFactor.IsNone && ScaleFactor.Value > 0)
            {
                scaleFactor = ScaleFactor.Value;
            }

            // Without a buff controller context the call is skipped and the action still finishes.
            var bccontext = this.GetBuffControllerContext();
            if (bccontext != null)
            {
                // The bool, string and vector fields are read through Value without IsNone checks.
                // Note that ErrorPosition is passed before Offset, unlike the field order, so keep
                // this list in step with the context method's parameters.
                bccontext.AutoPlayEffectOnceStickCharacterDummyOnBuffFinishEvent(
                    UseSpecifyID.Value, TargetID.Value, DummyName.Value, ErrorPosition.Value, Offset.Value, StickDummy.Value, IsGround.Value, 
                    EffectName.Value, lenght, scaleFactor
                    );

             
            }

            // Finish runs on every path, so the action completes inside OnEnter and never updates
            // over later frames.
            Finish();
        }
    }
}
