/*
 * Forwards TriggerID and three inverted flags to the scene's TriggerAction_BornTriggerCharacter
 * and finishes at once.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class TriggerActionBornTriggerCharacter : FsmStateActionStringValueFilterBase
    {
        [RequiredField]
        [Tooltip("")]
        public FsmInt TriggerID;
        public bool IsInvalid;
        public bool HideHPBar;
        public bool IsHeroCamp;

        public override void OnEnter()
        {
            // Each bool is negated first, so with all three left false the call gets true, true,
            // true.
            GameWorld.Instance.Scene.TriggerAction_BornTriggerCharacter(TriggerID.Value, !IsInvalid, !HideHPBar, !IsHeroCamp);
            Finish();
        }
    }
}
