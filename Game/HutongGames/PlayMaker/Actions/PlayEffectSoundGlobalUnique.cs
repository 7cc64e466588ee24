/*
 * Plays a named effect sound through SoundManager.Instance in its unique mode. The priority is
 * clamped, the volume is checked, and ReplaceOld is passed through unchanged. It then finishes at
 * once.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Sound")]
    [Tooltip("")]
    public class PlayEffectSoundGlobalUnique : FsmStateActionStringValueFilterBase
    {
        [Tooltip(""), RequiredField]
        public FsmString SoundName;
        [Tooltip("0 - 199，越大优先级越高"), RequiredField]
        public FsmInt SoundPriority;
        [Tooltip(""), RequiredField]
        public FsmFloat volume;
        [Tooltip(""), RequiredField]
        public FsmBool ReplaceOld;
        public override void OnEnter()
        {
            if (SoundName.IsNone) { Finish(); return; }
            if (SoundName.Value == null) { Finish(); return; }
            if (SoundName.Value == string.Empty) { Finish(); return; }
            // Volume starts at 1 and is replaced only by a set, positive value. So 0.5 passes
            // through, while 0 or -1 give 1.
            float vol = 1.0f;
            if (!volume.IsNone)
                if (volume.Value > 0f)
                    vol = volume.Value;
            // Priority is kept within 0 to 199. For example, 300 becomes 199 and -2 becomes 0.
            int priority = Mathf.Clamp(SoundPriority.Value, 0, 199);
            SoundManager.Instance.PlayEffectSoundUniqueMode(SoundName.Value, priority,vol,ReplaceOld.Value);
            Finish();
        }
    }
}
