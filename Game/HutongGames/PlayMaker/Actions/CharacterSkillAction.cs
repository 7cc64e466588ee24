/*
 * Skill actions pass FSM variables to the character's skill exec module. CharacterReadyFiredSkill
 * passes everything needed to prepare a skill, and CharacterFiredSkill, per its tooltip, fires it
 * afterwards by unique ID, target and position. The remaining actions forward error reports and a
 * position sync request straight to the character. Every OnEnter calls Finish before returning.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("准备释放指定技能")]
	public class CharacterReadyFiredSkill : CharacterActionInterface
	{
		[Tooltip("技能模板ID")]
		[RequiredField]
		public FsmInt SkillTemplateID;

		[Tooltip("技能实例号")]
		[RequiredField]
		public FsmInt SkillUniqueID;

		[Tooltip("目标ID")]
		[RequiredField]
		public FsmString TargetID;

		[Tooltip("技能目标位置")]
		[RequiredField]
		public FsmVector3 SkillTargetPosition;

        [Tooltip("远程同步技能目标位置")]
        [RequiredField]
        public FsmVector3 RemoteSyncSkillTargetPosition;

		[Tooltip("Skill辅助参数")]
		[ArrayEditor(VariableType.Int,"", 0, 0, 65536 ),RequiredField]
		public FsmArray SkillAuxParameters;

		[Tooltip("")]
		[RequiredField]
		public FsmBool ManualMode;

        [Tooltip("")]
        [RequiredField]
        public FsmInt SkillSyncDataKey;


		public CharacterReadyFiredSkill()
		{ }

		public override void OnEnter()
		{
			// Only the template ID is checked for None; the other required fields are read as they
			// are.
			if (SkillTemplateID.IsNone)
			{
				Finish();
				return;
			}

            // 远程端 转译辅助信息 到 数组值
		    int[] auxParameters = null;

			iCharacterControllerBaseInterface mainController = GetCharacterFromMainController();

			if (mainController != null)
			{
				if (mainController.SkillExecModule != null)
				{
				    // Auxiliary parameters are passed only for a remote slave character, taken
				    // from the array's int values; a local character gets null.
				    if (mainController.IsRemoteSlave)
				    {
                        auxParameters = SkillAuxParameters.intValues;
				    }

				    mainController.SkillExecModule.ReadyFriedSkill(SkillTemplateID.Value, 
                        SkillUniqueID.Value, 
                        TargetID.Value, 
                        SkillTargetPosition.Value, 
                        RemoteSyncSkillTargetPosition.Value, 
                        auxParameters, 
                        SkillSyncDataKey.Value,
                        ManualMode.Value);
				}
			}

			// This runs whenever the template ID is set, even with no controller or module, so the
			// next entry never reuses stale auxiliary values: the array is reset and its int
			// values cleared.
			SkillAuxParameters.Reset();
		    SkillAuxParameters.intValues = null;

		    // The sync key is also zeroed after use, so each key is sent by at most one ready
		    // call.
		    SkillSyncDataKey.Value = 0;

			Finish();
		}
	}


	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("准备完成后，正式释放指定技能")]
	public class CharacterFiredSkill : CharacterActionInterface
	{
		[Tooltip("技能实例唯一编号")]
		[RequiredField]
		public FsmInt SkillUniqueID;

		[Tooltip("目标ID")]
		[RequiredField]
		public FsmString TargetID;

		[Tooltip("技能目标位置")]
		[RequiredField]
		public FsmVector3 SkillTargetPosition;

		public CharacterFiredSkill()
		{ }

		public override void OnEnter()
		{
			// Without a unique ID nothing is fired and the action just finishes.
			if (SkillUniqueID.IsNone)
			{
				Finish();
				return;
			}

			iCharacterControllerBaseInterface mainController = GetCharacterFromMainController();

			if (mainController != null)
			{
				if (mainController.SkillExecModule != null)
				{
					// The target and position come from this action's own fields, not from the
					// values given at the ready step.
					mainController.SkillExecModule.FiredSkill(SkillUniqueID.Value, TargetID.Value,SkillTargetPosition.Value);
				}
			}

			Finish();
		}
	}


    //上报Skill配置出错
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Character")]
    public class ReportSkillHasError : CharacterActionInterface
	{
		public ReportSkillHasError()
		{
		}

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();

			if (character != null)
			{
                // Both report actions pass no details; they only signal the character.
                character.ReportSkillError();
			}

			Finish();
		}
	}
	
	
	//上报Buff配置出错
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Character")]
    public class ReportBuffHasError : CharacterActionInterface
	{
        public ReportBuffHasError()
		{
		}

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();

			if (character != null)
			{
				character.ReportBuffError();
			}

			Finish();
		}
	}
	
    //本地Character向远程Character同步其现有位置
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Character")]
    public class SyncRemotePresentPosition : CharacterActionInterface
	{
		public SyncRemotePresentPosition()
		{
		}

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();

			if (character != null)
			{
				character.SyncRemotePresentPosition();
			}

			Finish();
		}
	}
}
