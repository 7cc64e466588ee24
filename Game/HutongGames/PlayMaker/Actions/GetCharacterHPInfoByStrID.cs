/*
 * Converts a string character ID to its numeric ID, looks up the battle entity and writes its HP
 * and max HP, setting IsValid only when the entity is found.
 */
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Aux")]
    [Tooltip("")]
    public class GetCharacterHPInfoByStrID : FsmStateAction
    {
        [RequiredField]
        [Tooltip("Character ID")]
        public FsmString CharacterID;

        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool IsValid;

        [Tooltip("")]
        public FsmInt HP;

        [Tooltip("")]
        public FsmInt MaxHP;
        public override void OnEnter()
        {
            // Defaults are written before any early exit, so an empty ID and an unknown entity
            // both leave HP 0, MaxHP 0 and IsValid false.
            HP.Value = 0;
            MaxHP.Value = 0;
            IsValid.Value = false;

            // A null or empty ID finishes here without calling the ID converter.
            if (string.IsNullOrEmpty(CharacterID.Value))
            {
                Finish();
                return;
            }

            ulong ID = cCharacterManager.GetCharacterUlongIDFromStringID(CharacterID.Value);

            GameBattleEntity tBattleEntity = GameEntityManager.Get(ID);
            if (tBattleEntity != null)
            {
                IsValid.Value = true;
                HP.Value = tBattleEntity.HP;
                MaxHP.Value = tBattleEntity.GetHPMax();
            }

            Finish();
            return;
        }
    }
}
