/*
 * PlayMaker action that writes a string under a string key through the static
 * SkillControllerContext.SetSkillShareDataString. A None, null or empty key, or a None value,
 * finishes without writing.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Skill")]
	public class SetSkillShareDataString : FsmStateAction
	{
			
		[Tooltip("")]
		[RequiredField()]
		public FsmString Key;
		
		[Tooltip("")]
		[RequiredField()]
		public FsmString Value;

		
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
			
			SkillControllerContext.SetSkillShareDataString(Key.Value,Value.Value);	
			
			
			Finish();
			
		}


	}

}
