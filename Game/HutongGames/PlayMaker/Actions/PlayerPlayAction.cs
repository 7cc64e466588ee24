/*
 * Passes the name in ActionName to the player's PlayAction and finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class PlayerPlayAction : FsmStateAction
	{
		#region Feilds

    #region OutPuts
		[RequiredField]
		[Tooltip("")]
		public FsmString ActionName;
		#endregion
		#endregion

    #region Methods
		public override void OnEnter()
		{
			// Three guards run first: an unbound variable, a null value and an empty string each
			// finish without calling the player.
			if (ActionName.IsNone)
			{
                Finish();
				return;
			}

            if (ActionName.Value == null)
            {
                Finish();
                return;
            }

            if (ActionName.Value == string.Empty)
            {
                Finish();
                return;
            }

            // When there is no player, the name is dropped without any event or error.
            if (cCharacterManager.Player != null)
			{
                cCharacterManager.Player.PlayAction(ActionName.Value);
			}

            Finish();
		}
		#endregion
	}
}
