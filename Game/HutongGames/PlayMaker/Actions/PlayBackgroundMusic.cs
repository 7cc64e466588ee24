/*
 * Plays the named background track through SoundManager.Instance and finishes at once. An unset,
 * null or empty name skips the call.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Sound")]
    [Tooltip("")]
    public class PlayBackgroundMusic : FsmStateActionStringValueFilterBase
    {
        [Tooltip(""), RequiredField]
        public FsmString MusicName;
        public override void OnEnter()
        {
            if (MusicName.IsNone) { Finish(); return; }
            if (MusicName.Value == null) { Finish(); return; }
            if (MusicName.Value == string.Empty) { Finish(); return; }
            SoundManager.Instance.PlayBG(MusicName.Value, 1);
            Finish();
        }
    }
}
