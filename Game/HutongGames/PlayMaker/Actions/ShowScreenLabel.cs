/*
 * Passes seven timing values to the cover HUD's ShowLabel when the cover window is open, then
 * finishes; with the cover closed nothing is shown.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ShowScreenLabel : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat fadeInTime;

        public FsmFloat fadeInDelayTime;

        public FsmFloat backMoveDelay;

        public FsmFloat backMoveDuration;

        public FsmFloat showLabelDelay;

        public FsmFloat showLabelDuration;

        public FsmFloat showLabelInterval;

        public override void OnEnter()
        {
            if (AllWndInstance.Instance.CoverInstance.IsOpen())
            {
                // Arguments go in field order: fade-in time and delay, back-move delay and
                // duration, then label delay, duration and interval; reordering them here changes
                // what each value controls.
                AllWndInstance.Instance.CoverInstance.HudComp.ShowLabel(
                    fadeInTime.Value,
                    fadeInDelayTime.Value,
                    backMoveDelay.Value,
                    backMoveDuration.Value,
                    showLabelDelay.Value,
                    showLabelDuration.Value,
                    showLabelInterval.Value);
            }

            Finish();
            return;
        }
    }
}
