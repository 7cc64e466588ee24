/*
 * Notifies LingZangMgr that the elite show has ended, then finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("")]
    public class LingZangEliteMovieIsEnd : FsmStateAction
    {
        public override void OnEnter()
        {
            LingZangMgr.Instance.EliteShowIsEnd();

            Finish();
        }

    }
}
