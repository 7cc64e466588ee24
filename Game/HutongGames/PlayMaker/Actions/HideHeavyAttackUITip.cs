/*
 * Hides the battle HUD aim marker for the character named by a string ID, finishing with no effect
 * when the ID is empty or converts to zero.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class HideHeavyAttackUITip : FsmStateAction
    {
        [RequiredField]
        [Tooltip("")]
        public FsmString CharacterID;
        public override void OnEnter()
        {
            if (string.IsNullOrEmpty(CharacterID.Value))
            {
                Finish();
                return;
            }

            ulong ID = cCharacterManager.GetCharacterUlongIDFromStringID(CharacterID.Value);

            // ID is unsigned, so this test only rejects zero.
            if (ID <= 0)
            {
                Finish();
                return;
            }

            AllWndInstance.Instance.BattleWndInstance.HudComp.HideAim(ID);
            Finish();
            return;
        }
    }
}
