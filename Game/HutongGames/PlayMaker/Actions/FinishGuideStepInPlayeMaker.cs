/*
 * Asks the guide component to advance through TrigerGuideBySeverMessage and then finishes; when no
 * guide component exists, it just finishes.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
    [ActionCategory("@ARPG_LevelLogic")]
    [Tooltip("")]
    public class FinishGuideStepInPlayeMaker : FsmStateAction
    {
        public override void OnEnter()
        {
            if(AllWndInstance.Instance.GuideControll.GuideComp != null)
            {
                AllWndInstance.Instance.GuideControll.GuideComp.TrigerGuideBySeverMessage();
            }
            Finish();
        }

    }
}
