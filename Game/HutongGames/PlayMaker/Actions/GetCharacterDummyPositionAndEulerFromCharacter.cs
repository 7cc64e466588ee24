/*
 * Reads the position and Euler angles of a named dummy on the character given by a string ID,
 * applying Offset and IsGround, and writes both to FSM vectors. The call goes through the static
 * ArpgAUX helper and needs no skill context, so the helper is called every time both names pass
 * their checks.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class GetCharacterDummyPositionAndEulerFromCharacter : SkillActionInterface
    {
        [RequiredField][Tooltip( "Character ID" )]
        public FsmString CharacterID = null;

        [Tooltip( "Dymmy Object的prefab名称" )]
        [RequiredField]
        public FsmString DummyName;

        [Tooltip( "" )]
        public FsmVector3 Offset;

        [Tooltip( "" )]
        public FsmVector3 ErrorPosition;

        [Tooltip( "" )]
        public FsmBool IsGround;

        [ActionSection( "返回值" )]
        [Tooltip( "" )]
        [RequiredField]
        public FsmVector3 Position;

        [Tooltip( "" )]
        [RequiredField]
        public FsmVector3 EulerAngle;


        public override void OnEnter()
        {
            // Both the dummy name and the character ID must be set and non-empty. Any failure
            // finishes without writing Position or EulerAngle.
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

            if( CharacterID.IsNone )
            {
                this.Finish();
                return;
            }

            if( string.IsNullOrEmpty( CharacterID.Value ) )
            {
                this.Finish();
                return;
            }

            // These defaults are passed by reference, and whatever the helper leaves in them is
            // written out.
            Vector3 outPosition = ErrorPosition.Value;
            Vector3 outEulerAngle = Vector3.zero;

            ArpgAUX.GetDummyPositionAndEulerFromCharacter( CharacterID.Value, DummyName.Value, Offset.Value, IsGround.Value, ErrorPosition.Value, ref outPosition, ref outEulerAngle );
            
            this.Position.Value = outPosition;
            this.EulerAngle.Value = outEulerAngle;
            this.Finish();
        }
    }
}
