/*
 * Plays a named effect once at a position through the SkillShowController from GetShowController,
 * with a duration, scale factor and KeepAlive flag, then finishes. An unset, null or empty effect
 * name skips it.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_ShowModule")]
    [Tooltip("一次性播放特效")]
    public class ShowModulePlayEffectOnce : ShowControllerActionInterface
    {
        [Tooltip("特效释放坐标"),RequiredField]
        public FsmVector3 Position;
        [Tooltip("特效名称")]
        public FsmString EffectName;
        [Tooltip("特效持续时间。单位<秒>")]
        public FsmFloat TimeLenght;
        [Tooltip("特效缩放系数")]
        public FsmFloat ScaleFactor;
        [Tooltip("不随ShowController销毁")]
        public FsmBool KeepAlive;

        public override void OnEnter()
        {
            // Position falls back to Vector3.zero and the duration to 0 when their variables are
            // unset. ScaleFactor and KeepAlive have no IsNone check, so their current values are
            // passed as they stand.
            float TimeLen = 0;
            Vector3 pos = Vector3.zero;
            if (EffectName.IsNone) { Finish(); return; }
            if (EffectName.Value == null) { Finish(); return; }
            if (EffectName.Value == string.Empty) { Finish(); return; }
            if (!Position.IsNone)
                pos = Position.Value;
            if (!TimeLenght.IsNone)
                TimeLen = TimeLenght.Value;
            SkillShowController SSC = GetShowController();
            if (SSC != null)
                SSC.PlayEffectOnceAtPosition(pos, EffectName.Value, TimeLen, KeepAlive.Value, ScaleFactor.Value);
            Finish();
        }
    }
}
