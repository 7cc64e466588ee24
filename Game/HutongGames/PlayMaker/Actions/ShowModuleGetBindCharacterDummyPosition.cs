/*
 * Asks the SkillShowController from GetShowController for the position of the dummy named
 * DummyName and writes it to Position, then finishes. Position stays unchanged when the name is
 * unset, null or empty, or when no controller is found.
 */
using UnityEngine;
using HutongGames.PlayMaker;
namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_ShowModule")]
    [Tooltip("")]
    public class ShowModuleGetBindCharacterDummyPosition : ShowControllerActionInterface
    {
        [RequiredField,Tooltip("Dymmy Object名称")]
        public FsmString DummyName;
        [RequiredField,Tooltip(""),ActionSection("返回值")]
        public FsmVector3 Position;
        public override void OnEnter()
        {
            if (DummyName.IsNone) { Finish();return;}
            if (DummyName.Value == null) { Finish(); return; }
            if (DummyName.Value == string.Empty) { Finish(); return; }
            SkillShowController SSC = GetShowController();
            if (SSC != null)
                Position.Value = SSC.GetDummyPosition(DummyName.Value);
            Finish();
        }
    }
}
