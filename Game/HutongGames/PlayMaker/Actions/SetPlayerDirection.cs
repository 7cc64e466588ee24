/*
 * Turns the player to the yaw given in eulerAngleY through SetDirect and finishes in the same
 * frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class SetPlayerDirection : FsmStateAction
	{
		#region Feilds

    #region OutPuts
		
		[RequiredField]
		[Tooltip("")]
		public FsmFloat eulerAngleY;
		#endregion
		#endregion

    #region Methods
		public override void OnEnter()
		{
			// An unbound variable finishes early. When there is no player, the value is ignored.
			if (eulerAngleY.IsNone)
			{
				Finish();
				return;
			}

			if (cCharacterManager.Player != null)
			{
                cCharacterManager.Player.SetDirect(eulerAngleY.Value);
			}

            Finish();
		}
		#endregion
	}
}
