/*
 * PlayMaker action that passes WeaponName to the skill controller context's ChangeWeapon and
 * finishes in the same frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("NPC专用！更换指定名称的武器")]
    public class ChangeWeapon : SkillActionInterface
    {
        [RequiredField,Tooltip("武器名称")]
        public FsmString WeaponName;
        
        public override void OnEnter()
        {
            // These three checks end the action without any call when the name is unset, null or
            // empty.
            if (WeaponName.IsNone) { Finish(); return; }
            if (WeaponName.Value == null) { Finish(); return; }
            if (WeaponName.Value == string.Empty) { Finish(); return; }
            SkillControllerContext SC = GetSkillControllerContext();
            if (SC != null)
                SC.ChangeWeapon(WeaponName.Value);
            Finish();
        }
    }
}
