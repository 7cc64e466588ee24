/*
 * Plays a one-shot effect linked to a character dummy through the buff controller context and can
 * return the spawned GameObject. It forwards an ID flag, target ID, dummy name, offset, stick and
 * ground flags, plus KeepAlive and DisableSyncRotation, which the finish-event variant lacks.
 * OnEnter clears the output, validates the effect name, resolves duration and scale, makes one
 * context call and finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Buff")]
    [Tooltip("一次性播放特效")]
    public class BuffPlayEffectOnceStickDummyObject : BuffActionInterface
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
        public FsmBool DisableSyncRotation;

        [Tooltip("")]
        public FsmBool IsGround;

        [RequiredField]
        [Tooltip("特效名称")]
        public FsmString EffectName;

        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;

        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;

        [Tooltip("不随技能销毁")]
        public FsmBool KeepAlive;

        [Tooltip("")]
        public FsmVector3 ErrorPosition;

        [ActionSection("返回值")]
        [Tooltip("返回值给GameObject.")]
        public FsmGameObject GameObjectRefence;

        public override void OnEnter()
        {
            float lenght = 0;
            // Clearing the output first means any early exit or a missing context leaves it null.
            GameObjectRefence.Value = null;

            // These three guards reject a None, null or empty effect name before anything is
            // spawned.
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

            // Duration stays 0 when TimeLenght is None.
            if (!TimeLenght.IsNone)
            {
                lenght = TimeLenght.Value;
            }

            float scaleFactor = 1f;
            // Scale defaults to 1 and is replaced only by a positive value: 3 is used, while 0 or
            // -2 leave it at 1.
            if (!ScaleFactor.IsNone && ScaleFactor.Value > 0)
            {
                scaleFactor = ScaleFactor.Value; 
            }

            // With no buff controller context nothing is played and the output stays null.
            var bccontext = this.GetBuffControllerContext();
            if (bccontext != null)
            {
                if (GameObjectRefence.IsNone)
                {
                    // Fields are read through Value without IsNone checks. ErrorPosition comes
                    // before Offset, and DisableSyncRotation is last, so this argument order must
                    // match the context method's signature.
                    bccontext.PlayEffectOnceStickCharacterDummy(UseSpecifyID.Value, TargetID.Value, DummyName.Value, ErrorPosition.Value, Offset.Value, StickDummy.Value, IsGround.Value, EffectName.Value, lenght, KeepAlive.Value, scaleFactor, DisableSyncRotation.Value);
                }
                else
                {
                    // This call is the same as the branch above; only here is the spawned object
                    // written to the bound output.
                    GameObjectRefence.Value = bccontext.PlayEffectOnceStickCharacterDummy(UseSpecifyID.Value, TargetID.Value, DummyName.Value, ErrorPosition.Value, Offset.Value, StickDummy.Value, IsGround.Value, EffectName.Value, lenght, KeepAlive.Value, scaleFactor, DisableSyncRotation.Value);
                }
            }

            // Every path ends in Finish, so the action never runs past OnEnter.
            Finish();
        }
    }
}
