/*
 * Resolves a character from its string ID, asks it for the hit dummy nearest to Center, and writes
 * that dummy's name and world position to FSM variables. HitDummyIsValid is set false first and
 * becomes true only at the very end, so an FSM can test it to tell a real result from any early
 * exit. The string ID is first mapped to a numeric ID, which is then looked up across all groups
 * of the character manager.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory( "@ARPG_Action_Skill" )]
    [Tooltip( "" )]
    public class GetCharacterNearestHitDummyNameByStrID : SkillActionInterface
    {
        [RequiredField][Tooltip( "Character ID" )]
        public FsmString CharacterID;

        [RequiredField]
        [Tooltip( "Character ID" )]
        public FsmVector3 Center;

        [ActionSection( "返回值" )]
        [RequiredField]
        [Tooltip( "" )]
        public FsmBool HitDummyIsValid;

        [Tooltip( "" )]
        public FsmVector3 NearestHitDummyPosition;

        [Tooltip( "" )]
        public FsmString NearestHitDummyName;

        public override void OnEnter()
        {
            this.HitDummyIsValid.Value = false;

            if( CharacterID.IsNone )
            {
                this.Finish();
                return;
            }

            if( string.IsNullOrEmpty( CharacterID.Value )==true )
            {
                this.Finish();
                return;
            }

            ulong characterUniqueID = cCharacterManager.GetCharacterUlongIDFromStringID( CharacterID.Value );
            // A numeric ID of zero is treated as no match.
            if( characterUniqueID == 0 )
            {
                this.Finish();
                return;
            }

            iCharacterControllerBaseInterface characterController = cCharacterManager.GetCharacterInAllGroup( characterUniqueID );
            if( characterController == null )
            {
                this.Finish();
                return;
            }

            UnityEngine.GameObject dummyGo = null;

            string dummyName = characterController.NearestHitDummy( this.Center.Value, out dummyGo );

            // Both a GameObject and a non-empty name are required. On failure, the position and
            // name outputs keep their old values.
            if( dummyGo == null||string.IsNullOrEmpty(dummyName) )
            {
                this.Finish();
                return;
            }

            this.HitDummyIsValid.Value = true;
            this.NearestHitDummyPosition.Value = dummyGo.transform.position;
            this.NearestHitDummyName.Value = dummyName;
            this.Finish();
        }
    }
}
