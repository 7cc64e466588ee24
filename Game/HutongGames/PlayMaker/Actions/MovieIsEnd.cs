/*
 * Calls MovieControllerModule.MovieIsEnd once on entering the state, then finishes immediately.
 */
namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class MovieIsEnd : FsmStateAction
    {
        public override void OnEnter()
        {
            MovieControllerModule.MovieIsEnd();
            Finish();
        }
    }
}
