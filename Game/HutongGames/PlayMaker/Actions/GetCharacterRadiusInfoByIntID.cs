/*
 * Reads a character's radius by numeric ID, falling back to the configured default radius when no
 * character is found.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class GetCharacterRadiusInfoByIntID : FsmStateAction
	{
		[RequiredField]
		[Tooltip("Character ID")]
		public FsmInt CharacterID;

        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool IsValid;

        [Tooltip("")]
        public FsmFloat Radius;

		public override void OnEnter()
		{
			// Starting from the default means a missing character still yields a usable radius,
			// while IsValid false tells the two cases apart.
			Radius.Value = CharacterConfigDefine.DefaultCharacterRadius;
            IsValid.Value = false;
			iCharacterControllerBaseInterface tCharacter = cCharacterManager.GetCharacterInAllGroup((ulong) CharacterID.Value);
			if(tCharacter != null)
			{
				IsValid.Value = true;
				Radius.Value = tCharacter.CharacterRadius;
			}

            Finish();
			return;
		}
	}
}
