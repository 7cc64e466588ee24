/*
 * Shows the battle window's aim marker for a character given by string ID for TimeLenght,
 * finishing early when the ID is empty or converts to zero.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class ShowHeavyAttackUITip : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmString CharacterID;

		[RequiredField]
		[Tooltip("")]
		public FsmFloat TimeLenght;
		public override void OnEnter()
		{
			if (string.IsNullOrEmpty(CharacterID.Value))
			{
				Finish();
				return;
			}

			ulong ID = cCharacterManager.GetCharacterUlongIDFromStringID(CharacterID.Value);

			// ID is unsigned, so only zero is rejected here.
			if (ID <= 0)
			{
				Finish();
				return;
			}

            AllWndInstance.Instance.BattleWndInstance.ShowAim(ID, TimeLenght.Value);
            Finish();
            return;
        }
	}
}
