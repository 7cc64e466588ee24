/*
 * Fetches the world position and Euler angles of a named dummy on the skill's attacker, applying
 * Offset and the IsGround flag, and writes both to FSM vectors in OnEnter. ErrorPosition and a
 * zero rotation are handed in by reference as defaults, so the outputs hold those values whenever
 * no skill context is found.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class GetAttackerDummyPositionAndEulerFromCharacter : SkillActionInterface
    {
        [Tooltip( "Dymmy Object的prefab名称" )]
        [RequiredField]
        public FsmString DummyName = null;

        [Tooltip( "" )]
        public FsmVector3 Offset;

        [Tooltip( "" )]
        public FsmVector3 ErrorPosition = null;

        [Tooltip( "" )]
        public FsmBool IsGround = null;

        [ActionSection( "返回值" )]
        [Tooltip( "" )]
        [RequiredField]
        public FsmVector3 Position = null;

        [Tooltip( "" )]
        [RequiredField]
        public FsmVector3 EulerAngle = null;

        public override void OnEnter()
        {
            // An unset or empty DummyName finishes early without writing Position or EulerAngle.
            // The no-context path, by contrast, still writes the defaults.
            if( DummyName.IsNone )
            {
                this.Finish();
                return;
            }

            if( string.IsNullOrEmpty( DummyName.Value ) )
            {
                this.Finish();
                return;
            }

            Vector3 outPosition = ErrorPosition.Value;
            Vector3 outEulerAngle = Vector3.zero;

            var contextData = GetSkillControllerContext();
            if( contextData != null )
            {
                contextData.GetDummyPositionAndEulerFromAttacker( DummyName.Value, Offset.Value, IsGround.Value, ErrorPosition.Value, ref outPosition, ref outEulerAngle );
            }

            this.Position.Value = outPosition;
            this.EulerAngle.Value = outEulerAngle;
            this.Finish();
        }
    }
}
