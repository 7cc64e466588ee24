/*
 * Forwards TriggerID to TriggerAction_ActiveNavTrigger on GameWorld's current scene and finishes
 * in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{

    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class TriggerActionActiveNavTrigger : FsmStateActionStringValueFilterBase
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt TriggerID;
        public override void OnEnter()
        {
            GameWorld.Instance.Scene.TriggerAction_ActiveNavTrigger(TriggerID.Value);
            Finish();
        }
    }
}
