/*
 * Resolves a string ID to a numeric one and clears AvailableTargetToOwnerCamp on that character.
 * It finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class DisableBattleEntityAvailableToOwnerCampByIDStr : FsmStateAction
	{
		#region Feilds

    #region Inputs
		[Tooltip("")]
        [RequiredField]
		public FsmString EntityID;
		#endregion
		#endregion

        #region Methods
        public override void OnEnter()
        {
            // The string goes to the converter unchecked. Whether a character is found is decided
            // only by the lookup and null check that follow.
            ulong id = cCharacterManager.GetCharacterUlongIDFromStringID(EntityID.Value);

            iCharacterControllerBaseInterface cc = cCharacterManager.GetCharacterInAllGroup(id);
            if (cc != null)
            {
                cc.AvailableTargetToOwnerCamp = false;
            }

            Finish();
        }
        #endregion
    }
}
