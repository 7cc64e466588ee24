/*
 * PlayMaker action that stores an int under a string key through the static
 * SkillControllerContext.SetSkillShareDataInt. It skips the write when the key is None, null or
 * empty, or the value is None.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Skill")]
	public class SetSkillShareDataInt : FsmStateAction
	{
			
		[Tooltip("")]
		[RequiredField()]
		public FsmString Key;
		
		[Tooltip("")]
		[RequiredField()]
		public FsmInt Value;

		
		public override void OnEnter()
		{
			if(true == Key.IsNone)
			{
				Finish();
				return;
			}
			
			if(string.IsNullOrEmpty(Key.Value))
			{
				Finish();
				return;
			}
			
			if(true == Value.IsNone)
			{
				Finish();
				return;
			}
			
			SkillControllerContext.SetSkillShareDataInt(Key.Value,Value.Value);	
			
			
			Finish();
			
		}


	}

}
