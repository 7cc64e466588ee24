/*
 * Starts the cover's flow-out with its duration and delay. Outside the big-space world, it also
 * runs a one-time release of unused assets.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ScreenFadeOut : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmFloat time;

        public FsmFloat delayTime;

        public override void OnEnter()
        {
            AllWndInstance.Instance.CoverInstance.StartFlowOut(time.Value, delayTime.Value);

            if (!GameWorld.Instance.IsInBigSpace() &&
                !ResourceMoudle.ReleaseUnusedAssetProcessInBattleLevelActionIsExecuted)
            {
                // The static flag is set before the release runs, and this action only sets it, so
                // it triggers the release at most once while the flag stays true.
                ResourceMoudle.ReleaseUnusedAssetProcessInBattleLevelActionIsExecuted = true;

                ResourceMoudle.RunReleaseUnusedAssetProcessInBattleLevel();
            }

            Finish();
            return;
        }
    }
}
