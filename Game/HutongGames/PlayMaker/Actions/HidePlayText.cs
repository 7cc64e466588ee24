/*
 * Hides the battle HUD's boss tip, the counterpart to DisPlayText, and finishes at once.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("")]
	public class HidePlayText:FsmStateAction
	{
			
		public override void OnEnter ()
		{

			AllWndInstance.Instance.BattleWndInstance.HudComp.HideBossTip();
			
			Finish();
			
		}
	}
}
