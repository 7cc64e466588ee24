/*
 * Writes Parameter into the input dispatcher's ResponseClickEvent switch, turning clicks on scene
 * objects on or off, then finishes.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Movie")]
    [Tooltip("是否能够点击场景中的物件")]
    public class EnableClickEventInScene : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Parameter")]
        public FsmBool Parameter;
        public override void OnEnter()
        {
            cInputCommandDist.Instance.ResponseClickEvent = Parameter.Value;
            Finish();
        }
    }
}
