using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// Turns the hero camp's AI back on: the counterpart of PauseHerosAI. Entering a challenge turns it
    /// off (cGameChiefDispatcher.EnterChallenge); a local stage's level turns it on once the level starts.
    /// </summary>
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class ResumeHerosAI : FsmStateAction
    {
        public override void OnEnter()
        {
            AIDecisionManager.HeroExecAI = true;

            Finish();
        }
    }
}
