/*
 * Sets TileColor on the TileGhost component of objEffectTarget to cColor and finishes in the same
 * frame.
 */
namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("@ARPG_Action_Aux")]
	[Tooltip("设置残影颜色")]
	public class SetVisbleEffectTileGhostColor : FsmStateAction
    {
        #region Feilds

        #region OutPuts
        [RequiredField]
        [Tooltip("设置颜色")]
        public FsmColor cColor;
        
        [RequiredField]
        [Tooltip("节点对象")]
        public FsmGameObject objEffectTarget;
        #endregion
        #endregion

        #region Methods
        public override void OnEnter()
        {
            // Without a target object the action ends without touching any component.
            if(null == objEffectTarget.Value)
            {
                Finish();
                return;
            }
            // Only the target's own transform is searched, not its children. If it has no
            // TileGhost, the colour is dropped.
            TileGhost tile = objEffectTarget.Value.transform.GetComponent<TileGhost>();
            if (null != tile)
            {
                tile.TileColor = cColor.Value;
            }

            Finish();
        }
        #endregion
    }
}
