/*
 * Moves an object along its own forward axis at MoveSpeed every frame while the state is active,
 * and once the inputs are valid it never finishes on its own.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("自动向前移动")]
	public class ManualMoveForward : FsmStateAction
	{
		[RequiredField]
		[Tooltip("")]
		public FsmGameObject MoveObject;

		[RequiredField]
		[Tooltip("")]
		public FsmFloat MoveSpeed;

		public override void OnEnter()
		{
			if (MoveObject.IsNone)
			{
				Finish();
				return;
			}

			if (MoveObject.Value == null)
			{
				Finish();
				return;
			}

			if (MoveSpeed.IsNone)
			{
				Finish();
				return;
			}
			return;
		}

		public override void OnUpdate()
		{
			if (MoveObject.IsNone)
			{
				return;
			}

			if (MoveObject.Value == null)
			{
				return;
			}

			if (MoveSpeed.IsNone)
			{
				return;
			}

			// A speed of zero or less leaves the object in place instead of moving it backwards.
			if (MoveSpeed.Value > 0)
			{
				MoveObject.Value.transform.position += MoveObject.Value.transform.forward * MoveSpeed.Value * Time.smoothDeltaTime;    
			}
		}
	}
}
