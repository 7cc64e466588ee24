/*
 * Converts a string ID to the numeric character ID and clears that character's
 * AvailableTargetToEnemyCamp flag. It finishes in the same frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
	public class DisableBattleEntityAvailableToEnemyCampByIDStr : FsmStateAction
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
            // No empty-string check comes before the conversion. If no character matches, the null
            // check below leaves everything unchanged.
            ulong id = cCharacterManager.GetCharacterUlongIDFromStringID(EntityID.Value);

            iCharacterControllerBaseInterface cc = cCharacterManager.GetCharacterInAllGroup(id);
            if (cc != null)
            {
                cc.AvailableTargetToEnemyCamp = false;
            }

            Finish();
        }
        #endregion
    }
}
