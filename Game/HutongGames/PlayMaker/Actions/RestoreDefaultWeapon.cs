/*
 * PlayMaker action that calls RestoreDefaultWeapon on the skill controller context and finishes at
 * once. Without a context, it only finishes.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("NPC专用！恢复默认武器，即武器名称后缀是(Default)的武器")]
    public class RestoreDefaultWeapon : SkillActionInterface
    {
        public override void OnEnter()
        {
            SkillControllerContext SC = GetSkillControllerContext();
            if (SC != null)
                SC.RestoreDefaultWeapon();
            Finish();
        }
    }
}
