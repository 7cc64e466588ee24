/*
 * Each action here looks up the character through GetCharacterFromMainController when its state is
 * entered, forwards one command to it or to one of its agents, and calls Finish before returning,
 * so none of them waits across frames. A missing character or agent makes the action do nothing
 * instead of raising an error.
 */
namespace HutongGames.PlayMaker.Actions
{
	//设置角色位置
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("")]
	public class CharacterSetPosition : CharacterActionInterface
	{
		[Tooltip("")]
		[RequiredField]
		public FsmVector3 Position;

		public CharacterSetPosition()
		{}

		public override void OnEnter()
		{
			// An unset Position variable means there is nothing to apply, so the action ends
			// without touching the character.
			if (Position.IsNone)
			{
				Finish();
				return;
			}

			iCharacterControllerBaseInterface mainController = GetCharacterFromMainController();

			if (mainController != null)
			{
				mainController.SetPosition(Position.Value);
			}

			Finish();
		}
	}

	//启动移动
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Character")]
	public class StartMove : CharacterActionInterface
	{
		public StartMove()
		{
		}

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();

			if (character != null)
			{
				if (character.PositionSyncAgent != null)
				{
					// The animation agent is told to start only inside this check, so it is driven
					// only when the character has a position sync agent, and the position agent is
					// started first.
					character.PositionSyncAgent.StartMove();

                    character.AnimationModuleAgent.StartMove();
				}
			}

			Finish();
		}
	}

	//停止移动
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Character")]
	public class StopMove : CharacterActionInterface
	{
		public StopMove()
		{
		}

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();

			if (character != null)
			{
				if (character.PositionSyncAgent != null)
				{
					character.PositionSyncAgent.StopMove();

                    character.AnimationModuleAgent.StopMove();
				}
			}

			Finish();
		}
	}

	//暂停当前移动
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Character")]
	public class PauseMove : CharacterActionInterface
	{
		public PauseMove()
		{
		}

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();

			if (character != null)
			{
				if (character.PositionSyncAgent != null)
				{
					// Unlike StopMove, pausing goes only to the position sync agent and leaves the
					// animation agent alone; ResumeMove does the same.
					character.PositionSyncAgent.PauseMove();
				}
			}

			Finish();
		}
	}

	//恢复Pause的移动
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Character")]
	public class ResumeMove : CharacterActionInterface
	{
		public ResumeMove()
		{
		}

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();

			if (character != null)
			{
				if (character.PositionSyncAgent != null)
				{
					character.PositionSyncAgent.ResumeMove();
				}
			}

			Finish();
		}
	}


	//播受击骨骼抖动动作
	[ActionCategory("@ARPG_Action_Character")]
	[Tooltip("播放受击骨骼抖动")]
	public class PlayHitAnimationEffect : CharacterActionInterface
	{
		public PlayHitAnimationEffect()
		{
		}

		public override void OnEnter()
		{
			iCharacterControllerBaseInterface character = GetCharacterFromMainController();

			if (character != null)
			{
				if (character.HitedReceiverAgent != null)
				{ 
					// This is skipped silently when the character has no hit receiver agent.
					character.HitedReceiverAgent.PlayHitAnimationEffect();
				}
			}

			Finish();
		}
	}

}
