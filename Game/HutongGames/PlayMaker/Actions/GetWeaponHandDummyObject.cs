/*
 * Stores in Dummy the hand weapon dummy object that the skill controller context returns: the
 * right hand when IsRight is true, otherwise the left. It finishes in the same frame, and leaves
 * Dummy unchanged when no context is found.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("")]
    public class GetWeaponHandDummyObject : SkillActionInterface
    {
        [RequiredField,Tooltip("true:right/false:left")]
        public FsmBool IsRight;
        [RequiredField,Tooltip(""),ActionSection("返回值")]
        public FsmGameObject Dummy;
        public override void OnEnter()
        {
            SkillControllerContext SC = GetSkillControllerContext();
            if (SC != null)
                Dummy.Value = SC.GetHandWeaponDummyObject(IsRight.Value);
            Finish();
        }
    }
}
