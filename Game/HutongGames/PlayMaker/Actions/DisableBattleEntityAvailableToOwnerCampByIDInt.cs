/*
 * Clears AvailableTargetToOwnerCamp on the character found by a numeric ID and finishes at once. A
 * missing character is ignored.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class DisableBattleEntityAvailableToOwnerCampByIDInt : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("")]
        [RequiredField]
		public FsmInt EntityID;
		#endregion
		#endregion

        #region Methods
        public override void OnEnter()
        {
            // The int-to-ulong cast wraps negative values, for example -1 to 18446744073709551615.
            iCharacterControllerBaseInterface cc = cCharacterManager.GetCharacterInAllGroup((ulong)EntityID.Value);
            if (cc != null)
            {
                cc.AvailableTargetToOwnerCamp = false;
            }

            Finish();
        }
        #endregion
    }
}
