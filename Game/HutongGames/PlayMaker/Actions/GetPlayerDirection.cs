/*
 * Copies the player's eulerAngleY into the FSM float and finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class GetPlayerDirection : FsmStateAction
	{
		#region Feilds

    #region OutPuts
		
		[ActionSection("返回值")]
		[Tooltip("")]
        [RequiredField]
		public FsmFloat eulerAngleY;
		#endregion
		#endregion

    #region Methods
		public override void OnEnter()
		{
			// An unbound output finishes early. When there is no player, the variable keeps its
			// previous value.
			if (eulerAngleY.IsNone)
			{
				Finish();
				return;
			}

			if (cCharacterManager.Player != null)
			{
				eulerAngleY.Value = cCharacterManager.Player.eulerAngleY;
			}

            Finish();
		}
		#endregion
	}
}
