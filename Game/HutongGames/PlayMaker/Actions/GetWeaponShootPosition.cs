/*
 * Copies the skill controller context's weapon shoot position into ShootPosition, either once or,
 * when everyFrame is set, every frame through OnUpdate.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_Action_Skill")]
    [Tooltip("NPC专用！激活指定名称的武器")]
    public class GetWeaponShootPosition : SkillActionInterface
    {
        [RequiredField,Tooltip(""),ActionSection("返回值")]
        public FsmVector3 ShootPosition;
        public bool everyFrame;
        public override void OnEnter()
        {
            if (ShootPosition.IsNone) { Finish(); return; }
            SkillControllerContext SC = GetSkillControllerContext();
            if (SC != null)
                ShootPosition.Value = SC.GetWeaponShootPosition();
            if(!everyFrame)
                Finish();
        }
        public override void OnUpdate()
        {
            if (ShootPosition.IsNone) { return; }
            // The context is fetched again on each update rather than cached on entry. An unset
            // ShootPosition makes the update do nothing.
            SkillControllerContext SC = GetSkillControllerContext();
            if (SC != null)
                ShootPosition.Value = SC.GetWeaponShootPosition();
        }
    }
}
