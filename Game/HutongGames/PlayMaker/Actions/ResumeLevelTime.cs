namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Restarts the level timer ticking. This undoes the pause action.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ResumeLevelTime:FsmStateAction
    {
        public override void OnEnter()
        {
            LevelTimeModule.ExecLevelTimeTicker = true;

            Finish();
        }

    }
}
