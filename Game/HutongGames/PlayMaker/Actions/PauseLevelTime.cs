/*
 * Stops the level time ticker by clearing ExecLevelTimeTicker; ResumeLevelTime sets it back to
 * true.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class PauseLevelTime:FsmStateAction
    {
        public override void OnEnter()
        {
            LevelTimeModule.ExecLevelTimeTicker = false;

            Finish();
        }

    }
}
