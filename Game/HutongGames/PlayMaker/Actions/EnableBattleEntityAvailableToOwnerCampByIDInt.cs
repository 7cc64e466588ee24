/*
 * Sets AvailableTargetToOwnerCamp to true on the character found by a numeric ID and finishes at
 * once. A missing character is ignored.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class EnableBattleEntityAvailableToOwnerCampByIDInt : FsmStateAction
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
            // Negative IDs wrap when cast to ulong, for example -1 to 18446744073709551615.
            iCharacterControllerBaseInterface cc = cCharacterManager.GetCharacterInAllGroup((ulong)EntityID.Value);
            if (cc != null)
            {
                cc.AvailableTargetToOwnerCamp = true;
            }

            Finish();
        }
        #endregion
    }
}
