/*
 * Computes a ground point on the line between two characters, a set distance from one of them, and
 * refreshes it each frame. DependFromCharacte picks the anchor: when true the point starts at From
 * and steps toward To, otherwise it starts at To and steps toward From. Both characters are placed
 * at their last valid standing ground height. The result's height is then replaced by the
 * navigation ground height at its x/z, unless that query returns the error value. OnEnter resolves
 * both string IDs to numeric IDs for OnUpdate. Any failure on entry leaves Position at
 * ErrorPosition.
 */
using HutongGames.PlayMaker;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	[Tooltip("")]
	[ActionCategory("@ARPG_Action_Aux")]
    public class TraceGroundPosoitionFromTwoCharacter : FsmStateAction
	{
		[RequiredField, Tooltip("Character ID")]
		public FsmString From;

        [RequiredField, Tooltip("Character ID")]
        public FsmString To;

        [RequiredField, Tooltip("")]
        public FsmFloat Distance;

        [Tooltip("")]
        public FsmBool DependFromCharacte;

        public bool AppendDependCaracterRadius;

        [RequiredField, Tooltip("Error Position")]
        public FsmVector3 ErrorPosition;
        [ActionSection("返回值"), Tooltip("")]
        public FsmVector3 Position;

        private ulong _fromCharacterID = 0;
        private ulong _toCharacterID = 0;
        /// <summary>
        /// The radius is added once on entry, so later radius changes are not picked up.
        /// </summary>
        private float _distance;
        public override void OnEnter()
        {
            // Set first so that every early Finish leaves the error value as the result.
            Position.Value = ErrorPosition.Value;
            _fromCharacterID = 0;
            _toCharacterID = 0;
            if (string.IsNullOrEmpty(From.Value))
            {
                Finish();
                return;
            }

            if (!cCharacterManager.ValidUniqueIDStr(From.Value))
            {
                Finish();
                return;
            }

            if (string.IsNullOrEmpty(To.Value))
            {
                Finish();
                return;
            }
            if (!cCharacterManager.ValidUniqueIDStr(To.Value))
            {
                Finish();
                return;
            }

            iCharacterControllerBaseInterface fromChar = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(From.Value));
            if (fromChar == null)
            {
                Finish();
                return;
            }
            iCharacterControllerBaseInterface toChar = cCharacterManager.GetCharacterInAllGroup(cCharacterManager.GetCharacterUlongIDFromStringID(To.Value));
            if(toChar == null)
            {
                Finish();
                return;
            }

            if (AppendDependCaracterRadius)
            {
                // Only the anchor's radius is added. With Distance 1, an anchor radius of 0.5 and
                // the characters 4 apart, the point lies 1.5 from the anchor and 2.5 short of the
                // other character.
                _distance = Distance.Value + (DependFromCharacte.Value ? fromChar.CharacterRadius : toChar.CharacterRadius);
            }
            else
            {
                _distance = Distance.Value;
            }
            _fromCharacterID = fromChar.ID;
            _toCharacterID = toChar.ID;
            Vector3 fromPos = fromChar.RootPosition;
            fromPos.y = fromChar.LastStandValidGroundHeight;

            Vector3 toPos = toChar.RootPosition;
            toPos.y = toChar.LastStandValidGroundHeight;
            
            // If both characters stand at the same x/y/z, the normalized vector is zero and the
            // point is the anchor itself. A distance larger than the gap puts the point beyond the
            // other character.
            Vector3 tg = ( DependFromCharacte.Value ? toPos - fromPos : fromPos - toPos).normalized;
            Vector3 dist = DependFromCharacte.Value ? fromPos + tg * _distance : toPos + _distance * tg;
            float height = NavigationCommon.GetGroundHeight(dist.x , dist.z);
            // The sentinel is compared exactly. On the error value the height from the
            // interpolated stand heights is kept.
            dist.y = height == NavigationCommon.ERRORGROUNDHEIGHT ? dist.y : height;
            Position.Value = dist;
        }
        
        /// <summary>
        /// DependFromCharacte is read each frame, so changing it swaps the anchor live while
        /// _distance stays as set on entry. If either character is missing, Position keeps its last
        /// value.
        /// </summary>
        public override void OnUpdate()
        {
            iCharacterControllerBaseInterface fromChar = cCharacterManager.GetCharacterInAllGroup(_fromCharacterID);
            iCharacterControllerBaseInterface toChar = cCharacterManager.GetCharacterInAllGroup(_toCharacterID);
            if (fromChar != null && toChar != null)
            {
                Vector3 fromPos = fromChar.RootPosition;
                fromPos.y = fromChar.LastStandValidGroundHeight;

                Vector3 toPos = toChar.RootPosition;
                toPos.y = toChar.LastStandValidGroundHeight;

                Vector3 tg = (DependFromCharacte.Value ? toPos - fromPos : fromPos - toPos).normalized;
                Vector3 dist = DependFromCharacte.Value ? fromPos + tg * _distance : toPos + _distance * tg;
                float height = NavigationCommon.GetGroundHeight(dist.x, dist.z);
                dist.y = height == NavigationCommon.ERRORGROUNDHEIGHT ? dist.y : height;
                Position.Value = dist;
            }
        }

        /// <summary>
        /// Only the IDs are cleared; Position keeps the last computed point after exit.
        /// </summary>
        public override void OnExit()
        {
            _fromCharacterID = 0;
            _toCharacterID = 0;
        }
    }
}
