/*
 * Skill executor that turns skill commands into running skill contexts for a character, in two
 * steps. ReadyFriedSkill creates a context from a template and a unique ID and loads it onto
 * Master. It then registers the context with the agent, writes its ID into the active PlayMaker
 * FSM, fills in the aux parameters and targets, and starts it. FiredSkill later looks that context
 * up by unique ID and fires it. Both steps bail out through the agent's SkillHasError when Master
 * is not processing commands or cGameChiefDispatcher.IsSellte is set.
 */
using UnityEngine;

public class iSkillExecExecutorInterface : iCharacterAgentExecutorInterface
{
	public SkillExecModuleAgent	mSkillExecModuleAgentRef;
	
	public iSkillExecExecutorInterface(iCharacterControllerBaseInterface CharacterController,  SkillExecModuleAgent agent): base(CharacterController)
	{
		mSkillExecModuleAgentRef = agent;
		// The constructor links the agent back to this executor, so a null agent throws at
		// construction.
		mSkillExecModuleAgentRef.miSkillExecExecutorInterfaceRef = this;
	}
	
	public PlayMakerFSM	MainControllerModule
	{
		// Read on each access, so it follows whichever FSM Master currently has active.
		get { return Master.AcitvedFsmController;}
		
	}
	
	/// <summary>
	///  准备技能
	/// </summary>
	/// <param name="SkillTemplateID">Skill template I.</param>
	/// <param name="skillUnqiueID">Skill unqiue I.</param>
	/// <param name="TargetCharacterID">Target character I.</param>
	/// <param name="SkillTargetPosition">Skill target position.</param>
	/// <param name="RemoteSyncSkillTargetPosition">Remote sync skill target position.</param>
	/// <param name="SkillAuxParameters">Skill au parameters.</param>
	/// <param name="SkillSyncDataKey">Skill sync data key.</param>
	/// <param name="IsManualMode">If set to <c>true</c> is manual mode.</param>
	public void ReadyFriedSkill(int SkillTemplateID, int skillUnqiueID, string TargetCharacterID, Vector3 SkillTargetPosition, Vector3 RemoteSyncSkillTargetPosition, int[] SkillAuxParameters, int SkillSyncDataKey, bool IsManualMode)
	{
		if(Master.ProcessCommand == false || cGameChiefDispatcher.IsSellte)
		{
			mSkillExecModuleAgentRef.SkillHasError();
			return;
		}
		SkillControllerContext _SkillControllerContext = SkillControllerContextManager.Instance.CreateSkillControllerContext(SkillTemplateID, skillUnqiueID);
		
		if( _SkillControllerContext == null)
		{

			HayUtil.Debug.LogError("<<|技能错误|>> --  < 技能实例创建失败 >" + 
				"<角色名称 :" + Master.mCharacterRootGameObjectRef.name + ">" + 
				"<技能模板号 : " + SkillTemplateID.ToString() + ">" + 
				"<时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
			mSkillExecModuleAgentRef.SkillHasError();
			return;
			
		}
		
		_SkillControllerContext.LoadSkillControllerContextToCharacter(Master);
		
		_SkillControllerContext.SkillIsManualMode = IsManualMode;
		_SkillControllerContext.SkillSyncDataKey = SkillSyncDataKey;
		
		// This registration is what lets FiredSkill find the context by its unique ID.
		mSkillExecModuleAgentRef.AddToRunningSkillControllerContextDict(_SkillControllerContext);

		PMHelper.SetFsmParamter(
			MainControllerModule, 
			FSM_Skill_Variable_Name.Skill_FsmVarName_Envi_Skill_UniqueID_int, 
			_SkillControllerContext.UniqueID);
		
		PMHelper.SetFsmParamter(
			MainControllerModule, 
			FSM_Skill_Variable_Name.Skill_FsmVarName_Execute_SkillInstance_UniqueID_int, 
			_SkillControllerContext.UniqueID);
		
		// At the ready step the fired-skill variable gets ErrorSkillTemplateID, not this
		// template's ID.
		PMHelper.SetFsmParamter(
			MainControllerModule, 
			FSM_Character_Variable_Name.Chararcter_FsmVarName_Fired_Skill_ID_int, 
			SkillControllerContextManager.ErrorSkillTemplateID);
			
			
		if(Master.IsLocalMaster)//本地主控端
		{
			// On the local master, the incoming SkillAuxParameters are replaced by a pooled array
			// of SkillAUXParametersLenght entries filled with freshly generated values. Other
			// characters keep the values passed in. The copy needs the generated array to be no
			// longer than the pooled one.
			SkillAuxParameters = CSharpBasicObjectArrayCollectionCachePool<int>.GetCollection(SkillAUXParameterGenerateModule.SkillAUXParametersLenght);
			int[] SkillAuxParameters2 = SkillAUXParameterGenerateModule.GenerateSkillAUXParameters(SkillTemplateID);
			for(int i = 0; i<SkillAuxParameters2.Length; i++)
			{
				SkillAuxParameters[i] = SkillAuxParameters2[i];
			}
		}
		
		_SkillControllerContext.SetSkillAuxParameters(SkillAuxParameters);
		_SkillControllerContext.SetSkillTarget(TargetCharacterID);
		_SkillControllerContext.SetSkillTarget(SkillTargetPosition);

		// A remote slave targets the position synced from the remote side; every other character
		// uses its own target position.
		if (Master.IsRemoteSlave)
		{
			_SkillControllerContext.SetSyncSkillTarget(RemoteSyncSkillTargetPosition);
		}
		else
		{
			_SkillControllerContext.SetSyncSkillTarget(SkillTargetPosition);
		}
		// The second argument is true only for non-manual skills.
		_SkillControllerContext.Start(true, !IsManualMode);
		
	}
	
	
	/// <summary>
	///  触发 技能
	/// </summary>
	/// <param name="skillUniqueID">Skill unique I.</param>
	/// <param name="TargetCharacterID">Target character I.</param>
	/// <param name="SkillTargetPosition">Skill target position.</param>
	public void	FiredSkill(int skillUniqueID, string TargetCharacterID, Vector3 SkillTargetPosition)
	{
		if(Master.ProcessCommand == false || cGameChiefDispatcher.IsSellte)
		{
			mSkillExecModuleAgentRef.SkillHasError();
			return;
		}
		SkillControllerContext _SkillControllerContext = mSkillExecModuleAgentRef.GetRunningSkillContorllerContext(skillUniqueID);
		if( _SkillControllerContext == null)
		{

			HayUtil.Debug.LogError("<<|Skill 出现错误|>> --  < SKILL UNIQUE ID NOT DEFINE >" + 
				"<角色名称 :" + Master.mCharacterRootGameObjectRef.name + ">" + 
				"<SKILL UNIQUE ID : " + skillUniqueID.ToString() + ">" + 
				"<时间点 : " + Time.realtimeSinceStartup.ToString() + ">");
			mSkillExecModuleAgentRef.SkillHasError();
			return;
		}
		
		// Clears the context's binding flag before Fired is called.
		_SkillControllerContext.mIsBundingCharacter = false;
		
		_SkillControllerContext.Fired();
	}
	
	
	
	
	public override void InitObject ()
	{
		base.InitObject ();
		
	}
	
	public override void Destory ()
	{
		mSkillExecModuleAgentRef = null;
		base.Destory ();
	}
	
}
