/*
 * Turns the TileGhost effect on objEffectTarget on or off, depending on bIsVisble, and finishes in
 * the same frame.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("设置残影启用")]
	public class SetVisbleEffectTileGhostEnable : FsmStateAction
	{
		#region Feilds

		#region OutPuts
		[RequiredField]
		[Tooltip("是否启用")]
		public FsmBool bIsVisble;

		[RequiredField]
		[Tooltip("节点对象")]
		public FsmGameObject objEffectTarget;
		#endregion
		#endregion

		#region Methods
		public override void OnEnter()
		{
			// A missing target ends the action before any component lookup.
			if(null == objEffectTarget.Value)
			{
				Finish();
				return;
			}

            if (bIsVisble.Value)
            {
                TileGhost tile = objEffectTarget.Value.transform.GetComponent<TileGhost>();
                if (null != tile)
                {
                    // Enabling is done in two steps: the component is enabled first, then QuitFade
                    // is called.
                    tile.enabled = true;
                    tile.QuitFade();
                }
            }
            else
            {
                TileGhost tile = objEffectTarget.Value.transform.GetComponent<TileGhost>();
                if (null != tile)
                {
                    // Disabling only calls EnterFade. The component's enabled flag is left as it
                    // is.
                    tile.EnterFade();
                }
            }

			Finish();
		}
		#endregion
	}
}
