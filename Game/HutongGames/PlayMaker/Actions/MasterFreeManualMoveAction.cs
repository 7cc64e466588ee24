using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// The free manual move's steering: each frame turns the character toward the point the joystick
    /// steers it to (InputSystemManager.FollowPosition) at the free move's turn speed. Only rotation is set
    /// here; the forward mover the state starts moves it.
    /// </summary>
    [ActionCategory("@ARPG_Action_Character"), Tooltip("")]
    public class MasterFreeManualMoveAction : CharacterActionInterface
    {
        private GameObject MasterRoot = null;

        public override void OnEnter()
        {
            MasterRoot = null;
            iCharacterControllerBaseInterface local = GetCharacterFromMainController();
            if (local != null)
            {
                MasterRoot = local.Root;
            }
            if (MasterRoot == null)
            {
                Finish();
                return;
            }
            DoTurn();
        }

        public override void OnUpdate()
        {
            DoTurn();
        }

        private void DoTurn()
        {
            Vector3 direction_on_horizontal = InputSystemManager.FollowPosition - MasterRoot.transform.position;
            direction_on_horizontal.y = 0;
            if (direction_on_horizontal == Vector3.zero)
            {
                return;
            }
            Quaternion rotation = Quaternion.LookRotation(direction_on_horizontal, Vector3.up);
            MasterRoot.transform.rotation = Quaternion.Slerp(MasterRoot.transform.rotation, rotation, Time.deltaTime * CharacterConfigDefine.FreeManualMoveMaxRotationSpeed);
        }

        public override void OnExit()
        {
            MasterRoot = null;
        }
    }
}
