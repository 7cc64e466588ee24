/*
 * PlayMaker actions that let a state machine drive or query a character. Each one acts in OnEnter.
 * It gets the character's controller from GetCharacterFromMainController and, if one is found,
 * makes a single call on it or copies a single value between it and an FSM variable. It then calls
 * Finish in the same frame, so none of these actions keeps a state busy. The animation actions
 * also need the controller's AnimationModuleAgent, and the query actions write their output
 * variables only when a value could be read.
 */
using UnityEngine;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
namespace HutongGames.PlayMaker.Actions 
{
	[TooltipAttribute("")]
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	public class AIEventEnterSTBY : CharacterActionInterface
	{
		public override void OnEnter() {
			
			// The controller can be null here, for example when no character is bound. Every
			// action in this file checks for that before using it.
			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				pFSMMainController.AI_Enter_STBY();
			}
			
			// Finish runs whether or not the controller was found. A missing controller just skips
			// the AI call, and the state still moves on.
			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
	[TooltipAttribute("")]
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	public class AIEventEnterSKILL : CharacterActionInterface
	{
		
		
		public override void OnEnter()
		{
			
			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				pFSMMainController.AI_Enter_SKILL();
			}
			
			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
	[TooltipAttribute("")]
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	public class AIEventEnterMOVE : CharacterActionInterface
	{
		
		
		public override void OnEnter()
		{
			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				pFSMMainController.AI_Enter_MOVE();
			}
			
			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
	[TooltipAttribute("")]
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	public class AIEventEnterEXCEPTION : CharacterActionInterface
	{
		public override void OnEnter()
		{
			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				pFSMMainController.AI_Enter_EXCEPTION();
			}
			
			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
	[TooltipAttribute("")]
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	public class AIStartManualCommand : CharacterActionInterface
	{
		public override void OnEnter()
		{
			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				// StartManualCommand and StopManualCommand are separate actions, so the FSM must
				// place them in the order it needs.
				pFSMMainController.StartManualCommand();
			}
			
			Finish();
		}
	}
}


namespace HutongGames.PlayMaker.Actions 
{
	[TooltipAttribute("")]
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	public class AIStopManualCommand : CharacterActionInterface
	{
		public override void OnEnter()
		{
			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				pFSMMainController.StopManualCommand();
			}
			
			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
	[TooltipAttribute("")]
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	public class AIEnterManualMove : CharacterActionInterface
	{
		public override void OnEnter()
		{
			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				pFSMMainController.EnterManualMove();
			}
			
			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
	[TooltipAttribute("")]
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	public class AIExitManualMove : CharacterActionInterface
	{
		public override void OnEnter()
		{
			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				pFSMMainController.ExitManualMove();
			}
			
			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
[ActionCategoryAttribute("@ARPG_Action_Character")]
	[TooltipAttribute("")]
	public class MasterState: CharacterActionInterface
	{
		[RequiredFieldAttribute]
		[TooltipAttribute("")]
		public ROLECONTROLSTATE RoleState;



		
		public override void OnEnter() {
			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				// The ROLECONTROLSTATE chosen in the inspector is assigned straight to STATE. With
				// no controller, the state is left as it was.
				pFSMMainController.STATE = RoleState;
			}

			Finish();
		}
	}
}


namespace HutongGames.PlayMaker.Actions 
{
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	[TooltipAttribute("结束动作序列,动作序列为空,返回待机动作")]
	public class StopSequenceActionFromCharacter : CharacterActionInterface
	{
		[RequiredFieldAttribute]
		[TooltipAttribute("持续当前动作,不强制切换IDLE")]
		public FsmBool KeepAction;

		public override void OnEnter()
		{
			var pFSMMainController = GetCharacterFromMainController();
			// Both the controller and its AnimationModuleAgent are null-checked because the call
			// goes through the agent. If either is missing, the action only finishes.
			if (pFSMMainController != null && pFSMMainController.AnimationModuleAgent != null) {
				// KeepAction.Value is passed through unchanged and its meaning is left to
				// StopSequenceActionManual.
				pFSMMainController.AnimationModuleAgent.StopSequenceActionManual(KeepAction.Value);
			}

			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
	[TooltipAttribute("")]
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	public class CharacterPauseAnimation : CharacterActionInterface
	{
		public override void OnEnter()
		{
			var pFSMMainController = GetCharacterFromMainController();
			// This uses the same two-level null check as the sequence-stop action. Pause and
			// resume are separate actions that the FSM pairs itself.
			if (pFSMMainController != null && pFSMMainController.AnimationModuleAgent != null) {
				pFSMMainController.AnimationModuleAgent.PauseAction();
			}
			
			Finish();
		}
	}
}

namespace HutongGames.PlayMaker.Actions 
{
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	[TooltipAttribute("")]
	public class CharacterResumeAnimation : CharacterActionInterface
	{
		
		
		public override void OnEnter()
		{
			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null && pFSMMainController.AnimationModuleAgent != null) {
				pFSMMainController.AnimationModuleAgent.ResumeAction();
			}
			
			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	[TooltipAttribute("")]
	public class CharacterIdlePoseCrossShowPreTime : CharacterActionInterface
	{
		[ActionSection("返回值")]
		[RequiredFieldAttribute]
		[TooltipAttribute("")]
		public FsmFloat PreTime;
		
		public override void OnEnter()
		{

			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				// PreTime is written only when a controller exists. Otherwise the FSM variable
				// keeps its earlier value.
				PreTime.Value = pFSMMainController.CharacterIdlePoseCrossShowPreTime;
			}
			
			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	[TooltipAttribute("")]
	public class CharacterAnimationLenght : CharacterActionInterface
	{
		[RequiredFieldAttribute]
		[TooltipAttribute("")]
		public FsmString ActionName;
		[TooltipAttribute("")]
		public FsmBool AppendFrameTime;
		[ActionSection("返回值")]
		[TooltipAttribute("")]
		[RequiredFieldAttribute]
		public FsmFloat Lenght;
		[TooltipAttribute("")]
		public FsmFloat DefaultLenght;
		
		
		
		public override void OnEnter()
		{
			// The four guards below each finish without touching any output. For example, an empty
			// ActionName leaves both Lenght and DefaultLenght unchanged.
			if (ActionName.IsNone) {
				Finish();
				return;
			}

			if (ActionName.Value == null) {
				Finish();
				return;
			}

			if(ActionName.Value == string.Empty)
			{
				Finish();
				return;
			}

			// If Lenght is not bound to an FSM variable, there is nowhere to store the result, so
			// no lookup is made.
			if (Lenght.IsNone) {
				Finish();
				return;
			}

			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				// The name and the AppendFrameTime flag are passed to AnimationLenght. If no
				// controller is found, Lenght keeps its old value, but DefaultLenght is still
				// filled below.
				Lenght.Value = pFSMMainController.AnimationLenght(ActionName.Value,AppendFrameTime.Value);
			}

			if (!DefaultLenght.IsNone) {
				// DefaultLenght comes from a static cCharacterManager value rather than from the
				// character. It is written only when the variable is bound, so the FSM can compare
				// it with Lenght.
				DefaultLenght.Value = cCharacterManager.DefaultCharacterAnimationLenght;
			}

			Finish();
		}
	}
}
namespace HutongGames.PlayMaker.Actions 
{
	[ActionCategoryAttribute("@ARPG_Action_Character")]
	[TooltipAttribute("")]
	public class CharacterSpecialActionName : CharacterActionInterface
	{
		[ActionSection("返回值")]
		[TooltipAttribute("")]
		[RequiredFieldAttribute]
		public FsmString ActionName;
		
		
		
		public override void OnEnter()
		{
			// When ActionName is unbound, the controller is not even fetched, because the result
			// would have nowhere to go.
			if(ActionName.IsNone)
			{
				Finish();
				return;
			}

			var pFSMMainController = GetCharacterFromMainController();
			if (pFSMMainController != null) {
				// SpecialAction is copied as is into the FSM string, including a null or empty
				// value.
				ActionName.Value = pFSMMainController.SpecialAction;
			}
			
			Finish();
		}
	}
}
