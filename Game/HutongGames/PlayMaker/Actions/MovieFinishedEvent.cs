/*
 * Reports the end of a numbered movie to the local player's EndMovie and finishes; a None MovieID
 * finishes without reporting.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_MovieAction")]
    [Tooltip("剧情动画结束")]
    public class MovieFinishedEvent : FsmStateAction
    {
        [Tooltip("剧情ID")]
        [RequiredField]
        public FsmInt MovieID;

        public override void OnEnter()
        {
            //如果输入MovieID为none
            if (MovieID.IsNone)
            {
                Finish();
                return;
            }
            // The int MovieID is cast to uint for EndMovie.
            Player.LocalPlayer.EndMovie((uint)MovieID.Value);
            Finish();
        }
    }
}
