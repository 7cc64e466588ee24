/*
 * Hands the Name and Text strings to the movie window's PlayText on entry, then finishes at once
 * without waiting for the text to show.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class DisplayMovieText : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString Name;

        [RequiredField]
        [Tooltip("")]
        public FsmString Text;
        public override void OnEnter()
        {
            MovieWnd.Instance.PlayText(Name.Value, Text.Value);
            Finish();
            return;
        }
    }
}
