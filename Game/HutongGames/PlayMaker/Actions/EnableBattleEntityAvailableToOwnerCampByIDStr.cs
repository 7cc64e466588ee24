/*
 * Resolves a string ID to a numeric character ID and sets AvailableTargetToOwnerCamp to true on
 * that character. It finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class EnableBattleEntityAvailableToOwnerCampByIDStr : FsmStateAction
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
            // The string is converted without an emptiness check. Any ID that matches no character
            // ends at the null check below.
            ulong id = cCharacterManager.GetCharacterUlongIDFromStringID(EntityID.Value);

            iCharacterControllerBaseInterface cc = cCharacterManager.GetCharacterInAllGroup(id);
            if (cc != null)
            {
                cc.AvailableTargetToOwnerCamp = true;
            }

            Finish();
        }
        #endregion
    }
}
