/*
 * Tells the SkillShowController from GetShowController to play the action bound to ActionSlotName,
 * then finishes in the same frame. An unset, null or empty slot name, or a missing controller,
 * skips the call.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_ShowModule")]
    [Tooltip("播放指定的技能动作，名称为对应绑定的的动作槽的名称")]
    public class ShowModulePlayBindCharacterAction : ShowControllerActionInterface
    {
        [RequiredField,Tooltip("动作绑定动作槽名称")]
        public FsmString ActionSlotName;
        public override void OnEnter()
        {
            if (ActionSlotName.IsNone) { Finish(); return; }
            if (ActionSlotName.Value == null) { Finish(); return; }
            if (ActionSlotName.Value == string.Empty) { Finish(); return; }
            SkillShowController SSC = GetShowController();
            if (SSC != null)
                SSC.PlayAction(ActionSlotName.Value);
            Finish();
        }
    }
}
