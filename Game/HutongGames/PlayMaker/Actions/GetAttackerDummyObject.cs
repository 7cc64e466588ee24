/*
 * Looks up a dummy object by name on the current skill's attacker and stores it in an FSM
 * GameObject variable, all within OnEnter. When any guard fails, the action finishes without
 * touching the output, so the variable keeps whatever it held before.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class GetAttackerDummyObject : SkillActionInterface
    {
        [RequiredField][Tooltip( "Dymmy Object的prefab名称" )]
        public FsmString DummyName;

        [ActionSection( "返回值" )]
        [RequiredField][Tooltip( "返回值给GameObject." )]
        public FsmGameObject DummyObject;

        public override void OnEnter()
        {
            if( DummyName.IsNone )
            {
                this.Finish();
                return;
            }

            if( DummyName.Value == null )
            {
                this.Finish();
                return;
            }

            if( DummyName.Value == string.Empty )
            {
                this.Finish();
                return;
            }

            if( DummyObject.IsNone )
            {
                this.Finish();
                return;
            }

            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                // This runs only when a skill context exists; with none, DummyObject is left
                // unchanged. Whatever the lookup returns, null included, is written.
                this.DummyObject.Value = contextData.GetDummyObjectFromAttacker( DummyName.Value );
            }

            this.Finish();
        }
    }
}
