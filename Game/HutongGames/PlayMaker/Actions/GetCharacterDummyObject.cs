/*
 * Finds a dummy object by name on the character identified by a string ID and stores it in an FSM
 * GameObject variable. The lookup goes through the static ArpgAUX helper rather than the skill
 * context, so no skill context is needed.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class GetCharacterDummyObject : SkillActionInterface
    {
        [RequiredField]
        [Tooltip( "Character ID" )]
        public FsmString CharacterID;
        
        [RequiredField]
        [Tooltip( "Dymmy Object的prefab名称" )]
        public FsmString DummyName;

        [RequiredField]
        [Tooltip( "返回值给GameObject." )]
        [ActionSection( "返回值" )]
        public FsmGameObject DummyObject;

        public override void OnEnter()
        {
            if( DummyName.IsNone )
            {
                this.Finish();
                return;
            }

            if( string.IsNullOrEmpty(DummyName.Value) )
            {
                this.Finish();
                return;
            }

            if( CharacterID.IsNone )
            {
                this.Finish();
                return;
            }

            if( string.IsNullOrEmpty(CharacterID.Value) )
            {
                this.Finish();
                return;
            }

            UnityEngine.GameObject outObject = null;

            outObject = ArpgAUX.GetDummyObjectFromCharacter( CharacterID.Value, DummyName.Value );
            // A null result or an unset DummyObject leaves the variable's previous value in place,
            // so a failed lookup never clears it.
            if( !DummyObject.IsNone )
            {
                if( outObject != null )
                {
                    this.DummyObject.Value = outObject;
                }
            }
            this.Finish();
        }
    }
}
