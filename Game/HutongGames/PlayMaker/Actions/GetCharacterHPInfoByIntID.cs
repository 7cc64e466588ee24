/*
 * Looks up a battle entity by numeric ID and copies its current and maximum HP into FSM variables,
 * with IsValid telling whether an entity was found.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class GetCharacterHPInfoByIntID : FsmStateAction
	{
        [RequiredField]
        [Tooltip("Character ID")]
        public FsmInt CharacterID;

        [ActionSection("返回值")]
        [Tooltip("")]
        public FsmBool IsValid;

        [Tooltip("")]
        public FsmInt HP;

        [Tooltip("")]
        public FsmInt MaxHP;
        public override void OnEnter()
		{
			// Outputs are reset first, so a missing entity yields zeros and false rather than
			// values left from an earlier run.
			HP.Value = 0;
			MaxHP.Value = 0;
			IsValid.Value = false;
			GameBattleEntity tBattleEntity = GameEntityManager.Get((ulong)CharacterID.Value);
			if(tBattleEntity != null)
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
