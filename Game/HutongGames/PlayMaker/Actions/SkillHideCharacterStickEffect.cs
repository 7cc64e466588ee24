/*
 * PlayMaker skill action that asks the skill controller context to hide a character-attached
 * effect by name.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace HutongGames.PlayMaker.Actions
{
	
	[ActionCategory("@ARPG_Action_Skill")]
	[Tooltip("")]
	public class SkillHideCharacterStickEffect : SkillActionInterface
	{
		[Tooltip("")]
		public FsmString EffectName;
		
		
		#region implemented abstract members of FsmStateAction
		public override void OnEnter ()
		{
			// IsNone is not checked here; only a null or empty name finishes without the
			// controller call.
			if(string.IsNullOrEmpty(EffectName.Value ))
			{
				Finish();
				return;
			}
			
			SkillControllerContext ctrl = this.GetSkillControllerContext();
			if(null != ctrl)
			{
				ctrl.HideCharacterStickEffect(EffectName.Value);
			}
			
			
			Finish();
		}
		#endregion
		
		
		

	}

}
