/*
 * PlayMaker skill action that asks the skill controller context to show a character-attached
 * effect by name, with a keep-alive flag.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillShowCharacterStickEffect : SkillActionInterface
	{
		[Tooltip("")]
		public FsmString EffectName;
		[Tooltip("")]
		public FsmBool KeepAlive;
		
		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			// Only a null or empty name stops the call; IsNone is not checked here.
			if(string.IsNullOrEmpty(EffectName.Value ))
			{
				Finish();
				return;
			}
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				ctrl.ShowCharacterStickEffect(EffectName.Value,KeepAlive.Value);
			}
			
			
			Finish();
		}
		#endregion
		
		
		

	}

}
