/*
 * Copies the world position of the player center's transform into Position and finishes in the
 * same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class GetPlayerCenterPosition : FsmStateAction
	{
		#region Feilds

    #region OutPuts
		
		[ActionSection("返回值")]
		[Tooltip("")]
        [RequiredField]
		public FsmVector3 Position;
		#endregion
		#endregion

    #region Methods
		public override void OnEnter()
		{
			// An unbound output skips the lookup. When PlayerCenter is null, Position keeps the
			// value it already held.
			if (Position.IsNone)
			{
				Finish();
				return;
			}

			if (cCharacterManager.PlayerCenter != null)
			{
				Position.Value = cCharacterManager.PlayerCenter.transform.position;
			}

            Finish();
		}
		#endregion
	}
}
