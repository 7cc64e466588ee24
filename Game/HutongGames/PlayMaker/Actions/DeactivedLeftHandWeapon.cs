/*
 * PlayMaker action that asks the skill controller context to deactivate the left-hand weapon and
 * finishes at once. Without a context, it only finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("Player专用！关闭Left Hand Weapon")]
    public class DeactivedLeftHandWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext SC = GetSkillControllerContext();
            if (SC != null)
                SC.DeactivedLeftHandWeapon();
            Finish();
        }
    }
}
