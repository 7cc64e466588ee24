/*
 * PlayMaker action that stores a Vector2 under a string key through the static
 * SkillControllerContext.SetSkillShareDataVector2. It finishes without a write when the key is
 * None, null or empty, or the value is None.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Skill")]
	public class SetSkillShareDataVector2 : FsmStateAction
	{
			

		[Tooltip("")]
		[RequiredField()]
		public FsmString Key;

		[Tooltip("")]
		[RequiredField()]
		public FsmVector2 Value;
		

		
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
			
			Vector2 temp = new Vector2(Value.Value.x,Value.Value.y);
			
			SkillControllerContext.SetSkillShareDataVector2(Key.Value,temp);	
			
			
			Finish();
			
		}


	}

}
