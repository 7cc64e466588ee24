/*
 * Finds a character across all groups by numeric ID and writes its root position, setting IsValid
 * to report whether one was found.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class GetCharacterPositionByIntID : FsmStateAction
	{
        [RequiredField]
        [Tooltip("Character ID")]
        public FsmInt CharacterID;

        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool IsValid;

        [Tooltip("")]
        public FsmVector3 Position;

        public override void OnEnter()
		{
			// Only IsValid is reset; after a failed lookup Position keeps whatever value it held
			// before.
			IsValid.Value = false;

			iCharacterControllerBaseInterface tCharacter = cCharacterManager.GetCharacterInAllGroup((ulong)CharacterID.Value);

			if(tCharacter != null)
			{
                IsValid.Value = true;
                Position.Value = tCharacter.RootPosition;
			}

			Finish();
			return;
		}
	}
}
