/*
 * PlayMaker action that asks the skill controller context to activate the left-hand weapon and
 * finishes at once. Without a context, it only finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("Player专用！激活Left Hand Weapon")]
    public class ActivedLeftHandWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext SC = GetSkillControllerContext();
            if (SC != null)
                SC.ActivedLeftHandWeapon();
            Finish();
        }
    }
}
