/*
 * Plays a named effect sound through SoundManager.Instance with a clamped priority and a volume,
 * then finishes at once. An unset, null or empty name skips playback.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Sound")]
    [Tooltip("")]
    public class PlayEffectSound : FsmStateActionStringValueFilterBase
    {
        [Tooltip(""), RequiredField]
        public FsmString SoundName;
        [Tooltip("0 - 199，越大优先级越高"), RequiredField]
        public FsmInt SoundPriority;
        [Tooltip(""), RequiredField]
        public FsmFloat volume;
        public override void OnEnter()
        {
            if (SoundName.IsNone) { Finish(); return; }
            if (SoundName.Value == null) { Finish(); return; }
            if (SoundName.Value == string.Empty) { Finish(); return; }
            // Volume starts at 1 and is replaced only by a set, positive value. So 0.5 passes
            // through, while 0, -1 or an unset volume give 1.
            float vol = 1.0f;
            if (!volume.IsNone)
                if (volume.Value > 0f)
                    vol = volume.Value;
            // Priority is kept within 0 to 199. For example, 250 becomes 199 and -5 becomes 0.
            int priority = Mathf.Clamp(SoundPriority.Value, 0, 199);
            SoundManager.Instance.PlayEffectSound(SoundName.Value, priority, vol);
            Finish();
        }
    }
}
