/*
 * Starts or stops the XWeaponTrail on a child of objEffectTrail found by the path in
 * strEffectTrail and sets its TrailWidth from fWidth. It finishes in the same frame. Showing
 * activates the child and enables the component before starting it. Hiding disables the component
 * and stops the trail, but leaves the child GameObject active.
 */
using UnityEngine;
using Xft;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("设置武器拖尾")]
	public class SetVisbleEffectAttackTrail : FsmStateAction
	{
		#region Feilds

		#region OutPuts
		[RequiredField]
		[Tooltip("是否显示")]
		public FsmBool bIsVisble;

		[RequiredField]
		[Tooltip("拖尾宽度")]
		public FsmFloat fWidth;

		[RequiredField]
		[Tooltip("节点对象")]
		public FsmGameObject objEffectTrail;

		[RequiredField]
		[Tooltip("节点对象")]
		public FsmString strEffectTrail;

		#endregion
		#endregion

		#region Methods
		public override void OnEnter()
		{
			// Without a root object there is nothing to search, so the action ends.
			if(null == objEffectTrail.Value)
			{
				Finish();
				return;
			}

			if (bIsVisble.Value)
			{
				// Transform.Find takes a path relative to the root, so strEffectTrail may name a
				// nested child. If no child matches, nothing changes.
				Transform tsAtk = objEffectTrail.Value.transform.Find(strEffectTrail.Value);
				if (null != tsAtk)
				{
					// SetActive only sets the child's own flag, so a child under an inactive
					// parent still stays inactive in the hierarchy.
					if (!tsAtk.gameObject.activeInHierarchy)
					{
						tsAtk.gameObject.SetActive(true);
					}

					XWeaponTrail tile = tsAtk.gameObject.GetComponent<XWeaponTrail>();
					if (null != tile)
					{
						tile.enabled = true;
						tile.StartTrail();
						// The width is applied after StartTrail here and after StopTrail in the
						// hide branch, so both paths leave the same width.
						tile.TrailWidth = fWidth.Value;
					}
				}
			}
			else
			{
				Transform tsAtk = objEffectTrail.Value.transform.Find(strEffectTrail.Value);
				
				if (null != tsAtk)
				{
					XWeaponTrail tile = tsAtk.gameObject.GetComponent<XWeaponTrail>();
					if (null != tile)
					{
						tile.enabled = false;
						tile.StopTrail();
						tile.TrailWidth = fWidth.Value;
					}
				}
			}

			Finish();
		}
		#endregion
	}
}
