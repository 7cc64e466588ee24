/*
 * PlayMaker action that stores a Vector3 under a string key through the static
 * SkillControllerContext.SetSkillShareDataVector3. A None, null or empty key, or a None value,
 * ends it with nothing stored.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SetSkillShareDataVector3 : FsmStateAction
	{
			
		[Tooltip("")]
		[RequiredField()]
		public FsmString Key;
		
		[Tooltip("")]
		[RequiredField()]
		public FsmVector3 Value;
		

		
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
			
			Vector3 temp = new Vector3(Value.Value.x,Value.Value.y,Value.Value.z);
			
			SkillControllerContext.SetSkillShareDataVector3(Key.Value,temp);	
			
			
			Finish();
			
		}


	}

}
