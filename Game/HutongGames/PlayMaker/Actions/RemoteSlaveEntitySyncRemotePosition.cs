/*
 * Passes the Delta value to the main controller's character so it syncs a remote slave entity's
 * position, then finishes; with no character found, it only finishes.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]
    public class RemoteSlaveEntitySyncRemotePosition : CharacterActionInterface
    {
        [RequiredField, Tooltip("")]
        public FsmFloat Delta;

        public override void OnEnter()
        {
            iCharacterControllerBaseInterface Interface = GetCharacterFromMainController();
            if(Interface != null)
            {
                Interface.RemoteSlaveEntitySyncRemotePosition(Delta.Value);
            }
            Finish();
        }
    }

}
