/*
 * Both actions copy a name from the character's hit receiver agent into an FSM string, one for
 * being hit and one for being pushed, so later states can read it. If the string variable is None,
 * nothing is fetched. If the character or its agent is missing, the variable keeps whatever value
 * it already held.
 */
namespace HutongGames.PlayMaker.Actions
{
	//获取受击是会包的ActionName.
	[ActionCategory("@ARPG_Action_Character_HitEventControl")]
	[Tooltip("")]
	public class CharacterGetHitActionName : CharacterActionInterface
	{
		[ActionSection("返回值")]
		[Tooltip("")]
		[RequiredField]
		public FsmString ActionName;

		public CharacterGetHitActionName()
		{

		}

		public override void OnEnter()
		{
			if (ActionName.IsNone)
			{
				Finish();
				return;
			}

			iCharacterControllerBaseInterface controller = GetCharacterFromMainController();

			if (controller != null)
			{
				if (controller.HitedReceiverAgent != null)
				{ 
					ActionName.Value = controller.HitedReceiverAgent.GetHitActionName();
				}
			}

			Finish();
		}
	}

	//获取被推时的ActionName.
	[ActionCategory("@ARPG_Action_Character_HitEventControl")]
	[Tooltip("")]
	public class CharacterGetPushActionName : CharacterActionInterface
	{
		[ActionSection("返回值")]
		[Tooltip("")]
		[RequiredField]
		public FsmString ActionName;

		public CharacterGetPushActionName()
		{

		}

		public override void OnEnter()
		{
			if (ActionName.IsNone)
			{
				Finish();
				return;
			}

			iCharacterControllerBaseInterface controller = GetCharacterFromMainController();

			if (controller != null)
			{
				if (controller.HitedReceiverAgent != null)
				{ 
					// This is the same lookup as the hit case, but it reads the push name.
					ActionName.Value = controller.HitedReceiverAgent.GetPushActionName();
				}
			}

			Finish();
		}
	}
}
