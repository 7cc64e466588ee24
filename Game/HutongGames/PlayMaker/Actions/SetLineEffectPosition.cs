/*
 * PlayMaker skill action that asks the skill controller context to reposition an existing line
 * effect object between a new start point and end point, then finishes.
 */
using UnityEngine;


namespace HutongGames.PlayMaker.Actions
{
    /// <summary>
    /// 调整一条线型特效的位置
    /// </summary>
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class SetLineEffectPosition : SkillActionInterface
    {
        /// <summary>
        /// 特效物件
        /// </summary>
        [Tooltip("")]
        [RequiredField]
        public FsmGameObject LineEffectObject;
        /// <summary>
        /// 起始点
        /// </summary>
        [Tooltip("")]
        [RequiredField]
        public FsmVector3 StartPosition;

        /// <summary>
        /// 终止点
        /// </summary>
        [Tooltip("")]
        [RequiredField]
        public FsmVector3 EndPosition;

        public override void OnEnter()
        {
            // The object must be bound and non-null, and both points must be bound, despite
            // RequiredField. Any failure finishes the action without a call.
            if (LineEffectObject.IsNone)
            {
                Finish();

                return;
            }
            if (null == LineEffectObject.Value)
            {
                Finish();

                return;
            }
            if (StartPosition.IsNone)
            {
                Finish();

                return;
            }
            if (EndPosition.IsNone)
            {
                Finish();

                return;
            }
            // A null context skips the call. The action has no outputs, so nothing else changes.
            SkillControllerContext tempContext = GetSkillControllerContext();
            if (null != tempContext)
            {
                // Positions are applied once per OnEnter; following moving points requires
                // re-entering the state.
                tempContext.SetLineEffectPosition(LineEffectObject.Value,
                                                                StartPosition.Value,
                                                                EndPosition.Value);
            }

            Finish();
        }
    }
}
