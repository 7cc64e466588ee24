/*
 * Shows a boss tip message for a character through the battle window. The string character ID is
 * converted first, and the call is skipped for an empty ID or one that converts to zero.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class ShowHeavyAttackWarningMessage : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString CharacterID;

        [RequiredField]
        [Tooltip("")]
        public FsmInt MessageID;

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

            if (ID <= 0)
            {
                Finish();
                return;
            }

            // MessageID comes first, then the numeric character ID, then the display length.
            AllWndInstance.Instance.BattleWndInstance.ShowBossTips(MessageID.Value, ID, TimeLenght.Value);
            Finish();
            return;
        }
    }
}
